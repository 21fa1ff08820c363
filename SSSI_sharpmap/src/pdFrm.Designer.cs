namespace SSSI_sharpmap
{
    partial class pdFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbZonationID = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbZonationLayer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSampleValue = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSampleID = new System.Windows.Forms.ComboBox();
            this.resultBox = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSampleLayer = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbZonationID);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbZonationLayer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbSampleValue);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbSampleID);
            this.groupBox1.Controls.Add(this.resultBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbSampleLayer);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 266);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 12);
            this.label5.TabIndex = 50;
            this.label5.Text = "Zonation ID";
            // 
            // cbZonationID
            // 
            this.cbZonationID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZonationID.FormattingEnabled = true;
            this.cbZonationID.Location = new System.Drawing.Point(99, 149);
            this.cbZonationID.Name = "cbZonationID";
            this.cbZonationID.Size = new System.Drawing.Size(195, 20);
            this.cbZonationID.TabIndex = 49;
            this.cbZonationID.SelectedIndexChanged += new System.EventHandler(this.cbZonationID_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 48;
            this.label4.Text = "Zonation Layer";
            // 
            // cbZonationLayer
            // 
            this.cbZonationLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZonationLayer.FormattingEnabled = true;
            this.cbZonationLayer.Location = new System.Drawing.Point(99, 123);
            this.cbZonationLayer.Name = "cbZonationLayer";
            this.cbZonationLayer.Size = new System.Drawing.Size(195, 20);
            this.cbZonationLayer.TabIndex = 47;
            this.cbZonationLayer.SelectedIndexChanged += new System.EventHandler(this.cbZonationLayer_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 46;
            this.label1.Text = "Sample Value";
            // 
            // cbSampleValue
            // 
            this.cbSampleValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleValue.FormattingEnabled = true;
            this.cbSampleValue.Location = new System.Drawing.Point(97, 78);
            this.cbSampleValue.Name = "cbSampleValue";
            this.cbSampleValue.Size = new System.Drawing.Size(195, 20);
            this.cbSampleValue.TabIndex = 45;
            this.cbSampleValue.SelectedIndexChanged += new System.EventHandler(this.cbSampleValue_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 44;
            this.label2.Text = "Sample ID";
            // 
            // cbSampleID
            // 
            this.cbSampleID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleID.FormattingEnabled = true;
            this.cbSampleID.Location = new System.Drawing.Point(99, 52);
            this.cbSampleID.Name = "cbSampleID";
            this.cbSampleID.Size = new System.Drawing.Size(195, 20);
            this.cbSampleID.TabIndex = 43;
            this.cbSampleID.SelectedIndexChanged += new System.EventHandler(this.cbSampleID_SelectedIndexChanged);
            // 
            // resultBox
            // 
            this.resultBox.Location = new System.Drawing.Point(8, 190);
            this.resultBox.Name = "resultBox";
            this.resultBox.ReadOnly = true;
            this.resultBox.Size = new System.Drawing.Size(286, 67);
            this.resultBox.TabIndex = 42;
            this.resultBox.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 39;
            this.label3.Text = "Sample Layer";
            // 
            // cbSampleLayer
            // 
            this.cbSampleLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleLayer.FormattingEnabled = true;
            this.cbSampleLayer.Location = new System.Drawing.Point(99, 26);
            this.cbSampleLayer.Name = "cbSampleLayer";
            this.cbSampleLayer.Size = new System.Drawing.Size(195, 20);
            this.cbSampleLayer.TabIndex = 0;
            this.cbSampleLayer.SelectedIndexChanged += new System.EventHandler(this.cbSampleLayer_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 298);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "calculate";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(217, 298);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(95, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pdFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 333);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "pdFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "q-value calculation";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbSampleLayer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox resultBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbZonationID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbZonationLayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbSampleValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbSampleID;

    }
}

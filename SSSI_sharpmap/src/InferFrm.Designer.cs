namespace SSSI_sharpmap
{
    partial class InferFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbPopulationLayer = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbSampleValueField = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbSampleKeyField = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbZonationKeyField = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbReportKeyField = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbSampleLayer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbZonationLayer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbReportLayer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(81, 315);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 34;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(275, 315);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 35;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbPopulationLayer);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cbSampleValueField);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cbSampleKeyField);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbZonationKeyField);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbReportKeyField);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cbSampleLayer);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbZonationLayer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbReportLayer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(404, 280);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameters";
            // 
            // cbPopulationLayer
            // 
            this.cbPopulationLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPopulationLayer.FormattingEnabled = true;
            this.cbPopulationLayer.Location = new System.Drawing.Point(133, 241);
            this.cbPopulationLayer.Name = "cbPopulationLayer";
            this.cbPopulationLayer.Size = new System.Drawing.Size(261, 20);
            this.cbPopulationLayer.TabIndex = 49;
            this.cbPopulationLayer.SelectedIndexChanged += new System.EventHandler(this.cbPopulationLayer_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 244);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 48;
            this.label8.Text = "Population Layer";
            // 
            // cbSampleValueField
            // 
            this.cbSampleValueField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleValueField.FormattingEnabled = true;
            this.cbSampleValueField.Location = new System.Drawing.Point(133, 215);
            this.cbSampleValueField.Name = "cbSampleValueField";
            this.cbSampleValueField.Size = new System.Drawing.Size(166, 20);
            this.cbSampleValueField.TabIndex = 47;
            this.cbSampleValueField.SelectedIndexChanged += new System.EventHandler(this.cbSampleValueField_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 218);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 46;
            this.label7.Text = "Sample Value Field";
            // 
            // cbSampleKeyField
            // 
            this.cbSampleKeyField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleKeyField.FormattingEnabled = true;
            this.cbSampleKeyField.Location = new System.Drawing.Point(133, 189);
            this.cbSampleKeyField.Name = "cbSampleKeyField";
            this.cbSampleKeyField.Size = new System.Drawing.Size(166, 20);
            this.cbSampleKeyField.TabIndex = 45;
            this.cbSampleKeyField.SelectedIndexChanged += new System.EventHandler(this.cbSampleKeyField_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "Sample Key Field";
            // 
            // cbZonationKeyField
            // 
            this.cbZonationKeyField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZonationKeyField.FormattingEnabled = true;
            this.cbZonationKeyField.Location = new System.Drawing.Point(133, 125);
            this.cbZonationKeyField.Name = "cbZonationKeyField";
            this.cbZonationKeyField.Size = new System.Drawing.Size(166, 20);
            this.cbZonationKeyField.TabIndex = 43;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 12);
            this.label5.TabIndex = 42;
            this.label5.Text = "Zonation Key Field";
            // 
            // cbReportKeyField
            // 
            this.cbReportKeyField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportKeyField.FormattingEnabled = true;
            this.cbReportKeyField.Location = new System.Drawing.Point(133, 61);
            this.cbReportKeyField.Name = "cbReportKeyField";
            this.cbReportKeyField.Size = new System.Drawing.Size(166, 20);
            this.cbReportKeyField.TabIndex = 41;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 40;
            this.label4.Text = "Report Key Field";
            // 
            // cbSampleLayer
            // 
            this.cbSampleLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleLayer.FormattingEnabled = true;
            this.cbSampleLayer.Location = new System.Drawing.Point(133, 163);
            this.cbSampleLayer.Name = "cbSampleLayer";
            this.cbSampleLayer.Size = new System.Drawing.Size(261, 20);
            this.cbSampleLayer.TabIndex = 39;
            this.cbSampleLayer.SelectedIndexChanged += new System.EventHandler(this.cbSampleLayer_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 166);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 38;
            this.label3.Text = "Sample Layer";
            // 
            // cbZonationLayer
            // 
            this.cbZonationLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZonationLayer.FormattingEnabled = true;
            this.cbZonationLayer.Location = new System.Drawing.Point(133, 99);
            this.cbZonationLayer.Name = "cbZonationLayer";
            this.cbZonationLayer.Size = new System.Drawing.Size(261, 20);
            this.cbZonationLayer.TabIndex = 37;
            this.cbZonationLayer.SelectedIndexChanged += new System.EventHandler(this.cbZonationLayer_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 36;
            this.label2.Text = "Zonation Layer";
            // 
            // cbReportLayer
            // 
            this.cbReportLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReportLayer.FormattingEnabled = true;
            this.cbReportLayer.Location = new System.Drawing.Point(133, 35);
            this.cbReportLayer.Name = "cbReportLayer";
            this.cbReportLayer.Size = new System.Drawing.Size(261, 20);
            this.cbReportLayer.TabIndex = 35;
            this.cbReportLayer.SelectedIndexChanged += new System.EventHandler(this.cbReportLayer_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "Report Layer";
            // 
            // InferFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(428, 350);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InferFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sample Infer";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbPopulationLayer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbSampleValueField;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbSampleKeyField;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbZonationKeyField;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbReportKeyField;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbSampleLayer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbZonationLayer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbReportLayer;
        private System.Windows.Forms.Label label1;
    }
}

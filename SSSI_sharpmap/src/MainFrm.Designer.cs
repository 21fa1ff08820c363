namespace SSSI_sharpmap
{
    partial class MainFrm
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
            this.lbLayers = new System.Windows.Forms.ListBox();
            this.btnAddLayer = new System.Windows.Forms.Button();
            this.btnQValue = new System.Windows.Forms.Button();
            this.btnInfer = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lbLayers
            // 
            this.lbLayers.FormattingEnabled = true;
            this.lbLayers.Location = new System.Drawing.Point(12, 12);
            this.lbLayers.Name = "lbLayers";
            this.lbLayers.Size = new System.Drawing.Size(300, 232);
            this.lbLayers.TabIndex = 0;
            // 
            // btnAddLayer
            // 
            this.btnAddLayer.Location = new System.Drawing.Point(12, 256);
            this.btnAddLayer.Name = "btnAddLayer";
            this.btnAddLayer.Size = new System.Drawing.Size(95, 23);
            this.btnAddLayer.TabIndex = 1;
            this.btnAddLayer.Text = "Add layer";
            this.btnAddLayer.UseVisualStyleBackColor = true;
            this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
            // 
            // btnQValue
            // 
            this.btnQValue.Location = new System.Drawing.Point(114, 256);
            this.btnQValue.Name = "btnQValue";
            this.btnQValue.Size = new System.Drawing.Size(95, 23);
            this.btnQValue.TabIndex = 2;
            this.btnQValue.Text = "q-value";
            this.btnQValue.UseVisualStyleBackColor = true;
            this.btnQValue.Click += new System.EventHandler(this.btnQValue_Click);
            // 
            // btnInfer
            // 
            this.btnInfer.Location = new System.Drawing.Point(217, 256);
            this.btnInfer.Name = "btnInfer";
            this.btnInfer.Size = new System.Drawing.Size(95, 23);
            this.btnInfer.TabIndex = 3;
            this.btnInfer.Text = "Sample infer";
            this.btnInfer.UseVisualStyleBackColor = true;
            this.btnInfer.Click += new System.EventHandler(this.btnInfer_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Shapefile (*.shp)|*.shp";
            this.openFileDialog1.Multiselect = true;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 291);
            this.Controls.Add(this.btnInfer);
            this.Controls.Add(this.btnQValue);
            this.Controls.Add(this.btnAddLayer);
            this.Controls.Add(this.lbLayers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Layers";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox lbLayers;
        private System.Windows.Forms.Button btnAddLayer;
        private System.Windows.Forms.Button btnQValue;
        private System.Windows.Forms.Button btnInfer;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}

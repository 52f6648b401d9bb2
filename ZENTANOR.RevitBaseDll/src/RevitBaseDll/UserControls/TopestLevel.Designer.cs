namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class TopestLevel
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
            this.laoTop = new ZENTANOR.RevitBaseDll.UserControls.LevelAndOffset();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.laoTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.laoTop.Location = new System.Drawing.Point(3, 17);
            this.laoTop.Name = "laoTop";
            this.laoTop.OffsetValue = 0D;
            this.laoTop.SelectedIndex = -1;
            this.laoTop.Size = new System.Drawing.Size(262, 52);
            this.laoTop.TabIndex = 1;
            this.laoTop.Load += new System.EventHandler(this.laoTop_Load);
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.laoTop);
            this.groupBox1.Location = new System.Drawing.Point(3, -5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 72);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "TopestLevel";
            this.Size = new System.Drawing.Size(276, 69);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private LevelAndOffset laoTop;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}

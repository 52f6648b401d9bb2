namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class ConcreteGrade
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
            this.lblCg = new System.Windows.Forms.Label();
            this.cboCg = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.SuspendLayout();
            this.lblCg.AutoSize = true;
            this.lblCg.Location = new System.Drawing.Point(3, 6);
            this.lblCg.Name = "lblCg";
            this.lblCg.Size = new System.Drawing.Size(53, 12);
            this.lblCg.TabIndex = 0;
            this.lblCg.Text = "强度等级";
            this.cboCg.AllowCacheHistoryData = false;
            this.cboCg.AllowFireSelectedIndexChanged = true;
            this.cboCg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCg.FormattingEnabled = true;
            this.cboCg.HistoryDataCacheName = null;
            this.cboCg.Location = new System.Drawing.Point(62, 3);
            this.cboCg.MaxValue = null;
            this.cboCg.MinValue = null;
            this.cboCg.Name = "cboCg";
            this.cboCg.NumberOnly = false;
            this.cboCg.Size = new System.Drawing.Size(121, 20);
            this.cboCg.TabIndex = 1;
            this.cboCg.Value = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboCg);
            this.Controls.Add(this.lblCg);
            this.Name = "ConcreteGrade";
            this.Size = new System.Drawing.Size(187, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCg;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboCg;
    }
}

namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class LevelDataSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lblLevel = new System.Windows.Forms.Label();
            this.cmbLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.SuspendLayout();
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(3, 6);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(53, 12);
            this.lblLevel.TabIndex = 10;
            this.lblLevel.Text = "标    高";
            // 
            // cmbLevel
            // 
            this.cmbLevel.AllowCacheHistoryData = false;
            this.cmbLevel.AllowFireSelectedIndexChanged = true;
            this.cmbLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.HistoryDataCacheName = null;
            this.cmbLevel.Location = new System.Drawing.Point(62, 3);
            this.cmbLevel.MaxValue = null;
            this.cmbLevel.MinValue = null;
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.NumberOnly = false;
            this.cmbLevel.Size = new System.Drawing.Size(121, 20);
            this.cmbLevel.TabIndex = 9;
            this.cmbLevel.Value = null;
            // 
            // LevelDataSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.cmbLevel);
            this.Name = "LevelDataSet";
            this.Size = new System.Drawing.Size(186, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLevel;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbLevel;
    }
}

namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class LevelAndOffset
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
        #region 组件设计器
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOffset = new System.Windows.Forms.Label();
            this.ntbOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.levelDataSet1 = new ZENTANOR.RevitBaseDll.UserControls.LevelDataSet();
            this.SuspendLayout();
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(3, 32);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(53, 12);
            this.lblOffset.TabIndex = 9;
            this.lblOffset.Text = "标高偏移";
            // 
            // ntbOffset
            // 
            this.ntbOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ntbOffset.EnableContextMenu = true;
            this.ntbOffset.EnablePaste = true;
            this.ntbOffset.isintegral = false;
            this.ntbOffset.IsNegativeNumber = false;
            this.ntbOffset.Isreadonly = true;
            this.ntbOffset.Location = new System.Drawing.Point(62, 29);
            this.ntbOffset.MaxValue = null;
            this.ntbOffset.MinValue = null;
            this.ntbOffset.Name = "ntbOffset";
            this.ntbOffset.PointNumber = -1;
            this.ntbOffset.Size = new System.Drawing.Size(121, 21);
            this.ntbOffset.TabIndex = 7;
            this.ntbOffset.Value = null;
            // 
            // levelDataSet1
            // 
            this.levelDataSet1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.levelDataSet1.Location = new System.Drawing.Point(0, 3);
            this.levelDataSet1.Name = "levelDataSet1";
            this.levelDataSet1.Size = new System.Drawing.Size(187, 26);
            this.levelDataSet1.TabIndex = 10;
            // 
            // LevelAndOffset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.levelDataSet1);
            this.Controls.Add(this.lblOffset);
            this.Controls.Add(this.ntbOffset);
            this.Name = "LevelAndOffset";
            this.Size = new System.Drawing.Size(188, 54);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOffset;
        private DotNetDll.NumericTextBox ntbOffset;
        private LevelDataSet levelDataSet1;
    }
}

namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class BaseTopLevel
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.laoTop = new ZENTANOR.RevitBaseDll.UserControls.LevelAndOffset();
            this.laoBase = new ZENTANOR.RevitBaseDll.UserControls.LevelAndOffset();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // laoTop
            // 
            this.laoTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.laoTop.Location = new System.Drawing.Point(6, 68);
            this.laoTop.Name = "laoTop";
            this.laoTop.OffsetValue = 0D;
            this.laoTop.Size = new System.Drawing.Size(229, 54);
            this.laoTop.TabIndex = 1;
            // 
            // laoBase
            // 
            this.laoBase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.laoBase.Location = new System.Drawing.Point(6, 11);
            this.laoBase.Name = "laoBase";
            this.laoBase.OffsetValue = 0D;
            this.laoBase.Size = new System.Drawing.Size(229, 54);
            this.laoBase.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.laoBase);
            this.groupBox1.Controls.Add(this.laoTop);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 125);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // BaseTopLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "BaseTopLevel";
            this.Size = new System.Drawing.Size(244, 132);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LevelAndOffset laoTop;
        private LevelAndOffset laoBase;
        private System.Windows.Forms.GroupBox groupBox1;




    }
}

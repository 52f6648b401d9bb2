namespace ZENTANOR.Foundation.Forms
{
    partial class ByCurve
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dbFamilyLoad1 = new RevitBaseDll.UserControls.DBFamilyLoad();
            this.pickPointSelect1 = new RevitBaseDll.UserControls.PickPointSelect();
            this.ucLevel = new RevitBaseDll.UserControls.TopestLevel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCheckHost = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // dbFamilyLoad1
            // 
            this.dbFamilyLoad1.Location = new System.Drawing.Point(2, -6);
            this.dbFamilyLoad1.Name = "dbFamilyLoad1";
            this.dbFamilyLoad1.RfaFile = null;
            this.dbFamilyLoad1.Size = new System.Drawing.Size(469, 243);
            this.dbFamilyLoad1.TabIndex = 1;
            // 
            // pickPointSelect1
            // 
            this.pickPointSelect1.CreateType = RevitBaseDll.CreateStyles.直接生成;
            this.pickPointSelect1.Location = new System.Drawing.Point(211, 277);
            this.pickPointSelect1.Name = "pickPointSelect1";
            this.pickPointSelect1.Size = new System.Drawing.Size(258, 53);
            this.pickPointSelect1.TabIndex = 2;
            // 
            // ucLevel
            // 
            this.ucLevel.Location = new System.Drawing.Point(2, 235);
            this.ucLevel.Name = "ucLevel";
            this.ucLevel.Size = new System.Drawing.Size(212, 69);
            this.ucLevel.TabIndex = 3;
            this.ucLevel.TopOffset = 0D;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(220, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "限制条件";
            // 
            // chkCheckHost
            // 
            this.chkCheckHost.AutoSize = true;
            this.chkCheckHost.Location = new System.Drawing.Point(279, 248);
            this.chkCheckHost.Name = "chkCheckHost";
            this.chkCheckHost.Size = new System.Drawing.Size(84, 16);
            this.chkCheckHost.TabIndex = 8;
            this.chkCheckHost.Text = "强制检查墙";
            this.chkCheckHost.UseVisualStyleBackColor = true;
            // 
            // ByCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 329);
            this.Controls.Add(this.chkCheckHost);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucLevel);
            this.Controls.Add(this.pickPointSelect1);
            this.Controls.Add(this.dbFamilyLoad1);
            this.Name = "ByCurve";
            this.Text = "承台";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RevitBaseDll.UserControls.DBFamilyLoad dbFamilyLoad1;
        private RevitBaseDll.UserControls.PickPointSelect pickPointSelect1;
        private RevitBaseDll.UserControls.TopestLevel ucLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCheckHost;
    }
}

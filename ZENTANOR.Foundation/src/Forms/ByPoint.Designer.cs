namespace ZENTANOR.Foundation.Forms
{
    partial class ByPoint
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
            this.drpInsertAngle = new DotNetDll.WinForms.NumericComBox();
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
            this.pickPointSelect1.Location = new System.Drawing.Point(211, 273);
            this.pickPointSelect1.Name = "pickPointSelect1";
            this.pickPointSelect1.Size = new System.Drawing.Size(260, 53);
            this.pickPointSelect1.TabIndex = 2;
            // 
            // ucLevel
            // 
            this.ucLevel.Location = new System.Drawing.Point(2, 236);
            this.ucLevel.Name = "ucLevel";
            this.ucLevel.Size = new System.Drawing.Size(212, 70);
            this.ucLevel.TabIndex = 3;
            this.ucLevel.TopOffset = 0D;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(218, 247);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "插入角度";
            // 
            // drpInsertAngle
            // 
            this.drpInsertAngle.AllowCacheHistoryData = false;
            this.drpInsertAngle.AllowFireSelectedIndexChanged = true;
            this.drpInsertAngle.FormattingEnabled = true;
            this.drpInsertAngle.HistoryDataCacheName = null;
            this.drpInsertAngle.Items.AddRange(new object[] {
            "0",
            "30",
            "60",
            "90",
            "120",
            "180"});
            this.drpInsertAngle.Location = new System.Drawing.Point(277, 243);
            this.drpInsertAngle.MaxValue = null;
            this.drpInsertAngle.MinValue = null;
            this.drpInsertAngle.Name = "drpInsertAngle";
            this.drpInsertAngle.NumberOnly = true;
            this.drpInsertAngle.Size = new System.Drawing.Size(121, 20);
            this.drpInsertAngle.TabIndex = 6;
            this.drpInsertAngle.Value = null;
            // 
            // ByPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 325);
            this.Controls.Add(this.drpInsertAngle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucLevel);
            this.Controls.Add(this.pickPointSelect1);
            this.Controls.Add(this.dbFamilyLoad1);
            this.Name = "ByPoint";
            this.Text = "承台";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RevitBaseDll.UserControls.DBFamilyLoad dbFamilyLoad1;
        private RevitBaseDll.UserControls.PickPointSelect pickPointSelect1;
        private RevitBaseDll.UserControls.TopestLevel ucLevel;
        private System.Windows.Forms.Label label1;
        private DotNetDll.WinForms.NumericComBox drpInsertAngle;
    }
}

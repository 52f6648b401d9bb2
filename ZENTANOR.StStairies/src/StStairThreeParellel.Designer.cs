namespace ZENTANOR.StStairies
{
    partial class StStairThreeParellel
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
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(244, 149);
            this.groupBox3.Size = new System.Drawing.Size(138, 98);
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.Location = new System.Drawing.Point(217, 72);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(158, 76);
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 68);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(1, 72);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(244, 269);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(244, 420);
            this.groupBox4.Size = new System.Drawing.Size(138, 75);
            // 
            // cboPTBhighLen
            // 
            this.cboPTBhighLen.Location = new System.Drawing.Point(239, 120);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(180, 123);
            // 
            // cboPTBhighThick
            // 
            this.cboPTBhighThick.Location = new System.Drawing.Point(239, 99);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(180, 102);
            // 
            // cboPTBmiddleLen
            // 
            this.cboPTBmiddleLen.Location = new System.Drawing.Point(82, 46);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(23, 49);
            // 
            // picPlanView
            // 
            this.picPlanView.Size = new System.Drawing.Size(370, 131);
            // 
            // StStairThreeParellel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 510);
            this.Name = "StStairThreeParellel";
            this.Text = "板式三折平行梯";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

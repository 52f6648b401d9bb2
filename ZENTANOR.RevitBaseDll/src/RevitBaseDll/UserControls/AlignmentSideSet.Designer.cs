namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class AlignmentSideSet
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdoSide1 = new System.Windows.Forms.RadioButton();
            this.rdoCenterLine = new System.Windows.Forms.RadioButton();
            this.rdoSide2 = new System.Windows.Forms.RadioButton();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.rdoSide1);
            this.groupBox3.Controls.Add(this.rdoCenterLine);
            this.groupBox3.Controls.Add(this.rdoSide2);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(196, 44);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "侧向对正";
            // 
            // rdoSide1
            // 
            this.rdoSide1.AutoSize = true;
            this.rdoSide1.Location = new System.Drawing.Point(141, 20);
            this.rdoSide1.Name = "rdoSide1";
            this.rdoSide1.Size = new System.Drawing.Size(41, 16);
            this.rdoSide1.TabIndex = 5;
            this.rdoSide1.Text = "边1";
            this.rdoSide1.UseVisualStyleBackColor = true;
            // 
            // rdoCenterLine
            // 
            this.rdoCenterLine.AutoSize = true;
            this.rdoCenterLine.Checked = true;
            this.rdoCenterLine.Location = new System.Drawing.Point(62, 20);
            this.rdoCenterLine.Name = "rdoCenterLine";
            this.rdoCenterLine.Size = new System.Drawing.Size(59, 16);
            this.rdoCenterLine.TabIndex = 4;
            this.rdoCenterLine.TabStop = true;
            this.rdoCenterLine.Text = "中心线";
            this.rdoCenterLine.UseVisualStyleBackColor = true;
            // 
            // rdoSide2
            // 
            this.rdoSide2.AutoSize = true;
            this.rdoSide2.Location = new System.Drawing.Point(6, 20);
            this.rdoSide2.Name = "rdoSide2";
            this.rdoSide2.Size = new System.Drawing.Size(41, 16);
            this.rdoSide2.TabIndex = 3;
            this.rdoSide2.Text = "边2";
            this.rdoSide2.UseVisualStyleBackColor = true;
            // 
            // AlignmentSideSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "AlignmentSideSet";
            this.Size = new System.Drawing.Size(204, 50);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdoSide1;
        private System.Windows.Forms.RadioButton rdoCenterLine;
        private System.Windows.Forms.RadioButton rdoSide2;
    }
}

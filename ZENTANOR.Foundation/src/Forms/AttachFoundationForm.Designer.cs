namespace ZENTANOR.Foundation.Forms
{
    partial class AttachFoundation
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
            this.selectControl1 = new RevitBaseDll.UserControls.SelectControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckStColumn = new System.Windows.Forms.CheckBox();
            this.ckWall = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectControl1
            // 
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = true;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(19, 17);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.SelectStyle = RevitBaseDll.UserControls.SelectStyle.框选;
            this.selectControl1.Size = new System.Drawing.Size(219, 30);
            this.selectControl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckStColumn);
            this.groupBox1.Controls.Add(this.ckWall);
            this.groupBox1.Location = new System.Drawing.Point(1, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "构件类型";
            // 
            // ckStColumn
            // 
            this.ckStColumn.AutoSize = true;
            this.ckStColumn.Checked = true;
            this.ckStColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckStColumn.Location = new System.Drawing.Point(113, 27);
            this.ckStColumn.Name = "ckStColumn";
            this.ckStColumn.Size = new System.Drawing.Size(60, 16);
            this.ckStColumn.TabIndex = 2;
            this.ckStColumn.Text = "结构柱";
            this.ckStColumn.UseVisualStyleBackColor = true;
            // 
            // ckWall
            // 
            this.ckWall.AutoSize = true;
            this.ckWall.Checked = true;
            this.ckWall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckWall.Location = new System.Drawing.Point(19, 27);
            this.ckWall.Name = "ckWall";
            this.ckWall.Size = new System.Drawing.Size(60, 16);
            this.ckWall.TabIndex = 0;
            this.ckWall.Text = "结构墙";
            this.ckWall.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.selectControl1);
            this.groupBox2.Location = new System.Drawing.Point(1, 75);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 58);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择方式";
            // 
            // AttachFoundation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 137);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AttachFoundation";
            this.Text = "附着到基础";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private RevitBaseDll.UserControls.SelectControl selectControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckStColumn;
        private System.Windows.Forms.CheckBox ckWall;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}

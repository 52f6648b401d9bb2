namespace ZENTANOR.TsptToRevit.Column
{
    partial class SelectPlanView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDisplay = new System.Windows.Forms.Button();
            this.chkAllSelect = new System.Windows.Forms.CheckBox();
            this.btnVisi = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chklbShow = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDisplay
            // 
            this.btnDisplay.Location = new System.Drawing.Point(66, 300);
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.Size = new System.Drawing.Size(63, 23);
            this.btnDisplay.TabIndex = 7;
            this.btnDisplay.Text = "确定";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
            // 
            // chkAllSelect
            // 
            this.chkAllSelect.AutoSize = true;
            this.chkAllSelect.Location = new System.Drawing.Point(12, 304);
            this.chkAllSelect.Name = "chkAllSelect";
            this.chkAllSelect.Size = new System.Drawing.Size(48, 16);
            this.chkAllSelect.TabIndex = 6;
            this.chkAllSelect.Text = "全选";
            this.chkAllSelect.UseVisualStyleBackColor = true;
            this.chkAllSelect.CheckedChanged += new System.EventHandler(this.chkAllSelect_CheckedChanged);
            // 
            // btnVisi
            // 
            this.btnVisi.Location = new System.Drawing.Point(135, 300);
            this.btnVisi.Name = "btnVisi";
            this.btnVisi.Size = new System.Drawing.Size(63, 23);
            this.btnVisi.TabIndex = 5;
            this.btnVisi.Text = "取消";
            this.btnVisi.UseVisualStyleBackColor = true;
            this.btnVisi.Click += new System.EventHandler(this.btnVisi_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chklbShow);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(183, 281);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "楼层列表";
            // 
            // chklbShow
            // 
            this.chklbShow.CheckOnClick = true;
            this.chklbShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklbShow.FormattingEnabled = true;
            this.chklbShow.HorizontalScrollbar = true;
            this.chklbShow.Location = new System.Drawing.Point(3, 17);
            this.chklbShow.Name = "chklbShow";
            this.chklbShow.Size = new System.Drawing.Size(177, 261);
            this.chklbShow.TabIndex = 0;
            // 
            // SelectPlanView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(207, 332);
            this.Controls.Add(this.btnDisplay);
            this.Controls.Add(this.chkAllSelect);
            this.Controls.Add(this.btnVisi);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelectPlanView";
            this.Text = "分层显示";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnDisplay;
        private System.Windows.Forms.CheckBox chkAllSelect;
        private System.Windows.Forms.Button btnVisi;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox chklbShow;
    }
}

namespace ZENTANOR.RevitText.Text
{
    partial class AllBrushForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chklbSelects = new System.Windows.Forms.CheckedListBox();
            this.selectControl1 = new ZENTANOR.RevitBaseDll.UserControls.SelectControl();
            this.btnRevert = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckType = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chklbSelects);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(203, 204);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "匹配属性";
            // 
            // chklbSelects
            // 
            this.chklbSelects.CheckOnClick = true;
            this.chklbSelects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklbSelects.FormattingEnabled = true;
            this.chklbSelects.Location = new System.Drawing.Point(3, 17);
            this.chklbSelects.Name = "chklbSelects";
            this.chklbSelects.Size = new System.Drawing.Size(197, 184);
            this.chklbSelects.TabIndex = 1;
            // 
            // selectControl1
            // 
            this.selectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = true;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(3, 17);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.SelectStyle = ZENTANOR.RevitBaseDll.UserControls.SelectStyle.Multiple;
            this.selectControl1.Size = new System.Drawing.Size(197, 37);
            this.selectControl1.TabIndex = 2;
            // 
            // btnRevert
            // 
            this.btnRevert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRevert.Location = new System.Drawing.Point(107, 207);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.Size = new System.Drawing.Size(89, 26);
            this.btnRevert.TabIndex = 12;
            this.btnRevert.Text = "反选";
            this.btnRevert.UseVisualStyleBackColor = true;
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // btnAll
            // 
            this.btnAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAll.Location = new System.Drawing.Point(3, 207);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(84, 26);
            this.btnAll.TabIndex = 11;
            this.btnAll.Text = "全选";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.selectControl1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 252);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 57);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "匹配对象选择方式";
            // 
            // ckType
            // 
            this.ckType.AutoSize = true;
            this.ckType.Location = new System.Drawing.Point(125, 239);
            this.ckType.Name = "ckType";
            this.ckType.Size = new System.Drawing.Size(72, 16);
            this.ckType.TabIndex = 14;
            this.ckType.Text = "匹配类型";
            this.ckType.UseVisualStyleBackColor = true;
            this.ckType.Visible = false;
            // 
            // AllBrushForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(203, 309);
            this.Controls.Add(this.ckType);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnRevert);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AllBrushForm";
            this.Text = "万能刷";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckedListBox chklbSelects;
        private RevitBaseDll.UserControls.SelectControl selectControl1;
        private System.Windows.Forms.Button btnRevert;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckType;
    }
}

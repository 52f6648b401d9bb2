namespace ZENTANOR.RevitSign.SectionTag
{
    partial class JointTagForm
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
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cboLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoDouble = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cboSpace = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoDouble);
            this.groupBox1.Controls.Add(this.rdoSingle);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(95, 75);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(12, 22);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(71, 16);
            this.rdoSingle.TabIndex = 0;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "单剖断线";
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoSingle.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "折线长度";
            // 
            // cboLength
            // 
            this.cboLength.AllowCacheHistoryData = false;
            this.cboLength.AllowFireSelectedIndexChanged = true;
            this.cboLength.FormattingEnabled = true;
            this.cboLength.HistoryDataCacheName = null;
            this.cboLength.Location = new System.Drawing.Point(69, 20);
            this.cboLength.MaxValue = null;
            this.cboLength.MinValue = null;
            this.cboLength.Name = "cboLength";
            this.cboLength.NumberOnly = true;
            this.cboLength.Size = new System.Drawing.Size(70, 20);
            this.cboLength.TabIndex = 2;
            this.cboLength.Value = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cboSpace);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cboLength);
            this.groupBox2.Location = new System.Drawing.Point(106, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(149, 75);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数";
            // 
            // rdoDouble
            // 
            this.rdoDouble.AutoSize = true;
            this.rdoDouble.Location = new System.Drawing.Point(12, 47);
            this.rdoDouble.Name = "rdoDouble";
            this.rdoDouble.Size = new System.Drawing.Size(71, 16);
            this.rdoDouble.TabIndex = 0;
            this.rdoDouble.TabStop = true;
            this.rdoDouble.Text = "连接符号";
            this.rdoDouble.UseVisualStyleBackColor = true;
            this.rdoDouble.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "双线间距";
            // 
            // cboSpace
            // 
            this.cboSpace.AllowCacheHistoryData = false;
            this.cboSpace.AllowFireSelectedIndexChanged = true;
            this.cboSpace.FormattingEnabled = true;
            this.cboSpace.HistoryDataCacheName = null;
            this.cboSpace.Location = new System.Drawing.Point(69, 46);
            this.cboSpace.MaxValue = null;
            this.cboSpace.MinValue = null;
            this.cboSpace.Name = "cboSpace";
            this.cboSpace.NumberOnly = true;
            this.cboSpace.Size = new System.Drawing.Size(70, 20);
            this.cboSpace.TabIndex = 4;
            this.cboSpace.Value = null;
            // 
            // JointTagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 85);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "JointTagForm";
            this.Text = "剖断线";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoDouble;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboLength;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboSpace;
    }
}

namespace ZENTANOR.RevitSign.Signs
{
    partial class IndexTagForm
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboIndexNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboIndexDwrNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTopText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDownText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoCut = new System.Windows.Forms.RadioButton();
            this.rdoLine = new System.Windows.Forms.RadioButton();
            this.rdoNoLine = new System.Windows.Forms.RadioButton();
            this.chkRange = new System.Windows.Forms.CheckBox();
            this.chkAddPoint = new System.Windows.Forms.CheckBox();
            this.chkMoreCut = new System.Windows.Forms.CheckBox();
            this.chkExtLine = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnBaseValue = new System.Windows.Forms.Button();
            this.btnTopValue = new System.Windows.Forms.Button();
            this.txtFontHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drpFontTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "索引编号";
            // 
            // cboIndexNumber
            // 
            this.cboIndexNumber.FormattingEnabled = true;
            this.cboIndexNumber.Location = new System.Drawing.Point(65, 20);
            this.cboIndexNumber.MaxValue = null;
            this.cboIndexNumber.MinValue = null;
            this.cboIndexNumber.Name = "cboIndexNumber";
            this.cboIndexNumber.NumberOnly = false;
            this.cboIndexNumber.Size = new System.Drawing.Size(62, 20);
            this.cboIndexNumber.TabIndex = 1;
            // 
            // cboIndexDwrNumber
            // 
            this.cboIndexDwrNumber.FormattingEnabled = true;
            this.cboIndexDwrNumber.Location = new System.Drawing.Point(66, 49);
            this.cboIndexDwrNumber.MaxValue = null;
            this.cboIndexDwrNumber.MinValue = null;
            this.cboIndexDwrNumber.Name = "cboIndexDwrNumber";
            this.cboIndexDwrNumber.NumberOnly = false;
            this.cboIndexDwrNumber.Size = new System.Drawing.Size(62, 20);
            this.cboIndexDwrNumber.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "索引图号";
            // 
            // txtTopText
            // 
            this.txtTopText.Location = new System.Drawing.Point(65, 20);
            this.txtTopText.Name = "txtTopText";
            this.txtTopText.Size = new System.Drawing.Size(157, 21);
            this.txtTopText.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "上标文字";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "下标文字";
            // 
            // txtDownText
            // 
            this.txtDownText.Location = new System.Drawing.Point(65, 49);
            this.txtDownText.Name = "txtDownText";
            this.txtDownText.Size = new System.Drawing.Size(157, 21);
            this.txtDownText.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "字高";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoCut);
            this.groupBox1.Controls.Add(this.rdoLine);
            this.groupBox1.Controls.Add(this.rdoNoLine);
            this.groupBox1.Location = new System.Drawing.Point(6, 93);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(261, 46);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "索引类型";
            // 
            // rdoCut
            // 
            this.rdoCut.AutoSize = true;
            this.rdoCut.Location = new System.Drawing.Point(162, 19);
            this.rdoCut.Name = "rdoCut";
            this.rdoCut.Size = new System.Drawing.Size(71, 16);
            this.rdoCut.TabIndex = 2;
            this.rdoCut.Text = "剖切索引";
            this.rdoCut.UseVisualStyleBackColor = true;
            this.rdoCut.CheckedChanged += new System.EventHandler(this.rdoNoLine_CheckedChanged);
            // 
            // rdoLine
            // 
            this.rdoLine.AutoSize = true;
            this.rdoLine.Location = new System.Drawing.Point(85, 19);
            this.rdoLine.Name = "rdoLine";
            this.rdoLine.Size = new System.Drawing.Size(71, 16);
            this.rdoLine.TabIndex = 1;
            this.rdoLine.Text = "引线索引";
            this.rdoLine.UseVisualStyleBackColor = true;
            this.rdoLine.CheckedChanged += new System.EventHandler(this.rdoNoLine_CheckedChanged);
            // 
            // rdoNoLine
            // 
            this.rdoNoLine.AutoSize = true;
            this.rdoNoLine.Checked = true;
            this.rdoNoLine.Location = new System.Drawing.Point(8, 19);
            this.rdoNoLine.Name = "rdoNoLine";
            this.rdoNoLine.Size = new System.Drawing.Size(71, 16);
            this.rdoNoLine.TabIndex = 0;
            this.rdoNoLine.TabStop = true;
            this.rdoNoLine.Text = "无线索引";
            this.rdoNoLine.UseVisualStyleBackColor = true;
            this.rdoNoLine.CheckedChanged += new System.EventHandler(this.rdoNoLine_CheckedChanged);
            // 
            // chkRange
            // 
            this.chkRange.AutoSize = true;
            this.chkRange.Location = new System.Drawing.Point(8, 19);
            this.chkRange.Name = "chkRange";
            this.chkRange.Size = new System.Drawing.Size(72, 16);
            this.chkRange.TabIndex = 3;
            this.chkRange.Text = "索引范围";
            this.chkRange.UseVisualStyleBackColor = true;
            // 
            // chkAddPoint
            // 
            this.chkAddPoint.AutoSize = true;
            this.chkAddPoint.Location = new System.Drawing.Point(86, 19);
            this.chkAddPoint.Name = "chkAddPoint";
            this.chkAddPoint.Size = new System.Drawing.Size(84, 16);
            this.chkAddPoint.TabIndex = 4;
            this.chkAddPoint.Text = "增加一折点";
            this.chkAddPoint.UseVisualStyleBackColor = true;
            // 
            // chkMoreCut
            // 
            this.chkMoreCut.AutoSize = true;
            this.chkMoreCut.Location = new System.Drawing.Point(176, 19);
            this.chkMoreCut.Name = "chkMoreCut";
            this.chkMoreCut.Size = new System.Drawing.Size(84, 16);
            this.chkMoreCut.TabIndex = 5;
            this.chkMoreCut.Text = "多剖切位置";
            this.chkMoreCut.UseVisualStyleBackColor = true;
            // 
            // chkExtLine
            // 
            this.chkExtLine.AutoSize = true;
            this.chkExtLine.Location = new System.Drawing.Point(11, 74);
            this.chkExtLine.Name = "chkExtLine";
            this.chkExtLine.Size = new System.Drawing.Size(132, 16);
            this.chkExtLine.TabIndex = 6;
            this.chkExtLine.Text = "在延长线上标注文字";
            this.chkExtLine.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cboIndexNumber);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cboIndexDwrNumber);
            this.groupBox2.Location = new System.Drawing.Point(6, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(134, 82);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "索引编号";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAddPoint);
            this.groupBox3.Controls.Add(this.chkRange);
            this.groupBox3.Controls.Add(this.chkMoreCut);
            this.groupBox3.Location = new System.Drawing.Point(6, 145);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(261, 47);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "索引设置";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnBaseValue);
            this.groupBox4.Controls.Add(this.btnTopValue);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtDownText);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.txtTopText);
            this.groupBox4.Location = new System.Drawing.Point(146, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(272, 82);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "文字";
            // 
            // btnBaseValue
            // 
            this.btnBaseValue.Font = new System.Drawing.Font("宋体", 9F);
            this.btnBaseValue.Location = new System.Drawing.Point(228, 46);
            this.btnBaseValue.Name = "btnBaseValue";
            this.btnBaseValue.Size = new System.Drawing.Size(38, 23);
            this.btnBaseValue.TabIndex = 24;
            this.btnBaseValue.Text = "...";
            this.btnBaseValue.UseVisualStyleBackColor = true;
            this.btnBaseValue.Click += new System.EventHandler(this.btnTopValue_Click);
            // 
            // btnTopValue
            // 
            this.btnTopValue.Font = new System.Drawing.Font("宋体", 9F);
            this.btnTopValue.Location = new System.Drawing.Point(228, 17);
            this.btnTopValue.Name = "btnTopValue";
            this.btnTopValue.Size = new System.Drawing.Size(38, 23);
            this.btnTopValue.TabIndex = 23;
            this.btnTopValue.Text = "...";
            this.btnTopValue.UseVisualStyleBackColor = true;
            this.btnTopValue.Click += new System.EventHandler(this.btnTopValue_Click);
            // 
            // txtFontHeight
            // 
            this.txtFontHeight.EnableContextMenu = true;
            this.txtFontHeight.EnablePaste = true;
            this.txtFontHeight.isintegral = false;
            this.txtFontHeight.IsNegativeNumber = false;
            this.txtFontHeight.Isreadonly = true;
            this.txtFontHeight.Location = new System.Drawing.Point(44, 18);
            this.txtFontHeight.MaxValue = null;
            this.txtFontHeight.MinValue = null;
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.PointNumber = -1;
            this.txtFontHeight.Size = new System.Drawing.Size(46, 21);
            this.txtFontHeight.TabIndex = 21;
            this.txtFontHeight.Text = "3.0";
            this.txtFontHeight.Value = 3D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(90, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "(mm)";
            // 
            // drpFontTypes
            // 
            this.drpFontTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontTypes.FormattingEnabled = true;
            this.drpFontTypes.Location = new System.Drawing.Point(44, 48);
            this.drpFontTypes.MaxValue = null;
            this.drpFontTypes.MinValue = null;
            this.drpFontTypes.Name = "drpFontTypes";
            this.drpFontTypes.NumberOnly = false;
            this.drpFontTypes.Size = new System.Drawing.Size(75, 20);
            this.drpFontTypes.TabIndex = 19;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 18;
            this.label7.Text = "字体";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.chkExtLine);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.txtFontHeight);
            this.groupBox5.Controls.Add(this.drpFontTypes);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new System.Drawing.Point(272, 93);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(146, 99);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "文字设置";
            // 
            // IndexTagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 196);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "IndexTagForm";
            this.Text = "索引符号";
            this.MouseLeave += new System.EventHandler(this.IndexTagForm_MouseLeave);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboIndexNumber;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboIndexDwrNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTopText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDownText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoCut;
        private System.Windows.Forms.RadioButton rdoLine;
        private System.Windows.Forms.RadioButton rdoNoLine;
        private System.Windows.Forms.CheckBox chkRange;
        private System.Windows.Forms.CheckBox chkAddPoint;
        private System.Windows.Forms.CheckBox chkMoreCut;
        private System.Windows.Forms.CheckBox chkExtLine;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpFontTypes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.NumericTextBox txtFontHeight;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnBaseValue;
        private System.Windows.Forms.Button btnTopValue;
    }
}

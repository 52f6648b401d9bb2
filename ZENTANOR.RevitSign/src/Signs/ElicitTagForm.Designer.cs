using System.Drawing;
namespace ZENTANOR.RevitSign.Signs
{
    partial class ElicitTagForm
    {
        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.eductionTypeGroup = new System.Windows.Forms.GroupBox();
            this.radioMulituPra = new System.Windows.Forms.RadioButton();
            this.radioMultiPointCentra = new System.Windows.Forms.RadioButton();
            this.radioSingPoint = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAngle = new System.Windows.Forms.CheckBox();
            this.cmbArrowSize = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.txtFontHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.cmbArrowStyle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.labArrowSize = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.drpFontTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboAngle = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnLine = new System.Windows.Forms.Button();
            this.txtLineStart = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDownText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTopText = new System.Windows.Forms.TextBox();
            this.btnBaseValue = new System.Windows.Forms.Button();
            this.btnTopValue = new System.Windows.Forms.Button();
            this.eductionTypeGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // eductionTypeGroup
            // 
            this.eductionTypeGroup.Controls.Add(this.radioMulituPra);
            this.eductionTypeGroup.Controls.Add(this.radioMultiPointCentra);
            this.eductionTypeGroup.Controls.Add(this.radioSingPoint);
            this.eductionTypeGroup.Location = new System.Drawing.Point(4, 216);
            this.eductionTypeGroup.Name = "eductionTypeGroup";
            this.eductionTypeGroup.Size = new System.Drawing.Size(262, 47);
            this.eductionTypeGroup.TabIndex = 0;
            this.eductionTypeGroup.TabStop = false;
            this.eductionTypeGroup.Text = "引出类型";
            // 
            // radioMulituPra
            // 
            this.radioMulituPra.AutoSize = true;
            this.radioMulituPra.Location = new System.Drawing.Point(182, 21);
            this.radioMulituPra.Name = "radioMulituPra";
            this.radioMulituPra.Size = new System.Drawing.Size(71, 16);
            this.radioMulituPra.TabIndex = 5;
            this.radioMulituPra.TabStop = true;
            this.radioMulituPra.Text = "多点平行";
            this.radioMulituPra.UseVisualStyleBackColor = true;
            this.radioMulituPra.CheckedChanged += new System.EventHandler( this.radio_CheckedChanged );
            // 
            // radioMultiPointCentra
            // 
            this.radioMultiPointCentra.AutoSize = true;
            this.radioMultiPointCentra.Location = new System.Drawing.Point(95, 21);
            this.radioMultiPointCentra.Name = "radioMultiPointCentra";
            this.radioMultiPointCentra.Size = new System.Drawing.Size(71, 16);
            this.radioMultiPointCentra.TabIndex = 4;
            this.radioMultiPointCentra.TabStop = true;
            this.radioMultiPointCentra.Text = "多点集中";
            this.radioMultiPointCentra.UseVisualStyleBackColor = true;
            this.radioMultiPointCentra.CheckedChanged += new System.EventHandler( this.radio_CheckedChanged );
            // 
            // radioSingPoint
            // 
            this.radioSingPoint.AutoSize = true;
            this.radioSingPoint.Location = new System.Drawing.Point(8, 21);
            this.radioSingPoint.Name = "radioSingPoint";
            this.radioSingPoint.Size = new System.Drawing.Size(71, 16);
            this.radioSingPoint.TabIndex = 3;
            this.radioSingPoint.TabStop = true;
            this.radioSingPoint.Text = "单点引出";
            this.radioSingPoint.UseVisualStyleBackColor = true;
            this.radioSingPoint.CheckedChanged += new System.EventHandler( this.radio_CheckedChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAngle);
            this.groupBox1.Controls.Add(this.cmbArrowSize);
            this.groupBox1.Controls.Add(this.txtFontHeight);
            this.groupBox1.Controls.Add(this.cmbArrowStyle);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.labArrowSize);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.drpFontTypes);
            this.groupBox1.Controls.Add(this.cboAngle);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 96);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注参数";
            // 
            // chkAngle
            // 
            this.chkAngle.AutoSize = true;
            this.chkAngle.Checked = true;
            this.chkAngle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAngle.Location = new System.Drawing.Point(102, 72);
            this.chkAngle.Name = "chkAngle";
            this.chkAngle.Size = new System.Drawing.Size(72, 16);
            this.chkAngle.TabIndex = 7;
            this.chkAngle.Text = "固定角度";
            this.chkAngle.UseVisualStyleBackColor = true;
            this.chkAngle.CheckedChanged += new System.EventHandler( this.chkAngle_CheckedChanged );
            // 
            // cmbArrowSize
            // 
            this.cmbArrowSize.AllowFireSelectedIndexChanged = true;
            this.cmbArrowSize.FormattingEnabled = true;
            this.cmbArrowSize.HistoryDataCacheName = null;
            this.cmbArrowSize.Location = new System.Drawing.Point(61, 43);
            this.cmbArrowSize.MaxValue = null;
            this.cmbArrowSize.MinValue = null;
            this.cmbArrowSize.Name = "cmbArrowSize";
            this.cmbArrowSize.NumberOnly = true;
            this.cmbArrowSize.Size = new System.Drawing.Size(78, 20);
            this.cmbArrowSize.TabIndex = 4;
            this.cmbArrowSize.Value = null;
            // 
            // txtFontHeight
            // 
            this.txtFontHeight.EnableContextMenu = true;
            this.txtFontHeight.EnablePaste = true;
            this.txtFontHeight.isintegral = false;
            this.txtFontHeight.IsNegativeNumber = false;
            this.txtFontHeight.Isreadonly = true;
            this.txtFontHeight.Location = new System.Drawing.Point(180, 17);
            this.txtFontHeight.MaxValue = null;
            this.txtFontHeight.MinValue = null;
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.PointNumber = -1;
            this.txtFontHeight.Size = new System.Drawing.Size( 46, 21 );
            this.txtFontHeight.TabIndex = 31;
            this.txtFontHeight.Text = "3";
            this.txtFontHeight.Value = 3;
            // 
            // cmbArrowStyle
            // 
            this.cmbArrowStyle.AllowFireSelectedIndexChanged = true;
            this.cmbArrowStyle.BackColor = System.Drawing.SystemColors.Window;
            this.cmbArrowStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbArrowStyle.FormattingEnabled = true;
            this.cmbArrowStyle.HistoryDataCacheName = null;
            this.cmbArrowStyle.Items.AddRange( new object[] {
            "箭头",
            "圆点",
            "十字",
            "无"} );
            this.cmbArrowStyle.Location = new System.Drawing.Point(61, 17);
            this.cmbArrowStyle.MaxValue = null;
            this.cmbArrowStyle.MinValue = null;
            this.cmbArrowStyle.Name = "cmbArrowStyle";
            this.cmbArrowStyle.NumberOnly = false;
            this.cmbArrowStyle.Size = new System.Drawing.Size(78, 20);
            this.cmbArrowStyle.TabIndex = 3;
            this.cmbArrowStyle.Value = null;
            this.cmbArrowStyle.SelectedIndexChanged += new System.EventHandler( this.cmbArrowStyle_SelectedIndexChanged );
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(226, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 29, 12 );
            this.label6.TabIndex = 30;
            this.label6.Text = "(mm)";
            // 
            // labArrowSize
            // 
            this.labArrowSize.AutoSize = true;
            this.labArrowSize.Location = new System.Drawing.Point(6, 47);
            this.labArrowSize.Name = "labArrowSize";
            this.labArrowSize.Size = new System.Drawing.Size(53, 12);
            this.labArrowSize.TabIndex = 1;
            this.labArrowSize.Text = "箭头大小";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "箭头样式";
            // 
            // drpFontTypes
            // 
            this.drpFontTypes.AllowFireSelectedIndexChanged = true;
            this.drpFontTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontTypes.FormattingEnabled = true;
            this.drpFontTypes.HistoryDataCacheName = null;
            this.drpFontTypes.Location = new System.Drawing.Point(180, 43);
            this.drpFontTypes.MaxValue = null;
            this.drpFontTypes.MinValue = null;
            this.drpFontTypes.Name = "drpFontTypes";
            this.drpFontTypes.NumberOnly = false;
            this.drpFontTypes.Size = new System.Drawing.Size(75, 20);
            this.drpFontTypes.TabIndex = 29;
            this.drpFontTypes.Value = null;
            // 
            // cboAngle
            // 
            this.cboAngle.AllowFireSelectedIndexChanged = true;
            this.cboAngle.FormattingEnabled = true;
            this.cboAngle.HistoryDataCacheName = null;
            this.cboAngle.Location = new System.Drawing.Point(180, 70);
            this.cboAngle.MaxValue = null;
            this.cboAngle.MinValue = null;
            this.cboAngle.Name = "cboAngle";
            this.cboAngle.NumberOnly = true;
            this.cboAngle.Size = new System.Drawing.Size(75, 20);
            this.cboAngle.TabIndex = 8;
            this.cboAngle.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(145, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 28;
            this.label7.Text = "字体";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(145, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "字高";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnLine);
            this.groupBox2.Controls.Add(this.txtLineStart);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtDownText);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtTopText);
            this.groupBox2.Controls.Add(this.btnBaseValue);
            this.groupBox2.Controls.Add(this.btnTopValue);
            this.groupBox2.Location = new System.Drawing.Point(4, 107);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(262, 103);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "标注文字";
            // 
            // btnLine
            // 
            this.btnLine.Font = new System.Drawing.Font("宋体", 9F);
            this.btnLine.Location = new System.Drawing.Point(216, 73);
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(37, 23);
            this.btnLine.TabIndex = 29;
            this.btnLine.Text = "...";
            this.btnLine.UseVisualStyleBackColor = true;
            this.btnLine.Click += new System.EventHandler(this.btnTopValue_Click);
            // 
            // txtLineStart
            // 
            this.txtLineStart.Location = new System.Drawing.Point(61, 74);
            this.txtLineStart.Name = "txtLineStart";
            this.txtLineStart.Size = new System.Drawing.Size(149, 21);
            this.txtLineStart.TabIndex = 27;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 28;
            this.label9.Text = "线端文字";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "线上文字";
            // 
            // txtDownText
            // 
            this.txtDownText.Location = new System.Drawing.Point(61, 46);
            this.txtDownText.Name = "txtDownText";
            this.txtDownText.Size = new System.Drawing.Size(149, 21);
            this.txtDownText.TabIndex = 25;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 26;
            this.label5.Text = "线下文字";
            // 
            // txtTopText
            // 
            this.txtTopText.Location = new System.Drawing.Point(61, 17);
            this.txtTopText.Name = "txtTopText";
            this.txtTopText.Size = new System.Drawing.Size(149, 21);
            this.txtTopText.TabIndex = 23;
            // 
            // btnBaseValue
            // 
            this.btnBaseValue.Font = new System.Drawing.Font("宋体", 9F);
            this.btnBaseValue.Location = new System.Drawing.Point(216, 45);
            this.btnBaseValue.Name = "btnBaseValue";
            this.btnBaseValue.Size = new System.Drawing.Size(37, 23);
            this.btnBaseValue.TabIndex = 22;
            this.btnBaseValue.Text = "...";
            this.btnBaseValue.UseVisualStyleBackColor = true;
            this.btnBaseValue.Click += new System.EventHandler(this.btnTopValue_Click);
            // 
            // btnTopValue
            // 
            this.btnTopValue.Font = new System.Drawing.Font("宋体", 9F);
            this.btnTopValue.Location = new System.Drawing.Point(216, 16);
            this.btnTopValue.Name = "btnTopValue";
            this.btnTopValue.Size = new System.Drawing.Size(37, 23);
            this.btnTopValue.TabIndex = 21;
            this.btnTopValue.Text = "...";
            this.btnTopValue.UseVisualStyleBackColor = true;
            this.btnTopValue.Click += new System.EventHandler(this.btnTopValue_Click);
            // 
            // ElicitTagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 268);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.eductionTypeGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ElicitTagForm";
            this.Text = "引出标注";
            this.MouseLeave += new System.EventHandler( this.ElicitTagForm_MouseLeave );
            this.eductionTypeGroup.ResumeLayout(false);
            this.eductionTypeGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox eductionTypeGroup;
        private System.Windows.Forms.RadioButton radioMulituPra;
        private System.Windows.Forms.RadioButton radioMultiPointCentra;
        private System.Windows.Forms.RadioButton radioSingPoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labArrowSize;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cmbArrowSize;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbArrowStyle;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboAngle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDownText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTopText;
        private System.Windows.Forms.Button btnLine;
        private System.Windows.Forms.TextBox txtLineStart;
        private System.Windows.Forms.Label label9;
        private ZENTANOR.DotNetDll.NumericTextBox txtFontHeight;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpFontTypes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkAngle;
        private System.Windows.Forms.Button btnBaseValue;
        private System.Windows.Forms.Button btnTopValue;
    }
}

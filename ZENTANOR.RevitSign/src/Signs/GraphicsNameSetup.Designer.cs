namespace ZENTANOR.RevitSign.Signs
{
    partial class GraphicsNameSetup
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.drpGraphicsNames = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpMapLengths = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.drpFontTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSUnderLine = new System.Windows.Forms.CheckBox();
            this.chkDUnderLine = new System.Windows.Forms.CheckBox();
            this.chkRemark = new System.Windows.Forms.CheckBox();
            this.chkMap = new System.Windows.Forms.CheckBox();
            this.drpHeightWidths = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drpFontHeightBs = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drpFontHeightMs = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drpFontHeightTs = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.chbBehind = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // drpGraphicsNames
            // 
            this.drpGraphicsNames.AllowCacheHistoryData = false;
            this.drpGraphicsNames.AllowFireSelectedIndexChanged = true;
            this.drpGraphicsNames.FormattingEnabled = true;
            this.drpGraphicsNames.HistoryDataCacheName = null;
            this.drpGraphicsNames.Location = new System.Drawing.Point(47, 10);
            this.drpGraphicsNames.MaxValue = null;
            this.drpGraphicsNames.MinValue = null;
            this.drpGraphicsNames.Name = "drpGraphicsNames";
            this.drpGraphicsNames.NumberOnly = false;
            this.drpGraphicsNames.Size = new System.Drawing.Size(124, 20);
            this.drpGraphicsNames.TabIndex = 5;
            this.drpGraphicsNames.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "图名";
            // 
            // drpMapLengths
            // 
            this.drpMapLengths.AllowCacheHistoryData = false;
            this.drpMapLengths.AllowFireSelectedIndexChanged = true;
            this.drpMapLengths.FormattingEnabled = true;
            this.drpMapLengths.HistoryDataCacheName = null;
            this.drpMapLengths.Location = new System.Drawing.Point(47, 36);
            this.drpMapLengths.MaxValue = null;
            this.drpMapLengths.MinValue = null;
            this.drpMapLengths.Name = "drpMapLengths";
            this.drpMapLengths.NumberOnly = false;
            this.drpMapLengths.Size = new System.Drawing.Size(124, 20);
            this.drpMapLengths.TabIndex = 7;
            this.drpMapLengths.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "比例";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "备注";
            // 
            // drpFontTypes
            // 
            this.drpFontTypes.AllowCacheHistoryData = false;
            this.drpFontTypes.AllowFireSelectedIndexChanged = true;
            this.drpFontTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontTypes.FormattingEnabled = true;
            this.drpFontTypes.HistoryDataCacheName = null;
            this.drpFontTypes.Location = new System.Drawing.Point(47, 88);
            this.drpFontTypes.MaxValue = null;
            this.drpFontTypes.MinValue = null;
            this.drpFontTypes.Name = "drpFontTypes";
            this.drpFontTypes.NumberOnly = false;
            this.drpFontTypes.Size = new System.Drawing.Size(124, 20);
            this.drpFontTypes.TabIndex = 17;
            this.drpFontTypes.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 91);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "字体";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbBehind);
            this.groupBox1.Controls.Add(this.chkSUnderLine);
            this.groupBox1.Controls.Add(this.chkDUnderLine);
            this.groupBox1.Controls.Add(this.chkRemark);
            this.groupBox1.Controls.Add(this.chkMap);
            this.groupBox1.Location = new System.Drawing.Point(14, 114);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(359, 48);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "控制参数";
            // 
            // chkSUnderLine
            // 
            this.chkSUnderLine.AutoSize = true;
            this.chkSUnderLine.Checked = true;
            this.chkSUnderLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSUnderLine.Location = new System.Drawing.Point(107, 23);
            this.chkSUnderLine.Name = "chkSUnderLine";
            this.chkSUnderLine.Size = new System.Drawing.Size(72, 16);
            this.chkSUnderLine.TabIndex = 3;
            this.chkSUnderLine.Text = "单下划线";
            this.chkSUnderLine.UseVisualStyleBackColor = true;
            this.chkSUnderLine.CheckedChanged += new System.EventHandler(this.chkSUnderLine_CheckedChanged);
            // 
            // chkDUnderLine
            // 
            this.chkDUnderLine.AutoSize = true;
            this.chkDUnderLine.Location = new System.Drawing.Point(185, 23);
            this.chkDUnderLine.Name = "chkDUnderLine";
            this.chkDUnderLine.Size = new System.Drawing.Size(72, 16);
            this.chkDUnderLine.TabIndex = 2;
            this.chkDUnderLine.Text = "双下划线";
            this.chkDUnderLine.UseVisualStyleBackColor = true;
            this.chkDUnderLine.CheckedChanged += new System.EventHandler(this.chkDUnderLine_CheckedChanged);
            // 
            // chkRemark
            // 
            this.chkRemark.AutoSize = true;
            this.chkRemark.Location = new System.Drawing.Point(59, 23);
            this.chkRemark.Name = "chkRemark";
            this.chkRemark.Size = new System.Drawing.Size(48, 16);
            this.chkRemark.TabIndex = 1;
            this.chkRemark.Text = "备注";
            this.chkRemark.UseVisualStyleBackColor = true;
            // 
            // chkMap
            // 
            this.chkMap.AutoSize = true;
            this.chkMap.Checked = true;
            this.chkMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMap.Location = new System.Drawing.Point(10, 23);
            this.chkMap.Name = "chkMap";
            this.chkMap.Size = new System.Drawing.Size(48, 16);
            this.chkMap.TabIndex = 0;
            this.chkMap.Text = "比例";
            this.chkMap.UseVisualStyleBackColor = true;
            // 
            // drpHeightWidths
            // 
            this.drpHeightWidths.AllowCacheHistoryData = false;
            this.drpHeightWidths.AllowFireSelectedIndexChanged = true;
            this.drpHeightWidths.FormattingEnabled = true;
            this.drpHeightWidths.HistoryDataCacheName = null;
            this.drpHeightWidths.Location = new System.Drawing.Point(233, 88);
            this.drpHeightWidths.MaxValue = null;
            this.drpHeightWidths.MinValue = null;
            this.drpHeightWidths.Name = "drpHeightWidths";
            this.drpHeightWidths.NumberOnly = true;
            this.drpHeightWidths.Size = new System.Drawing.Size(129, 20);
            this.drpHeightWidths.TabIndex = 28;
            this.drpHeightWidths.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(186, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 27;
            this.label3.Text = "高宽比";
            // 
            // drpFontHeightBs
            // 
            this.drpFontHeightBs.AllowCacheHistoryData = false;
            this.drpFontHeightBs.AllowFireSelectedIndexChanged = true;
            this.drpFontHeightBs.FormattingEnabled = true;
            this.drpFontHeightBs.HistoryDataCacheName = null;
            this.drpFontHeightBs.Location = new System.Drawing.Point(233, 62);
            this.drpFontHeightBs.MaxValue = null;
            this.drpFontHeightBs.MinValue = null;
            this.drpFontHeightBs.Name = "drpFontHeightBs";
            this.drpFontHeightBs.NumberOnly = true;
            this.drpFontHeightBs.Size = new System.Drawing.Size(129, 20);
            this.drpFontHeightBs.TabIndex = 26;
            this.drpFontHeightBs.Value = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(198, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "字高";
            // 
            // drpFontHeightMs
            // 
            this.drpFontHeightMs.AllowCacheHistoryData = false;
            this.drpFontHeightMs.AllowFireSelectedIndexChanged = true;
            this.drpFontHeightMs.FormattingEnabled = true;
            this.drpFontHeightMs.HistoryDataCacheName = null;
            this.drpFontHeightMs.Location = new System.Drawing.Point(233, 36);
            this.drpFontHeightMs.MaxValue = null;
            this.drpFontHeightMs.MinValue = null;
            this.drpFontHeightMs.Name = "drpFontHeightMs";
            this.drpFontHeightMs.NumberOnly = true;
            this.drpFontHeightMs.Size = new System.Drawing.Size(129, 20);
            this.drpFontHeightMs.TabIndex = 24;
            this.drpFontHeightMs.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(198, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "字高";
            // 
            // drpFontHeightTs
            // 
            this.drpFontHeightTs.AllowCacheHistoryData = false;
            this.drpFontHeightTs.AllowFireSelectedIndexChanged = true;
            this.drpFontHeightTs.FormattingEnabled = true;
            this.drpFontHeightTs.HistoryDataCacheName = null;
            this.drpFontHeightTs.Location = new System.Drawing.Point(233, 10);
            this.drpFontHeightTs.MaxValue = null;
            this.drpFontHeightTs.MinValue = null;
            this.drpFontHeightTs.Name = "drpFontHeightTs";
            this.drpFontHeightTs.NumberOnly = true;
            this.drpFontHeightTs.Size = new System.Drawing.Size(129, 20);
            this.drpFontHeightTs.TabIndex = 22;
            this.drpFontHeightTs.Value = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(198, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "字高";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(47, 62);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(124, 21);
            this.txtRemark.TabIndex = 3;
            // 
            // chbBehind
            // 
            this.chbBehind.AutoSize = true;
            this.chbBehind.Location = new System.Drawing.Point(258, 22);
            this.chbBehind.Name = "chbBehind";
            this.chbBehind.Size = new System.Drawing.Size(108, 16);
            this.chbBehind.TabIndex = 4;
            this.chbBehind.Text = "比例位于图名下";
            this.chbBehind.UseVisualStyleBackColor = true;
            // 
            // GraphicsNameSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 172);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.drpHeightWidths);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.drpFontHeightBs);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.drpFontHeightMs);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.drpFontHeightTs);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.drpFontTypes);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.drpMapLengths);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.drpGraphicsNames);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GraphicsNameSetup";
            this.Text = "图形名称设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpGraphicsNames;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpMapLengths;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpFontTypes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpHeightWidths;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpFontHeightBs;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpFontHeightMs;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpFontHeightTs;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkMap;
        private System.Windows.Forms.CheckBox chkDUnderLine;
        private System.Windows.Forms.CheckBox chkRemark;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.CheckBox chkSUnderLine;
        private System.Windows.Forms.CheckBox chbBehind;
    }
}

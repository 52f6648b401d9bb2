namespace ZENTANOR.TsptToRevit.Slab
{
    partial class RanSteel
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
            this.ncmbSpace = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.ncmbDia = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.ncmbNum = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cmbLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chbNum = new System.Windows.Forms.CheckBox();
            this.chbText = new System.Windows.Forms.CheckBox();
            this.chbLable = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSteelType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ncmbSpace
            // 
            this.ncmbSpace.AllowCacheHistoryData = false;
            this.ncmbSpace.AllowFireSelectedIndexChanged = true;
            this.ncmbSpace.FormattingEnabled = true;
            this.ncmbSpace.HistoryDataCacheName = null;
            this.ncmbSpace.Location = new System.Drawing.Point(312, 48);
            this.ncmbSpace.MaxValue = null;
            this.ncmbSpace.MinValue = null;
            this.ncmbSpace.Name = "ncmbSpace";
            this.ncmbSpace.NumberOnly = true;
            this.ncmbSpace.Size = new System.Drawing.Size(82, 20);
            this.ncmbSpace.TabIndex = 0;
            this.ncmbSpace.Value = null;
            // 
            // ncmbDia
            // 
            this.ncmbDia.AllowCacheHistoryData = false;
            this.ncmbDia.AllowFireSelectedIndexChanged = true;
            this.ncmbDia.FormattingEnabled = true;
            this.ncmbDia.HistoryDataCacheName = null;
            this.ncmbDia.Location = new System.Drawing.Point(194, 48);
            this.ncmbDia.MaxValue = null;
            this.ncmbDia.MinValue = null;
            this.ncmbDia.Name = "ncmbDia";
            this.ncmbDia.NumberOnly = true;
            this.ncmbDia.Size = new System.Drawing.Size(65, 20);
            this.ncmbDia.TabIndex = 1;
            this.ncmbDia.Value = null;
            // 
            // ncmbNum
            // 
            this.ncmbNum.AllowCacheHistoryData = false;
            this.ncmbNum.AllowFireSelectedIndexChanged = true;
            this.ncmbNum.FormattingEnabled = true;
            this.ncmbNum.HistoryDataCacheName = null;
            this.ncmbNum.Location = new System.Drawing.Point(69, 48);
            this.ncmbNum.MaxValue = null;
            this.ncmbNum.MinValue = null;
            this.ncmbNum.Name = "ncmbNum";
            this.ncmbNum.NumberOnly = true;
            this.ncmbNum.Size = new System.Drawing.Size(73, 20);
            this.ncmbNum.TabIndex = 2;
            this.ncmbNum.Value = null;
            // 
            // cmbLevel
            // 
            this.cmbLevel.AllowCacheHistoryData = false;
            this.cmbLevel.AllowFireSelectedIndexChanged = true;
            this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.HistoryDataCacheName = null;
            this.cmbLevel.Location = new System.Drawing.Point(213, 7);
            this.cmbLevel.MaxValue = null;
            this.cmbLevel.MinValue = null;
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.NumberOnly = false;
            this.cmbLevel.Size = new System.Drawing.Size(85, 20);
            this.cmbLevel.TabIndex = 3;
            this.cmbLevel.Value = null;
            this.cmbLevel.SelectedIndexChanged += new System.EventHandler(this.cmbLevel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(170, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "等级";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(159, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "直径";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "间距";
            // 
            // chbNum
            // 
            this.chbNum.AutoSize = true;
            this.chbNum.Checked = true;
            this.chbNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbNum.Location = new System.Drawing.Point(15, 50);
            this.chbNum.Name = "chbNum";
            this.chbNum.Size = new System.Drawing.Size(48, 16);
            this.chbNum.TabIndex = 7;
            this.chbNum.Text = "编号";
            this.chbNum.UseVisualStyleBackColor = true;
            // 
            // chbText
            // 
            this.chbText.AutoSize = true;
            this.chbText.Checked = true;
            this.chbText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbText.Location = new System.Drawing.Point(15, 83);
            this.chbText.Name = "chbText";
            this.chbText.Size = new System.Drawing.Size(48, 16);
            this.chbText.TabIndex = 8;
            this.chbText.Text = "文字";
            this.chbText.UseVisualStyleBackColor = true;
            // 
            // chbLable
            // 
            this.chbLable.AutoSize = true;
            this.chbLable.Checked = true;
            this.chbLable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLable.Location = new System.Drawing.Point(161, 83);
            this.chbLable.Name = "chbLable";
            this.chbLable.Size = new System.Drawing.Size(48, 16);
            this.chbLable.TabIndex = 9;
            this.chbLable.Text = "标注";
            this.chbLable.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 13;
            this.label4.Text = "钢筋类型";
            // 
            // cmbSteelType
            // 
            this.cmbSteelType.AllowCacheHistoryData = false;
            this.cmbSteelType.AllowFireSelectedIndexChanged = true;
            this.cmbSteelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSteelType.FormattingEnabled = true;
            this.cmbSteelType.HistoryDataCacheName = null;
            this.cmbSteelType.Location = new System.Drawing.Point(69, 7);
            this.cmbSteelType.MaxValue = null;
            this.cmbSteelType.MinValue = null;
            this.cmbSteelType.Name = "cmbSteelType";
            this.cmbSteelType.NumberOnly = false;
            this.cmbSteelType.Size = new System.Drawing.Size(85, 20);
            this.cmbSteelType.TabIndex = 12;
            this.cmbSteelType.Value = null;
            this.cmbSteelType.SelectedIndexChanged += new System.EventHandler(this.cmbSteelType_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(236, 79);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(317, 79);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 15;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // RanSteel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 109);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbSteelType);
            this.Controls.Add(this.chbLable);
            this.Controls.Add(this.chbText);
            this.Controls.Add(this.chbNum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbLevel);
            this.Controls.Add(this.ncmbNum);
            this.Controls.Add(this.ncmbDia);
            this.Controls.Add(this.ncmbSpace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RanSteel";
            this.Text = "任意正（负）筋设置";
            this.Load += new System.EventHandler(this.RanSteel_Load_1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZENTANOR.DotNetDll.WinForms.NumericComBox ncmbSpace;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox ncmbDia;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox ncmbNum;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbLevel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chbNum;
        private System.Windows.Forms.CheckBox chbText;
        private System.Windows.Forms.CheckBox chbLable;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbSteelType;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
    }
}

namespace ZENTANOR.FormworkBuild.PartManage
{
    partial class BraceCreate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeight1 = new System.Windows.Forms.Label();
            this.ntbHeight1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblStartSpace = new System.Windows.Forms.Label();
            this.drpLay = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpStartSpace = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblLay = new System.Windows.Forms.Label();
            this.gbPic = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.lblSeatSpace = new System.Windows.Forms.Label();
            this.ntbSeatSpace = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblHeight2 = new System.Windows.Forms.Label();
            this.ntbHeight2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.gbLay = new System.Windows.Forms.GroupBox();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.gbPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbBase.SuspendLayout();
            this.gbLay.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeight1
            // 
            this.lblHeight1.AutoSize = true;
            this.lblHeight1.Location = new System.Drawing.Point(15, 29);
            this.lblHeight1.Name = "lblHeight1";
            this.lblHeight1.Size = new System.Drawing.Size(77, 12);
            this.lblHeight1.TabIndex = 13;
            this.lblHeight1.Text = "上支撑高度h1";
            // 
            // ntbHeight1
            // 
            this.ntbHeight1.BackColor = System.Drawing.SystemColors.Window;
            this.ntbHeight1.EnableContextMenu = true;
            this.ntbHeight1.EnablePaste = true;
            this.ntbHeight1.isintegral = false;
            this.ntbHeight1.IsNegativeNumber = false;
            this.ntbHeight1.Isreadonly = true;
            this.ntbHeight1.Location = new System.Drawing.Point(98, 26);
            this.ntbHeight1.MaxValue = null;
            this.ntbHeight1.MinValue = null;
            this.ntbHeight1.Name = "ntbHeight1";
            this.ntbHeight1.PointNumber = -1;
            this.ntbHeight1.Size = new System.Drawing.Size(91, 21);
            this.ntbHeight1.TabIndex = 14;
            this.ntbHeight1.Text = "0";
            this.ntbHeight1.Value = 0;
            // 
            // lblStartSpace
            // 
            this.lblStartSpace.AutoSize = true;
            this.lblStartSpace.Location = new System.Drawing.Point(39, 111);
            this.lblStartSpace.Name = "lblStartSpace";
            this.lblStartSpace.Size = new System.Drawing.Size(53, 12);
            this.lblStartSpace.TabIndex = 15;
            this.lblStartSpace.Text = "起始距离";
            // 
            // drpLay
            // 
            this.drpLay.AllowCacheHistoryData = false;
            this.drpLay.AllowFireSelectedIndexChanged = true;
            this.drpLay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLay.FormattingEnabled = true;
            this.drpLay.HistoryDataCacheName = null;
            this.drpLay.Location = new System.Drawing.Point(98, 138);
            this.drpLay.MaxValue = null;
            this.drpLay.MinValue = null;
            this.drpLay.Name = "drpLay";
            this.drpLay.NumberOnly = false;
            this.drpLay.Size = new System.Drawing.Size(91, 20);
            this.drpLay.TabIndex = 18;
            this.drpLay.Value = null;
            // 
            // drpStartSpace
            // 
            this.drpStartSpace.AllowCacheHistoryData = false;
            this.drpStartSpace.AllowFireSelectedIndexChanged = true;
            this.drpStartSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStartSpace.FormattingEnabled = true;
            this.drpStartSpace.HistoryDataCacheName = null;
            this.drpStartSpace.Location = new System.Drawing.Point(98, 108);
            this.drpStartSpace.MaxValue = null;
            this.drpStartSpace.MinValue = null;
            this.drpStartSpace.Name = "drpStartSpace";
            this.drpStartSpace.NumberOnly = false;
            this.drpStartSpace.Size = new System.Drawing.Size(91, 20);
            this.drpStartSpace.TabIndex = 16;
            this.drpStartSpace.Value = null;
            // 
            // lblLay
            // 
            this.lblLay.AutoSize = true;
            this.lblLay.Location = new System.Drawing.Point(39, 141);
            this.lblLay.Name = "lblLay";
            this.lblLay.Size = new System.Drawing.Size(53, 12);
            this.lblLay.TabIndex = 17;
            this.lblLay.Text = "布置方式";
            // 
            // gbPic
            // 
            this.gbPic.Controls.Add(this.pictureBox1);
            this.gbPic.Location = new System.Drawing.Point(216, 12);
            this.gbPic.Name = "gbPic";
            this.gbPic.Size = new System.Drawing.Size(196, 222);
            this.gbPic.TabIndex = 28;
            this.gbPic.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 202);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.lblSeatSpace);
            this.gbBase.Controls.Add(this.ntbSeatSpace);
            this.gbBase.Controls.Add(this.lblHeight2);
            this.gbBase.Controls.Add(this.ntbHeight2);
            this.gbBase.Controls.Add(this.lblHeight1);
            this.gbBase.Controls.Add(this.ntbHeight1);
            this.gbBase.Controls.Add(this.lblStartSpace);
            this.gbBase.Controls.Add(this.drpLay);
            this.gbBase.Controls.Add(this.drpStartSpace);
            this.gbBase.Controls.Add(this.lblLay);
            this.gbBase.Location = new System.Drawing.Point(10, 12);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(200, 166);
            this.gbBase.TabIndex = 26;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本参数";
            // 
            // lblSeatSpace
            // 
            this.lblSeatSpace.AutoSize = true;
            this.lblSeatSpace.Location = new System.Drawing.Point(9, 83);
            this.lblSeatSpace.Name = "lblSeatSpace";
            this.lblSeatSpace.Size = new System.Drawing.Size(83, 12);
            this.lblSeatSpace.TabIndex = 21;
            this.lblSeatSpace.Text = "支座离墙矩离c";
            // 
            // ntbSeatSpace
            // 
            this.ntbSeatSpace.BackColor = System.Drawing.SystemColors.Window;
            this.ntbSeatSpace.EnableContextMenu = true;
            this.ntbSeatSpace.EnablePaste = true;
            this.ntbSeatSpace.isintegral = false;
            this.ntbSeatSpace.IsNegativeNumber = false;
            this.ntbSeatSpace.Isreadonly = true;
            this.ntbSeatSpace.Location = new System.Drawing.Point(98, 80);
            this.ntbSeatSpace.MaxValue = null;
            this.ntbSeatSpace.MinValue = null;
            this.ntbSeatSpace.Name = "ntbSeatSpace";
            this.ntbSeatSpace.PointNumber = -1;
            this.ntbSeatSpace.Size = new System.Drawing.Size(91, 21);
            this.ntbSeatSpace.TabIndex = 22;
            this.ntbSeatSpace.Text = "0";
            this.ntbSeatSpace.Value = 0;
            // 
            // lblHeight2
            // 
            this.lblHeight2.AutoSize = true;
            this.lblHeight2.Location = new System.Drawing.Point(15, 56);
            this.lblHeight2.Name = "lblHeight2";
            this.lblHeight2.Size = new System.Drawing.Size(77, 12);
            this.lblHeight2.TabIndex = 19;
            this.lblHeight2.Text = "下支撑高度h2";
            // 
            // ntbHeight2
            // 
            this.ntbHeight2.BackColor = System.Drawing.SystemColors.Window;
            this.ntbHeight2.EnableContextMenu = true;
            this.ntbHeight2.EnablePaste = true;
            this.ntbHeight2.isintegral = false;
            this.ntbHeight2.IsNegativeNumber = false;
            this.ntbHeight2.Isreadonly = true;
            this.ntbHeight2.Location = new System.Drawing.Point(98, 53);
            this.ntbHeight2.MaxValue = null;
            this.ntbHeight2.MinValue = null;
            this.ntbHeight2.Name = "ntbHeight2";
            this.ntbHeight2.PointNumber = -1;
            this.ntbHeight2.Size = new System.Drawing.Size(91, 21);
            this.ntbHeight2.TabIndex = 20;
            this.ntbHeight2.Text = "0";
            this.ntbHeight2.Value = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(234, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(110, 250);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 29;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // gbLay
            // 
            this.gbLay.Controls.Add(this.rdoSingle);
            this.gbLay.Controls.Add(this.rdoArea);
            this.gbLay.Location = new System.Drawing.Point(12, 184);
            this.gbLay.Name = "gbLay";
            this.gbLay.Size = new System.Drawing.Size(200, 50);
            this.gbLay.TabIndex = 27;
            this.gbLay.TabStop = false;
            this.gbLay.Text = "布置";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(20, 24);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(47, 16);
            this.rdoSingle.TabIndex = 19;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "单板";
            this.rdoSingle.UseVisualStyleBackColor = true;
            // 
            // rdoArea
            // 
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(97, 24);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 20;
            this.rdoArea.TabStop = true;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // BraceCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 288);
            this.Controls.Add(this.gbPic);
            this.Controls.Add(this.gbBase);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gbLay);
            this.Name = "BraceCreate";
            this.Text = "支撑布置";
            this.Load += new System.EventHandler(this.BraceCreate_Load);
            this.gbPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbLay.ResumeLayout(false);
            this.gbLay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeight1;
        private DotNetDll.NumericTextBox ntbHeight1;
        private System.Windows.Forms.Label lblStartSpace;
        private DotNetDll.WinForms.ComboBoxEx drpLay;
        private DotNetDll.WinForms.ComboBoxEx drpStartSpace;
        private System.Windows.Forms.Label lblLay;
        private System.Windows.Forms.GroupBox gbPic;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbBase;
        private System.Windows.Forms.Label lblSeatSpace;
        private DotNetDll.NumericTextBox ntbSeatSpace;
        private System.Windows.Forms.Label lblHeight2;
        private DotNetDll.NumericTextBox ntbHeight2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox gbLay;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoArea;
    }
}

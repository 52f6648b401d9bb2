using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam
{
    partial class PurlineSetup
    {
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
            this.gbLtType = new System.Windows.Forms.GroupBox();
            this.btnLtSect = new System.Windows.Forms.Button();
            this.cbSection = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblSection = new System.Windows.Forms.Label();
            this.cbType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.gbPreview = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbLtPara = new System.Windows.Forms.GroupBox();
            this.chkUpLt = new System.Windows.Forms.CheckBox();
            this.cbBeamOff = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cbEndOffset = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cbStartOffset = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cbUpSpace = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cbLTSpace = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblBeamOff = new System.Windows.Forms.Label();
            this.lblEndOffset = new System.Windows.Forms.Label();
            this.lblLTSpace = new System.Windows.Forms.Label();
            this.lblUpSpace = new System.Windows.Forms.Label();
            this.lblStartOffset = new System.Windows.Forms.Label();
            this.gbLaT = new System.Windows.Forms.GroupBox();
            this.lblLaTCount = new System.Windows.Forms.Label();
            this.lblLaTDia = new System.Windows.Forms.Label();
            this.chkUpLaT = new System.Windows.Forms.CheckBox();
            this.chkDownLaT = new System.Windows.Forms.CheckBox();
            this.cbLaTCount = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cbLaTDia = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.gbXcPara = new System.Windows.Forms.GroupBox();
            this.lblXcSection = new System.Windows.Forms.Label();
            this.lblXcType = new System.Windows.Forms.Label();
            this.cbXcSection = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cbXcType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.chkUpXc = new System.Windows.Forms.CheckBox();
            this.chkDownXc = new System.Windows.Forms.CheckBox();
            this.gbModel = new System.Windows.Forms.GroupBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cbModel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbLtType.SuspendLayout();
            this.gbPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbLtPara.SuspendLayout();
            this.gbLaT.SuspendLayout();
            this.gbXcPara.SuspendLayout();
            this.gbModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLtType
            // 
            this.gbLtType.Controls.Add(this.btnLtSect);
            this.gbLtType.Controls.Add(this.cbSection);
            this.gbLtType.Controls.Add(this.lblSection);
            this.gbLtType.Controls.Add(this.cbType);
            this.gbLtType.Controls.Add(this.lblType);
            this.gbLtType.Location = new System.Drawing.Point(12, 12);
            this.gbLtType.Name = "gbLtType";
            this.gbLtType.Size = new System.Drawing.Size(171, 105);
            this.gbLtType.TabIndex = 10;
            this.gbLtType.TabStop = false;
            this.gbLtType.Text = "截面类型";
            // 
            // btnLtSect
            // 
            this.btnLtSect.Location = new System.Drawing.Point(49, 72);
            this.btnLtSect.Name = "btnLtSect";
            this.btnLtSect.Size = new System.Drawing.Size(75, 23);
            this.btnLtSect.TabIndex = 4;
            this.btnLtSect.Text = "截面";
            this.btnLtSect.UseVisualStyleBackColor = true;
            this.btnLtSect.Click += new System.EventHandler(this.btnLtSect_Click);
            // 
            // cbSection
            // 
            this.cbSection.FormattingEnabled = true;
            this.cbSection.Location = new System.Drawing.Point(49, 46);
            this.cbSection.MaxValue = null;
            this.cbSection.MinValue = null;
            this.cbSection.Name = "cbSection";
            this.cbSection.NumberOnly = false;
            this.cbSection.Size = new System.Drawing.Size(116, 20);
            this.cbSection.TabIndex = 3;
            // 
            // lblSection
            // 
            this.lblSection.AutoSize = true;
            this.lblSection.Location = new System.Drawing.Point(14, 49);
            this.lblSection.Name = "lblSection";
            this.lblSection.Size = new System.Drawing.Size(29, 12);
            this.lblSection.TabIndex = 2;
            this.lblSection.Text = "截面";
            // 
            // cbType
            // 
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(49, 20);
            this.cbType.MaxValue = null;
            this.cbType.MinValue = null;
            this.cbType.Name = "cbType";
            this.cbType.NumberOnly = false;
            this.cbType.Size = new System.Drawing.Size(116, 20);
            this.cbType.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(14, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "类型";
            // 
            // gbPreview
            // 
            this.gbPreview.Controls.Add(this.pictureBox1);
            this.gbPreview.Location = new System.Drawing.Point(12, 123);
            this.gbPreview.Name = "gbPreview";
            this.gbPreview.Size = new System.Drawing.Size(171, 165);
            this.gbPreview.TabIndex = 13;
            this.gbPreview.TabStop = false;
            this.gbPreview.Text = "截面简图";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(165, 145);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gbLtPara
            // 
            this.gbLtPara.Controls.Add(this.chkUpLt);
            this.gbLtPara.Controls.Add(this.cbBeamOff);
            this.gbLtPara.Controls.Add(this.cbEndOffset);
            this.gbLtPara.Controls.Add(this.cbStartOffset);
            this.gbLtPara.Controls.Add(this.cbUpSpace);
            this.gbLtPara.Controls.Add(this.cbLTSpace);
            this.gbLtPara.Controls.Add(this.lblBeamOff);
            this.gbLtPara.Controls.Add(this.lblEndOffset);
            this.gbLtPara.Controls.Add(this.lblLTSpace);
            this.gbLtPara.Controls.Add(this.lblUpSpace);
            this.gbLtPara.Controls.Add(this.lblStartOffset);
            this.gbLtPara.Location = new System.Drawing.Point(189, 71);
            this.gbLtPara.Name = "gbLtPara";
            this.gbLtPara.Size = new System.Drawing.Size(151, 216);
            this.gbLtPara.TabIndex = 11;
            this.gbLtPara.TabStop = false;
            this.gbLtPara.Text = "檩条参数";
            // 
            // chkUpLt
            // 
            this.chkUpLt.AutoSize = true;
            this.chkUpLt.Location = new System.Drawing.Point(18, 25);
            this.chkUpLt.Name = "chkUpLt";
            this.chkUpLt.Size = new System.Drawing.Size(108, 16);
            this.chkUpLt.TabIndex = 20;
            this.chkUpLt.Text = "檐口侧设斜檩条";
            this.chkUpLt.UseVisualStyleBackColor = true;
            // 
            // cbBeamOff
            // 
            this.cbBeamOff.FormattingEnabled = true;
            this.cbBeamOff.Location = new System.Drawing.Point(65, 182);
            this.cbBeamOff.MaxValue = null;
            this.cbBeamOff.MinValue = null;
            this.cbBeamOff.Name = "cbBeamOff";
            this.cbBeamOff.Size = new System.Drawing.Size(70, 20);
            this.cbBeamOff.TabIndex = 19;
            this.cbBeamOff.Value = null;
            // 
            // cbEndOffset
            // 
            this.cbEndOffset.FormattingEnabled = true;
            this.cbEndOffset.Location = new System.Drawing.Point(65, 156);
            this.cbEndOffset.MaxValue = null;
            this.cbEndOffset.MinValue = null;
            this.cbEndOffset.Name = "cbEndOffset";
            this.cbEndOffset.Size = new System.Drawing.Size(70, 20);
            this.cbEndOffset.TabIndex = 18;
            this.cbEndOffset.Value = null;
            // 
            // cbStartOffset
            // 
            this.cbStartOffset.FormattingEnabled = true;
            this.cbStartOffset.Location = new System.Drawing.Point(65, 129);
            this.cbStartOffset.MaxValue = null;
            this.cbStartOffset.MinValue = null;
            this.cbStartOffset.Name = "cbStartOffset";
            this.cbStartOffset.Size = new System.Drawing.Size(70, 20);
            this.cbStartOffset.TabIndex = 17;
            this.cbStartOffset.Value = null;
            // 
            // cbUpSpace
            // 
            this.cbUpSpace.FormattingEnabled = true;
            this.cbUpSpace.Location = new System.Drawing.Point(65, 99);
            this.cbUpSpace.MaxValue = null;
            this.cbUpSpace.MinValue = null;
            this.cbUpSpace.Name = "cbUpSpace";
            this.cbUpSpace.Size = new System.Drawing.Size(70, 20);
            this.cbUpSpace.TabIndex = 16;
            this.cbUpSpace.Value = null;
            // 
            // cbLTSpace
            // 
            this.cbLTSpace.FormattingEnabled = true;
            this.cbLTSpace.Location = new System.Drawing.Point(65, 67);
            this.cbLTSpace.MaxValue = null;
            this.cbLTSpace.MinValue = null;
            this.cbLTSpace.Name = "cbLTSpace";
            this.cbLTSpace.Size = new System.Drawing.Size(70, 20);
            this.cbLTSpace.TabIndex = 15;
            this.cbLTSpace.Value = null;
            // 
            // lblBeamOff
            // 
            this.lblBeamOff.AutoSize = true;
            this.lblBeamOff.Location = new System.Drawing.Point(6, 188);
            this.lblBeamOff.Name = "lblBeamOff";
            this.lblBeamOff.Size = new System.Drawing.Size(53, 12);
            this.lblBeamOff.TabIndex = 12;
            this.lblBeamOff.Text = "檩条抬高";
            // 
            // lblEndOffset
            // 
            this.lblEndOffset.AutoSize = true;
            this.lblEndOffset.Location = new System.Drawing.Point(6, 159);
            this.lblEndOffset.Name = "lblEndOffset";
            this.lblEndOffset.Size = new System.Drawing.Size(53, 12);
            this.lblEndOffset.TabIndex = 10;
            this.lblEndOffset.Text = "右端挑出";
            // 
            // lblLTSpace
            // 
            this.lblLTSpace.AutoSize = true;
            this.lblLTSpace.Location = new System.Drawing.Point(6, 70);
            this.lblLTSpace.Name = "lblLTSpace";
            this.lblLTSpace.Size = new System.Drawing.Size(53, 12);
            this.lblLTSpace.TabIndex = 8;
            this.lblLTSpace.Text = "檩条间矩";
            // 
            // lblUpSpace
            // 
            this.lblUpSpace.AutoSize = true;
            this.lblUpSpace.Location = new System.Drawing.Point(6, 102);
            this.lblUpSpace.Name = "lblUpSpace";
            this.lblUpSpace.Size = new System.Drawing.Size(53, 12);
            this.lblUpSpace.TabIndex = 6;
            this.lblUpSpace.Text = "屋脊间距";
            // 
            // lblStartOffset
            // 
            this.lblStartOffset.AutoSize = true;
            this.lblStartOffset.Location = new System.Drawing.Point(6, 132);
            this.lblStartOffset.Name = "lblStartOffset";
            this.lblStartOffset.Size = new System.Drawing.Size(53, 12);
            this.lblStartOffset.TabIndex = 4;
            this.lblStartOffset.Text = "左端挑出";
            // 
            // gbLaT
            // 
            this.gbLaT.Controls.Add(this.lblLaTCount);
            this.gbLaT.Controls.Add(this.lblLaTDia);
            this.gbLaT.Controls.Add(this.chkUpLaT);
            this.gbLaT.Controls.Add(this.chkDownLaT);
            this.gbLaT.Controls.Add(this.cbLaTCount);
            this.gbLaT.Controls.Add(this.cbLaTDia);
            this.gbLaT.Location = new System.Drawing.Point(346, 12);
            this.gbLaT.Name = "gbLaT";
            this.gbLaT.Size = new System.Drawing.Size(138, 122);
            this.gbLaT.TabIndex = 15;
            this.gbLaT.TabStop = false;
            this.gbLaT.Text = "拉条参数";
            // 
            // lblLaTCount
            // 
            this.lblLaTCount.AutoSize = true;
            this.lblLaTCount.Location = new System.Drawing.Point(5, 88);
            this.lblLaTCount.Name = "lblLaTCount";
            this.lblLaTCount.Size = new System.Drawing.Size(29, 12);
            this.lblLaTCount.TabIndex = 10;
            this.lblLaTCount.Text = "根数";
            // 
            // lblLaTDia
            // 
            this.lblLaTDia.AutoSize = true;
            this.lblLaTDia.Location = new System.Drawing.Point(5, 62);
            this.lblLaTDia.Name = "lblLaTDia";
            this.lblLaTDia.Size = new System.Drawing.Size(29, 12);
            this.lblLaTDia.TabIndex = 9;
            this.lblLaTDia.Text = "直径";
            // 
            // chkUpLaT
            // 
            this.chkUpLaT.AutoSize = true;
            this.chkUpLaT.Location = new System.Drawing.Point(13, 37);
            this.chkUpLaT.Name = "chkUpLaT";
            this.chkUpLaT.Size = new System.Drawing.Size(108, 16);
            this.chkUpLaT.TabIndex = 3;
            this.chkUpLaT.Text = "屋脊侧设斜拉条";
            this.chkUpLaT.UseVisualStyleBackColor = true;
            // 
            // chkDownLaT
            // 
            this.chkDownLaT.AutoSize = true;
            this.chkDownLaT.Location = new System.Drawing.Point(13, 15);
            this.chkDownLaT.Name = "chkDownLaT";
            this.chkDownLaT.Size = new System.Drawing.Size(108, 16);
            this.chkDownLaT.TabIndex = 2;
            this.chkDownLaT.Text = "檐口侧设斜拉条";
            this.chkDownLaT.UseVisualStyleBackColor = true;
            // 
            // cbLaTCount
            // 
            this.cbLaTCount.FormattingEnabled = true;
            this.cbLaTCount.Location = new System.Drawing.Point(40, 85);
            this.cbLaTCount.MaxValue = null;
            this.cbLaTCount.MinValue = null;
            this.cbLaTCount.Name = "cbLaTCount";
            this.cbLaTCount.Size = new System.Drawing.Size(70, 20);
            this.cbLaTCount.TabIndex = 1;
            this.cbLaTCount.Value = null;
            // 
            // cbLaTDia
            // 
            this.cbLaTDia.FormattingEnabled = true;
            this.cbLaTDia.Location = new System.Drawing.Point(40, 59);
            this.cbLaTDia.MaxValue = null;
            this.cbLaTDia.MinValue = null;
            this.cbLaTDia.Name = "cbLaTDia";
            this.cbLaTDia.Size = new System.Drawing.Size(70, 20);
            this.cbLaTDia.TabIndex = 0;
            this.cbLaTDia.Value = null;
            // 
            // gbXcPara
            // 
            this.gbXcPara.Controls.Add(this.lblXcSection);
            this.gbXcPara.Controls.Add(this.lblXcType);
            this.gbXcPara.Controls.Add(this.cbXcSection);
            this.gbXcPara.Controls.Add(this.cbXcType);
            this.gbXcPara.Controls.Add(this.chkUpXc);
            this.gbXcPara.Controls.Add(this.chkDownXc);
            this.gbXcPara.Location = new System.Drawing.Point(346, 141);
            this.gbXcPara.Name = "gbXcPara";
            this.gbXcPara.Size = new System.Drawing.Size(138, 147);
            this.gbXcPara.TabIndex = 17;
            this.gbXcPara.TabStop = false;
            this.gbXcPara.Text = "撑杆参数";
            // 
            // lblXcSection
            // 
            this.lblXcSection.AutoSize = true;
            this.lblXcSection.Location = new System.Drawing.Point(16, 95);
            this.lblXcSection.Name = "lblXcSection";
            this.lblXcSection.Size = new System.Drawing.Size(29, 12);
            this.lblXcSection.TabIndex = 11;
            this.lblXcSection.Text = "截面";
            // 
            // lblXcType
            // 
            this.lblXcType.AutoSize = true;
            this.lblXcType.Location = new System.Drawing.Point(16, 67);
            this.lblXcType.Name = "lblXcType";
            this.lblXcType.Size = new System.Drawing.Size(29, 12);
            this.lblXcType.TabIndex = 10;
            this.lblXcType.Text = "类型";
            // 
            // cbXcSection
            // 
            this.cbXcSection.FormattingEnabled = true;
            this.cbXcSection.Location = new System.Drawing.Point(51, 92);
            this.cbXcSection.MaxValue = null;
            this.cbXcSection.MinValue = null;
            this.cbXcSection.Name = "cbXcSection";
            this.cbXcSection.NumberOnly = false;
            this.cbXcSection.Size = new System.Drawing.Size(70, 20);
            this.cbXcSection.TabIndex = 5;
            // 
            // cbXcType
            // 
            this.cbXcType.FormattingEnabled = true;
            this.cbXcType.Location = new System.Drawing.Point(51, 64);
            this.cbXcType.MaxValue = null;
            this.cbXcType.MinValue = null;
            this.cbXcType.Name = "cbXcType";
            this.cbXcType.NumberOnly = false;
            this.cbXcType.Size = new System.Drawing.Size(70, 20);
            this.cbXcType.TabIndex = 4;
            // 
            // chkUpXc
            // 
            this.chkUpXc.AutoSize = true;
            this.chkUpXc.Location = new System.Drawing.Point(24, 42);
            this.chkUpXc.Name = "chkUpXc";
            this.chkUpXc.Size = new System.Drawing.Size(96, 16);
            this.chkUpXc.TabIndex = 3;
            this.chkUpXc.Text = "屋脊侧设撑杆";
            this.chkUpXc.UseVisualStyleBackColor = true;
            // 
            // chkDownXc
            // 
            this.chkDownXc.AutoSize = true;
            this.chkDownXc.Location = new System.Drawing.Point(24, 20);
            this.chkDownXc.Name = "chkDownXc";
            this.chkDownXc.Size = new System.Drawing.Size(96, 16);
            this.chkDownXc.TabIndex = 2;
            this.chkDownXc.Text = "檐口侧设撑杆";
            this.chkDownXc.UseVisualStyleBackColor = true;
            // 
            // gbModel
            // 
            this.gbModel.Controls.Add(this.lblModel);
            this.gbModel.Controls.Add(this.cbModel);
            this.gbModel.Location = new System.Drawing.Point(189, 12);
            this.gbModel.Name = "gbModel";
            this.gbModel.Size = new System.Drawing.Size(151, 53);
            this.gbModel.TabIndex = 18;
            this.gbModel.TabStop = false;
            this.gbModel.Text = "钢材型号";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(22, 26);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(29, 12);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "型号";
            // 
            // cbModel
            // 
            this.cbModel.FormattingEnabled = true;
            this.cbModel.Location = new System.Drawing.Point(57, 20);
            this.cbModel.MaxValue = null;
            this.cbModel.MinValue = null;
            this.cbModel.Name = "cbModel";
            this.cbModel.NumberOnly = false;
            this.cbModel.Size = new System.Drawing.Size(70, 20);
            this.cbModel.TabIndex = 0;
            // 
            // PurlineSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 293);
            this.Controls.Add(this.gbModel);
            this.Controls.Add(this.gbXcPara);
            this.Controls.Add(this.gbLaT);
            this.Controls.Add(this.gbLtType);
            this.Controls.Add(this.gbPreview);
            this.Controls.Add(this.gbLtPara);
            this.Name = "PurlineSetup";
            this.Text = "檩条";
            this.gbLtType.ResumeLayout(false);
            this.gbLtType.PerformLayout();
            this.gbPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbLtPara.ResumeLayout(false);
            this.gbLtPara.PerformLayout();
            this.gbLaT.ResumeLayout(false);
            this.gbLaT.PerformLayout();
            this.gbXcPara.ResumeLayout(false);
            this.gbXcPara.PerformLayout();
            this.gbModel.ResumeLayout(false);
            this.gbModel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbLtType;
        private DotNetDll.WinForms.ComboBoxEx cbSection;
        private System.Windows.Forms.Label lblSection;
        private DotNetDll.WinForms.ComboBoxEx cbType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.GroupBox gbPreview;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbLtPara;
        private System.Windows.Forms.Label lblStartOffset;
        private System.Windows.Forms.Label lblUpSpace;
        private System.Windows.Forms.Label lblEndOffset;
        private System.Windows.Forms.Label lblLTSpace;
        private System.Windows.Forms.Label lblBeamOff;
        private System.Windows.Forms.GroupBox gbLaT;
        private DotNetDll.WinForms.NumericComBox cbLaTCount;
        private DotNetDll.WinForms.NumericComBox cbLaTDia;
        private System.Windows.Forms.GroupBox gbXcPara;
        private System.Windows.Forms.GroupBox gbModel;
        private DotNetDll.WinForms.ComboBoxEx cbModel;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.CheckBox chkUpLt;
        private DotNetDll.WinForms.NumericComBox cbBeamOff;
        private DotNetDll.WinForms.NumericComBox cbEndOffset;
        private DotNetDll.WinForms.NumericComBox cbStartOffset;
        private DotNetDll.WinForms.NumericComBox cbUpSpace;
        private DotNetDll.WinForms.NumericComBox cbLTSpace;
        private System.Windows.Forms.CheckBox chkUpLaT;
        private System.Windows.Forms.CheckBox chkDownLaT;
        private DotNetDll.WinForms.ComboBoxEx cbXcSection;
        private DotNetDll.WinForms.ComboBoxEx cbXcType;
        private System.Windows.Forms.CheckBox chkUpXc;
        private System.Windows.Forms.CheckBox chkDownXc;
        private System.Windows.Forms.Label lblLaTCount;
        private System.Windows.Forms.Label lblLaTDia;
        private System.Windows.Forms.Label lblXcSection;
        private System.Windows.Forms.Label lblXcType;
        private System.Windows.Forms.Button btnLtSect;
    }
}

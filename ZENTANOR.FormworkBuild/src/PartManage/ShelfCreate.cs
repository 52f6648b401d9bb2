/*
 * Dialog that collects shelf placement parameters: a shelf height, a starting rib, a layout
 * pattern, and single or area mode. Load adds the dropdown entries, then calls LoadFormData and
 * writes defaults (2000, first rib, continuous layout, single) only when that call returns false.
 * The picture is not set directly. It changes through drpLay's SelectedIndexChanged handler, so it
 * follows the layout choice, including the default selection made in Load. The buttons only set
 * DialogResult, and the public properties convert the control contents again on every read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FormworkBuild.Res;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.PartManage {
    /// <summary>
    /// 挑架窗口
    /// </summary>
    public class ShelfCreate : ModelessForm {
        private System.Windows.Forms.Label lblHeight;
        /// <summary>
        /// Start-rib dropdown with three entries added in Load; StartBeiLeng maps positions 0..2 to
        /// 1..3.
        /// </summary>
        private ComboBoxEx drpStartSpace;
        private System.Windows.Forms.Label lblStartSpace;
        /// <summary>
        /// Layout dropdown; its SelectedIndexChanged handler is the only code here that assigns the
        /// picture.
        /// </summary>
        private ComboBoxEx drpLay;
        private System.Windows.Forms.Label lblLay;
        private NumericTextBox ntbHeight;
        private System.Windows.Forms.GroupBox gbBase;
        private System.Windows.Forms.GroupBox gbPic;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbLay;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoArea;
        private PictureBox pictureBox1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>默认构造函数
        /// </summary>
        public ShelfCreate() {
            // Controls must exist before anything reads the fields, which stay null until
            // InitializeComponent runs.
            InitializeComponent();
            AutoConfigForm();
        }
        #region Dispose(bool disposing) 清理所有正在使用的资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 

        #region InitializeComponent() 设计器支持所需的方法
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.lblHeight = new System.Windows.Forms.Label();
            this.drpStartSpace = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblStartSpace = new System.Windows.Forms.Label();
            this.drpLay = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblLay = new System.Windows.Forms.Label();
            this.ntbHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.gbPic = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbLay = new System.Windows.Forms.GroupBox();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.gbBase.SuspendLayout();
            this.gbPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbLay.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 29);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(59, 12);
            this.lblHeight.TabIndex = 13;
            this.lblHeight.Text = "挑架高度h";
            // 
            // drpStartSpace
            // 
            this.drpStartSpace.AllowCacheHistoryData = false;
            this.drpStartSpace.AllowFireSelectedIndexChanged = true;
            this.drpStartSpace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStartSpace.FormattingEnabled = true;
            this.drpStartSpace.HistoryDataCacheName = null;
            this.drpStartSpace.Location = new System.Drawing.Point(71, 57);
            this.drpStartSpace.MaxValue = null;
            this.drpStartSpace.MinValue = null;
            this.drpStartSpace.Name = "drpStartSpace";
            this.drpStartSpace.NumberOnly = false;
            this.drpStartSpace.Size = new System.Drawing.Size(109, 20);
            this.drpStartSpace.TabIndex = 16;
            this.drpStartSpace.Value = null;
            // 
            // lblStartSpace
            // 
            this.lblStartSpace.AutoSize = true;
            this.lblStartSpace.Location = new System.Drawing.Point(6, 60);
            this.lblStartSpace.Name = "lblStartSpace";
            this.lblStartSpace.Size = new System.Drawing.Size(59, 12);
            this.lblStartSpace.TabIndex = 15;
            this.lblStartSpace.Text = "起始距离c";
            // 
            // drpLay
            // 
            this.drpLay.AllowCacheHistoryData = false;
            this.drpLay.AllowFireSelectedIndexChanged = true;
            this.drpLay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLay.FormattingEnabled = true;
            this.drpLay.HistoryDataCacheName = null;
            this.drpLay.Location = new System.Drawing.Point(71, 87);
            this.drpLay.MaxValue = null;
            this.drpLay.MinValue = null;
            this.drpLay.Name = "drpLay";
            this.drpLay.NumberOnly = false;
            this.drpLay.Size = new System.Drawing.Size(109, 20);
            this.drpLay.TabIndex = 18;
            this.drpLay.Value = null;
            this.drpLay.SelectedIndexChanged += new System.EventHandler(this.drpLay_SelectedIndexChanged);
            // 
            // lblLay
            // 
            this.lblLay.AutoSize = true;
            this.lblLay.Location = new System.Drawing.Point(6, 90);
            this.lblLay.Name = "lblLay";
            this.lblLay.Size = new System.Drawing.Size(53, 12);
            this.lblLay.TabIndex = 17;
            this.lblLay.Text = "布置方式";
            // 
            // ntbHeight
            // 
            this.ntbHeight.BackColor = System.Drawing.SystemColors.Window;
            this.ntbHeight.EnableContextMenu = true;
            this.ntbHeight.EnablePaste = true;
            this.ntbHeight.isintegral = false;
            this.ntbHeight.IsNegativeNumber = false;
            this.ntbHeight.Isreadonly = true;
            this.ntbHeight.Location = new System.Drawing.Point(71, 26);
            this.ntbHeight.MaxValue = null;
            this.ntbHeight.MinValue = null;
            this.ntbHeight.Name = "ntbHeight";
            this.ntbHeight.PointNumber = -1;
            this.ntbHeight.Size = new System.Drawing.Size(109, 21);
            this.ntbHeight.TabIndex = 14;
            this.ntbHeight.Text = "0";
            this.ntbHeight.Value = new double?(0D);
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.lblHeight);
            this.gbBase.Controls.Add(this.ntbHeight);
            this.gbBase.Controls.Add(this.lblStartSpace);
            this.gbBase.Controls.Add(this.drpLay);
            this.gbBase.Controls.Add(this.drpStartSpace);
            this.gbBase.Controls.Add(this.lblLay);
            this.gbBase.Location = new System.Drawing.Point(12, 12);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(200, 131);
            this.gbBase.TabIndex = 21;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本参数";
            // 
            // gbPic
            // 
            this.gbPic.Controls.Add(this.pictureBox1);
            this.gbPic.Location = new System.Drawing.Point(218, 12);
            this.gbPic.Name = "gbPic";
            this.gbPic.Size = new System.Drawing.Size(196, 199);
            this.gbPic.TabIndex = 23;
            this.gbPic.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(190, 179);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(112, 218);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 24;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(236, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbLay
            // 
            this.gbLay.Controls.Add(this.rdoSingle);
            this.gbLay.Controls.Add(this.rdoArea);
            this.gbLay.Location = new System.Drawing.Point(12, 149);
            this.gbLay.Name = "gbLay";
            this.gbLay.Size = new System.Drawing.Size(200, 62);
            this.gbLay.TabIndex = 22;
            this.gbLay.TabStop = false;
            this.gbLay.Text = "布置";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(20, 31);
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
            this.rdoArea.Location = new System.Drawing.Point(97, 31);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 20;
            this.rdoArea.TabStop = true;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // ShelfCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 253);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gbPic);
            this.Controls.Add(this.gbLay);
            this.Controls.Add(this.gbBase);
            this.Name = "ShelfCreate";
            this.Text = "挑架布置";
            this.Load += new System.EventHandler(this.ShelfCreate_Load);
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbLay.ResumeLayout(false);
            this.gbLay.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region 公共属性
        /// <summary>类型
        /// </summary>
        public CreateStyles CreateType {
            get {
                // Area mode gives AreaNoOpen; any other state gives Single, whereas the clamp
                // dialog falls back to Double.
                if(rdoArea.Checked) {
                    return CreateStyles.AreaNoOpen;
                }
                else {
                    return CreateStyles.Single;
                }
            }
        }
        /// <summary>起始背楞
        /// </summary>
        public int StartBeiLeng
        {
            get
            {
                // The first rib (index 0) gives 1 and the third gives 3; with no selection (-1)
                // the result is 0.
                return drpStartSpace.SelectedIndex + 1;
            }
        }
        /// <summary>布置方式
        /// </summary>
        public int LayWay
        {
            get
            {
                // Continuous layout (index 0) gives 1 and alternate layout gives 2; with no
                // selection the result is 0.
                return drpLay.SelectedIndex + 1;
            }
        }
        /// <summary>挑架高度
        /// </summary>
        public double ShelfHeight
        {
            get
            {
                // Converted from text on each read, as the other numeric properties are.
                return ntbHeight.Text.ToDouble();
            }
        }
        #endregion

        #region 窗口变化特殊处理
        private void ShelfCreate_Load(object sender, EventArgs e) {
            // No image is assigned here; one appears only after drpLay's index changes and its
            // handler runs.
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            drpStartSpace.DropDownStyle = ComboBoxStyle.DropDownList;
            drpStartSpace.Items.Add("第一道背楞");
            drpStartSpace.Items.Add("第二道背楞");
            drpStartSpace.Items.Add("第三道背楞");

            // Entries must exist before SelectedIndex is set to 0 below, or that assignment throws
            // ArgumentOutOfRangeException.
            drpLay.DropDownStyle = ComboBoxStyle.DropDownList;
            drpLay.Items.Add("连续布置");
            drpLay.Items.Add("隔一布一");

            bool allExistData = base.LoadFormData();
            // Setting drpLay to 0 here moves it from -1, which fires the handler and shows LXBZ.
            if(!allExistData) {
                ntbHeight.Text = "2000";
                drpStartSpace.SelectedIndex = 0;
                drpLay.SelectedIndex = 0;
                rdoSingle.Checked = true;
            }
        }
        #endregion

        #region 确定
        /// <summary>确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e) {
            // No input is validated here; the values are converted only when the properties are
            // read.
            this.DialogResult = DialogResult.OK;
        }
        #endregion 确定

        #region 取消
        /// <summary>取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 
        private void drpLay_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 shows LXBZ; index 1, and also -1 if the selection is cleared, shows GYBY.
            if (drpLay.SelectedIndex == 0)
            {
                pictureBox1.Image = PartImage.LXBZ;
            }
            else
            {
                pictureBox1.Image = PartImage.GYBY;
            }
            
        }
        #endregion
    }
}

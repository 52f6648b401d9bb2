/*
 * Dialog that collects clamp placement parameters: a start height, a spacing, an offset, a choice
 * for what happens at a horizontal rib, and a layout mode. Load adds the rib choices and a fixed
 * picture, then calls LoadFormData and writes defaults (300, 600, 100, first entry, first radio)
 * only when that call returns false. The buttons only set DialogResult. The public properties
 * convert the control contents again on every read, so callers get whatever is in the controls at
 * that moment.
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
    /// 夹具布置
    /// </summary>
    public class ClampCreate : ModelessForm {
        /// <summary>
        /// Start-height input behind StartHeight; its designer text is 0 until Load writes 300,
        /// which happens only when LoadFormData returns false.
        /// </summary>
        private System.Windows.Forms.Label lblHeight;
        private NumericTextBox ntbHeight;
        private System.Windows.Forms.Label lblHorLen;
        /// <summary>
        /// Rib-handling dropdown; it is empty until Load adds its two entries, and HorLen reports
        /// the selected position plus one.
        /// </summary>
        private ComboBoxEx drpHorLen;
        private System.Windows.Forms.GroupBox gbPic;
        private PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbBase;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox gbLay;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoArea;
        private System.Windows.Forms.Label lblSpace;
        private NumericTextBox ntbSpace;
        private System.Windows.Forms.Label lblOffset;
        private NumericTextBox ntbOffset;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>默认构造函数
        /// </summary>
        public ClampCreate() {
            // Creates every control first, since all the control fields stay null until this call
            // has run.
            InitializeComponent();
            base.AutoConfigForm();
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
        #region   InitializeComponent() 设计器支持所需的方法
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.lblHeight = new System.Windows.Forms.Label();
            this.ntbHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblHorLen = new System.Windows.Forms.Label();
            this.drpHorLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbPic = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.ntbOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblSpace = new System.Windows.Forms.Label();
            this.ntbSpace = new ZENTANOR.DotNetDll.NumericTextBox();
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
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 29);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(65, 12);
            this.lblHeight.TabIndex = 13;
            this.lblHeight.Text = "起始高度h1";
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
            // lblHorLen
            // 
            this.lblHorLen.AutoSize = true;
            this.lblHorLen.Location = new System.Drawing.Point(6, 92);
            this.lblHorLen.Name = "lblHorLen";
            this.lblHorLen.Size = new System.Drawing.Size(53, 12);
            this.lblHorLen.TabIndex = 15;
            this.lblHorLen.Text = "遇到横肋";
            // 
            // drpHorLen
            // 
            this.drpHorLen.AllowCacheHistoryData = false;
            this.drpHorLen.AllowFireSelectedIndexChanged = true;
            this.drpHorLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpHorLen.FormattingEnabled = true;
            this.drpHorLen.HistoryDataCacheName = null;
            this.drpHorLen.Location = new System.Drawing.Point(71, 89);
            this.drpHorLen.MaxValue = null;
            this.drpHorLen.MinValue = null;
            this.drpHorLen.Name = "drpHorLen";
            this.drpHorLen.NumberOnly = false;
            this.drpHorLen.Size = new System.Drawing.Size(109, 20);
            this.drpHorLen.TabIndex = 16;
            this.drpHorLen.Value = null;
            // 
            // gbPic
            // 
            this.gbPic.Controls.Add(this.pictureBox1);
            this.gbPic.Location = new System.Drawing.Point(216, 12);
            this.gbPic.Name = "gbPic";
            this.gbPic.Size = new System.Drawing.Size(196, 199);
            this.gbPic.TabIndex = 28;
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
            // gbBase
            // 
            this.gbBase.Controls.Add(this.lblOffset);
            this.gbBase.Controls.Add(this.ntbOffset);
            this.gbBase.Controls.Add(this.lblSpace);
            this.gbBase.Controls.Add(this.ntbSpace);
            this.gbBase.Controls.Add(this.lblHeight);
            this.gbBase.Controls.Add(this.ntbHeight);
            this.gbBase.Controls.Add(this.lblHorLen);
            this.gbBase.Controls.Add(this.drpHorLen);
            this.gbBase.Location = new System.Drawing.Point(10, 12);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(200, 146);
            this.gbBase.TabIndex = 26;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本参数";
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(6, 122);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(59, 12);
            this.lblOffset.TabIndex = 19;
            this.lblOffset.Text = "偏移距离c";
            // 
            // ntbOffset
            // 
            this.ntbOffset.BackColor = System.Drawing.SystemColors.Window;
            this.ntbOffset.EnableContextMenu = true;
            this.ntbOffset.EnablePaste = true;
            this.ntbOffset.isintegral = false;
            this.ntbOffset.IsNegativeNumber = false;
            this.ntbOffset.Isreadonly = true;
            this.ntbOffset.Location = new System.Drawing.Point(71, 119);
            this.ntbOffset.MaxValue = null;
            this.ntbOffset.MinValue = null;
            this.ntbOffset.Name = "ntbOffset";
            this.ntbOffset.PointNumber = -1;
            this.ntbOffset.Size = new System.Drawing.Size(109, 21);
            this.ntbOffset.TabIndex = 20;
            this.ntbOffset.Text = "0";
            this.ntbOffset.Value = new double?(0D);
            // 
            // lblSpace
            // 
            this.lblSpace.AutoSize = true;
            this.lblSpace.Location = new System.Drawing.Point(6, 60);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(35, 12);
            this.lblSpace.TabIndex = 17;
            this.lblSpace.Text = "间矩d";
            // 
            // ntbSpace
            // 
            this.ntbSpace.BackColor = System.Drawing.SystemColors.Window;
            this.ntbSpace.EnableContextMenu = true;
            this.ntbSpace.EnablePaste = true;
            this.ntbSpace.isintegral = false;
            this.ntbSpace.IsNegativeNumber = false;
            this.ntbSpace.Isreadonly = true;
            this.ntbSpace.Location = new System.Drawing.Point(71, 57);
            this.ntbSpace.MaxValue = null;
            this.ntbSpace.MinValue = null;
            this.ntbSpace.Name = "ntbSpace";
            this.ntbSpace.PointNumber = -1;
            this.ntbSpace.Size = new System.Drawing.Size(109, 21);
            this.ntbSpace.TabIndex = 18;
            this.ntbSpace.Text = "0";
            this.ntbSpace.Value = new double?(0D);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(234, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(110, 218);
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
            this.gbLay.Location = new System.Drawing.Point(10, 164);
            this.gbLay.Name = "gbLay";
            this.gbLay.Size = new System.Drawing.Size(200, 47);
            this.gbLay.TabIndex = 27;
            this.gbLay.TabStop = false;
            this.gbLay.Text = "布置";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(20, 20);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(47, 16);
            this.rdoSingle.TabIndex = 19;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "双板";
            this.rdoSingle.UseVisualStyleBackColor = true;
            // 
            // rdoArea
            // 
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(97, 20);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 20;
            this.rdoArea.TabStop = true;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // ClampCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 253);
            this.Controls.Add(this.gbPic);
            this.Controls.Add(this.gbBase);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gbLay);
            this.Name = "ClampCreate";
            this.Text = "夹具布置";
            this.Load += new System.EventHandler(this.ClampCreate_Load);
            this.gbPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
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
                // Area mode gives AreaNoOpen; any other state, including neither radio being
                // checked, gives Double.
                if(rdoArea.Checked) {
                    return CreateStyles.AreaNoOpen;
                }
                else {
                    return CreateStyles.Double;
                }
            }
        }
        /// <summary>遇到横肋
        /// </summary>
        public int HorLen {
            // Index 0 gives 1 and index 1 gives 2; with no selection SelectedIndex is -1, so the
            // result is 0.
            get { return drpHorLen.SelectedIndex + 1; }
        }
        /// <summary>起始高度
        /// </summary>
        public double StartHeight {
            // Parsed from the text on each read, so it reflects the latest edit rather than a
            // value captured at Confirm.
            get { return ntbHeight.Text.ToDouble(); }
        }
        /// <summary>间矩
        /// </summary>
        public double ClampSpace {
            get { return ntbSpace.Text.ToDouble(); }
        }
        /// <summary>偏移距离
        /// </summary>
        public double ClampOffset {
            get { return ntbOffset.Text.ToDouble(); }
        }
        #endregion

        #region 窗口变化特殊处理
        private void ClampCreate_Load(object sender, EventArgs e) {
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.Image = PartImage.CLAMP;
            drpHorLen.DropDownStyle = ComboBoxStyle.DropDownList;
            // Entries are added before the defaults below because setting SelectedIndex to 0 on an
            // empty list throws ArgumentOutOfRangeException.
            drpHorLen.Items.Add("向上偏移");
            drpHorLen.Items.Add("向下偏移");

            bool allExistData = base.LoadFormData();
            // Defaults apply only when LoadFormData returns false; otherwise the controls keep
            // whatever that call left in them.
            if (!allExistData)
            {
                ntbHeight.Text = "300";
                ntbSpace.Text = "600";
                ntbOffset.Text = "100";
                drpHorLen.SelectedIndex = 0;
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

            // No input is validated here; the values are converted only later, when the properties
            // are read.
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
    }
}

/*
 * A modeless Windows Forms dialog that collects grid settings: numbering rules, start number and
 * letter, skipped letters, extension lengths, head diameter, end segment length and two line
 * colours. It also draws a small sketch of a two-by-two grid. The constructor builds the controls.
 * OnLoad fills the rule lists, restores remembered values, applies the numbering check and
 * resolves both colours. The sketch is redrawn through drawingImage, CreateLine and CreateGridTag
 * whenever the numbering or side check boxes change. OK fills blank fields with defaults before
 * closing, and Cancel calls ActiveRevitForm before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll.WinForms;
using Rectangle = System.Drawing.Rectangle;

namespace ZENTANOR.RevitGrid.Forms
{
	/// <summary>
	///轴网标注/创建窗口
	/// </summary>
	public class GridDimensionForm : ModelessForm
	{
		#region 系统控件
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bay start number; its range is 1 to 999999999, and nudNumber_Leave puts back "1" when
		/// the text is left empty.
		/// </summary>
		private NumericUpDown nudNumber;
		private Label label1;
		private PictureBox picBox;
		private TextBox txtJumpNumber;
		private Label lblJump;
		private Label lblTop;
		private Label lblLeft;
		private Label label4;
		private Label label3;
		private Label label2;
		private Button btnCancel;
		private Button btnSure;
        /// <summary>
        /// Rectangular "a" extension; its label1 and the box itself are hidden in OnLoad, though
        /// SetDefault still fills it when blank.
        /// </summary>
        private NumericTextBox txtEndDimension;
		/// <summary>
		/// Rectangular "c" extension, the only rectangular length left visible after OnLoad.
		/// </summary>
		private NumericTextBox txtStartDimesion;
        private CheckBox chkDown;
        private GroupBox groupBox1;
        private NumericTextBox txtD;
        private Label label5;
        private Label label6;
        private GroupBox groupBox2;
        private Label label7;
        private Label label8;
        private Label label9;
        private ComboBoxEx cboTopRule;
        private ComboBoxEx cboLeftRule;
        private ComboBoxEx txtStartNumber;
        private CheckBox chkTop;
        private GroupBox groupBox3;
        private CheckBox chkLeft;
        private CheckBox chkRight;
        private CheckBox chkIsCreateDim;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private CheckBox chkCreateGrid;
        private GroupBox groupBox7;
        /// <summary>
        /// Gray and Red carry an "R-G-B" string in Tag, and rdoGray_CheckedChanged reads it;
        /// rdoOther has no Tag.
        /// </summary>
        private RadioButton rdoGray;
        private RadioButton rdoRed;
        private TextBox txtEndColor;
        private Label label10;
        private Button btnEndColor;
        private RadioButton rdoOther;
        private Button btnCenterColor;
        private TextBox txtCenterColor;
        private ColorDialog colorDialog1;
        /// <summary>
        /// Arc "c" and "a" extensions; OnLoad hides the "a" box (txtArcEndDimesion) and its
        /// label10.
        /// </summary>
        private NumericTextBox txtArcStartDimesion;
        private NumericTextBox txtArcEndDimesion;
        private GroupBox groupBox8;
        private Label label11;
        private NumericTextBox txtEndLength;
        /// <summary>
        /// Bound in Initial to values 0 to 3 for top, bottom, both and none.
        /// </summary>
        private ComboBox drpLocation;
        #region 释放资源
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #region 控件初始化
        /// <summary>
        /// Designer-style setup: BeginInit and SuspendLayout bracket all property assignments so
        /// layout runs once at the end. The four side check boxes share chkDown_CheckedChanged, and
        /// the three colour radios share rdoGray_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboTopRule = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.nudNumber = new System.Windows.Forms.NumericUpDown();
            this.cboLeftRule = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.txtJumpNumber = new System.Windows.Forms.TextBox();
            this.lblJump = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.txtEndDimension = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtStartDimesion = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtStartNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkDown = new System.Windows.Forms.CheckBox();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.chkTop = new System.Windows.Forms.CheckBox();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.chkIsCreateDim = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtArcStartDimesion = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtArcEndDimesion = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtD = new ZENTANOR.DotNetDll.NumericTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtEndLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.drpLocation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkCreateGrid = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rdoOther = new System.Windows.Forms.RadioButton();
            this.btnCenterColor = new System.Windows.Forms.Button();
            this.txtCenterColor = new System.Windows.Forms.TextBox();
            this.btnEndColor = new System.Windows.Forms.Button();
            this.txtEndColor = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rdoGray = new System.Windows.Forms.RadioButton();
            this.rdoRed = new System.Windows.Forms.RadioButton();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudNumber ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.picBox ) ).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboTopRule
            // 
            this.cboTopRule.AllowCacheHistoryData = false;
            this.cboTopRule.AllowFireSelectedIndexChanged = true;
            this.cboTopRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTopRule.FormattingEnabled = true;
            this.cboTopRule.HistoryDataCacheName = null;
            this.cboTopRule.Location = new System.Drawing.Point( 90, 17 );
            this.cboTopRule.MaxValue = null;
            this.cboTopRule.MinValue = null;
            this.cboTopRule.Name = "cboTopRule";
            this.cboTopRule.NumberOnly = false;
            this.cboTopRule.Size = new System.Drawing.Size( 149, 20 );
            this.cboTopRule.TabIndex = 1;
            this.cboTopRule.Value = null;
            // 
            // nudNumber
            // 
            this.nudNumber.Location = new System.Drawing.Point( 90, 70 );
            this.nudNumber.Maximum = new decimal( new int[] { 999999999, 0, 0, 0 } );
            this.nudNumber.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nudNumber.Name = "nudNumber";
            this.nudNumber.Size = new System.Drawing.Size( 149, 21 );
            this.nudNumber.TabIndex = 5;
            this.nudNumber.Tag = "开间起始数字不能为空!";
            this.nudNumber.Value = new decimal( new int[] { 1, 0, 0, 0 } );
            this.nudNumber.Leave += new System.EventHandler( this.nudNumber_Leave );
            // 
            // cboLeftRule
            // 
            this.cboLeftRule.AllowCacheHistoryData = false;
            this.cboLeftRule.AllowFireSelectedIndexChanged = true;
            this.cboLeftRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeftRule.FormattingEnabled = true;
            this.cboLeftRule.HistoryDataCacheName = null;
            this.cboLeftRule.Location = new System.Drawing.Point( 90, 44 );
            this.cboLeftRule.MaxValue = null;
            this.cboLeftRule.MinValue = null;
            this.cboLeftRule.Name = "cboLeftRule";
            this.cboLeftRule.NumberOnly = false;
            this.cboLeftRule.Size = new System.Drawing.Size( 149, 20 );
            this.cboLeftRule.TabIndex = 3;
            this.cboLeftRule.Value = null;
            // 
            // txtJumpNumber
            // 
            this.txtJumpNumber.Location = new System.Drawing.Point( 90, 124 );
            this.txtJumpNumber.Name = "txtJumpNumber";
            this.txtJumpNumber.Size = new System.Drawing.Size( 149, 21 );
            this.txtJumpNumber.TabIndex = 9;
            this.txtJumpNumber.Tag = "";
            this.txtJumpNumber.Text = "I,O,Z";
            // 
            // lblJump
            // 
            this.lblJump.AutoSize = true;
            this.lblJump.Location = new System.Drawing.Point( 31, 128 );
            this.lblJump.Name = "lblJump";
            this.lblJump.Size = new System.Drawing.Size( 53, 12 );
            this.lblJump.TabIndex = 8;
            this.lblJump.Text = "跳过字母";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Location = new System.Drawing.Point( 7, 72 );
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size( 77, 12 );
            this.lblTop.TabIndex = 4;
            this.lblTop.Text = "开间起始数字";
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new System.Drawing.Point( 7, 101 );
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size( 77, 12 );
            this.lblLeft.TabIndex = 6;
            this.lblLeft.Text = "进深起始字母";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 7, 46 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 77, 12 );
            this.label4.TabIndex = 2;
            this.label4.Text = "进深编号规则";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 7, 20 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 77, 12 );
            this.label3.TabIndex = 0;
            this.label3.Text = "开间编号规则";
            // 
            // label2
            // 
            this.label2.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 5, 24 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 83, 12 );
            this.label2.TabIndex = 2;
            this.label2.Text = "非标端延长 c=";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 362, 322 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 63, 23 );
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point( 293, 322 );
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size( 63, 23 );
            this.btnSure.TabIndex = 4;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler( this.btnSure_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 5, 24 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 83, 12 );
            this.label1.TabIndex = 0;
            this.label1.Text = "标注端延长 a=";
            // 
            // picBox
            // 
            this.picBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBox.Location = new System.Drawing.Point( 3, 17 );
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size( 162, 136 );
            this.picBox.TabIndex = 17;
            this.picBox.TabStop = false;
            // 
            // txtEndDimension
            // 
            this.txtEndDimension.EnableContextMenu = true;
            this.txtEndDimension.EnablePaste = true;
            this.txtEndDimension.isintegral = false;
            this.txtEndDimension.IsNegativeNumber = false;
            this.txtEndDimension.Isreadonly = true;
            this.txtEndDimension.Location = new System.Drawing.Point( 94, 20 );
            this.txtEndDimension.MaxValue = null;
            this.txtEndDimension.MinValue = null;
            this.txtEndDimension.Name = "txtEndDimension";
            this.txtEndDimension.PointNumber = -1;
            this.txtEndDimension.Size = new System.Drawing.Size( 68, 21 );
            this.txtEndDimension.TabIndex = 1;
            this.txtEndDimension.Text = "5000";
            this.txtEndDimension.Value = 5000D;
            // 
            // txtStartDimesion
            // 
            this.txtStartDimesion.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.txtStartDimesion.EnableContextMenu = true;
            this.txtStartDimesion.EnablePaste = true;
            this.txtStartDimesion.isintegral = false;
            this.txtStartDimesion.IsNegativeNumber = false;
            this.txtStartDimesion.Isreadonly = true;
            this.txtStartDimesion.Location = new System.Drawing.Point( 94, 20 );
            this.txtStartDimesion.MaxValue = null;
            this.txtStartDimesion.MinValue = null;
            this.txtStartDimesion.Name = "txtStartDimesion";
            this.txtStartDimesion.PointNumber = -1;
            this.txtStartDimesion.Size = new System.Drawing.Size( 68, 21 );
            this.txtStartDimesion.TabIndex = 3;
            this.txtStartDimesion.Text = "5000";
            this.txtStartDimesion.Value = 5000D;
            // 
            // txtStartNumber
            // 
            this.txtStartNumber.AllowCacheHistoryData = false;
            this.txtStartNumber.AllowFireSelectedIndexChanged = true;
            this.txtStartNumber.FormattingEnabled = true;
            this.txtStartNumber.HistoryDataCacheName = null;
            this.txtStartNumber.Items.AddRange( new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "J",
            "K",
            "L",
            "M",
            "N",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "A1",
            "AA"} );
            this.txtStartNumber.Location = new System.Drawing.Point( 90, 98 );
            this.txtStartNumber.MaxValue = null;
            this.txtStartNumber.MinValue = null;
            this.txtStartNumber.Name = "txtStartNumber";
            this.txtStartNumber.NumberOnly = false;
            this.txtStartNumber.Size = new System.Drawing.Size( 149, 20 );
            this.txtStartNumber.TabIndex = 7;
            this.txtStartNumber.Value = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.picBox );
            this.groupBox1.Controls.Add( this.chkDown );
            this.groupBox1.Controls.Add( this.chkRight );
            this.groupBox1.Controls.Add( this.chkTop );
            this.groupBox1.Controls.Add( this.chkLeft );
            this.groupBox1.Location = new System.Drawing.Point( 4, 4 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 168, 156 );
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "预览";
            // 
            // chkDown
            // 
            this.chkDown.AutoSize = true;
            this.chkDown.Checked = true;
            this.chkDown.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDown.Location = new System.Drawing.Point( 79, 135 );
            this.chkDown.Name = "chkDown";
            this.chkDown.Size = new System.Drawing.Size( 15, 14 );
            this.chkDown.TabIndex = 42;
            this.chkDown.UseVisualStyleBackColor = true;
            this.chkDown.Visible = false;
            this.chkDown.CheckedChanged += new System.EventHandler( this.chkDown_CheckedChanged );
            // 
            // chkRight
            // 
            this.chkRight.AutoSize = true;
            this.chkRight.Checked = true;
            this.chkRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight.Location = new System.Drawing.Point( 149, 73 );
            this.chkRight.Name = "chkRight";
            this.chkRight.Size = new System.Drawing.Size( 15, 14 );
            this.chkRight.TabIndex = 41;
            this.chkRight.UseVisualStyleBackColor = true;
            this.chkRight.Visible = false;
            this.chkRight.CheckedChanged += new System.EventHandler( this.chkDown_CheckedChanged );
            // 
            // chkTop
            // 
            this.chkTop.AutoSize = true;
            this.chkTop.Checked = true;
            this.chkTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTop.Location = new System.Drawing.Point( 79, 14 );
            this.chkTop.Name = "chkTop";
            this.chkTop.Size = new System.Drawing.Size( 15, 14 );
            this.chkTop.TabIndex = 40;
            this.chkTop.UseVisualStyleBackColor = true;
            this.chkTop.Visible = false;
            this.chkTop.CheckedChanged += new System.EventHandler( this.chkDown_CheckedChanged );
            // 
            // chkLeft
            // 
            this.chkLeft.AutoSize = true;
            this.chkLeft.Checked = true;
            this.chkLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLeft.Location = new System.Drawing.Point( 5, 73 );
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.Size = new System.Drawing.Size( 15, 14 );
            this.chkLeft.TabIndex = 43;
            this.chkLeft.UseVisualStyleBackColor = true;
            this.chkLeft.Visible = false;
            this.chkLeft.CheckedChanged += new System.EventHandler( this.chkDown_CheckedChanged );
            // 
            // chkIsCreateDim
            // 
            this.chkIsCreateDim.AutoSize = true;
            this.chkIsCreateDim.Location = new System.Drawing.Point( 14, 52 );
            this.chkIsCreateDim.Name = "chkIsCreateDim";
            this.chkIsCreateDim.Size = new System.Drawing.Size( 120, 16 );
            this.chkIsCreateDim.TabIndex = 3;
            this.chkIsCreateDim.Text = "创建轴网尺寸标注";
            this.chkIsCreateDim.UseVisualStyleBackColor = true;
            this.chkIsCreateDim.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.label3 );
            this.groupBox2.Controls.Add( this.cboTopRule );
            this.groupBox2.Controls.Add( this.nudNumber );
            this.groupBox2.Controls.Add( this.txtStartNumber );
            this.groupBox2.Controls.Add( this.cboLeftRule );
            this.groupBox2.Controls.Add( this.txtJumpNumber );
            this.groupBox2.Controls.Add( this.lblJump );
            this.groupBox2.Controls.Add( this.label4 );
            this.groupBox2.Controls.Add( this.lblLeft );
            this.groupBox2.Controls.Add( this.lblTop );
            this.groupBox2.Location = new System.Drawing.Point( 178, 4 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 247, 156 );
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "编号规则";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.label2 );
            this.groupBox3.Controls.Add( this.txtStartDimesion );
            this.groupBox3.Controls.Add( this.label1 );
            this.groupBox3.Controls.Add( this.txtEndDimension );
            this.groupBox3.Location = new System.Drawing.Point( 4, 166 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 168, 47 );
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "矩形轴网延长参数";
            // 
            // txtArcStartDimesion
            // 
            this.txtArcStartDimesion.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.txtArcStartDimesion.EnableContextMenu = true;
            this.txtArcStartDimesion.EnablePaste = true;
            this.txtArcStartDimesion.isintegral = false;
            this.txtArcStartDimesion.IsNegativeNumber = false;
            this.txtArcStartDimesion.Isreadonly = true;
            this.txtArcStartDimesion.Location = new System.Drawing.Point( 94, 19 );
            this.txtArcStartDimesion.MaxValue = null;
            this.txtArcStartDimesion.MinValue = null;
            this.txtArcStartDimesion.Name = "txtArcStartDimesion";
            this.txtArcStartDimesion.PointNumber = -1;
            this.txtArcStartDimesion.Size = new System.Drawing.Size( 68, 21 );
            this.txtArcStartDimesion.TabIndex = 4;
            this.txtArcStartDimesion.Text = "1000";
            this.txtArcStartDimesion.Value = 1000D;
            // 
            // txtArcEndDimesion
            // 
            this.txtArcEndDimesion.EnableContextMenu = true;
            this.txtArcEndDimesion.EnablePaste = true;
            this.txtArcEndDimesion.isintegral = false;
            this.txtArcEndDimesion.IsNegativeNumber = false;
            this.txtArcEndDimesion.Isreadonly = true;
            this.txtArcEndDimesion.Location = new System.Drawing.Point( 94, 19 );
            this.txtArcEndDimesion.MaxValue = null;
            this.txtArcEndDimesion.MinValue = null;
            this.txtArcEndDimesion.Name = "txtArcEndDimesion";
            this.txtArcEndDimesion.PointNumber = -1;
            this.txtArcEndDimesion.Size = new System.Drawing.Size( 68, 21 );
            this.txtArcEndDimesion.TabIndex = 5;
            this.txtArcEndDimesion.Text = "1000";
            this.txtArcEndDimesion.Value = 1000D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 11, 20 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 77, 12 );
            this.label5.TabIndex = 6;
            this.label5.Text = "轴线标头直径";
            // 
            // txtD
            // 
            this.txtD.EnableContextMenu = true;
            this.txtD.EnablePaste = true;
            this.txtD.isintegral = false;
            this.txtD.IsNegativeNumber = false;
            this.txtD.Isreadonly = true;
            this.txtD.Location = new System.Drawing.Point( 90, 16 );
            this.txtD.MaxValue = null;
            this.txtD.MinValue = null;
            this.txtD.Name = "txtD";
            this.txtD.PointNumber = -1;
            this.txtD.Size = new System.Drawing.Size( 72, 21 );
            this.txtD.TabIndex = 7;
            this.txtD.Text = "10";
            this.txtD.Value = 10D;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add( this.txtEndLength );
            this.groupBox4.Controls.Add( this.label11 );
            this.groupBox4.Controls.Add( this.txtD );
            this.groupBox4.Controls.Add( this.chkIsCreateDim );
            this.groupBox4.Controls.Add( this.label5 );
            this.groupBox4.Location = new System.Drawing.Point( 4, 271 );
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size( 421, 45 );
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "轴线参数";
            // 
            // txtEndLength
            // 
            this.txtEndLength.EnableContextMenu = true;
            this.txtEndLength.EnablePaste = true;
            this.txtEndLength.isintegral = false;
            this.txtEndLength.IsNegativeNumber = false;
            this.txtEndLength.Isreadonly = true;
            this.txtEndLength.Location = new System.Drawing.Point( 264, 16 );
            this.txtEndLength.MaxValue = null;
            this.txtEndLength.MinValue = null;
            this.txtEndLength.Name = "txtEndLength";
            this.txtEndLength.PointNumber = -1;
            this.txtEndLength.Size = new System.Drawing.Size( 113, 21 );
            this.txtEndLength.TabIndex = 9;
            this.txtEndLength.Text = "3750";
            this.txtEndLength.Value = 3750D;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point( 181, 19 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 77, 12 );
            this.label11.TabIndex = 8;
            this.label11.Text = "轴线末段长度";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add( this.drpLocation );
            this.groupBox5.Controls.Add( this.label6 );
            this.groupBox5.Location = new System.Drawing.Point( 431, 4 );
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size( 217, 49 );
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "立/剖面轴号";
            this.groupBox5.Visible = false;
            // 
            // drpLocation
            // 
            this.drpLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLocation.FormattingEnabled = true;
            this.drpLocation.Location = new System.Drawing.Point( 97, 20 );
            this.drpLocation.Name = "drpLocation";
            this.drpLocation.Size = new System.Drawing.Size( 109, 20 );
            this.drpLocation.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 8, 23 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 83, 12 );
            this.label6.TabIndex = 0;
            this.label6.Text = "轴网标头位置:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add( this.chkCreateGrid );
            this.groupBox6.Location = new System.Drawing.Point( 431, 59 );
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size( 168, 50 );
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "平面轴号";
            this.groupBox6.Visible = false;
            // 
            // chkCreateGrid
            // 
            this.chkCreateGrid.AutoSize = true;
            this.chkCreateGrid.Location = new System.Drawing.Point( 36, 23 );
            this.chkCreateGrid.Name = "chkCreateGrid";
            this.chkCreateGrid.Size = new System.Drawing.Size( 96, 16 );
            this.chkCreateGrid.TabIndex = 5;
            this.chkCreateGrid.Text = "显示轴网编号";
            this.chkCreateGrid.UseVisualStyleBackColor = true;
            this.chkCreateGrid.CheckedChanged += new System.EventHandler( this.chkCreateGrid_CheckedChanged );
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add( this.rdoOther );
            this.groupBox7.Controls.Add( this.btnCenterColor );
            this.groupBox7.Controls.Add( this.txtCenterColor );
            this.groupBox7.Controls.Add( this.btnEndColor );
            this.groupBox7.Controls.Add( this.txtEndColor );
            this.groupBox7.Controls.Add( this.label8 );
            this.groupBox7.Controls.Add( this.label7 );
            this.groupBox7.Controls.Add( this.rdoGray );
            this.groupBox7.Controls.Add( this.rdoRed );
            this.groupBox7.Location = new System.Drawing.Point( 178, 166 );
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size( 247, 99 );
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "颜色";
            // 
            // rdoOther
            // 
            this.rdoOther.AutoSize = true;
            this.rdoOther.Location = new System.Drawing.Point( 196, 20 );
            this.rdoOther.Name = "rdoOther";
            this.rdoOther.Size = new System.Drawing.Size( 47, 16 );
            this.rdoOther.TabIndex = 9;
            this.rdoOther.Text = "其他";
            this.rdoOther.UseVisualStyleBackColor = true;
            this.rdoOther.CheckedChanged += new System.EventHandler( this.rdoGray_CheckedChanged );
            // 
            // btnCenterColor
            // 
            this.btnCenterColor.Location = new System.Drawing.Point( 210, 42 );
            this.btnCenterColor.Name = "btnCenterColor";
            this.btnCenterColor.Size = new System.Drawing.Size( 33, 23 );
            this.btnCenterColor.TabIndex = 8;
            this.btnCenterColor.Text = "...";
            this.btnCenterColor.UseVisualStyleBackColor = true;
            this.btnCenterColor.Click += new System.EventHandler( this.btnCenterColor_Click );
            // 
            // txtCenterColor
            // 
            this.txtCenterColor.Location = new System.Drawing.Point( 90, 44 );
            this.txtCenterColor.Name = "txtCenterColor";
            this.txtCenterColor.ReadOnly = true;
            this.txtCenterColor.Size = new System.Drawing.Size( 113, 21 );
            this.txtCenterColor.TabIndex = 7;
            this.txtCenterColor.Text = "128-128-128";
            // 
            // btnEndColor
            // 
            this.btnEndColor.Location = new System.Drawing.Point( 210, 69 );
            this.btnEndColor.Name = "btnEndColor";
            this.btnEndColor.Size = new System.Drawing.Size( 33, 23 );
            this.btnEndColor.TabIndex = 5;
            this.btnEndColor.Text = "...";
            this.btnEndColor.UseVisualStyleBackColor = true;
            this.btnEndColor.Click += new System.EventHandler( this.btnEndColor_Click );
            // 
            // txtEndColor
            // 
            this.txtEndColor.Location = new System.Drawing.Point( 90, 71 );
            this.txtEndColor.Name = "txtEndColor";
            this.txtEndColor.ReadOnly = true;
            this.txtEndColor.Size = new System.Drawing.Size( 113, 21 );
            this.txtEndColor.TabIndex = 4;
            this.txtEndColor.Text = "0-255-0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point( 7, 74 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 77, 12 );
            this.label8.TabIndex = 3;
            this.label8.Text = "轴线末段颜色";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 7, 22 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 77, 12 );
            this.label7.TabIndex = 2;
            this.label7.Text = "轴线中段颜色";
            // 
            // rdoGray
            // 
            this.rdoGray.AutoSize = true;
            this.rdoGray.Checked = true;
            this.rdoGray.Location = new System.Drawing.Point( 90, 20 );
            this.rdoGray.Name = "rdoGray";
            this.rdoGray.Size = new System.Drawing.Size( 47, 16 );
            this.rdoGray.TabIndex = 1;
            this.rdoGray.TabStop = true;
            this.rdoGray.Tag = "128-128-128";
            this.rdoGray.Text = "灰色";
            this.rdoGray.UseVisualStyleBackColor = true;
            this.rdoGray.CheckedChanged += new System.EventHandler( this.rdoGray_CheckedChanged );
            // 
            // rdoRed
            // 
            this.rdoRed.AutoSize = true;
            this.rdoRed.Location = new System.Drawing.Point( 143, 20 );
            this.rdoRed.Name = "rdoRed";
            this.rdoRed.Size = new System.Drawing.Size( 47, 16 );
            this.rdoRed.TabIndex = 0;
            this.rdoRed.Tag = "255-0-0";
            this.rdoRed.Text = "红色";
            this.rdoRed.UseVisualStyleBackColor = true;
            this.rdoRed.CheckedChanged += new System.EventHandler( this.rdoGray_CheckedChanged );
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add( this.label9 );
            this.groupBox8.Controls.Add( this.txtArcStartDimesion );
            this.groupBox8.Controls.Add( this.label10 );
            this.groupBox8.Controls.Add( this.txtArcEndDimesion );
            this.groupBox8.Location = new System.Drawing.Point( 4, 219 );
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size( 168, 46 );
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "弧形轴网延长参数";
            // 
            // label9
            // 
            this.label9.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 5, 23 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 83, 12 );
            this.label9.TabIndex = 7;
            this.label9.Text = "非标端延长 c=";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point( 5, 23 );
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size( 83, 12 );
            this.label10.TabIndex = 6;
            this.label10.Text = "标注端延长 a=";
            // 
            // GridDimensionForm
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 428, 352 );
            this.Controls.Add( this.groupBox8 );
            this.Controls.Add( this.groupBox7 );
            this.Controls.Add( this.groupBox4 );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnSure );
            this.Controls.Add( this.groupBox5 );
            this.Controls.Add( this.groupBox6 );
            this.Controls.Add( this.groupBox1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridDimensionForm";
            this.Text = "轴线标注设定";
            ( ( System.ComponentModel.ISupportInitialize )( this.nudNumber ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.picBox ) ).EndInit();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout( false );
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout( false );
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout( false );
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout( false );
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout( false );
            this.groupBox8.PerformLayout();
            this.ResumeLayout( false );
        }
        #endregion
        #endregion
        #region 窗体加载事件
        public GridDimensionForm()
        {
            // The controls must exist before AutoConfigForm or any handler touches them.
            InitializeComponent();
            this.AutoConfigForm();
        }
        protected override void OnLoad( EventArgs e )
        {
            // The base call comes first so the Load event is raised before the controls are
            // filled.
            base.OnLoad( e );
            //加载初始化.
            Initial();
            //允许窗口记忆
            if( !LoadFormData() )
            {
                // With no remembered form data the depth start letter would be blank, so the first
                // entry is chosen.
                txtStartNumber.SelectedIndex = 0;
            }
            //显示打断还是非打断
            chkCreateGrid_CheckedChanged( null, e );
            // Both property reads run only for their side effect: each getter paints its text box
            // with the colour it resolves, falling back to grey or green when the text does not
            // parse.
            Color color = GridCenterColor;
            color = GridEndColor;
            // Only the "c" extension fields stay visible; the "a" boxes of both grid kinds and
            // their labels are hidden.
            txtArcEndDimesion.Visible = false;
            txtEndDimension.Visible = false;
            label1.Visible = false;
            label10.Visible = false;
            // rdoGray starts checked from the designer, so its CheckedChanged may never fire to
            // disable the picker; this covers that case.
            if( rdoGray.Checked )
            {
                btnCenterColor.Enabled = false;
            }
        }
        /// <summary>
        /// Does nothing beyond the base call; no settings are read or written here.
        /// </summary>
        protected override void OnClosed( EventArgs e )
        {
            base.OnClosed( e );
        }

        /// <summary>
        /// 加载初始化.
        /// </summary>
        private void Initial()
        {
            // The first sketch uses the designer check states; OnLoad redraws it after
            // LoadFormData so restored states show.
            drawingImage();
            // Display strings for number, letters with AA-style overflow, and letters with
            // A1-style overflow, in that order.
            String[] strs1 = new String[] { "1,2,3,...", "A,B,C,...AA,AB,AC...", "A,B,C,...A1,B1,C1..." };
            // The rule combos hold the enum values as ints, so the order of nums must match the
            // display strings in strs1.
            Int32[] nums = new Int32[] { GridNameRule.Number.GetHashCode(), GridNameRule.ChristcrossRow.GetHashCode(), GridNameRule.Both.GetHashCode() };
            // Each combo gets its own CreateList result; if both were bound to one list object,
            // WinForms would keep their selections in step.
            cboLeftRule.DataSource = ValueTextPair<int, string>.CreateList( nums, strs1 );
            cboLeftRule.DisplayMember = "Name";
            // Depth defaults to the letter rule and bay to the number rule.
            cboLeftRule.SelectedIndex = 1;
            cboTopRule.DataSource = ValueTextPair<int, string>.CreateList( nums, strs1 );
            cboTopRule.DisplayMember = "Name";
            cboTopRule.SelectedIndex = 0;
            drpLocation.DisplayMember = "Name";
            // Order must stay top, bottom, both, none so that SelectedIndex 1 below means bottom.
            String[] str = { "顶", "底", "两者", "无" };
            int[] num = { 0, 1, 2, 3 };
            drpLocation.DataSource = ValueTextPair<int, String>.CreateList( num, str );
            // Index 1 selects the bottom position in the order top, bottom, both, none.
            drpLocation.SelectedIndex = 1;
        }
        #endregion
        #region 窗体操作
        /// <summary>
        /// 绘制样图
        /// </summary>
        private void drawingImage()
        {
            // When docked to fill its group box, the picture box is 162 by 136, which the worked
            // numbers below assume.
            Int32 width = this.picBox.Width;
            Int32 height = this.picBox.Height;
            // Horizontal lines stop this many pixels short of each side and vertical lines stop
            // this far above the bottom, leaving room for the head circles.
            Int32 gridBoxWidth = 15;//默认线的下方位-宽小，高大
            //获得轴线标头位置.
            GridTitleType titleTypeTop = ZENTANOR.RevitBaseDll.Extends.GridTypeExtend.GetTagType( chkTop.Checked, chkDown.Checked );
            // GetTagType turns each pair of side check boxes into one GridTitleType: top and
            // bottom for the bay heads, left and right for the depth heads.
            GridTitleType titleTypeLeft = GridTypeExtend.GetTagType( chkLeft.Checked, chkRight.Checked );
            // With numbering off, both head types are forced to None regardless of the side check
            // boxes.
            if( !chkCreateGrid.Checked )
            {
                titleTypeTop = GridTitleType.None;
                titleTypeLeft = GridTitleType.None;
            }
            // Integer division happens before the cast to Double, so Math.Ceiling never rounds up;
            // with the designer height 136 this gives 45, and the two horizontal lines sit at y=45
            // and y=90.
            Double heightDouble = height / 3;
            Int32 heightInt = ( Int32 )Math.Ceiling( heightDouble );
            Int32 interval = heightInt;
            // Same truncation as the height: width 162 gives 54, so the vertical lines sit at x=54
            // and x=108.
            Double widthDouble = width / 3;
            Int32 widthInt = ( Int32 )Math.Ceiling( widthDouble );
            Point topStartPoint = new Point( gridBoxWidth, interval );//横线的开始点，顶点.
            // With width 162, both horizontal lines run from x=15 to x=147.
            Point topEndPoint = new Point( width - gridBoxWidth, interval );//横线的结束点，顶点.
            Point bottomStartPoint = new Point( gridBoxWidth, interval * 2 );//横线的开始点(底点).
            Point bottomEndPoint = new Point( width - gridBoxWidth, interval * 2 );//横线的结束点(底点).
            // The top end of each vertical line is a fixed 15 pixels rather than gridBoxWidth, so
            // changing one does not move the other.
            Point leftStartPoint = new Point( widthInt, 15 );//竖线的开始点(左点).
            // With height 136, the vertical lines run from y=15 down to y=121.
            Point leftEndPoint = new Point( widthInt, height - gridBoxWidth );//竖线的结束点(左点).
            Point rightStartPoint = new Point( widthInt * 2, 15 );//竖线的开始点(右点).
            Point rightEndPoint = new Point( widthInt * 2, height - gridBoxWidth );//竖线的结束点(右点).
            // CreateLine paints a new bitmap from these eight points and assigns it to the picture
            // box.
            CreateLine( topStartPoint, topEndPoint, bottomStartPoint, bottomEndPoint, leftStartPoint, leftEndPoint, rightStartPoint, rightEndPoint, titleTypeTop, titleTypeLeft );
        }
        private void btnSure_Click( object sender, System.EventArgs e )
        {
            // Blank fields are filled before Close, so anything reading the controls afterwards
            // sees defaults instead of empty text.
            SetDefault();
            this.Close();
        }
        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetDefault()
        {
            // Only empty or whitespace fields are reset; a user value is kept even if it differs
            // from these defaults.
            SetControlText( txtD, "10" );
            SetControlText( txtStartNumber, "A" );
            SetControlText( txtJumpNumber, "I,O,Z" );
            // Only the rectangular lengths get defaults here; the arc lengths and txtEndLength are
            // left as typed.
            SetControlText( txtStartDimesion, "5000" );
            SetControlText( txtEndDimension, "5000" );
        }
        /// <summary>
        /// 控件文本为空时设置默认文本
        /// </summary>
        /// <param name="col">控件</param>
        /// <param name="text">默认文本</param>
        private void SetControlText( Control col, string text )
        {
            // Text is trimmed only for the check; the control keeps its text unchanged when not
            // empty.
            string value = col.Text.Trim();
            if( String.IsNullOrEmpty( value ) )
            {
                // Text is replaced only when it is empty or whitespace, e.g. "  " becomes "10" in
                // txtD.
                col.Text = text.ToString();
            }
        }
        private void btnCancel_Click( object sender, System.EventArgs e )
        {
            this.ActiveRevitForm();
            this.Close();
        }
        /// <summary>
        /// Returns false after showing the Tag message of the first empty text box whose Tag holds
        /// text; otherwise returns true.
        /// </summary>
        private bool IsNullOrEmpty()
        {
            // Only direct children of the form are checked; every text box here sits inside a
            // group box, so the loop finds none of them.
            foreach( Control control in this.Controls )
            {
                if( control is TextBox || control is NumericUpDown )
                {
                    if( String.IsNullOrEmpty( control.Text ) )
                    {
                        // text is null when the control is a NumericUpDown, which is why it is
                        // used only in the else branch.
                        TextBox text = control as TextBox;
                        if( control is NumericUpDown )
                        {
                            // An empty NumericUpDown is set back to 1, its minimum, rather than
                            // rejected.
                            control.Text = 1.ToString();
                        }
                        else
                        {
                            // A text box only blocks with a message when its Tag holds the message
                            // to show.
                            if( text.Tag != null && !String.IsNullOrEmpty( text.Tag.ToString() ) )
                            {
                                MessageBox.Show( text.Tag.ToString(), "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
                                text.Focus();
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        private void nudNumber_Leave( object sender, EventArgs e )
        {
            // The cast lets the handler serve any control; a non-Control sender is ignored.
            Control txt = sender as Control;
            if( txt != null )
            {
                // NumericUpDown can show empty text after the user deletes it; restoring 1 keeps
                // it at its minimum.
                if( String.IsNullOrEmpty( txt.Text ) )
                {
                    txt.Text = "1";
                }
            }
        }
        /// <summary>
        /// 绘制调图
        /// </summary>
        public void CreateLine( System.Drawing.Point topStart, System.Drawing.Point topEnd, System.Drawing.Point bottomStart, System.Drawing.Point bottomEnd, System.Drawing.Point leftStart, System.Drawing.Point leftEnd, System.Drawing.Point rightStart, System.Drawing.Point rightEnd, GridTitleType kj, GridTitleType js )
        {
            try
            {
                // Heop names the upper horizontal line, TopPointWeith the lower one, leftHeop the
                // left vertical and rightWeith the right vertical.
                Point startTopPointHeop = topStart;
                Point endTopPointHeop = topEnd;
                Point startTopPointWeith = bottomStart;
                Point endTopPointWeith = bottomEnd;
                Point startleftHeop = leftStart;
                Point endleftHeop = leftEnd;
                Point startrightWeith = rightStart;
                Point endrightWeith = rightEnd;
                // A new bitmap the size of the picture box is drawn each call, so earlier drawings
                // never carry over.
                Bitmap bitMap = new Bitmap( picBox.Width, picBox.Height );
                using( Graphics g = Graphics.FromImage( bitMap ) )
                {
                    g.Clear( Color.White );
                    Pen greenPen = new Pen( Color.Black );
                    // Repeats 5 pixels drawn, 2 gap, 15 drawn, 4 gap, giving the grid lines a
                    // dash-dot centre-line look.
                    greenPen.DashPattern = new float[] { 5.0F, 2.0F, 15.0F, 4.0F };
                    g.DrawLine( greenPen, startTopPointHeop, endTopPointHeop );
                    g.DrawLine( greenPen, startTopPointWeith, endTopPointWeith );
                    g.DrawLine( greenPen, startleftHeop, endleftHeop );
                    g.DrawLine( greenPen, startrightWeith, endrightWeith );
                    Pen pen = new Pen( Color.Black );
                    // The head circle is 11 pixels across, the numbers use an 8 point font, and
                    // each number sits in a 10 by 10 box.
                    Int32 width = 11;
                    Int32 fontSize = 8;
                    Int32 showSize = 10;
                    if( js != GridTitleType.None )
                    {
                        Boolean isStart = true;
                        // Depth heads use the left ends of the two horizontal lines unless Bottom
                        // or Both is chosen; Both draws the left pair first and then the right
                        // pair.
                        Point top = startTopPointHeop;
                        Point bottom = startTopPointWeith;
                        if( js == GridTitleType.End || js == GridTitleType.All )
                        {
                            if( js == GridTitleType.All )
                            {
                                CreateGridTag( g, pen, width, fontSize, showSize, top, bottom, false, isStart );
                            }
                            top = endTopPointHeop;
                            bottom = endTopPointWeith;
                            isStart = false;
                        }
                        CreateGridTag( g, pen, width, fontSize, showSize, top, bottom, false, isStart );
                    }
                    // kj is overwritten here, so the bay heads are always drawn at the bottom of
                    // the sketch whatever the caller passed; the None branch below and the
                    // Top/Both branches never run.
                    kj = GridTitleType.End;
                    if( kj != GridTitleType.None )
                    {
                        // Bay heads default to the lower ends of the vertical lines; Top or Both
                        // switches to the upper ends.
                        Point left = leftEnd;
                        Point right = rightEnd;
                        Boolean isStart = true;
                        if( kj == GridTitleType.Start || kj == GridTitleType.All )
                        {
                            if( kj == GridTitleType.All )
                            {
                                CreateGridTag( g, pen, width, fontSize, showSize, left, right, true, isStart );
                            }
                            isStart = false;
                            left = leftStart;
                            right = rightStart;
                        }
                        CreateGridTag( g, pen, width, fontSize, showSize, left, right, true, isStart );
                    }
                    //俩条比线
                    Pen longPen = new Pen( Color.Blue );
                    //创建标注.
                    Point heopLineEndPoint1 = new System.Drawing.Point( endTopPointHeop.X, endTopPointHeop.Y + 10 );
                    // The "c" dimension drops 10 pixels from the right end of the upper line, then
                    // runs left to the right vertical line; with the defaults that is (147,45) to
                    // (147,55) to (108,55).
                    Point weithLineEndPoint1 = new System.Drawing.Point( startrightWeith.X, heopLineEndPoint1.Y );
                    g.DrawLine( longPen, endTopPointHeop, heopLineEndPoint1 );
                    // A 4 by 4 diagonal tick centred on the dimension end, used at both ends of
                    // each dimension.
                    g.DrawLine( longPen, new System.Drawing.Point( heopLineEndPoint1.X + 2, heopLineEndPoint1.Y - 2 ), new System.Drawing.Point( heopLineEndPoint1.X - 2, heopLineEndPoint1.Y + 2 ) );
                    g.DrawLine( longPen, heopLineEndPoint1, weithLineEndPoint1 );
                    // The label sits halfway between the right vertical line and the right end of
                    // the top horizontal line, which is the span the c extension measures.
                    Int32 x = ( heopLineEndPoint1.X - startrightWeith.X ) / 2 + startrightWeith.X;
                    // With the defaults, x = (147 - 108) / 2 + 108 = 127, and the text box top is
                    // y=58.
                    g.DrawString( "c", new Font( "隶书", fontSize ), longPen.Brush, new Rectangle( x, heopLineEndPoint1.Y + 3, showSize, showSize ) );
                    g.DrawLine( longPen, new System.Drawing.Point( weithLineEndPoint1.X + 2, weithLineEndPoint1.Y - 2 ), new System.Drawing.Point( weithLineEndPoint1.X - 2, weithLineEndPoint1.Y + 2 ) );
                    //创建标注.
                    Point heopLineEndPoint2 = new System.Drawing.Point( endrightWeith.X + 10, endrightWeith.Y );
                    // The "a" dimension runs 10 pixels right from the bottom of the right vertical
                    // line, then up to the lower horizontal line: (108,121) to (118,121) to
                    // (118,90).
                    Point weithLineEndPoint2 = new System.Drawing.Point( heopLineEndPoint2.X, endTopPointWeith.Y );
                    g.DrawLine( longPen, endrightWeith, heopLineEndPoint2 );
                    g.DrawLine( longPen, new System.Drawing.Point( heopLineEndPoint2.X + 2, heopLineEndPoint2.Y - 2 ), new System.Drawing.Point( heopLineEndPoint2.X - 2, heopLineEndPoint2.Y + 2 ) );
                    g.DrawLine( longPen, heopLineEndPoint2, weithLineEndPoint2 );
                    // Subtracting 5 moves the text up by half its 10 pixel box so it centres on
                    // the midpoint of the a dimension line.
                    Int32 y = ( heopLineEndPoint2.Y - weithLineEndPoint2.Y ) / 2 + weithLineEndPoint2.Y - 5;
                    // With the defaults, y = (121 - 90) / 2 + 90 - 5 = 100, and the text starts at
                    // x=123.
                    g.DrawString( "a", new Font( "隶书", fontSize ), longPen.Brush, new Rectangle( heopLineEndPoint2.X + 5, y, showSize, showSize ) );
                    g.DrawLine( longPen, new System.Drawing.Point( weithLineEndPoint2.X + 2, weithLineEndPoint2.Y - 2 ), new System.Drawing.Point( weithLineEndPoint2.X - 2, weithLineEndPoint2.Y + 2 ) );
                    //--结束
                    g.DrawImage( bitMap, new System.Drawing.Point( 0, 0 ) );
                    // The sketch shows only once this assignment runs; an exception before it
                    // leaves the previous image in place.
                    picBox.Image = bitMap;
                    greenPen.Dispose();
                    pen.Dispose();
                    longPen.Dispose();
                    // Disposing g here is repeated by the using block; Graphics tolerates a second
                    // Dispose.
                    g.Dispose();
                }
            }
            catch( Exception ex )
            {
                // Drawing errors are shown in a message and not rethrown, so a failed redraw does
                // not stop the form.
                MessageShow.Show( ex );
            }
        }
        /// <summary>
        /// 绘制局部的轴网标头
        /// </summary>
        /// <param name="g">画板对象</param>
        /// <param name="pen">画笔</param>
        /// <param name="width">轴网标头大小</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="showSize">文字区域大小</param>
        /// <param name="top">顶点</param>
        /// <param name="bottom">底点</param>
        /// <param name="isKJ">是否是开间</param>
        /// <param name="isStart">是否是开始</param>
        private static void CreateGridTag( Graphics g, Pen pen, int width, int fontSize, int showSize, Point top, Point bottom, Boolean isKJ, Boolean isStart )
        {
            // For bay heads, top and bottom are the ends of the two vertical lines labelled 1 and
            // 2; otherwise they are the ends of the two horizontal lines labelled A and B.
            if( isKJ )
            {
                // Both bay circles share one y, since the vertical line ends have the same y.
                int newTop = top.Y + 1;
                if( !isStart )
                {
                    // End heads are moved above the line by the circle size plus a 2 pixel gap:
                    // with width 11 and line y=15, the circle top goes from 16 to 3.
                    newTop = newTop - width - 2;
                }
                // Shifting left by 5 roughly centres the 11 pixel circle on the line: for x=54 it
                // spans 49 to 60.
                g.DrawEllipse( pen, top.X - 5, newTop, width, width );
                g.DrawEllipse( pen, bottom.X - 5, newTop, width, width );
                // The number box starts one pixel inside the circle's left edge.
                g.DrawString( "1", new Font( "隶书", fontSize ), pen.Brush, new Rectangle( top.X - 4, newTop, showSize, showSize ) );
                g.DrawString( "2", new Font( "隶书", fontSize ), pen.Brush, new Rectangle( bottom.X - 4, newTop, showSize, showSize ) );
            }
            else
            {
                // Start heads sit left of the line end by 10 pixels so the 11 pixel circle ends at
                // the line; end heads start right at the line end.
                int mainTop = top.X - 10;
                int mainBottom = bottom.X - 10;
                // Depth labels likewise sit one pixel right of the circle's left edge.
                int mainLeftTop = top.X - 9;
                int mainLeftBottom = bottom.X - 9;
                if( !isStart )
                {
                    mainTop = top.X;
                    mainBottom = bottom.X;
                    mainLeftTop = top.X;
                    mainLeftBottom = bottom.X;
                }
                // Circles are offset 6 pixels up so an 11 pixel circle is roughly centred on the
                // line's y.
                g.DrawEllipse( pen, mainTop, top.Y - 6, width, width );
                g.DrawEllipse( pen, mainBottom, bottom.Y - 6, width, width );
                g.DrawString( "A", new Font( "隶书", fontSize ), pen.Brush, new Rectangle( mainLeftTop, top.Y - 5, showSize, showSize ) );
                g.DrawString( "B", new Font( "隶书", fontSize ), pen.Brush, new Rectangle( mainLeftBottom, bottom.Y - 5, showSize, showSize ) );
            }
        }
        /// <summary>
        /// Resizes the form to the given width and shifts the numbering inputs, the optional label
        /// and both buttons right by value pixels.
        /// </summary>
        private void ChangeWindow( int value, Label lbl, int width )
        {
            // Height is fixed at 142 and only the width changes; the listed controls shift right
            // by value together.
            this.Size = new System.Drawing.Size( width, 142 );
            if( lbl != null )
            {
                lbl.Location = new System.Drawing.Point( lbl.Location.X + value, lbl.Location.Y );
            }
            nudNumber.Location = new System.Drawing.Point( nudNumber.Location.X + value, nudNumber.Location.Y );
            txtStartNumber.Location = new System.Drawing.Point( txtStartNumber.Location.X + value, txtStartNumber.Location.Y );
            lblJump.Location = new System.Drawing.Point( lblJump.Location.X + value, lblJump.Location.Y );
            txtJumpNumber.Location = new System.Drawing.Point( txtJumpNumber.Location.X + value, txtJumpNumber.Location.Y );
            btnSure.Location = new System.Drawing.Point( btnSure.Location.X + value, btnSure.Location.Y );
            btnCancel.Location = new System.Drawing.Point( btnCancel.Location.X + value, btnCancel.Location.Y );
        }
        /// <summary>
        /// 转人成double输出
        /// </summary>
        ///<returns>返回布尔。</returns>
        private bool checkNumber( ref double demisionLength, ref double unDemisionLength )
        {
            // Both must parse; the first out value may already be set when the second fails and
            // false is returned.
            if( Double.TryParse( txtEndDimension.Text, out demisionLength ) && ( Double.TryParse( txtStartDimesion.Text, out unDemisionLength ) ))
                return true;
            // Reached when either parse fails; because && short-circuits, the start field is not
            // parsed at all when the end field fails, so unDemisionLength keeps the value passed
            // in.
            return false;
        }
        #endregion

        /// <summary>
        /// OnLoad calls this with a null sender, which works because only chkCreateGrid is read.
        /// </summary>
        private void chkCreateGrid_CheckedChanged( object sender, EventArgs e )
        {
            // With numbering on, the picture box is undocked so the side check boxes around it
            // stay visible and clickable.
            if( chkCreateGrid.Checked )
            {
                picBox.Dock = DockStyle.None;
            }
            else
            {
                picBox.Dock = DockStyle.Fill;
            }
            // The side check boxes are shown only while numbering is on, as they choose where the
            // heads go.
            chkTop.Visible = chkCreateGrid.Checked;
            chkDown.Visible = chkCreateGrid.Checked;
            chkLeft.Visible = chkCreateGrid.Checked;
            chkRight.Visible = chkCreateGrid.Checked;
            drawingImage();
        }

        /// <summary>
        /// Shared by all four side check boxes, so a change to any one of them redraws the sketch.
        /// </summary>
        private void chkDown_CheckedChanged( object sender, EventArgs e )
        {
            // Clearing all four side boxes turns grid numbering off instead of drawing a sketch
            // with no heads; that change re-enters chkCreateGrid_CheckedChanged, which hides the
            // boxes and redraws, so the early return skips a second redraw.
            if( !chkTop.Checked && !chkDown.Checked && !chkLeft.Checked && !chkRight.Checked )
            {
                this.chkCreateGrid.Checked = false;
                return;
            }
            drawingImage();
        }

        private void btnCenterColor_Click( object sender, EventArgs e )
        {
            // The dialog opens on the current colour so Cancel leaves it unchanged.
            colorDialog1.Color = GridCenterColor;
            // The colour is applied only on OK; the button is disabled while Gray or Red is
            // checked.
            if( colorDialog1.ShowDialog() == DialogResult.OK )
            {
                // The setter writes the "R-G-B" text and paints the swatch in one step.
                GridCenterColor = colorDialog1.Color;
            }
        }
        private void btnEndColor_Click( object sender, EventArgs e )
        {
            colorDialog1.Color = GridEndColor;
            if( colorDialog1.ShowDialog() == DialogResult.OK )
            {
                GridEndColor = colorDialog1.Color;
            }
        }
        /// <summary>
        /// 中心点线段获取与赋值.
        /// </summary>
        private Color GridCenterColor
        {
            get
            {
                // An unparsed colour falls back to grey 128-128-128, matching the Gray button Tag.
                Color color = Color.Empty;
                // Order of precedence: Gray's Tag, then Red's Tag, then the text box for Other.
                if( rdoGray.Checked )
                {
                    color = GridTypeExtend.GetColor( rdoGray.Tag.ToString() );
                }
                else if( rdoRed.Checked )
                {
                    color = GridTypeExtend.GetColor( rdoRed.Tag.ToString() );
                }
                else
                {
                    color = GridTypeExtend.GetColor( txtCenterColor.Text );
                }
                // Color.Equals also compares known-colour state, so only Color.Empty itself, not a
                // transparent black made by FromArgb, triggers the grey fallback.
                if( color.Equals( Color.Empty ) )
                {
                    color = Color.FromArgb( 128, 128, 128 );
                }
                // The getter repaints the text box, so reading the colour also updates the swatch.
                txtCenterColor.BackColor = color;
                return color;
            }
            set
            {
                // An empty colour is stored as grey so the text box never shows the 0-0-0 produced
                // by Color.Empty's channels.
                if( value.Equals( Color.Empty ) )
                {
                    value = Color.FromArgb( 128, 128, 128 );
                }
                // The text uses the same "R-G-B" form as the radio Tags, e.g. pure red becomes
                // "255-0-0".
                txtCenterColor.Text = String.Format( "{0}-{1}-{2}", value.R, value.G, value.B );
                txtCenterColor.BackColor = value;
            }
        }
        /// <summary>
        /// 端点线段获取与赋值.
        /// </summary>
        private Color GridEndColor
        {
            // The end colour has no radio choice; it comes only from the text box, which the
            // picker button fills.
            get
            {
                // GetColor reads the "R-G-B" text; an Empty result falls through to the green
                // fallback.
                Color color = GridTypeExtend.GetColor( txtEndColor.Text );
                if( color.Equals( Color.Empty ) )
                {
                    // Green is the fallback, matching the designer default 0-255-0 for the end
                    // colour.
                    color = Color.FromArgb( 0, 255, 0 );
                }
                // Like the centre colour getter, reading this property repaints its text box.
                txtEndColor.BackColor = color;
                return color;
            }
            set
            {
                if( value.Equals( Color.Empty ) )
                {
                    value = Color.FromArgb( 0, 255, 0 );
                }
                // Stored as text so that the getter can read it back through GetColor.
                txtEndColor.Text = String.Format( "{0}-{1}-{2}", value.R, value.G, value.B );
                txtEndColor.BackColor = value;
            }
        }

        /// <summary>
        /// Shared by all three colour radios, and raised both for the radio being checked and the
        /// one being unchecked.
        /// </summary>
        private void rdoGray_CheckedChanged( object sender, EventArgs e )
        {
            RadioButton rdo = sender as RadioButton;
            // Unchecking a radio button also raises CheckedChanged, so the Tag colour of the
            // button being left is applied first and then replaced by the newly checked one.
            if( rdo != null )
            {
                // Gray and Red carry a colour string in Tag and lock the picker to that colour;
                // Other has no Tag, so it only enables the picker and keeps the current text.
                if( rdo.Tag != null )
                {
                    GridCenterColor = GridTypeExtend.GetColor( rdo.Tag.ToString() );
                    btnCenterColor.Enabled = false;
                    return;
                }
                // Reached only for Other; e.g. switching from Red to Other leaves "255-0-0" in the
                // box as the editable starting colour.
                btnCenterColor.Enabled = true;
            }
        }
    }
}

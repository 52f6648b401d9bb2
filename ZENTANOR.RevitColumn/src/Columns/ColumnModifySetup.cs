/*
 * Presents a form, derived from ModelessForm, that loads an existing column family instance into
 * editable controls and passes the user's choices back through public properties and parameter
 * readers. OnLoad calls InitData, which runs FillControl first to fill concrete grades, levels,
 * offsets and the grid-move box from columnModifyOper. InitData then selects the component type
 * and the plan type. The two selection-change handlers chain from there: a new component refills
 * the plan list, and a new plan reloads the preview picture, the section grid and the insert grid.
 * btnOK_Click checks that the resulting column height is positive before closing with OK, and
 * btnNew_Click fills the section grid from a standard steel detail dialog.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
#endregion

namespace ZENTANOR.RevitColumn.Columns
{
    /// <summary>
    /// State is shared across the form: columnModifyOper supplies every initial value, levelInfos
    /// links the level combos to elevations, and isStructure decides which lists and branches each
    /// loader takes.
    /// </summary>
    public class ColumnModifySetup : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// Every initial value shown in the form comes from this object's fields: types, name,
        /// levels, offsets, symbol name and the element itself.
        /// </summary>
        ColumnModifySetupBus columnModifyOper;//柱修改操作类
        /// <summary>
        /// Set once in FillControl. btnOK_Click indexes its Levels list with the combo indexes, so
        /// it must be filled before OK can work.
        /// </summary>
        LevelInfos levelInfos;//当前文档中的所有标高
        /// <summary>
        /// Selects between two paths: FrameSections lists with a concrete grade, or three fixed
        /// architectural families with ArcColumnStandardData tables.
        /// </summary>
        bool isStructure;//是否结构柱
        public string fileNamePath;//标准柱参照图片定义Excel
        /// <summary>
        /// Replaced each time LoadRelationPlanParam runs, that is, on every plan type change.
        /// </summary>
        DataTable table;//当前参照表，包括参数名和参数值
        /// <summary>
        /// Set from the element's point rotation in LoadRelationInsertParam, and kept below 270 by
        /// the shift applied there.
        /// </summary>
        public double rotateAngle;//旋转角度

        #region 构造和销毁

        /// <summary>
        /// 构造一个柱编辑窗体
        /// </summary>
        public ColumnModifySetup(ColumnModifySetupBus columnModifyOper,bool isStructure)
        {
            // InitializeComponent creates every control, so it must run before btnNew or any other
            // control is touched below.
            InitializeComponent();
            this.AutoConfigForm();
            // Only stored here; nothing is read from it until OnLoad calls InitData.
            this.columnModifyOper = columnModifyOper;
            this.isStructure = isStructure;
            // The select button stays hidden until "标准型钢" is chosen.
            btnNew.Visible = false;
        }

        /// <summary>
        /// Releases the designer container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Column 0 holds the read-only parameter name and column 1 the editable value. All readers
        /// in this class index cells by these two positions.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSectionPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend ParamValue;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Same two-column layout as the section grid. LoadRelationInsertParam writes the rotation
        /// into its last row.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvInsertParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn InsertParamName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend InsertParamValue;
        private System.Windows.Forms.CheckBox chkMove;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.NumericTextBox txtTopOffset;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend2;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its SelectedIndex also feeds ColumnStyle, and its change handler rebuilds drpPlanTypes.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpComponetTypes;
        /// <summary>
        /// Its change handler reloads the picture and both grids from the selected name.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpPlanTypes;
        /// <summary>
        /// Holds level names in levelInfos.Levels order, the same order as cmbTopLevel.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbBaseLevel;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbTopLevel;
        /// <summary>
        /// The designer leaves it disabled. FillControl enables it only for names containing "混凝土".
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpList;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Builds the layout while layout is suspended and resumes it at the end. It wires five
        /// handlers: the two list selection changes and the OK, Cancel and select-section clicks.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.drpList = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvInsertParams = new System.Windows.Forms.DataGridView();
            this.InsertParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InsertParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.chkMove = new System.Windows.Forms.CheckBox();
            this.drpComponetTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpPlanTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBaseLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbTopLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.txtTopOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend2 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsertParams)).BeginInit();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(12, 12);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(173, 151);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 1;
            this.picPlanView.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new System.Drawing.Point(192, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 118);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            this.dgvSectionPara.Location = new System.Drawing.Point(9, 20);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(232, 85);
            this.dgvSectionPara.TabIndex = 0;
            // 
            // ParamName
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = dataGridViewCellStyle1;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            this.ParamName.Width = 115;
            // 
            // ParamValue
            // 
            this.ParamValue.AutoComplete = false;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            this.ParamValue.Width = 114;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.dgvInsertParams);
            this.groupBox3.Location = new System.Drawing.Point(191, 136);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(249, 102);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "插入参数";
            // 
            // drpList
            // 
            this.drpList.AllowCacheHistoryData = false;
            this.drpList.AllowFireSelectedIndexChanged = true;
            this.drpList.Enabled = false;
            this.drpList.FormattingEnabled = true;
            this.drpList.HistoryDataCacheName = null;
            this.drpList.Location = new System.Drawing.Point(74, 223);
            this.drpList.MaxValue = null;
            this.drpList.MinValue = null;
            this.drpList.Name = "drpList";
            this.drpList.NumberOnly = false;
            this.drpList.Size = new System.Drawing.Size(110, 20);
            this.drpList.TabIndex = 38;
            this.drpList.Value = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(193, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(50, 46);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "柱属性";
            // 
            // dgvInsertParams
            // 
            this.dgvInsertParams.AllowUserToAddRows = false;
            this.dgvInsertParams.AllowUserToDeleteRows = false;
            this.dgvInsertParams.AllowUserToResizeRows = false;
            this.dgvInsertParams.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvInsertParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInsertParams.ColumnHeadersVisible = false;
            this.dgvInsertParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InsertParamName,
            this.InsertParamValue});
            this.dgvInsertParams.Location = new System.Drawing.Point(11, 16);
            this.dgvInsertParams.MultiSelect = false;
            this.dgvInsertParams.Name = "dgvInsertParams";
            this.dgvInsertParams.RowHeadersVisible = false;
            this.dgvInsertParams.RowTemplate.Height = 23;
            this.dgvInsertParams.Size = new System.Drawing.Size(232, 80);
            this.dgvInsertParams.TabIndex = 1;
            // 
            // InsertParamName
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.InsertParamName.DefaultCellStyle = dataGridViewCellStyle2;
            this.InsertParamName.HeaderText = "参数名";
            this.InsertParamName.Name = "InsertParamName";
            this.InsertParamName.ReadOnly = true;
            this.InsertParamName.Width = 140;
            // 
            // InsertParamValue
            // 
            this.InsertParamValue.AutoComplete = false;
            this.InsertParamValue.DataSource = null;
            this.InsertParamValue.DisplayMember = null;
            this.InsertParamValue.HeaderText = "参数值";
            this.InsertParamValue.Name = "InsertParamValue";
            this.InsertParamValue.Numeric = null;
            this.InsertParamValue.ValueMember = null;
            this.InsertParamValue.Width = 86;
            // 
            // chkMove
            // 
            this.chkMove.AutoSize = true;
            this.chkMove.Location = new System.Drawing.Point(14, 314);
            this.chkMove.Name = "chkMove";
            this.chkMove.Size = new System.Drawing.Size(84, 16);
            this.chkMove.TabIndex = 24;
            this.chkMove.Text = "随轴网移动";
            this.chkMove.UseVisualStyleBackColor = true;
            // 
            // drpComponetTypes
            // 
            this.drpComponetTypes.AllowCacheHistoryData = false;
            this.drpComponetTypes.AllowFireSelectedIndexChanged = true;
            this.drpComponetTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpComponetTypes.FormattingEnabled = true;
            this.drpComponetTypes.HistoryDataCacheName = null;
            this.drpComponetTypes.Location = new System.Drawing.Point(75, 197);
            this.drpComponetTypes.MaxValue = null;
            this.drpComponetTypes.MinValue = null;
            this.drpComponetTypes.Name = "drpComponetTypes";
            this.drpComponetTypes.NumberOnly = false;
            this.drpComponetTypes.Size = new System.Drawing.Size(110, 20);
            this.drpComponetTypes.TabIndex = 23;
            this.drpComponetTypes.Value = null;
            this.drpComponetTypes.SelectedIndexChanged += new System.EventHandler(this.drpComponetTypes_SelectedIndexChanged);
            // 
            // drpPlanTypes
            // 
            this.drpPlanTypes.AllowCacheHistoryData = false;
            this.drpPlanTypes.AllowFireSelectedIndexChanged = true;
            this.drpPlanTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPlanTypes.FormattingEnabled = true;
            this.drpPlanTypes.HistoryDataCacheName = null;
            this.drpPlanTypes.Location = new System.Drawing.Point(75, 169);
            this.drpPlanTypes.MaxValue = null;
            this.drpPlanTypes.MinValue = null;
            this.drpPlanTypes.Name = "drpPlanTypes";
            this.drpPlanTypes.NumberOnly = false;
            this.drpPlanTypes.Size = new System.Drawing.Size(110, 20);
            this.drpPlanTypes.TabIndex = 22;
            this.drpPlanTypes.Value = null;
            this.drpPlanTypes.SelectedIndexChanged += new System.EventHandler(this.drpPlanTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 200);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 21;
            this.label2.Text = "构件区分";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "截面类型";
            // 
            // cmbBaseLevel
            // 
            this.cmbBaseLevel.AllowCacheHistoryData = false;
            this.cmbBaseLevel.AllowFireSelectedIndexChanged = true;
            this.cmbBaseLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseLevel.FormattingEnabled = true;
            this.cmbBaseLevel.HistoryDataCacheName = null;
            this.cmbBaseLevel.Location = new System.Drawing.Point(74, 249);
            this.cmbBaseLevel.MaxValue = null;
            this.cmbBaseLevel.MinValue = null;
            this.cmbBaseLevel.Name = "cmbBaseLevel";
            this.cmbBaseLevel.NumberOnly = false;
            this.cmbBaseLevel.Size = new System.Drawing.Size(110, 20);
            this.cmbBaseLevel.TabIndex = 28;
            this.cmbBaseLevel.Value = null;
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(74, 274);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(110, 21);
            this.txtBaseOffset.TabIndex = 27;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 278);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "柱底部偏移";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 252);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "柱底部标高";
            // 
            // cmbTopLevel
            // 
            this.cmbTopLevel.AllowCacheHistoryData = false;
            this.cmbTopLevel.AllowFireSelectedIndexChanged = true;
            this.cmbTopLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopLevel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTopLevel.FormattingEnabled = true;
            this.cmbTopLevel.HistoryDataCacheName = null;
            this.cmbTopLevel.Location = new System.Drawing.Point(349, 249);
            this.cmbTopLevel.MaxValue = null;
            this.cmbTopLevel.MinValue = null;
            this.cmbTopLevel.Name = "cmbTopLevel";
            this.cmbTopLevel.NumberOnly = false;
            this.cmbTopLevel.Size = new System.Drawing.Size(85, 20);
            this.cmbTopLevel.TabIndex = 32;
            this.cmbTopLevel.Value = null;
            // 
            // txtTopOffset
            // 
            this.txtTopOffset.EnableContextMenu = true;
            this.txtTopOffset.EnablePaste = true;
            this.txtTopOffset.isintegral = false;
            this.txtTopOffset.IsNegativeNumber = false;
            this.txtTopOffset.Isreadonly = true;
            this.txtTopOffset.Location = new System.Drawing.Point(349, 274);
            this.txtTopOffset.MaxValue = null;
            this.txtTopOffset.MinValue = null;
            this.txtTopOffset.Name = "txtTopOffset";
            this.txtTopOffset.PointNumber = -1;
            this.txtTopOffset.Size = new System.Drawing.Size(85, 21);
            this.txtTopOffset.TabIndex = 31;
            this.txtTopOffset.Text = "0";
            this.txtTopOffset.Value = 0D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(269, 278);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "柱顶部偏移";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(269, 252);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "柱顶部标高";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(246, 314);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 33;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(352, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(110, 223);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 35;
            this.btnNew.Text = "选择截面";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 140;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 140;
            // 
            // dataGridViewComboBoxColumnExtend2
            // 
            this.dataGridViewComboBoxColumnExtend2.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend2.DataSource = null;
            this.dataGridViewComboBoxColumnExtend2.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend2.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend2.Name = "dataGridViewComboBoxColumnExtend2";
            this.dataGridViewComboBoxColumnExtend2.Numeric = null;
            this.dataGridViewComboBoxColumnExtend2.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend2.Width = 86;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 226);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 37;
            this.label7.Text = "柱砼强度";
            // 
            // ColumnModifySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 342);
            this.Controls.Add(this.drpList);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbTopLevel);
            this.Controls.Add(this.txtTopOffset);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbBaseLevel);
            this.Controls.Add(this.txtBaseOffset);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkMove);
            this.Controls.Add(this.drpComponetTypes);
            this.Controls.Add(this.drpPlanTypes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ColumnModifySetup";
            this.Text = "柱编辑";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsertParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 窗体事件

        /// <summary>
        /// OnLoad runs once, when the form is first shown, so InitData and its event hookups also
        /// run once.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Controls are filled on load, not in the constructor, so columnModifyOper and
            // isStructure are already set.
            InitData();
        }

        /// <summary>
        /// Adds nothing beyond the base close handling.
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// 获得是否是型钢柱
        /// </summary>
        public Boolean IsSteel
        {
            get
            {
                // This needs a selected component item; SelectedItem is null otherwise.
                return "标准型钢" == this.drpComponetTypes.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// 获取砼等级
        /// </summary>
        public string s
        {
            // Reads Text, not SelectedItem, so it returns the box's current text even when the
            // grade list is hidden for non-concrete types.
            get { return this.drpList.Text; }
        }

        /// <summary>
        /// 获取随轴网移动
        /// </summary>
        public bool GridMove
        {
            // Starts from the element's own setting, read in FillControl.
            get { return this.chkMove.Checked; }
        }

        /// <summary>
        /// 构件区命名 给外部的接口写在里面
        /// </summary>
        public string s1
        {
            // Returns the component type as displayed. Unlike IsSteel, it does not throw when
            // nothing is selected.
            get{ return this.drpComponetTypes.Text.ToString();}
        }

        /// <summary>
        /// 截面类型命名 给外部的接口
        /// </summary>
        public string s2
        {
            // Returns the plan type as displayed, for example a section name from the current plan
            // list.
            get { return this.drpPlanTypes.Text.ToString(); }
        }

        /// <summary>
        /// 获取底部标高
        /// </summary>
        public Autodesk.Revit.DB.Level BaseLevel
        {
            get
            {
                return cmbBaseLevel.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 获取顶部标高
        /// </summary>
        public Autodesk.Revit.DB.Level TopLevelT
        {
            get
            {
                return cmbTopLevel.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 获取顶部标高偏移值
        /// </summary>
        public double TopOffset
        {
            get
            {
                // Parsed from the text on every read, so btnOK_Click sees values typed just before
                // OK, including the suggestions it writes itself.
                return this.txtTopOffset.Text.ToDouble();
            }
        }

        /// <summary>
        /// 获取底部标高偏移值
        /// </summary>
        public double BaseOffset
        {
            get
            {
                // Same text parse as TopOffset, applied to the base box. btnOK_Click subtracts
                // this value from the height.
                return this.txtBaseOffset.Text.ToDouble();
            }
        }

        /// <summary>
        /// 获取当前选择的基准标高索引
        /// </summary>
        public int BaseLevelIndex
        {
            get
            {
                // Returns -1 when nothing is selected in the base combo.
                return cmbBaseLevel.SelectedIndex;
            }
        }

        /// <summary>
        /// 获取当前选择的顶部标高索引
        /// </summary>
        public int TopLevelIndex
        {
            get
            {
                // Same as BaseLevelIndex for the top combo. btnOK_Click compares the two indexes
                // to tell a same-level column apart.
                return cmbTopLevel.SelectedIndex;
            }
        }

        /// <summary>
        /// 获取柱的类型
        /// </summary>
        public SectionEnum ColumnType
        {
            get
            {
                // With no selection, an empty name is passed to ToEnum.
                var strName = this.drpPlanTypes.SelectedItem == null ? string.Empty : drpPlanTypes.SelectedItem.ToString();
                return SectionDefinition.ToEnum(strName);
            }
        }

        /// <summary>
        /// 获取当前柱插入点参数
        /// </summary>
        public Dictionary<string, double> InsertParas
        {
            get
            {
                Dictionary<string, double> dict = new Dictionary<string, double>();
                foreach (DataGridViewRow row in dgvInsertParams.Rows)
                {
                    // Parameter names must be unique; a repeated name makes Dictionary.Add throw.
                    dict.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString().ToDouble());
                }
                return dict;
            }
        }

        /// <summary>
        /// 获得柱的类型
        /// </summary>
        public ArcColumnStyle ColumnStyle
        {
            // With no component selected the index is -1, so the code starts at 9 * 10000 = 90000
            // before the plan index is added.
            get
            {
                // The style code packs both selections into one number: (10 + component index) *
                // 10000 + plan index. Component index 2 with plan index 3 gives 12 * 10000 + 3 =
                // 120003. The plan index must stay below 10000 so it does not spill into the
                // component part.
                return (ArcColumnStyle)((10 + this.drpComponetTypes.SelectedIndex) * 10000 + this.drpPlanTypes.SelectedIndex);
            }
        }
        #endregion

        #region 窗体方法
        public override string ConfigName
        {
            get
            {
                // Structural and architectural editors use separate config names.
                return this.isStructure ? "结构柱编辑" : "建筑柱编辑";
            }
        }


        /// <summary>
        /// 设置下拉菜单的值
        /// </summary>
        protected void InitData()
        {
            // FillControl runs before any list selection is made, so levels, offsets, the grade
            // and the grid-move box are set before the change handlers load the grids.
            FillControl();
            // Each grid commits a pending edit when the pointer leaves it, and OnMouseLeave does
            // the same when the pointer leaves the form.
            this.dgvSectionPara.MouseLeave += DataGridView_MouseLeave;
            this.dgvInsertParams.MouseLeave += DataGridView_MouseLeave;
            // Cleared so the list holds only the items the branch below adds.
            drpComponetTypes.Items.Clear();
            if (this.isStructure == true)
            {
                Text = "结构柱编辑";
                drpComponetTypes.Items.AddRange(FrameSections.ComponetItems);
                // If the stored type is not in the list, IndexOf gives -1. When that changes the
                // selection, the change handler turns it into index 2.
                this.drpComponetTypes.SelectedIndex = this.drpComponetTypes.Items.IndexOf(columnModifyOper.compentType);
            }
            else
            {
                // Index 2, "常用柱", matches case 2 of the component change handler.
                drpComponetTypes.Items.AddRange(new object[] { "中式柱", "欧式柱", "常用柱" });
                // Right after Clear the index is always -1, so "常用柱" is selected first. The stored
                // type is applied below.
                if (this.drpComponetTypes.SelectedIndex == -1)
                {
                    this.drpComponetTypes.SelectedIndex = 2;
                }
                Text = "建筑柱编辑";
                label1.Text = "柱类别";
                label2.Text = "柱形区分";
                // Architectural columns take no concrete grade, so both the grade label and its
                // list are hidden.
                label7.Visible = false;
                drpList.Visible = false;
            }
            // This runs for both branches and must come before the plan type is set. Selecting the
            // component refills drpPlanTypes through its change handler, and the plan name is then
            // looked up in that new list.
            this.drpComponetTypes.SelectedIndex = drpComponetTypes.Items.IndexOf(columnModifyOper.compentType);
            // Selecting the plan type loads the picture, the section grid and the insert grid,
            // including the stored rotation.
            this.drpPlanTypes.SelectedIndex = drpPlanTypes.Items.IndexOf(columnModifyOper.columnType);
            // White background and black text on selected cells keep a selected cell looking the
            // same as the others.
            dgvSectionPara.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgvSectionPara.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dgvInsertParams.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgvInsertParams.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            
        }

        /// <summary>
        /// 填充控件
        /// </summary>
        private void FillControl()
        {
            //--砼类型
            if (isStructure)
            {
                // Grades run from C15 to C80 in steps of 5, fourteen items in all.
                object[] str ={"C15", "C20", "C25","C30", "C35", "C40",
                "C45", "C50", "C55","C60","C65","C70", "C75", "C80"};
                // These items are added on every call; InitData calls FillControl once per load.
                foreach (var item in str)
                {
                    drpList.Items.Add(item);
                }
                // With no name, the grade list keeps its designer state: visible but disabled.
                if (this.columnModifyOper.name!=null)
                {
                    // Only a name containing "混凝土" enables the grade list. Any other non-null name
                    // hides the list and its label.
                    if (this.columnModifyOper.name.Contains("混凝土"))
                {
                    drpList.Enabled = true;
                    // A name containing "C" is taken to hold a grade. Without one, the first
                    // grade, C15, is selected.
                    if (this.columnModifyOper.name.Contains("C"))
                    {
                        // The grade is the third '-'-separated part of the name, trimmed.
                        // "A-B-C30" gives "C30". A name with fewer than three parts throws.
                        drpList.SelectedItem = this.columnModifyOper.name.Split('-')[2].ToString().Trim();
                    }
                    else
                    {
                        drpList.SelectedIndex = 0;
                    }
                }
                else
                {
                    label7.Visible = false;
                    drpList.Visible = false;
                }
                }                
            }
            //--获得全部标高
            levelInfos = LevelExtend.GetLevelInfos(wrapper.Doc);
            // Both level lists are filled in the same order from levelInfos.Levels. btnOK_Click
            // relies on the combo index matching the list index.
            foreach (var item in levelInfos.Levels)
            {
                cmbBaseLevel.Items.Add(item.Name);//底部标高
                cmbTopLevel.Items.Add(item.Name);//顶部标高
            }
            //底部标高
            cmbTopLevel.SelectedItem = this.columnModifyOper.topLevel;
            // Top is set before base. Both are matched by level name against the items just added.
            cmbBaseLevel.SelectedItem = this.columnModifyOper.baseLevel;
            //偏移值
            this.txtBaseOffset.Text = this.columnModifyOper.baseOffSet;
            this.txtTopOffset.Text = this.columnModifyOper.topOffSet;

            // The edited element must be a FamilyInstance; FI is used below without a null check.
            FamilyInstance FI = columnModifyOper.element as FamilyInstance;
            // The grid-move box starts from the element's current setting, read through
            // GetGridMove.
            this.chkMove.Checked = FI.GetGridMove();
            #region 截面尺寸
            // This block fills only rows already in the grid and adds none.
            if (this.dgvSectionPara.Visible)
            {
                foreach (DataGridViewRow row in dgvSectionPara.Rows)
                {
                    // A row whose name contains "型号" shows columnModifyOper.symbolName instead of
                    // a size.
                    if (row.Cells[0].Value.ToString().Contains("型号"))
                    {
                        row.Cells[1].Value = columnModifyOper.symbolName;
                    }
                    #region 参照图参数赋值
                    // Row names are matched by case-sensitive substring, and every matching branch
                    // runs in order, so later matches overwrite earlier ones. A row named "r1" is
                    // first filled from "r" and then from "r1". "B" and "b", or "D" and "d", never
                    // match each other.
                    if (row.Cells[0].Value.ToString().Contains("B"))
                    {
                        // Sizes are read from the family type (FI.Symbol), not the instance, and
                        // converted out of API units by ConvertFromAPI.
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("B").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("b"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("b").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("H"))
                    {
                        // For WT, the H row shows the symbol's B size, and the T row below is
                        // derived from B and H.
                        if (this.ColumnType == SectionEnum.WT)
                        {
                            row.Cells[1].Value = FI.Symbol.GetParameterDouble("B").ConvertFromAPI();
                        }
                        else
                        {
                            row.Cells[1].Value = FI.Symbol.GetParameterDouble("H").ConvertFromAPI();
                        }
                    }
                    if (row.Cells[0].Value.ToString().Contains("U"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("U").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("T"))
                    {
                        if (this.ColumnType == SectionEnum.WT)
                        {
                            double B = FI.Symbol.GetParameterDouble("B");
                            double H = FI.Symbol.GetParameterDouble("H");
                            // Derived thickness is half the difference of two sizes, worked in API
                            // units before conversion. B 600 and H 400 give 100.
                            double T1 = (B - H) / 2;
                            row.Cells[1].Value = string.Format("{0:0.0}", T1.ConvertFromAPI());
                            row.Cells[1].Value = T1.ConvertFromAPI();
                        }
                        else if (this.ColumnType == SectionEnum.TW)
                        {
                            double U = FI.Symbol.GetParameterDouble("U");
                            double T = FI.Symbol.GetParameterDouble("T");
                            // For TW the value is half of U minus T. U 500 and T 300 give 100.
                            T = (U - T) / 2;
                            row.Cells[1].Value = T.ConvertFromAPI();
                        }
                        else if (this.ColumnType == SectionEnum.WW)
                        {
                            double H = FI.Symbol.GetParameterDouble("H");
                            double U = FI.Symbol.GetParameterDouble("U");
                            // For WW the value is half of H minus U. H 500 and U 300 give 100.
                            double YY = (H - U) / 2;
                            row.Cells[1].Value = YY.ConvertFromAPI();
                        }
                        else
                        {
                            row.Cells[1].Value = FI.Symbol.GetParameterDouble("T").ConvertFromAPI();
                        }
                    }
                    if (row.Cells[0].Value.ToString().Contains("D"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("D").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("F"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("F").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("N"))
                    {
                        string iiii = FI.Symbol.Family.Name;
                        // The side count comes from the family name: 6 for the hexagonal family, 8
                        // for the octagonal one. Any other family leaves the cell unchanged.
                        if (iiii == "混凝土六边形柱")
                        {
                            row.Cells[1].Value = 6;
                        }
                        if (iiii == "混凝土八边形柱")
                        {
                            row.Cells[1].Value = 8;
                        }
                    }
                    //--内嵌型钢方管---                
                    if (row.Cells[0].Value.ToString().Contains("h"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("h").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("tw"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("tw").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("tf"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("tf").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("r"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("r").ConvertFromAPI();
                    }
                    //--内嵌混凝土圆弧柱
                    if (row.Cells[0].Value.ToString().Contains("r1"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("r1").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("t1"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("t1").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("t2"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("t2").ConvertFromAPI();
                    }
                    //--内嵌混凝土矩形柱
                    if (row.Cells[0].Value.ToString().Contains("a"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("a").ConvertFromAPI();
                    }
                    if (row.Cells[0].Value.ToString().Contains("d"))
                    {
                        row.Cells[1].Value = FI.Symbol.GetParameterDouble("d").ConvertFromAPI();
                    }
                    #endregion
                }
            }
            #endregion
        }

        #region 该方法用于编辑器单元格获取时清除焦点保证对话框最终的值正确
        /// <summary>
        /// Leaving the form flushes both grids, so values typed just before moving to the buttons
        /// are kept.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Both grids are passed explicitly because the handler takes its grid from sender.
            DataGridView_MouseLeave(dgvSectionPara, EventArgs.Empty);
            DataGridView_MouseLeave(dgvInsertParams, EventArgs.Empty);
        }
        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            // Only the two grids reach this handler, through the hookups in InitData and the calls
            // in OnMouseLeave, so the cast result is used without a check.
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode && dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                // Moving the current cell to the read-only name column ends the edit, so the typed
                // value is in the cell before the values are read. This needs at least one row and
                // one column, which the check above ensures.
                dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[0]; // this will clear focus from cell editor
            }
        }
        #endregion

        #region 动态加载的方法

        /// <summary>
        /// 动态加载柱截面
        /// </summary>
        private void LoadRelationPlanTypes()
        {
            // Rebuilds the plan list for the chosen structural component. Selecting entry 0 then
            // fires drpPlanTypes_SelectedIndexChanged, which reloads the picture and both grids.
            this.drpPlanTypes.Items.Clear();
            // Needs a component selection, because SelectedItem.ToString throws on null. The
            // caller's catch reports that case.
            this.drpPlanTypes.Items.AddRange(FrameSections.GetColumnSectItems(this.drpComponetTypes.SelectedItem.ToString()));
            // An empty list makes index 0 out of range and throws.
            // drpComponetTypes_SelectedIndexChanged catches and reports it.
            this.drpPlanTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// 根据下拉菜单的柱截面动态加载图片
        /// </summary>
        private void LoadRelationPlanImage()
        {
            // When nothing is selected, an empty name is passed. The picture box zooms whatever
            // image comes back to fit its frame.
            var strName = this.drpPlanTypes.SelectedItem == null ? string.Empty : drpPlanTypes.SelectedItem.ToString();
            var image = FrameSection.ImageResourceHelper.GetImage(strName);
            this.picPlanView.Image = image;
        }

        /// <summary>
        /// 获得当前参数对应的参数表
        /// </summary>
        private void LoadRelationPlanParam()
        {
            DataTable para = new DataTable();
            para.Columns.AddRange(new DataColumn[] { new DataColumn(), new DataColumn() });
            // With EditOnEnter, a value cell opens its editor as soon as it becomes current,
            // without a double click or key press.
            if (dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            if (isStructure)
            {
                // The structural table is chosen by ColumnType, the enum parsed from the plan
                // name.
                table = FrameSections.GetSectionTable(this.ColumnType);
            }
            else
            {
                string strName = string.Empty;
                // The architectural table is chosen by the ColumnStyle code, which packs the
                // component and plan indexes.
                table = ArcColumnStandardData.GetColumnStyle(ColumnStyle, out strName);
                strName = fileNamePath;
            }
            if (table != null)
               
            {
                if (table.Rows.Count > 0)
                {
                    // Old rows are cleared only when the new table has rows. A null or empty table
                    // leaves the previous rows in place.
                    dgvSectionPara.Rows.Clear();
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow row = table.Rows[i];
                        dgvSectionPara.Rows.Add();
                        // Cells are found by column name, so the designer names ParamName and
                        // ParamValue must stay. The source table needs ParamName, ParamValue and
                        // DefaultValue columns.
                        DataGridViewTextBoxCell tbCell = (DataGridViewTextBoxCell)dgvSectionPara.Rows[i].Cells["ParamName"];
                        tbCell.Value = row["ParamName"].ToString();
                        tbCell.ToolTipText = row["ParamName"].ToString();
                        DataGridViewComboBoxCellExtend cbCell = dgvSectionPara.Rows[i].Cells["ParamValue"] as DataGridViewComboBoxCellExtend;
                        cbCell.Items.Clear();
                        // Standard steel rows get no dropdown choices, only the default value.
                        // Other rows must carry an int[] in ParamValue for this cast.
                        if (this.drpComponetTypes.SelectedItem.ToString() != "标准型钢")
                        {
                            cbCell.Items.AddRange((int[])row["ParamValue"]);
                        }
                        // The default is stored as a string, whatever numbers the dropdown items
                        // hold.
                        cbCell.Value = row["DefaultValue"].ToString();
                        cbCell.AutoComplete = false;
                        cbCell.Numeric = true;
                    }
                    // The two widths, 150 and 67, add up to 217 and fit inside the 232-wide grid.
                    dgvSectionPara.Columns[0].Width = 150;
                    dgvSectionPara.Columns[1].Width = 67;
                    dgvSectionPara.ReadOnly = false;
                }
            }
             
        }

        /// <summary>
        /// 获得插入点参数的参数表
        /// </summary>
        private void LoadRelationInsertParam()
        {
            // Same edit mode as the section grid, so insert values open for editing on entry.
            if (dgvInsertParams.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                dgvInsertParams.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            // Requested with no arguments, so no component or plan choice is passed to it here.
            DataTable para = FrameSections.GetInsertParaTable();
            if (para != null)
            {
                if (para.Rows.Count > 0)
                {
                    // As with the section grid, a null or empty table keeps the previous rows.
                    dgvInsertParams.Rows.Clear();
                    for (int i = 0; i < para.Rows.Count; i++)
                    {
                        DataRow row = para.Rows[i];
                        dgvInsertParams.Rows.Add();
                        DataGridViewTextBoxCell tbCell = (DataGridViewTextBoxCell)dgvInsertParams.Rows[i].Cells["InsertParamName"];
                        tbCell.Value = row["ParamName"].ToString();
                        tbCell.ToolTipText = row["ParamName"].ToString();
                        DataGridViewComboBoxCellExtend cbCell = dgvInsertParams.Rows[i].Cells["InsertParamValue"] as DataGridViewComboBoxCellExtend;
                        cbCell.Items.Clear();
                        // Every insert row needs an int[] in ParamValue. Unlike the section grid,
                        // there is no standard steel exception.
                        cbCell.Items.AddRange((int[])row["ParamValue"]);
                        cbCell.Value = row["DefaultValue"].ToString();
                        cbCell.AutoComplete = false;
                        cbCell.Numeric = true;
                    }
                }
            }

            //--加载旋转角度
            LocationPoint LP = columnModifyOper.element.Location as LocationPoint;
            // Only point-placed elements carry a rotation. For any other location kind,
            // rotateAngle and the last insert row keep their previous values.
            if (LP != null)
            {
                rotateAngle = LP.Rotation.ToAngle();
                // Angles of 270 or more are shifted down by 360, so 300 becomes -60 and 90 stays
                // 90.
                if (rotateAngle >= 270)
                {
                    rotateAngle -= 360;
                }
                // The rotation goes into the last row of the insert grid, so that row must hold
                // the rotation entry. An empty grid makes this index -1, and the caller's catch
                // reports the exception.
                dgvInsertParams.Rows[dgvInsertParams.Rows.Count - 1].Cells[1].Value = rotateAngle.ToString("0.0");
            }
        }
        #endregion
        /// <summary>
        /// 获取标准构建的数量
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetStandrdColumn()
        {
            // Public entry point that always reads the section grid.
            return GetStandrdColumn(this.dgvSectionPara as DataGridView);
        }
        /// <summary>
        /// 从界面中返回标准构建的数量
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        private Dictionary<string, object> GetStandrdColumn(DataGridView grid)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                // Values are kept as strings. Duplicate parameter names make Dictionary.Add throw.
                dict.Add(grid.Rows[i].Cells[0].Value.ToString(), grid.Rows[i].Cells[1].Value.ToString());
            }
            return dict;
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        public enum NamedParamsType
        {
            PlanNamedParams = 1,//截面参数
            InsertNamedParams = 2//插入参数
        }

        /// <summary>
        /// 获取截面尺寸参数
        /// </summary>
        public Dictionary<string, double> GetNamedParams(NamedParamsType namedParamsType)
        {
            // Any value other than PlanNamedParams reads the insert grid.
            if (namedParamsType == NamedParamsType.PlanNamedParams)
            {
                return GetNamedParams(dgvSectionPara);
            }
            else
            {
                return GetNamedParams(dgvInsertParams);
            }
        }

        /// <summary>
        /// 从给定的表格参数返回参数列表
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public Dictionary<string, double> GetNamedParams(DataGridView grid)
        {
            Dictionary<string, double> dict = new Dictionary<string, double>();
            double result = 0;
            // Rows "B" = "400" and "H" = "x" show "x 不是有效数字" and return null, even though B
            // parsed. TryParse uses the current culture's number format.
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The first non-numeric cell shows a message and returns null. A partial result is
                // never returned.
                if (!double.TryParse(row.Cells[1].Value.ToString(), out result))
                {
                    MessageShow.Show(row.Cells[1].Value.ToString()+ " 不是有效数字");
                    return null;
                }
                // Names become keys, so a repeated name throws from Dictionary.Add.
                dict.Add(row.Cells[0].Value.ToString(), result);
            }
            return dict;
        }

        /// <summary>
        /// 获取参数表的文本
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public string GetNamedParamsString(DataGridView grid)
        {
            Dictionary<string, double> dict = GetNamedParams(grid);
            // A failed parse gives an empty string, never partial text.
            if (dict == null) { return string.Empty; }
            StringBuilder sb = new StringBuilder();
            foreach (var item in dict)
            {
                // Each line reads "name ： value" with a full-width colon, so B 400 becomes "B ：
                // 400".
                sb.AppendLine(item.Key + " ： " + item.Value);
            }
            return sb.ToString();
        }
        
        #region 按钮事件
        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //获取标高
            double distance = 0;
            // Both combo boxes list levelInfos.Levels in the same order, so a combo index is also
            // an index into that list.
            if (cmbTopLevel.SelectedIndex != cmbBaseLevel.SelectedIndex)
            {
                double dis = levelInfos.Levels[cmbTopLevel.SelectedIndex].Elevation - levelInfos.Levels[cmbBaseLevel.SelectedIndex].Elevation;
                // Height is the level gap converted from API units, plus the top offset, minus the
                // base offset. A gap of 3000 with top 0 and base 500 gives 2500. Zero or less is
                // rejected and both offsets are reset to 0.
                distance = dis.ConvertFromAPI() + TopOffset - BaseOffset;
                if (distance <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("底部偏移设置过大！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtBaseOffset.Text = "0";
                    this.txtTopOffset.Text = "0";
                    return;
                }
                // DialogResult is set before Close so the caller reads OK.
                base.DialogResult = DialogResult.OK;
                base.Close();
                return;
            }
            // When base and top share one level, the height is only top offset minus base offset.
            // Top 0 and base -4000 give 4000, which is accepted.
            distance = TopOffset - BaseOffset;
            if (distance <= 0)
            {
                System.Windows.Forms.MessageBox.Show("底部偏移设置过大！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // A rejected same-level height is replaced by a suggested base offset, and the
                // dialog stays open. The new values are checked only when OK is pressed again.
                if (this.cmbTopLevel.SelectedItem.ToString() == levelInfos.BaseLevel.Name)
                {
                    this.txtBaseOffset.Text = "-4000";
                    this.txtTopOffset.Text = "0";
                    return;
                }
                // Base and top index are equal here, so this is the gap between the chosen level
                // and the level one below it in levelInfos.Levels. It needs a base index of at
                // least 1.
                double dis = levelInfos.Levels[cmbTopLevel.SelectedIndex].Elevation - levelInfos.Levels[cmbBaseLevel.SelectedIndex-1].Elevation;
                distance = dis.ConvertFromAPI();
                // A gap of 3000 writes a base offset of "-3000" and a top offset of 0, so the next
                // OK sees a height of 3000.
                this.txtBaseOffset.Text = "-"+distance.ToString();
                this.txtTopOffset.Text = "0";
                return;
            }
            // A same-level height above zero closes with OK. For example, top 3000 and base 0 give
            // 3000.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }


        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Unlike OK, no Close call follows. Setting DialogResult closes the form only when it
            // was shown modally.
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 构件类型列表框内容改变后事件
        /// </summary>
        private void drpComponetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting index 2 fires this handler again. The nested call loads the lists for index
            // 2, and the outer call then repeats the same loads.
            if (this.drpComponetTypes.SelectedIndex == -1)
            {
                this.drpComponetTypes.SelectedIndex = 2;
            }
            try
            {
                if (this.isStructure)
                {
                    // LoadRelationPlanTypes selects the first plan type, which reloads the picture
                    // and grids before the checks below.
                    LoadRelationPlanTypes();
                    // Standard steel shows the select button and locks the plan list, matching the
                    // test in IsSteel.
                    if (this.drpComponetTypes.SelectedItem.ToString() == "标准型钢")
                    {
                        btnNew.Visible = true;
                        this.drpPlanTypes.Enabled = false;
                    }
                    else
                    {
                        this.drpPlanTypes.Enabled = true;
                        btnNew.Visible = false;
                    }
                    // A concrete grade applies only to "砼". When nothing is selected, it defaults
                    // to the first grade, C15.
                    if (this.drpComponetTypes.SelectedItem.ToString() == "砼")
                    {
                        drpList.Enabled = true;
                        label7.Visible = true;
                        drpList.Visible = true;
                        // A grade already chosen in FillControl is kept. Only an empty selection
                        // falls back to C15.
                        if (this.drpList.Items.Count > 0 && this.drpList.SelectedItem == null)
                        {
                            this.drpList.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // Other structural types hide the grade list but keep its selection, so s
                        // still returns its text.
                        label7.Visible = false;
                        drpList.Visible = false;
                    }
                    
                }
                else
                {
                    this.drpPlanTypes.Items.Clear();
                    // Indexes 0 to 2 pick the Chinese, European or common lists. Any other index
                    // leaves the list empty, and selecting index 0 then throws, which the catch
                    // reports.
                    int name = this.drpComponetTypes.SelectedIndex;
                    switch (name)
                    {
                        case 0:
                            this.drpPlanTypes.Items.AddRange(new string[] { "斗拱圆柱1", "斗拱圆柱2", "斗拱方柱1", "斗拱方柱2" });
                            break;
                        case 1:
                            this.drpPlanTypes.Items.AddRange(new string[] { "陶立克标准柱", "陶立克光锥柱" });
                            break;
                        case 2:
                            this.drpPlanTypes.Items.AddRange(new string[] { "方柱", "圆柱", "凸饰条方柱", "凹饰条方柱", "凹饰条圆柱","金属铠装圆柱","包角方柱","倒角方柱" });
                            break;
                        default:
                            break;
                    }
                    // Selecting the first plan fires drpPlanTypes_SelectedIndexChanged, which
                    // loads the picture and both grids for that plan.
                    this.drpPlanTypes.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Errors from either branch show a message, and the form stays open with whatever
                // lists were already filled.
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// 构件截面列表框内容改变后事件
        /// </summary>
        private void drpPlanTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A -1 index is forced to 0. Setting it runs this handler again with a valid index.
            if (this.drpPlanTypes.SelectedIndex == -1)
            {
                this.drpPlanTypes.SelectedIndex = 0;
            }
            try
            {
                // The picture, section table and insert table are all read from the current plan
                // selection, in this order.
                LoadRelationPlanImage();
                LoadRelationPlanParam();
                LoadRelationInsertParam();
            }
            catch (Exception ex)
            {
                // A failing loader stops the ones after it. The grids that were not reached keep
                // their previous rows.
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// 智能推荐钢柱型号按钮事件
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The detail form is given the first section row's value.
                ZENTANOR.FrameSection.StandrdSteelDatailForm steelDatail = new ZENTANOR.FrameSection.StandrdSteelDatailForm(StandardSteelType.Column, this.dgvSectionPara.Rows[0].Cells[1].Value.ToString());
                string str;
                // Forces a plan selection before its name is read. For standard steel the plan
                // list is disabled, so the user cannot change it while this form is in front.
                if (this.drpPlanTypes.SelectedIndex == -1)
                {
                    this.drpPlanTypes.SelectedIndex = 0;
                    str = this.drpPlanTypes.SelectedItem.ToString();
                }
                else
                {
                    str = this.drpPlanTypes.SelectedItem.ToString();
                }
                // The last character of the plan type name is dropped for the detail form, and "柱"
                // is appended again when the result is selected. A name "X柱" passes "X". An empty
                // name throws, and the catch reports it.
                steelDatail.SteelTypeName = str.Remove(str.Length - 1);
                // The detail form is modal, so this form waits until it closes.
                if (steelDatail.ShowDialog() == DialogResult.OK)
                {
                    var dict = steelDatail.modelType;
                    if (dict != null)
                    {
                        // If this changes the selection, the plan handler reloads the grids from
                        // the table first. The rows written below then replace them.
                        this.drpPlanTypes.SelectedItem = steelDatail.SteelTypeName + "柱";
                        this.dgvSectionPara.Rows.Clear();
                        int i = 0;
                        foreach (var item in dict)
                        {
                            this.dgvSectionPara.Rows.Add();
                            this.dgvSectionPara.Rows[i].Cells[0].Value = item.Key;
                            this.dgvSectionPara.Rows[i].Cells[1].Value = item.Value;
                            // i tracks the row just added. AllowUserToAddRows is off, so Rows.Add
                            // appends at the end and i matches its index.
                            i++;
                        }
                        // The grid stays read-only after a steel model is chosen, until
                        // LoadRelationPlanParam refills it and clears ReadOnly.
                        this.dgvSectionPara.ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the detail form or the grid refill show a message and leave the
                // current rows as they are.
                MessageShow.Show(ex);
            }
        }
        #endregion
        #endregion
    }
}

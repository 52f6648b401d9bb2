/*
 * Lets the user map Revit element types from six categories onto rectangular-section and thickness
 * parameters, then export the result to the file chosen through an XML save dialog. On load,
 * BoundFamilySymbolData builds a three-level tree: a category root, a family or grouping node, and
 * a type leaf whose Tag is its ElementId. RecordStructureColumnParam and RecordWallParam then
 * pre-fill, where they can, a family mapping in each level-1 Tag and a per-type value dictionary
 * in one of six lists keyed by ElementId. Selecting a node sets _type from the root text, shows
 * the type's parameters in dgvArcParams and builds dgvZentanorParams, whose dropdown choices are
 * copied from dgvArcParams, so LoadArcParam must run before LoadZentanorParam. The record and undo
 * buttons edit the node Tags and the six lists, GetParamValue reads both to fill defaults, and
 * export drops unchecked types before handing the lists to RacToRstBus.SaveRacDataXml.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

#endregion

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// The form is fixed at 666 by 568 pixels because its minimum and maximum sizes are equal. All
    /// mapping state lives in two places: each level-1 tree node's Tag holds the family mapping or
    /// null, and the six ElementId-keyed dictionaries hold the per-type values. Nothing leaves the
    /// form until btnOK_Click runs.
    /// </summary>
    public class ExportElementSetXml : ModelessForm
    {
        private IContainer components;
        private GroupBox groupBox1;
        private TextBox txtFilePath;
        private Button button3;
        private Label label2;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private Button btnCancel;
        private Button btnOK;
        public DataGridView dgvArcParams;
        private PictureBox picArcView;
        private PictureBox picZentanorView;
        private DataGridView dgvZentanorParams;
        private DataGridViewTextBoxColumn ParamName;
        private DataGridViewTextBoxColumn ParamValue;
        private DataGridViewTextBoxColumn ZentanorParamName;
        /// <summary>
        /// Custom combo column; its cells are cast to DataGridViewComboBoxCellExtend in the
        /// Init…PlanParam methods, and its editor is cast to
        /// DataGridViewComboBoxEditingControlExtend in the EditingControlShowing handler, so the
        /// column must stay of this class for those casts to succeed.
        /// </summary>
        private DataGridViewComboBoxColumnExtend ZentanorParamValue;
        private Button btndelete;
        private Button btnRecord;
        /// <summary>
        /// Tree levels drive everything. Level 0 is a category root whose text becomes _type. Level
        /// 1 groups types by family, wall kind or category name, and its Tag holds the mapping
        /// dictionary or null. Level 2 is one element type whose Tag is its ElementId. btnOK_Click
        /// reads only the level-2 check states.
        /// </summary>
        private TreeView treeMenu;
        /// <summary>
        /// 当前构件类型
        /// </summary>
        private string _type;
        /// <summary>
        /// 建筑柱参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> ArcColumnParamList;
        /// <summary>
        /// 结构柱参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> StColumnParamList;
        /// <summary>
        /// 梁参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> StBeamParamList;
        /// <summary>
        /// 墙参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> WallParamList;
        /// <summary>
        /// 板参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> FloorParamList;
        /// <summary>
        /// 屋顶参数列表
        /// </summary>
        private Dictionary<ElementId, Dictionary<string, string>> RoofParamList;
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WinForm 设计器生成的代码

        /// <summary>
        /// Designer layout; besides positions and styles it wires the tree's AfterSelect and
        /// NodeMouseClick, the five button Click handlers and the form's Load handler, which is
        /// where the tree and the lists get filled.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            groupBox1 = new System.Windows.Forms.GroupBox();
            treeMenu = new System.Windows.Forms.TreeView();
            txtFilePath = new System.Windows.Forms.TextBox();
            button3 = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            dgvArcParams = new System.Windows.Forms.DataGridView();
            ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            groupBox4 = new System.Windows.Forms.GroupBox();
            dgvZentanorParams = new System.Windows.Forms.DataGridView();
            ZentanorParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ZentanorParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            btnRecord = new System.Windows.Forms.Button();
            btndelete = new System.Windows.Forms.Button();
            groupBox5 = new System.Windows.Forms.GroupBox();
            picArcView = new System.Windows.Forms.PictureBox();
            groupBox6 = new System.Windows.Forms.GroupBox();
            picZentanorView = new System.Windows.Forms.PictureBox();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvArcParams).BeginInit();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvZentanorParams).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picArcView).BeginInit();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picZentanorView).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.White;
            groupBox1.Controls.Add(treeMenu);
            groupBox1.Location = new System.Drawing.Point(7, 80);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(200, 407);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "构件类型";
            // 
            // treeMenu
            // 
            treeMenu.CheckBoxes = true;
            treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            treeMenu.Location = new System.Drawing.Point(3, 17);
            treeMenu.Name = "treeMenu";
            treeMenu.Size = new System.Drawing.Size(194, 387);
            treeMenu.TabIndex = 1;
            treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( treeMenu_AfterSelect);
            treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler( treeMenu_NodeMouseClick);
            // 
            // txtFilePath
            // 
            txtFilePath.Location = new System.Drawing.Point(98, 28);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.ReadOnly = true;
            txtFilePath.Size = new System.Drawing.Size(425, 21);
            txtFilePath.TabIndex = 7;
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(529, 26);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(68, 23);
            button3.TabIndex = 8;
            button3.Text = "选择";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(button3_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new System.Drawing.Point(39, 31);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 6;
            label2.Text = "保存目录";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(txtFilePath);
            groupBox2.Controls.Add(button3);
            groupBox2.Location = new System.Drawing.Point(7, 7);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(636, 67);
            groupBox2.TabIndex = 9;
            groupBox2.TabStop = false;
            groupBox2.Text = "路径设置";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(dgvArcParams);
            groupBox3.Location = new System.Drawing.Point(213, 80);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(180, 232);
            groupBox3.TabIndex = 10;
            groupBox3.TabStop = false;
            groupBox3.Text = "建筑族参数";
            // 
            // dgvArcParams
            // 
            dgvArcParams.AllowUserToAddRows = false;
            dgvArcParams.AllowUserToDeleteRows = false;
            dgvArcParams.AllowUserToResizeRows = false;
            dgvArcParams.BackgroundColor = System.Drawing.Color.White;
            dgvArcParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvArcParams.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvArcParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {ParamName, ParamValue});
            dgvArcParams.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvArcParams.Location = new System.Drawing.Point(3, 17);
            dgvArcParams.MultiSelect = false;
            dgvArcParams.Name = "dgvArcParams";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvArcParams.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvArcParams.RowHeadersVisible = false;
            dgvArcParams.RowTemplate.Height = 23;
            dgvArcParams.Size = new System.Drawing.Size(174, 212);
            dgvArcParams.TabIndex = 1;
            // 
            // ParamName
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ParamName.DefaultCellStyle = dataGridViewCellStyle3;
            ParamName.HeaderText = "参数名";
            ParamName.Name = "ParamName";
            ParamName.ReadOnly = true;
            ParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParamValue
            // 
            ParamValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ParamValue.DefaultCellStyle = dataGridViewCellStyle4;
            ParamValue.HeaderText = "参数值";
            ParamValue.Name = "ParamValue";
            ParamValue.ReadOnly = true;
            ParamValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            ParamValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(dgvZentanorParams);
            groupBox4.Controls.Add(btnRecord);
            groupBox4.Controls.Add(btndelete);
            groupBox4.Location = new System.Drawing.Point(399, 80);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(244, 232);
            groupBox4.TabIndex = 10;
            groupBox4.TabStop = false;
            groupBox4.Text = "TSZ结构族参数";
            // 
            // dgvZentanorParams
            // 
            dgvZentanorParams.AllowUserToAddRows = false;
            dgvZentanorParams.AllowUserToDeleteRows = false;
            dgvZentanorParams.AllowUserToResizeRows = false;
            dgvZentanorParams.BackgroundColor = System.Drawing.SystemColors.Window;
            dgvZentanorParams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvZentanorParams.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            dgvZentanorParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {ZentanorParamName, ZentanorParamValue});
            dgvZentanorParams.Location = new System.Drawing.Point(3, 17);
            dgvZentanorParams.MultiSelect = false;
            dgvZentanorParams.Name = "dgvZentanorParams";
            dgvZentanorParams.RowHeadersVisible = false;
            dgvZentanorParams.RowTemplate.Height = 23;
            dgvZentanorParams.Size = new System.Drawing.Size(239, 178);
            dgvZentanorParams.TabIndex = 1;
            // 
            // ZentanorParamName
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ZentanorParamName.DefaultCellStyle = dataGridViewCellStyle6;
            ZentanorParamName.HeaderText = "参数名";
            ZentanorParamName.Name = "ZentanorParamName";
            ZentanorParamName.ReadOnly = true;
            ZentanorParamName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ZentanorParamName.Width = 120;
            // 
            // ZentanorParamValue
            // 
            ZentanorParamValue.AutoComplete = false;
            ZentanorParamValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            ZentanorParamValue.DataSource = null;
            ZentanorParamValue.DisplayMember = null;
            ZentanorParamValue.HeaderText = "参数值";
            ZentanorParamValue.Name = "ZentanorParamValue";
            ZentanorParamValue.Numeric = null;
            ZentanorParamValue.ValueMember = null;
            // 
            // btnRecord
            // 
            btnRecord.Location = new System.Drawing.Point(92, 202);
            btnRecord.Name = "btnRecord";
            btnRecord.Size = new System.Drawing.Size(70, 23);
            btnRecord.TabIndex = 11;
            btnRecord.Text = "参数匹配";
            btnRecord.UseVisualStyleBackColor = true;
            btnRecord.Click += new System.EventHandler(btnRecord_Click);
            // 
            // btndelete
            // 
            btndelete.Location = new System.Drawing.Point(168, 202);
            btndelete.Name = "btndelete";
            btndelete.Size = new System.Drawing.Size(70, 23);
            btndelete.TabIndex = 11;
            btndelete.Text = "撤销";
            btndelete.UseVisualStyleBackColor = true;
            btndelete.Click += new System.EventHandler(btndelete_Click);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(picArcView);
            groupBox5.Location = new System.Drawing.Point(213, 318);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(180, 169);
            groupBox5.TabIndex = 10;
            groupBox5.TabStop = false;
            groupBox5.Text = "建筑族预览图";
            // 
            // picArcView
            // 
            picArcView.Location = new System.Drawing.Point(10, 16);
            picArcView.Name = "picArcView";
            picArcView.Size = new System.Drawing.Size(160, 148);
            picArcView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picArcView.TabIndex = 0;
            picArcView.TabStop = false;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(picZentanorView);
            groupBox6.Location = new System.Drawing.Point(399, 318);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(244, 169);
            groupBox6.TabIndex = 10;
            groupBox6.TabStop = false;
            groupBox6.Text = "TSZ结构截面定义";
            // 
            // picZentanorView
            // 
            picZentanorView.Location = new System.Drawing.Point(32, 15);
            picZentanorView.Name = "picZentanorView";
            picZentanorView.Size = new System.Drawing.Size(180, 148);
            picZentanorView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picZentanorView.TabIndex = 1;
            picZentanorView.TabStop = false;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(557, 495);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 25);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(471, 495);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 25);
            btnOK.TabIndex = 11;
            btnOK.Text = "导出";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // ExportElementSetXml
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(650, 530);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(groupBox4);
            Controls.Add(groupBox6);
            Controls.Add(groupBox5);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            MaximumSize = new System.Drawing.Size(666, 568);
            MinimumSize = new System.Drawing.Size(666, 568);
            Name = "ExportElementSetXml";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "导出建筑信息";
            Load += new System.EventHandler( ExportElementSet3_Load);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvArcParams).EndInit();
            groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvZentanorParams).EndInit();
            groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picArcView).EndInit();
            groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picZentanorView).EndInit();
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only creates empty containers and sets grid behaviour; no Revit data is read here, since
        /// the tree and the six lists are filled later by the Load handler.
        /// </summary>
        public ExportElementSetXml()
        {
            InitializeComponent();
            this.AutoConfigForm();
            // The six lists mirror the six category roots; each maps a type's ElementId to a
            // dictionary from section parameter name to its value as text, for example "矩形宽度B(mm)"
            // to "400".
            ArcColumnParamList=new Dictionary<ElementId, Dictionary<string, string>>();
            StColumnParamList = new Dictionary<ElementId, Dictionary<string, string>>();
            StBeamParamList = new Dictionary<ElementId, Dictionary<string, string>>();
            WallParamList=new Dictionary<ElementId, Dictionary<string, string>>();
            FloorParamList=new Dictionary<ElementId, Dictionary<string, string>>();
            RoofParamList=new Dictionary<ElementId, Dictionary<string, string>>();
            treeMenu.ItemHeight = 16;
            // The selection colours match the normal ones so that selecting a cell does not
            // visibly highlight rows.
            dgvArcParams.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgvArcParams.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dgvZentanorParams.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dgvZentanorParams.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            // EditOnEnter opens the combo editor as soon as a cell is entered, so a single click
            // shows the dropdown.
            if(dgvZentanorParams.EditMode!=DataGridViewEditMode.EditOnEnter)
            {
                dgvZentanorParams.EditMode=DataGridViewEditMode.EditOnEnter;
            }
            // The handler attached here decides, per cell, whether the dropdown also accepts typed
            // text, based on the selected node's tree level and on _type.
            dgvZentanorParams.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvMaterial_EditingControlShowing);
        }

        #region 窗体事件

        private void ExportElementSet3_Load(object sender, EventArgs e)
        {
            // Order matters: the tree must exist before the passes that guess mappings walk it,
            // and selection comes last so the grids show those mappings.
            BoundFamilySymbolData();
            // Both passes read only the tree built just above. RecordStructureColumnParam covers
            // the three column and beam roots and may uncheck families it cannot match;
            // RecordWallParam covers walls, floors and roofs.
            RecordStructureColumnParam();
            RecordWallParam();
            // Setting SelectedNode raises AfterSelect; for a root node that only sets _type and
            // disables the record and undo buttons, so the grids stay empty until a family or type
            // is picked.
            treeMenu.SelectedNode = treeMenu.Nodes[0];           
        }

        /// <summary>
        /// Routing follows the grid layouts: columns and beams share the layout with two fixed rows
        /// followed by dimension rows, while walls, floors and roofs have only thickness-style
        /// rows. A _type outside the six root texts matches no case, and the click does nothing.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            switch(_type)
            {
                case "建筑柱类型":
                case "结构柱类型":
                case "梁类型":
                    RecordStructureColumn();
                    break;
                case "墙类型":
                case "板类型":
                case "屋顶类型":
                    RecordWall();
                    break;
            }
        }

        private void btndelete_Click(object sender, EventArgs e)
        {
            // The list is chosen from _type, the root text of the current selection, so once
            // AfterSelect has run for a family or type node it matches the category that node
            // belongs to.
            Dictionary<ElementId, Dictionary<string, string>> paramList = null;
            switch (_type)
            {
                case "建筑柱类型":
                    paramList = ArcColumnParamList;
                    break;
                case "结构柱类型":
                    paramList = StColumnParamList;
                    break;
                case "梁类型":
                    paramList = StBeamParamList;
                    break;
                case "墙类型":
                    paramList = WallParamList;
                    break;
                case "板类型":
                    paramList = FloorParamList;
                    break;
                case "屋顶类型":
                    paramList = RoofParamList;
                    break;
            }
            // Undoing at family level removes the mapping and every recorded type of that family;
            // at type level only that type's entry is removed.
            switch (treeMenu.SelectedNode.Level)
            {
                case 1:
                    // Clearing the Tag is what GetParamValue and the level-2 branches of
                    // RecordStructureColumn and RecordWall test, so afterwards the family's types
                    // show empty defaults and cannot be recorded until the family is matched
                    // again.
                    treeMenu.SelectedNode.Tag = null;
                    // White text marks a family without a mapping, against the green used once a
                    // mapping is recorded.
                    treeMenu.SelectedNode.ForeColor=System.Drawing.Color.White;
                    // Every type under the family loses its list entry, so none of them is passed
                    // to the exporter unless recorded again; the tree nodes and their check states
                    // are left as they are.
                    foreach (TreeNode item in treeMenu.SelectedNode.Nodes)
                    {
                        ElementId key = item.Tag as ElementId;
                        // If no category has been selected yet, paramList is still null here.
                        if (paramList.ContainsKey(key))
                        {
                            paramList.Remove(key);
                        }
                    }
                    break;
                case 2:
                    // Only this type's entry goes; the family mapping in the parent Tag stays, so
                    // reselecting the type fills its defaults again from that mapping through
                    // GetParamValue.
                    ElementId typeId = treeMenu.SelectedNode.Tag as ElementId;
                    if (paramList.ContainsKey(typeId))
                    {
                        paramList.Remove(typeId);
                    }
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The path box is read-only and is set only by button3_Click, so an empty text means
            // no file has been chosen yet.
            if (txtFilePath.Text!=string.Empty)
            {                
                // Unchecked types are removed from every list before export; the check state of
                // roots and families is not consulted, only that of level-2 nodes.
                foreach (TreeNode categoryNode in treeMenu.Nodes)
                {
                    if (categoryNode.Nodes.Count>0)
                    {
                        foreach (TreeNode familyNode in categoryNode.Nodes)
                        {
                            foreach (TreeNode typeNode in familyNode.Nodes)
                            {
                                // Removal works on the lists themselves, so an unchecked type
                                // stays out of them for the rest of this form's life; checking it
                                // again later does not bring its entry back unless it is recorded
                                // again with btnRecord.
                                if(typeNode.Checked==false)
                                {
                                    ElementId key = typeNode.Tag as ElementId;
                                    // ElementIds are unique across categories, so removing the key
                                    // from all six lists only affects the one that holds it.
                                    ArcColumnParamList.Remove(key);
                                    StColumnParamList.Remove(key);
                                    StBeamParamList.Remove(key);
                                    WallParamList.Remove(key);
                                    FloorParamList.Remove(key);
                                    RoofParamList.Remove(key);
                                }
                            }
                        }
                    }
                }
                // wrapper comes from ModelessForm and supplies the document the exporter reads.
                RacToRstBus export = new RacToRstBus(wrapper);
                // Export happens after the filtering loop, so the lists passed hold only checked
                // types that have an entry; types that were never recorded, or were undone, are
                // absent as well.
                export.SaveRacDataXml(txtFilePath.Text,ArcColumnParamList,StColumnParamList,StBeamParamList,WallParamList,FloorParamList,RoofParamList);
                // The form stays open after the message, so the user can adjust mappings and
                // export again to the same or another path.
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("操作完成！");
            }
            else
            {
                MessageBox.Show("请选择数据文件的存放路径！");
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The dialog here only returns a file name into the path box; the file itself is
            // written later by the exporter in btnOK_Click.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "xml files (*.xml)|*.xml";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFilePath.Text = saveFileDialog.FileName;        
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 绑定族类型数据
        /// </summary>
        private void BoundFamilySymbolData()
        {
            // The array order fixes the order of the root nodes, so when architectural column
            // types exist they form Nodes[0], the node the Load handler selects.
            BuiltInCategory[] buildInCategories = new BuiltInCategory[]
            {
                BuiltInCategory.OST_Columns, 
                BuiltInCategory.OST_StructuralColumns, 
                BuiltInCategory.OST_StructuralFraming, 
                BuiltInCategory.OST_Walls, 
                BuiltInCategory.OST_Floors, 
                BuiltInCategory.OST_Roofs
            };

            foreach (BuiltInCategory category in buildInCategories)
            {
                BoundFamilySymbolData(category);
            }
        }

        /// <summary>
        /// 绑定族类型数据
        /// </summary>
        private void BoundFamilySymbolData(BuiltInCategory category)
        {
            // Builds one root for the category if the document has any types of it, then one
            // level-1 node per grouping key and one checked level-2 node per type. The root text
            // set in the switch is the string every other method compares against _type, so the
            // texts here and in those switches must stay identical.
            List<ElementType> elementTypes = new List<ElementType>();
            string type = string.Empty;
            switch (category)
            {
                case BuiltInCategory.OST_Columns:
                    type = "建筑柱类型";
                    // Column and beam types come as family symbols of the category and are grouped
                    // by their family name below.
                    elementTypes = wrapper.Doc.GetFamilySymbols(BuiltInCategory.OST_Columns).Cast<ElementType>().ToList();
                    break;
                case BuiltInCategory.OST_StructuralFraming:
                    type = "梁类型";
                    elementTypes = wrapper.Doc.GetFamilySymbols(BuiltInCategory.OST_StructuralFraming).Cast<ElementType>().ToList();
                    break;
                case BuiltInCategory.OST_StructuralColumns:
                    type = "结构柱类型";
                    elementTypes = wrapper.Doc.GetFamilySymbols(BuiltInCategory.OST_StructuralColumns).Cast<ElementType>().ToList();
                    break;
                case BuiltInCategory.OST_Walls:
                    type = "墙类型";
                    // Walls, floors and roofs are fetched by API class rather than by category, so
                    // their grouping key is computed from the type object below.
                    elementTypes = wrapper.Doc.GetElementType(typeof (Wall));
                    break;
                case BuiltInCategory.OST_Floors:
                    type = "板类型";
                    elementTypes = wrapper.Doc.GetElementType(typeof (Floor));
                    break;
                case BuiltInCategory.OST_Roofs:
                    type = "屋顶类型";
                    elementTypes = wrapper.Doc.GetElementType(typeof(RoofBase));
                    break;
            }
            // A category with no types adds no root node; the Load handler still selects Nodes[0],
            // so a model with none of these types would fail there.
            if (elementTypes.Count > 0)
            {
                TreeNode rootNode = treeMenu.Nodes.Add(type);
                rootNode.Checked = true;

                foreach (ElementType elementType in elementTypes)
                {
                    // If none of the four type checks below matches, itemType stays empty and the
                    // type lands under a level-1 node with empty text.
                    string itemType = string.Empty;
                    // The grouping key is the family name for family symbols, the wall kind for
                    // walls and the category name for floors and roofs.
                    if (elementType is FamilySymbol)
                    {
                        // Example: two column symbols of one family end up as two level-2 nodes
                        // under a single level-1 node carrying the family name.
                        itemType = ((FamilySymbol)elementType).Family.Name;
                    }
                    if (elementType is WallType)
                    {
                        itemType = WallExtend.GetWallKindName(((WallType)elementType).Kind);
                    }
                    // Curtain walls are skipped entirely and never appear in the tree.
                    if (itemType == "幕墙") continue;
                    if (elementType is FloorType)
                    {
                        // Foundation slabs are excluded from floor types.
                        if (((FloorType)elementType).IsFoundationSlab)
                        {
                            continue;
                        }
                        else
                        {
                            itemType = ((FloorType)elementType).Category.Name;
                        }
                    } 
                    if (elementType is RoofType)
                    {
                        itemType = ((RoofType) elementType).Category.Name;
                    } 
                    TreeNode typeNode = null;
                    // Types with the same grouping key share one level-1 node; the loop finds it
                    // by its text.
                    foreach (TreeNode node in rootNode.Nodes)
                    {
                        // The loop does not stop at a match, but only one node per text is ever
                        // created under a root, so at most one can match.
                        if (node.Text == itemType)
                        {
                            typeNode = node;
                        }
                    }
                    if (typeNode == null)
                    {
                        typeNode = rootNode.Nodes.Add(itemType);
                    }
                    // A family node is checked again for every type added to it; its state changes
                    // later only through the load-time passes or user clicks.
                    typeNode.Checked = true;
                    // Level-2 text is the type name; names need not be unique across families,
                    // because all lookups use the Tag, not the text.
                    TreeNode subNode = typeNode.Nodes.Add(elementType.Name);
                    // Each level-2 node's Tag holds the ElementId, which every later lookup,
                    // record and export step uses as the key.
                    subNode.Tag = elementType.Id;
                    subNode.Checked = true;
                }
                rootNode.ExpandAll();
            }
        }
        /// <summary>
        /// 载入图片
        /// </summary> 
        /// <param name="strCnValue">KeyValue</param>
        private void LoadRelationPlanImage(string strCnValue)
        {
            // The key passed in is a section shape name; InitStructureColumnPlanParam is the only
            // caller in this form and passes "矩形".
            Image image = ImageResourceHelper.GetImage(strCnValue);
            if (image == null)
            {
                return;
            }
            // A null image from the helper leaves the current preview in place rather than
            // clearing it.
            if (this.picZentanorView.Image != null)
            {
                this.picZentanorView.Image.Dispose();
            }
            this.picZentanorView.Image = image;
        }
        /// <summary>
        /// 构件参数
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="element">构件</param>
        /// <param name="ReadValue">是否读取值</param>
        private void LoadArcParam(string type, Element element,bool ReadValue)
        {
            // Rows are first collected in a DataTable with name and value columns and then copied
            // into dgvArcParams; the grid rows built here become the dropdown choices in
            // InitStructureColumnPlanParam and InitWallPlanParam.
            DataTable dt = new DataTable();
            dt.Columns.Add("ParamName", typeof(string));
            dt.Columns.Add("ParamValue", typeof(string));
            FamilySymbol familySymbol = null;
            WallType wallType = null;
            FloorType floorType = null;
            RoofType roofType = null;
            // The case strings are the root texts; a type string outside them leaves all four
            // casts null and produces an empty grid.
            switch (type)
            {
                case "建筑柱类型":
                case "结构柱类型":
                case "梁类型":
                    familySymbol = element as FamilySymbol;
                    break;
                case "墙类型":
                    wallType = element as WallType;
                    break;
                case "板类型":
                    floorType = element as FloorType;
                    break;
                case "屋顶类型":
                    roofType = element as RoofType;
                    break;
            }
            if (familySymbol != null)
            {
                // A sorted dictionary keeps the parameter rows in name order, so the dropdown
                // choices built from this grid appear in that order too.
                SortedDictionary<string, double> geometryParameters = familySymbol.GetGeometryParameters();
                foreach (var item in geometryParameters)
                {
                    dt.Rows.Add(new object[] {
                item.Key,
                    item.Value.ToString()});
                }
            }
            if (wallType != null)
            {
                // Walls, floors and roofs produce fixed row names ("墙宽", "板厚", "偏移") that match
                // the section parameter names used in InitWallPlanParam and RecordWallParam.
                dt.Rows.Add(new object[] { "墙宽", wallType.GetWallStructThickMm().ToString() });
            }
            if (floorType != null)
            {                
                dt.Rows.Add(new object[] { "板厚", floorType.GetFloorStructThickMm().ToString() });

                // The offset is the structural thickness minus the total thickness, so it is zero
                // or negative when the structure lies within the floor; for example 120 − 150 =
                // −30.
                double offset = floorType.GetFloorStructThickMm() -
                                floorType.GetFloorThickMm();
                dt.Rows.Add(new object[] { "偏移", offset.ToString() });
            }
            if (roofType != null)
            {
                dt.Rows.Add(new object[] { "板厚", roofType.GetRoofStructThickMm().ToString() });
            }
            // The grid is cleared even when the element has the wrong type and no rows are built.
            dgvArcParams.Rows.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow paramRow = dt.Rows[i];
                    // The grid was cleared just above, so grid row i matches table row i.
                    dgvArcParams.Rows.Add();
                    // Cells are looked up by the column names set in the designer code, so those
                    // names and these lookups must change together.
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dgvArcParams.Rows[i].Cells["ParamName"];
                    cell.Value = paramRow["ParamName"].ToString();
                    cell.ToolTipText = paramRow["ParamName"].ToString();
                    // At family level only the parameter names are shown; the values belong to a
                    // single type.
                    if (ReadValue)
                    {
                        DataGridViewTextBoxCell cell2 = (DataGridViewTextBoxCell)dgvArcParams.Rows[i].Cells["ParamValue"];
                        cell2.Value = paramRow["ParamValue"].ToString();
                        cell2.ToolTipText = paramRow["ParamValue"].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// 设置预览图
        /// </summary>
        /// <param name="type"></param>
        /// <param name="element"></param>
        private void SetPreviewImage(string type, Element element)
        {
            // The requested preview size is the picture box's own, 160 by 148 pixels from the
            // designer code, and StretchImage scales whatever comes back to fill it.
            FamilySymbol familySymbol = null;
            WallType wallType = null;
            FloorType floorType = null;
            RoofType roofType = null;
            Image image = null;
            switch (type)
            {
                case "建筑柱类型":
                case "结构柱类型":
                case "梁类型":
                    familySymbol = element as FamilySymbol;
                    // If the element is not of the expected type the cast yields null and the
                    // preview call throws.
                    image = familySymbol.GetPreviewImage(new Size(this.picArcView.Width, this.picArcView.Height));
                    break;
                case "墙类型":
                    wallType = element as WallType;
                    image = wallType.GetPreviewImage(new Size(this.picArcView.Width, this.picArcView.Height));
                    break;
                case "板类型":
                    floorType = element as FloorType;
                    image = floorType.GetPreviewImage(new Size(this.picArcView.Width, this.picArcView.Height));
                    break;
                case "屋顶类型":
                    roofType = element as RoofType;
                    image = roofType.GetPreviewImage(new Size(this.picArcView.Width, this.picArcView.Height));
                    break;
            }
            // The previous image is disposed before being replaced so that repeated selections do
            // not hold GDI handles.
            if (this.picArcView.Image != null)
            {
                this.picArcView.Image.Dispose();
            }
            this.picArcView.Image = image;
        }
        /// <summary>
        /// TSZ族参数
        /// </summary>
        /// <param name="type"></param>
        private void LoadZentanorParam(string type)
        {
            // Whichever branch runs, it reads dgvArcParams, so LoadArcParam must have filled that
            // grid for the same node first, as AfterSelect does.
            switch (type)
            {
                case "建筑柱类型":
                case "结构柱类型":
                case "梁类型":
                    InitStructureColumnPlanParam();
                    break;
                case "墙类型":
                    InitWallPlanParam();
                    break;
                case "板类型":
                    InitWallPlanParam();
                    break;
                case "屋顶类型":
                    InitWallPlanParam();
                    break;
            }
        }
        /// <summary>
        /// 初始化柱
        /// </summary>
        private void InitStructureColumnPlanParam()
        {
            // The third column holds an object array per row, the list of dropdown choices for
            // that row's combo cell, while DefaultValue holds the text first shown in the cell.
            DataTable dt = new DataTable();
            dt.Columns.Add("ParamName", typeof(string));
            dt.Columns.Add("DefaultValue", typeof(string));
            dt.Columns.Add("ParamValue", typeof(object));
            // Only architectural columns may be exported as either kind; every other category is
            // fixed to concrete.
            if (_type == "建筑柱类型")
            {
                // "结构柱" is the preselected choice for architectural columns; every other category
                // gets the single fixed choice "砼".
                dt.Rows.Add(new object[] { "构件区分", "结构柱", new object[] { "建筑柱", "结构柱" } });
            }
            else
            {
                dt.Rows.Add(new object[] { "构件区分", "砼", new object[] { "砼" } });
            }
            dt.Rows.Add(new object[] { "截面类型", "矩形", new object[] { "矩形" } });
            if (this.dgvArcParams.Rows.Count > 0)
            {
                // Example: for a family with geometry parameters b and h, objects is {"b", "h"} at
                // family level and holds those two parameters' value strings at type level.
                object[] objects = new object[this.dgvArcParams.Rows.Count];
                for (int j = 0; j < this.dgvArcParams.Rows.Count; j++)
                {                    
                    // At family level the choices are the parameter names (column 0); at type
                    // level they are the values (column 1) shown in dgvArcParams, which
                    // LoadArcParam must fill first.
                    if (treeMenu.SelectedNode.Level == 1)
                    {
                        objects[j] = this.dgvArcParams.Rows[j].Cells[0].Value;
                    }
                    else if (treeMenu.SelectedNode.Level == 2)
                    {
                        objects[j] = this.dgvArcParams.Rows[j].Cells[1].Value;
                    }
                }
                // The dimension rows appear only when the architectural grid has rows, so a family
                // without geometry parameters gets just the two fixed rows.
                dt.Rows.Add(new object[] { "矩形宽度B(mm)", GetParamValue("矩形宽度B(mm)"), objects });
                dt.Rows.Add(new object[] { "矩形高度H(mm)", GetParamValue("矩形高度H(mm)"), objects });
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are added in table order, so the fixed rows keep indices 0 and 1;
                // RecordStructureColumn and the EditingControlShowing handler rely on those two
                // indices.
                dgvZentanorParams.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow paramRow = dt.Rows[i];
                    this.dgvZentanorParams.Rows.Add();
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)this.dgvZentanorParams.Rows[i].Cells["ZentanorParamName"];
                    cell.Value = paramRow["ParamName"].ToString();
                    cell.ToolTipText = paramRow["ParamName"].ToString();
                    DataGridViewComboBoxCellExtend cell2 = (DataGridViewComboBoxCellExtend)this.dgvZentanorParams.Rows[i].Cells["ZentanorParamValue"];
                    cell2.Items.Clear();
                    cell2.Items.AddRange((object[])paramRow["ParamValue"]);
                    // When GetParamValue finds nothing, the default is an empty string, which
                    // RecordStructureColumn and GetGridParams reject if it is left unchanged.
                    cell2.Value = paramRow["DefaultValue"].ToString();
                    cell2.AutoComplete = false;
                    cell2.Numeric = true;
                }
            }
            // The section preview is always the rectangle, the only section type offered.
            LoadRelationPlanImage("矩形");
        }
        /// <summary>
        /// 墙，板，屋顶
        /// </summary>
        private void InitWallPlanParam()
        {
            // Unlike the column version, there are no fixed rows, so if dgvArcParams is empty the
            // table stays empty and dgvZentanorParams keeps the empty state AfterSelect left it
            // in; no section preview is loaded here.
            DataTable dt = new DataTable();
            dt.Columns.Add("ParamName", typeof(string));
            dt.Columns.Add("DefaultValue", typeof(string));
            dt.Columns.Add("ParamValue", typeof(object));
            if (this.dgvArcParams.Rows.Count > 0)
            {
                object[] objects = new object[this.dgvArcParams.Rows.Count];
                for (int j = 0; j < this.dgvArcParams.Rows.Count; j++)
                {
                    if (treeMenu.SelectedNode.Level == 1)
                    {
                        objects[j] = this.dgvArcParams.Rows[j].Cells[0].Value;
                    }
                    else if (treeMenu.SelectedNode.Level == 2)
                    {
                        objects[j] = this.dgvArcParams.Rows[j].Cells[1].Value;
                    }
                }
                // Row sets per category: walls get "墙宽", floors get "板厚" and then "偏移", and roofs
                // get "板厚"; these names must match the keys written by RecordWallParam for
                // GetParamValue to find defaults.
                if (_type == "墙类型")
                {
                    dt.Rows.Add(new object[] { "墙宽", GetParamValue("墙宽"), objects });
                }
                if (_type == "板类型")
                {
                    dt.Rows.Add(new object[] { "板厚", GetParamValue("板厚"), objects });
                    dt.Rows.Add(new object[] { "偏移", GetParamValue("偏移"), objects });
                }
                if (_type == "屋顶类型")
                {
                    dt.Rows.Add(new object[] { "板厚", GetParamValue("板厚"), objects });
                }
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                this.dgvZentanorParams.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow paramRow = dt.Rows[i];
                    this.dgvZentanorParams.Rows.Add();
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)this.dgvZentanorParams.Rows[i].Cells["ZentanorParamName"];
                    cell.Value = paramRow["ParamName"].ToString();
                    cell.ToolTipText = paramRow["ParamName"].ToString();
                    DataGridViewComboBoxCellExtend cell2 = (DataGridViewComboBoxCellExtend)dgvZentanorParams.Rows[i].Cells["ZentanorParamValue"];
                    cell2.Items.Clear();
                    cell2.Items.AddRange((object[])paramRow["ParamValue"]);
                    cell2.Value = paramRow["DefaultValue"].ToString();
                    cell2.AutoComplete = false;
                    cell2.Numeric = true;
                }
            }
        }
        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="zentanorParamName"></param>
        /// <returns></returns>
        private string GetParamValue(string zentanorParamName)
        {
            // Uses the selected node and _type, so it gives the right answer only while
            // AfterSelect's state is current; the load-time passes call the three-argument
            // overload instead, because no node is selected yet when they run.
            return GetParamValue(zentanorParamName,treeMenu.SelectedNode,_type);
        }
        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <param name="zentanorParamName">TSZ族参数</param>
        /// <param name="node">树状节点</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        private string GetParamValue(string zentanorParamName, TreeNode node,string type)
        {
            // Level-0 nodes, and level-1 nodes without a mapping, fall through both branches and
            // return this empty string.
            string result = string.Empty;
            if (node.Level == 1 && node.Tag!=null)
            {
                // A level-1 Tag holds the mapping from section parameter name to the family's
                // parameter name, written by RecordStructureColumn, RecordWall or the load-time
                // passes.
                var familyMapping = node.Tag as Dictionary<string, string>;

                if (familyMapping.ContainsKey(zentanorParamName))
                {
                   result = familyMapping[zentanorParamName];
                }
            }
            // A type's value is resolved only when its family has a mapping; otherwise the result
            // stays empty.
            if (node.Level == 2 && node.Parent.Tag != null)
            {
                var elementId = node.Tag as ElementId;
                // The list is chosen by the type argument, the root text, rather than by the _type
                // field, so the same lookup works during the load-time passes.
                Dictionary<ElementId, Dictionary<string, string>> paramList=null;
                switch (type)
                {
                    case "建筑柱类型":
                        paramList = ArcColumnParamList;
                        break;
                    case "结构柱类型":
                        paramList = StColumnParamList;
                        break;
                    case "梁类型":
                        paramList = StBeamParamList;
                        break;
                    case "墙类型":
                        paramList = WallParamList;
                        break;
                    case "板类型":
                        paramList = FloorParamList;
                        break;
                    case "屋顶类型":
                        paramList = RoofParamList;
                        break;
                }
                // A value the user recorded for this exact type takes priority over the one
                // derived from the family mapping.
                if (paramList.ContainsKey(elementId))
                {
                    var typeParams = paramList[elementId];
                    // Example: for a type recorded as {"构件区分":"结构柱", "截面类型":"矩形",
                    // "矩形宽度B(mm)":"400", …}, asking for "矩形宽度B(mm)" returns "400" here and skips
                    // the derivation below.
                    foreach (string key in typeParams.Keys)
                    {
                        if (zentanorParamName == key)
                        {
                            result = typeParams[zentanorParamName];
                            break;
                        }
                    }
                }
                // An empty result means nothing was recorded for the type, so the value is derived
                // from the element's own geometry instead.
                if (result == string.Empty)
                {
                    // Entries written by the load-time passes can hold an empty string, for
                    // example a height when only a width name was matched; such an entry also ends
                    // up here and, with no height in the mapping, still returns empty.
                    string zentanorParamValue = string.Empty;
                    var familyMapping = node.Parent.Tag as Dictionary<string, string>;
                    // A mapping without this section parameter name leaves result empty; the
                    // element is not read at all in that case.
                    if (familyMapping.ContainsKey(zentanorParamName))
                    {
                        zentanorParamValue = familyMapping[zentanorParamName];
                        // The element is fetched from the document on every call, so the value
                        // reflects the type's current parameters rather than anything cached in
                        // the tree.
                        var element = wrapper.Doc.GetElement(elementId);
                        FamilySymbol familySymbol = null;
                        WallType wallType = null;
                        FloorType floorType = null;
                        RoofType roofType = null;
                        switch (type)
                        {
                            case "建筑柱类型":
                            case "结构柱类型":
                            case "梁类型":
                                familySymbol = element as FamilySymbol;
                                if (familySymbol != null)
                                {
                                    // For families the mapped parameter is read in internal units
                                    // and ConvertFromAPI turns it into the number shown in the
                                    // grid.
                                    var value = familySymbol.GetParameterDouble(zentanorParamValue).ConvertFromAPI();
                                    result = value.ToString();
                                }
                                break;
                            case "墙类型":
                                wallType = element as WallType;
                                if (wallType != null)
                                {
                                    // The wall width is always the structural thickness, whatever
                                    // the mapped name says.
                                    result = wallType.GetWallStructThickMm().ToString();
                                }
                                break;
                            case "板类型":
                                floorType = element as FloorType;
                                if (floorType != null)
                                {
                                    switch (zentanorParamName)
                                    {
                                        case "板厚":
                                            result = floorType.GetFloorStructThickMm().ToString();
                                            break;
                                        // Every name other than "板厚" falls through to the offset,
                                        // structural thickness minus total thickness; for example
                                        // a 120 mm structural layer in a 150 mm floor gives -30.
                                        default:
                                            var offset = -floorType.GetFloorThickMm() +
                                                         floorType.GetFloorStructThickMm();
                                            result = offset.ToString();
                                            break;
                                    }
                                }
                                break;
                            case "屋顶类型":
                                roofType = element as RoofType;
                                if (roofType != null)
                                {
                                    // Roofs offer only "板厚", so the requested name is not checked
                                    // here.
                                    result = roofType.GetRoofStructThickMm().ToString();
                                }
                                break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 表格原件初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvMaterial_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control may be null for a column that is not the combo column, in which
            // case setting DropDownStyle throws.
            var cbo = e.Control as DataGridViewComboBoxEditingControlExtend;
            // At family level the user may only pick one of the family's parameter names, so free
            // text is blocked.
            if(treeMenu.SelectedNode.Level==1)
            {
                // DropDownList makes the combo a pure picker, so the stored mapping can only be
                // one of the names shown in dgvArcParams.
                cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else if (treeMenu.SelectedNode.Level ==2)
            {
                if (_type == "墙类型" || _type == "板类型" || _type == "屋顶类型")
                {
                    // For walls, floors and roofs at type level, DropDown lets the user type a
                    // value that is not in the list, such as a thickness other than the current
                    // one.
                    cbo.DropDownStyle = ComboBoxStyle.DropDown;
                }
                else if (_type == "建筑柱类型" || _type == "结构柱类型" || _type == "梁类型")
                {
                    // For columns and beams the first two rows are fixed choices; only the
                    // dimension rows accept typed values at type level.
                    if (dgvZentanorParams.CurrentCell.RowIndex < 2)
                    {
                        // Rows 0 and 1 are "构件区分" and "截面类型", whose choices are fixed lists.
                        cbo.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    else
                    {
                        cbo.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                }
            }
        }
        /// <summary>
        /// Reads every row of the parameter grid; a row without a value shows a message and gives
        /// null.
        /// </summary>
        private Dictionary<string, string> GetGridParams()
        {
            // Unlike RecordStructureColumn's family branch, this reads every row, fixed rows
            // included, and stops at the first empty value, so a partly filled grid records
            // nothing.
            var gridParams = new Dictionary<string, string>();
            for (int i = 0; i < dgvZentanorParams.Rows.Count; i++)
            {
                var zentanorParamName = Convert.ToString(dgvZentanorParams.Rows[i].Cells["ZentanorParamName"].Value);
                // Convert.ToString turns a null cell value into an empty string, so an untouched
                // empty cell is rejected just like a cleared one.
                var zentanorParamValue = Convert.ToString(dgvZentanorParams.Rows[i].Cells["ZentanorParamValue"].Value);
                if (string.IsNullOrEmpty(zentanorParamValue))
                {
                    MessageBox.Show("参数值不允许为空！");
                    return null;
                }
                // A repeated parameter name in the grid makes this Add throw.
                gridParams.Add(zentanorParamName,Convert.ToString(zentanorParamValue));
            }
            return gridParams;
        }
        /// <summary>
        /// 记录结构柱
        /// </summary>
        private void RecordStructureColumn()
        {
            // Called only from btnRecord_Click for the three column and beam categories; roots
            // cannot reach it because AfterSelect disables the button for them.
            switch (treeMenu.SelectedNode.Level)
            {

                case 1:
                    // Rows 0 and 1 (component kind and section shape) are fixed choices, so only
                    // rows from index 2 on are stored as the family mapping.
                    var dictionaryType = new Dictionary<string, string>();  //类型参数
                    // Example: with rows 构件区分, 截面类型, 矩形宽度B(mm) = "b" and 矩形高度H(mm) = "h", the
                    // family Tag becomes {"矩形宽度B(mm)":"b", "矩形高度H(mm)":"h"}.
                    for (int i = 2; i < dgvZentanorParams.Rows.Count; i++)        //当前类型参数
                    {
                        var zentanorParamName = Convert.ToString(dgvZentanorParams.Rows[i].Cells["ZentanorParamName"].Value);
                        var zentanorParamValue = Convert.ToString(dgvZentanorParams.Rows[i].Cells["ZentanorParamValue"].Value);
                        if (string.IsNullOrEmpty(zentanorParamValue))
                        {
                            MessageBox.Show("参数值不允许为空！");
                            // An empty value aborts before the Tag is touched, so the family keeps
                            // its previous mapping.
                            return;
                        }
                        // Duplicate parameter names keep their first value.
                        if (!dictionaryType.ContainsKey(zentanorParamName)) //不包含则添加
                        {
                            dictionaryType.Add(zentanorParamName,zentanorParamValue);
                        }
                    }
                    // The green colour marks a family that has a mapping; btndelete_Click turns it
                    // white again and clears the Tag.
                    if (dictionaryType.Count > 0)
                    {
                        // Reached only when at least one dimension row was read. Type entries
                        // already in the lists are not touched, and since GetParamValue prefers
                        // them, types filled at load time keep showing their earlier values.
                        treeMenu.SelectedNode.Tag = dictionaryType;
                        treeMenu.SelectedNode.ForeColor = System.Drawing.Color.Green;
                    }
                    break;
                case 2:
                    // A single type can only be recorded after its family has a mapping, because
                    // GetParamValue derives unrecorded values from that mapping.
                    if (treeMenu.SelectedNode.Parent.Tag != null)
                    {
                        // At level 2 every row, including component kind and section shape, is
                        // stored for the type.
                        var gridParams = GetGridParams();
                        // A null result means GetGridParams found an empty value and has already
                        // shown its message.
                        if (gridParams == null)
                            return;
                        if (gridParams.Count > 0)
                        {
                            // The level-2 Tag is the type's ElementId, set in
                            // BoundFamilySymbolData.
                            var elementId = treeMenu.SelectedNode.Tag as ElementId;
                            switch (_type)
                            {
                                case "建筑柱类型":
                                    if (!ArcColumnParamList.ContainsKey(elementId))
                                    {
                                        // Recorded here, the entry holds every grid row, including
                                        // "构件区分" and "截面类型", whereas load-time entries hold only
                                        // the two dimensions.
                                        ArcColumnParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        // Recording again replaces the earlier mapping of this
                                        // type as a whole, not row by row.
                                        ArcColumnParamList.Remove(elementId);
                                        ArcColumnParamList.Add(elementId, gridParams);
                                    }
                                    break;
                                case "结构柱类型":
                                    if (!StColumnParamList.ContainsKey(elementId))
                                    {
                                        StColumnParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        StColumnParamList.Remove(elementId);
                                        StColumnParamList.Add(elementId, gridParams);
                                    }
                                    break;
                                case "梁类型":
                                    if (!StBeamParamList.ContainsKey(elementId))
                                    {
                                        StBeamParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        StBeamParamList.Remove(elementId);
                                        StBeamParamList.Add(elementId, gridParams);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                        ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("请先进行族类型的参数匹配！");
                    break;
            }
        }
        /// <summary>
        /// 记录墙板屋顶
        /// </summary>
        private void RecordWall()
        {
            // Called from btnRecord_Click for walls, floors and roofs; it mirrors
            // RecordStructureColumn except for the single-row family branch.
            switch (treeMenu.SelectedNode.Level)
            {
                case 1:
                    var dictionaryType = new Dictionary<string, string>();  //类型参数                 
                    // Walls and roofs show one grid row, but floors show two ("板厚" and "偏移"); only
                    // row 0 is recorded here, so a floor's offset row is never stored by this
                    // button.
                    var zentanorParamName = Convert.ToString(dgvZentanorParams.Rows[0].Cells["ZentanorParamName"].Value);
                    var zentanorParamValue = Convert.ToString(dgvZentanorParams.Rows[0].Cells["ZentanorParamValue"].Value);
                    if (string.IsNullOrEmpty(zentanorParamValue))
                    {
                        MessageBox.Show("参数值不允许为空！");
                        return;
                    }
                    // Example: for a wall family whose row 0 is "墙宽" with the value "墙宽", the Tag
                    // becomes {"墙宽":"墙宽"}, the same mapping RecordWallParam writes at load time.
                    dictionaryType.Add(zentanorParamName, zentanorParamValue);
                    if (dictionaryType.Count > 0)
                    {
                        treeMenu.SelectedNode.Tag = dictionaryType;
                        treeMenu.SelectedNode.ForeColor = System.Drawing.Color.Green;
                    }
                    break;
                case 2:
                    // Without a family mapping the level-2 branch does nothing and, unlike
                    // RecordStructureColumn, shows no message.
                    if (treeMenu.SelectedNode.Parent.Tag != null)
                    {
                        // For a floor this stores both "板厚" and "偏移", since GetGridParams reads
                        // every row, unlike the family branch above.
                        var gridParams = GetGridParams();
                        if (gridParams == null)
                            return;
                        if (gridParams.Count > 0)
                        {
                            var elementId = treeMenu.SelectedNode.Tag as ElementId;
                            switch (_type)
                            {
                                case "墙类型":
                                    if (!WallParamList.ContainsKey(elementId))
                                    {
                                        WallParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        WallParamList.Remove(elementId);
                                        WallParamList.Add(elementId, gridParams);
                                    }
                                    break;
                                case "板类型":
                                    if (!FloorParamList.ContainsKey(elementId))
                                    {
                                        FloorParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        FloorParamList.Remove(elementId);
                                        FloorParamList.Add(elementId, gridParams);
                                    }
                                    break;
                                case "屋顶类型":
                                    if (!RoofParamList.ContainsKey(elementId))
                                    {
                                        RoofParamList.Add(elementId, gridParams);
                                    }
                                    else
                                    {
                                        RoofParamList.Remove(elementId);
                                        RoofParamList.Add(elementId, gridParams);
                                    }
                                    break;
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// 结构柱参数已赋值的处理
        /// </summary>
        private void RecordStructureColumnParam()
        {
            // Runs once from the Load handler, before any node is selected, so it passes the node
            // and the root text to GetParamValue explicitly instead of relying on _type.
            foreach (TreeNode node1 in treeMenu.Nodes)
            {
                string type = node1.Text;
                // Roots of the other categories are left to RecordWallParam.
                if (type == "建筑柱类型" || type == "结构柱类型" || type == "梁类型")
                {
                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        // Level-1 nodes are only created together with a first child, so Nodes[0]
                        // exists; that child's symbol stands in for its whole family when guessing
                        // which geometry parameters map to width and height.
                        var element = wrapper.Doc.GetElement((ElementId)node2.Nodes[0].Tag);
                        // A first type that is not a FamilySymbol leaves the family untouched: no
                        // mapping, no colour change and no unchecking.
                        var familySymbol = element as FamilySymbol;
                        if (familySymbol != null)
                        {
                            var geometryParameters = familySymbol.GetGeometryParameters();
                            if (geometryParameters.Count > 0)
                            {
                                var paramDictionary = new Dictionary<string, string>();
                                // Example: parameters {"B", "H", "L"} give {"矩形宽度B(mm)":"B",
                                // "矩形高度H(mm)":"H"}; parameters {"b", "L"} give only the width
                                // entry, and the family is still marked green.
                                foreach (var parameter in geometryParameters)
                                {
                                    // The width match accepts "b", "B" or "宽度"; if the family has
                                    // more than one of these names, the later one in name order
                                    // replaces the earlier one in paramDictionary.
                                    if (parameter.Key == "b" || parameter.Key == "B" || parameter.Key == "宽度")
                                    {
                                        // The stored value is the family's own parameter name, not
                                        // a number; GetParamValue later reads that parameter from
                                        // each type to obtain the millimetre value.
                                        paramDictionary["矩形宽度B(mm)"] = parameter.Key;
                                    }
                                    if (parameter.Key == "h" || parameter.Key == "H" || parameter.Key == "深度")
                                    {
                                        paramDictionary["矩形高度H(mm)"] = parameter.Key;
                                    }
                                }
                                // When neither width nor height can be matched, the family and all
                                // its types are unchecked, so btnOK_Click leaves them out of the
                                // export unless the user checks them again.
                                if (paramDictionary.Count > 0)
                                {
                                    // Only the family's first type was inspected; the same
                                    // parameter names are then read from every type of the family.
                                    node2.Tag = paramDictionary;
                                    node2.ForeColor = System.Drawing.Color.Green;
                                    // Each type gets a list entry, even one whose height comes
                                    // back empty because only a width name was matched.
                                    foreach (TreeNode node3 in node2.Nodes)
                                    {
                                        var elementId = node3.Tag as ElementId;
                                        var typeParams = new Dictionary<string, string>();
                                        // Each level-2 node is looked up in the type's dictionary
                                        // first; it is still empty at load time, so the value
                                        // comes from the parent's mapping through the symbol
                                        // parameter.
                                        typeParams.Add("矩形宽度B(mm)", GetParamValue("矩形宽度B(mm)", node3,type));
                                        typeParams.Add("矩形高度H(mm)", GetParamValue("矩形高度H(mm)", node3, type));
                                        switch (type)
                                        {
                                            case "建筑柱类型":
                                                if (!ArcColumnParamList.ContainsKey(elementId))
                                                {
                                                    ArcColumnParamList.Add(elementId, typeParams);
                                                }
                                                else
                                                {
                                                    ArcColumnParamList.Remove(elementId);
                                                    ArcColumnParamList.Add(elementId, typeParams);
                                                }
                                                break;
                                            case "结构柱类型":
                                                if (!StColumnParamList.ContainsKey(elementId))
                                                {
                                                    StColumnParamList.Add(elementId, typeParams);
                                                }
                                                else
                                                {
                                                    StColumnParamList.Remove(elementId);
                                                    StColumnParamList.Add(elementId, typeParams);
                                                }
                                                break;
                                            case "梁类型":
                                                if (!StBeamParamList.ContainsKey(elementId))
                                                {
                                                    StBeamParamList.Add(elementId, typeParams);
                                                }
                                                else
                                                {
                                                    StBeamParamList.Remove(elementId);
                                                    StBeamParamList.Add(elementId, typeParams);
                                                }
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // CheckChildNode copies the unchecked state to every type of
                                    // the family; the root's check state is not recalculated here.
                                    node2.Checked = false;
                                    CheckChildNode(node2);
                                }
                            }
                            else
                            {
                                // A family whose first type has no geometry parameters is treated
                                // like one with no matching names.
                                node2.Checked = false;
                                CheckChildNode(node2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 墙板屋顶参数已赋值的处理
        /// </summary>
        private void RecordWallParam()
        {
            // Also runs once from the Load handler; every wall, floor and roof type thereby gets a
            // list entry before the user touches anything.
            foreach (TreeNode node1 in treeMenu.Nodes)
            {
                string type = node1.Text;
                //墙
                if (type == "墙类型")
                {
                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        // The mapping's values are not read for these categories; during
                        // derivation GetParamValue only checks that the key is present and then
                        // computes from the type itself.
                        var paramDictionary = new Dictionary<string, string>();
                        // Walls, floors and roofs need no guessing: their single structural
                        // thickness (and the floor offset) is always computed, so every such
                        // family gets a fixed mapping and is marked green at once.
                        paramDictionary.Add("墙宽", "墙宽");                       
                        node2.Tag = paramDictionary;
                        node2.ForeColor = System.Drawing.Color.Green;
                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            var typeParams = new Dictionary<string, string>();
                            // At load time WallParamList has no entry for this type yet, so the
                            // value is derived from the wall type's structural thickness.
                            typeParams.Add("墙宽", GetParamValue("墙宽", node3, type));
                            var elementId = node3.Tag as ElementId;
                            if (!WallParamList.ContainsKey(elementId))
                            {
                                WallParamList.Add(elementId, typeParams);
                            }
                            else
                            {
                                WallParamList.Remove(elementId);
                                WallParamList.Add(elementId, typeParams);
                            }
                        }
                    }
                }
                //板+屋顶
                else if (type == "板类型" || type == "屋顶类型")
                {
                    foreach (TreeNode node2 in node1.Nodes)
                    {
                        var paramDictionary = new Dictionary<string, string>();
                        paramDictionary.Add("板厚", "板厚");
                        if (type == "板类型")
                        {
                            paramDictionary.Add("偏移", "偏移");
                        }
                        node2.Tag = paramDictionary;
                        node2.ForeColor = System.Drawing.Color.Green;
                        foreach (TreeNode node3 in node2.Nodes)
                        {
                            var typeParams = new Dictionary<string, string>();
                            typeParams.Add("板厚", GetParamValue("板厚", node3, type));
                            if (type == "板类型")
                            {
                                // Example: a floor type whose structural and total thickness are
                                // both 200 gets {"板厚":"200", "偏移":"0"}.
                                typeParams.Add("偏移", GetParamValue("偏移", node3, type));
                            }
                            var elementId = node3.Tag as ElementId;
                            // Floor types go into FloorParamList and roof types into RoofParamList.
                            var paramList = type == "板类型" ? FloorParamList : RoofParamList;
                            if (!paramList.ContainsKey(elementId))
                            {
                                paramList.Add(elementId, typeParams);
                            }
                            else
                            {
                                paramList.Remove(elementId);
                                paramList.Add(elementId, typeParams);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 树状菜单事件

        private void treeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The grids and previews are emptied first, so a root selection, which loads nothing,
            // leaves them blank.
            dgvArcParams.Rows.Clear();
            dgvZentanorParams.Rows.Clear();
            // Images are only detached here, not disposed; the next selection sets a fresh one.
            this.picArcView.Image = null;
            this.picZentanorView.Image = null;
            switch (e.Node.Level)
            {
                case 0:
                    btnRecord.Enabled = false;
                    btndelete.Enabled = false;
                    // Selecting a root only records the category name; recording and undoing are
                    // disabled because a root carries no mapping.
                    _type = e.Node.Text;
                    break;
                case 1:
                    btnRecord.Enabled = true;
                    btndelete.Enabled = true;
                    // For a family node, _type comes from its parent root.
                    _type = e.Node.Parent.Text;
                    // A family's architectural parameters are taken from its first type.
                    var node = e.Node.Nodes[0];
                    // Passing ReadValue false below puts only names in dgvArcParams, which makes
                    // the dropdown choices parameter names.
                    var element = wrapper.Doc.GetElement((ElementId)node.Tag);
                    LoadArcParam(_type, element, false);
                    SetPreviewImage(_type, element);
                    LoadZentanorParam(_type);
                    // The value column is hidden at family level because the values differ from
                    // type to type.
                    dgvArcParams.Columns[1].Visible = false;
                    break;
                case 2:
                    btnRecord.Enabled = true;
                    btndelete.Enabled = true;
                    // A type node's root is two levels up.
                    _type = e.Node.Parent.Parent.Text;
                    var selectedType = wrapper.Doc.GetElement((ElementId)e.Node.Tag);
                    // With values read, the dropdown choices built by LoadZentanorParam are this
                    // type's values rather than parameter names.
                    LoadArcParam(_type, selectedType, true);
                    SetPreviewImage(_type, selectedType);
                    LoadZentanorParam(_type);
                    dgvArcParams.Columns[1].Visible = true;
                    break;
            }
        }

        private void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting the clicked node first makes a checkbox click also update the grids for
            // that node.
            treeMenu.SelectedNode = e.Node;
            // Children follow the clicked node's check state, and parents are then recalculated
            // from their children.
            CheckChildNode(e.Node);
            // CheckParentNode walks up to the root, so a category root becomes unchecked only when
            // all of its families are.
            CheckParentNode(e.Node);
        }

        /// <summary>
        /// Example: a family with type A checked and type B unchecked; unchecking A finds no
        /// checked sibling and clears the family, and the recursive call then runs the same test
        /// among the root's families.
        /// </summary>
        private void CheckParentNode(TreeNode node)
        {
            if (node.Parent != null)
            {
                if (node.Checked)
                {
                    node.Parent.Checked = true;
                }
                else
                {
                    // A parent stays checked while at least one child is checked and is cleared
                    // only when all its children are unchecked.
                    bool isChecked = false;
                    foreach (TreeNode item in node.Parent.Nodes)
                    {
                        // The loop stops at the first checked child, so isChecked ends false only
                        // when no child is checked.
                        isChecked = item.Checked;
                        if (isChecked) break;
                    }
                    if (!isChecked)
                    {
                        node.Parent.Checked = false;
                    }
                }
                CheckParentNode(node.Parent);
            }
        }

        /// <summary>
        /// Depth-first, so every descendant, not only the direct children, takes the node's state;
        /// for a root that means all of its families and types.
        /// </summary>
        private void CheckChildNode(TreeNode node)
        {
            foreach (TreeNode item in node.Nodes)
            {
                // Setting Checked in code does not raise NodeMouseClick, so this recursion does
                // not come back into the click handler.
                item.Checked = node.Checked;
                CheckChildNode(item);
            }
        }
        #endregion
    }
}

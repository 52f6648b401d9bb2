/*
 * Collects the settings for a column strip foundation with a rectangular or a flanged section, and
 * hands them to the creation command through the setup properties. InitializeData fills the
 * section-type dropdown, builds the numeric rows in editorPlan through ApplyEditControls, and then
 * starts ExecuteCommand from the base form. From then on the dropdown selection and the editor
 * rows are the shared state. Changing the selection rebuilds the rows, and FamilyFileService,
 * Parameters, ParametersExtend and ParametersExtend1 read that state afresh on every access.
 * Parameters must ask only for rows that ApplyEditControls added for the same type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.Foundation.Service;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.WinForms;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Foundation.Forms
{
    /// <summary>
    /// 柱下条基
    /// </summary>
    public class ColumnBarSetup:FoundationSetup,IFoundationSetup,IFoundationConfig
    {
        private System.ComponentModel.IContainer components;

        private PictureBox picPlanView;
        private GroupBox groupBox2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private MultiEditor editorPlan;
        private GroupBox groupBox1;
        private RadioButton chkUseRange;
        private RadioButton chkUseGrid;
        private RadioButton chkUsePickPoint;
        private Label label1;
        private ComboBoxEx drpSupportTypes;
        private GroupBox groupBox4;
        private RadioButton chkUseAnyLine;
        private RadioButton chkUseAnyArc;
        private RadioButton chkPolyLine;
        /// <summary>
        /// Both constants are case labels in three switches, so a new section type needs a case in
        /// ApplyEditControls, FamilyFileService and Parameters, plus an entry in the array built in
        /// InitializeData.
        /// </summary>
        class ColBarConsts
        {
            /// <summary>
            /// These strings are both the dropdown text and the switch keys in ApplyEditControls,
            /// FamilyFileService and Parameters. A change here must hold in all of them.
            /// </summary>
            public const string Rectangle = "矩形梁_ZENTANOR";
            public const string Wing = "带翼梁";
        }
        /// <summary>
        /// Each string is both the caption and key of an editor row and the name stored on the
        /// matching NamedParam, so renaming one changes the parameter name that is handed on.
        /// </summary>
        class Labels
        {
            public const string B = "梁宽";
            public const string H = "梁高";
            public const string Depth = "梁底标高";
            public const string SideExtend = "左端部延伸";
            public const string SideExtend1 = "右端部延伸";
            public const string YiB = "翼缘宽";
            public const string YiSideH = "翼缘端高";
            public const string YiH = "翼缘根高";
        }
        /// <summary>
        /// Only the controls are built here, so the dropdown and editor stay empty until
        /// InitializeData fills them.
        /// </summary>
        public ColumnBarSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }
        protected override void InitializeData()
        {
            base.InitializeData();
            var types = new string[]{
                ColBarConsts.Rectangle,
                ColBarConsts.Wing
            };
            // The same array serves as items and values, so SelectedItem.ToString() yields exactly
            // one of the ColBarConsts strings.
            drpSupportTypes.LoadItemsT(types, types);
            // LoadFormData is called both before and after ApplyEditControls, so only the second
            // call runs while the editor rows exist.
            LoadFormData();
            // This reads SelectedItem. A null selection throws at ToString, so the list must be
            // loaded and an item selected first.
            ApplyEditControls();
           //调用父类的函数
            LoadFormData();
            // The creation command starts as soon as the data is loaded.
            ExecuteCommand();
        }
        /// <summary>
        /// Rebuilds the whole row list from scratch on every call and passes it to LoadEditorItems.
        /// The five common rows always come first, and the three flange rows are appended only for
        /// Wing.
        /// </summary>
        void ApplyEditControls()
        {
            var items = new List<MultiEditorItem>();
            string ss = drpSupportTypes.SelectedItem.ToString();
            var vys = new double[] { 300, 350, 400, 450, 500, 600, 700,800,3000 };            
            var hs = new double[] { 400, 450, 500, 600, 700, 800, 900, 1000,1200,1500,3000 };
            var ds = new double[] {  -0.6, -0.8, -1, -1.2, -1.4, -1.6, -1.8 };
            var yANDs = new double[] { 400, 500, 600, 700, 800, 900,1000,1200 };
            var yHs = new double[] { 700, 800, 900, 1000, 1200,1400,1600,1800,2000 };
            var hdys = new double[] { 300, 400, 500, 600, 700,800 };            
            var hys = new double[] { 400, 500, 600, 700,800,900,1000 };
            // The Labels text is the key for the GetDouble calls below. Add and read must use the
            // same constant.
            items.Add(new MEListNumberItem(Labels.B, vys, 300, 100,3000));
            items.Add(new MEListNumberItem(Labels.H, hs, 500, 100, 3000));
            items.Add(new MEListNumberItem(Labels.Depth, ds, -1.2, -0.6, -1.8));          
            // Both extension rows use the yANDs list and the same numbers, so changing yANDs
            // changes the choices for both sides together.
            items.Add(new MEListNumberItem(Labels.SideExtend, yANDs, 600,0,3000));
            items.Add(new MEListNumberItem(Labels.SideExtend1, yANDs, 600, 0, 3000));
            switch (ss)
            {
                case ColBarConsts.Rectangle:
                    // Both cases assign the same image, so the picture does not change with the
                    // section type.
                    picPlanView.Image = ResPics.柱下条基_柱下条基;
                    break;
                case ColBarConsts.Wing:
                    picPlanView.Image = ResPics.柱下条基_柱下条基;
                    // The flange fields exist only for Wing, which matches Parameters reading them
                    // only in its Wing case.
                    items.Add(new MEListNumberItem(Labels.YiB, yHs, 1000,100,3000));                   
                    // The list named hys goes to the end-height row and hdys to the root-height
                    // row, and Parameters reads them back as hY and hdY in the same pairing.
                    items.Add(new MEListNumberItem(Labels.YiSideH, hys, 300, 300, 800));
                    items.Add(new MEListNumberItem(Labels.YiH, hdys, 400, 400,1000));
                    break;
                // An unmatched type keeps the previous picture and gets only the five common rows.
                default:
                    break;
            }
            editorPlan.LoadEditorItems(items.ToArray());
        }      
        /// <summary>
        /// Each read builds a new ColBarFamilyFileService from the selection at the moment of the
        /// call, so a caller that keeps the result will not see later dropdown changes.
        /// </summary>
        public IFamilyFileService FamilyFileService
        {
            get
            {
                string ss = drpSupportTypes.SelectedItem.ToString();
                string str = string.Empty;
                switch (ss)
                {
                    case ColBarConsts.Rectangle:
                        str = "柱下条基-矩形梁";
                        break;
                    case ColBarConsts.Wing:
                        str = "柱下条基-带翼梁";
                        break;
                    default:
                        break;
                }
                // An unmatched type leaves the family name empty.
                return new ColBarFamilyFileService(str);
            }
        }

        /// <summary>
        /// All six buttons are inside groupBox1, so WinForms keeps at most one of them checked. The
        /// designer checks chkUsePickPoint first, so a fresh form reports PickPoint.
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                // The first checked button wins. If none is checked, the result falls back to
                // PickPoint.
                if (chkUsePickPoint.Checked) return CreateStyles.PickPoint;
                if (chkUseGrid.Checked) return CreateStyles.Grid;
                if (chkUseRange.Checked) return CreateStyles.Range;
                if (chkUseAnyLine.Checked) return CreateStyles.AnyLines;
                if (chkPolyLine.Checked) return CreateStyles.PolyLines;
                if (chkUseAnyArc.Checked) return CreateStyles.AnyArc;
                return CreateStyles.PickPoint;
            }
        }
        /// <summary>
        /// 界面窗体
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            // The setup object and its window are the same instance.
            get { return this; }
        }
        /// <summary>
        /// 暂存数据，以前界面选择有数据
        /// </summary>
        public object TransferData { get; set; }

        /// <summary>
        /// This foundation type fixes its angle at zero and gives no reference level or base
        /// offset.
        /// </summary>
        public double? InsertAngle { get{return 0;} }
        /// <summary>
        /// 检查关系，依据大样和截面参数不同
        /// </summary>
        public bool CheckRelation { get { return true; } }
        public Level RefLevel { get { return null; } }
        public double? OffsetBase { get { return null; } }
        /// <summary>
        /// This form reports the column foundation type whatever section is selected.
        /// </summary>
        public FoundationTypes FoundationType { get { return FoundationTypes.column; } }
        /// <summary>
        /// The editor values are read on every access, so a caller that reads this twice with
        /// invalid flange input shows the message twice and gets null both times.
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                string ss = drpSupportTypes.SelectedItem.ToString();
                var paramList = new NamedParamSet();
                switch (ss)
                {
                    case ColBarConsts.Rectangle:
                        {
                            // Only B and H go out for a rectangular section. The two extensions
                            // are passed through ParametersExtend and ParametersExtend1 instead.
                            var B = editorPlan.GetDouble(Labels.B);
                            var H = editorPlan.GetDouble(Labels.H);

                            paramList.Add(new NamedParam(Labels.B, B.ToAPI()));
                            paramList.Add(new NamedParam(Labels.H, H.ToAPI()));
                            break;
                        }
                    case ColBarConsts.Wing:
                        {
                            var B = editorPlan.GetDouble(Labels.B);
                            var H = editorPlan.GetDouble(Labels.H);
                            var yiB = editorPlan.GetDouble(Labels.YiB);                            
                            // hdY comes from the YiH row (root height) and hY from the YiSideH row
                            // (end height). With an end height of 300, a root height of 400 passes
                            // this check and is stored under YiH.
                            var hdY = editorPlan.GetDouble(Labels.YiH);
                            var hY = editorPlan.GetDouble(Labels.YiSideH);
                            // The flange must be strictly wider than the beam. With B = 300, a yiB
                            // of 300 is rejected and 400 passes. The root height may equal the end
                            // height but not be below it. On failure this returns null rather than
                            // an empty set, so callers must treat null as an aborted input.
                            if (DoubleExt.IsLessEq(yiB, B))
                            {
                                MessageShowBase.Infomation("翼缘宽不能小于等于梁宽");
                                return null;
                            }
                            // With an end height of 500, a root height of 400 returns null, while
                            // a root height of 500 passes.
                            if (DoubleExt.IsLess(hdY, hY))
                            {
                                MessageShowBase.Infomation("翼缘根高不能小于翼缘端高");
                                return null;
                            }
                            // Each value goes through ToAPI before it is stored, for both section
                            // types.
                            paramList.Add(new NamedParam(Labels.B, B.ToAPI()));
                            paramList.Add(new NamedParam(Labels.H, H.ToAPI()));
                            paramList.Add(new NamedParam(Labels.YiB, yiB.ToAPI()));
                            // YiH carries the root height and YiSideH the end height.
                            paramList.Add(new NamedParam(Labels.YiH, hdY.ToAPI()));
                            paramList.Add(new NamedParam(Labels.YiSideH, hY.ToAPI()));

                            break;
                        }
                    // An unmatched type yields an empty set, not null.
                    default:
                        break;
                }
                return paramList;
            }            
        }

        /// <summary>
        /// The left and right extensions come back in separate sets, each keyed by its own label.
        /// </summary>
        public NamedParamSet ParametersExtend
        {
            // Only the left extension is placed in this set, converted with ToAPI just like the
            // section values.
            get
            {
                var paramList = new NamedParamSet();
                var left = editorPlan.GetDouble(Labels.SideExtend);
                paramList.Add(new NamedParam(Labels.SideExtend, left.ToAPI()));
                return paramList;
            }
        }
        public NamedParamSet ParametersExtend1
        {
            get
            {
                // Builds the same kind of set as ParametersExtend, but it reads and names only the
                // right-side row.
                var paramList = new NamedParamSet();
                var right = editorPlan.GetDouble(Labels.SideExtend1);
                paramList.Add(new NamedParam(Labels.SideExtend1, right.ToAPI()));
                return paramList;
            }
        }
        #region 重新WinFrom
        /// <summary>
        /// The editor list is rebuilt here so the flange fields appear or disappear with the
        /// selected type.
        /// </summary>
        private void drpSupportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyEditControls();
        }
        #endregion
        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and the base class
        /// always gets to release its own resources afterwards.
        /// </summary>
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
        /// Lays out the controls and wires the dropdown's SelectedIndexChanged to the handler that
        /// rebuilds the editor rows. It also sets the default checked radio button that CreateType
        /// reports.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.editorPlan = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseAnyArc = new System.Windows.Forms.RadioButton();
            this.chkUseAnyLine = new System.Windows.Forms.RadioButton();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.drpSupportTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkPolyLine = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(7, 8);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(212, 180);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 0;
            this.picPlanView.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorPlan);
            this.groupBox2.Location = new System.Drawing.Point(223, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(221, 241);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // editorPlan
            // 
            this.editorPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlan.Location = new System.Drawing.Point(3, 17);
            this.editorPlan.Name = "editorPlan";
            this.editorPlan.Size = new System.Drawing.Size(215, 221);
            this.editorPlan.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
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
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "参数值";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkPolyLine);
            this.groupBox1.Controls.Add(this.chkUseAnyArc);
            this.groupBox1.Controls.Add(this.chkUseAnyLine);
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(7, 248);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(437, 44);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUseAnyArc
            // 
            this.chkUseAnyArc.AutoSize = true;
            this.chkUseAnyArc.Location = new System.Drawing.Point(372, 22);
            this.chkUseAnyArc.Name = "chkUseAnyArc";
            this.chkUseAnyArc.Size = new System.Drawing.Size(47, 16);
            this.chkUseAnyArc.TabIndex = 4;
            this.chkUseAnyArc.Text = "圆弧";
            this.chkUseAnyArc.UseVisualStyleBackColor = true;
            // 
            // chkUseAnyLine
            // 
            this.chkUseAnyLine.AutoSize = true;
            this.chkUseAnyLine.Location = new System.Drawing.Point(216, 22);
            this.chkUseAnyLine.Name = "chkUseAnyLine";
            this.chkUseAnyLine.Size = new System.Drawing.Size(47, 16);
            this.chkUseAnyLine.TabIndex = 3;
            this.chkUseAnyLine.Text = "直线";
            this.chkUseAnyLine.UseVisualStyleBackColor = true;
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(142, 22);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(75, 22);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "轴线";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(8, 20);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单段";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "基础类别";
            // 
            // drpSupportTypes
            // 
            this.drpSupportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSupportTypes.FormattingEnabled = true;
            this.drpSupportTypes.Location = new System.Drawing.Point(62, 14);
            this.drpSupportTypes.MaxValue = null;
            this.drpSupportTypes.MinValue = null;
            this.drpSupportTypes.Name = "drpSupportTypes";
            this.drpSupportTypes.NumberOnly = false;
            this.drpSupportTypes.Size = new System.Drawing.Size(143, 20);
            this.drpSupportTypes.TabIndex = 3;
            this.drpSupportTypes.SelectedIndexChanged += new System.EventHandler(this.drpSupportTypes_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpSupportTypes);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(6, 192);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 54);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // chkPolyLine
            // 
            this.chkPolyLine.AutoSize = true;
            this.chkPolyLine.Location = new System.Drawing.Point(285, 22);
            this.chkPolyLine.Name = "chkPolyLine";
            this.chkPolyLine.Size = new System.Drawing.Size(71, 16);
            this.chkPolyLine.TabIndex = 5;
            this.chkPolyLine.Text = "连续直线";
            this.chkPolyLine.UseVisualStyleBackColor = true;
            // 
            // ColumnBarSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 294);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ColumnBarSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "柱下条基参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}

/*
 * Builds a WinForms dialog where the user picks a pile foundation kind, its section sizes, a
 * reference level and a placement mode, and exposes those choices through the IFoundationSetup and
 * IFoundationConfig members. InitializeData fills the two combo boxes, then builds the section
 * editor rows for the selected pile kind; changing the kind later rebuilds those rows. The same
 * Chinese constants serve as combo items and as switch keys, so the interface getters and
 * ApplyEditControls depend on the combo holding exactly those four values.
 */
namespace ZENTANOR.Foundation.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.DotNetDll.WinForms;
    using ZENTANOR.Foundation.Service;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;

    public class StakeFoudSetup : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        private IContainer components;
        private PictureBox picPlanView;
        private Label label1;
        /// <summary>
        /// Pile kind selector; its SelectedItem drives both the editor rows and the family service
        /// type.
        /// </summary>
        private DotNetDll.WinForms.ComboBoxEx drpSupportTypes;
        private GroupBox groupBox2;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private Label label3;
        private NumericTextBox txtBaseOffset;
        private Label label4;
        /// <summary>
        /// Level selector; RefLevel expects each item to be a KeyValueEntity whose Tag is a Level.
        /// </summary>
        private DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        private GroupBox groupBox4;
        /// <summary>
        /// Holds the section rows; Parameters and InsertAngle read their values back by label.
        /// </summary>
        private MultiEditor editorPlan;
        private GroupBox groupBox1;
        private RadioButton chkUseRange;
        private RadioButton chkUseGrid;
        private RadioButton chkUsePickPoint;

        #region 中文代码名字

        /// <summary>
        /// Display names of the four pile kinds, used as combo items and matched as switch cases in
        /// ApplyEditControls and StakeFoundType.
        /// </summary>
        private class StakeFoundCnTypes
        {
            public const string YUZHIHNTFANG = "预制砼方桩";
            public const string YUZHIHNTGUAN = "预制砼管桩";
            public const string GANGGUAN = "钢管桩";
            public const string GANZHU = "灌注桩";

            public StakeFoundCnTypes()
            {
            }
        }
        #endregion
        
        #region  中文名字
        /// <summary>
        /// Row labels for the editor, which also act as lookup keys, as in InsertAngle.
        /// </summary>
        private class Labels
        {
            public const string L = "长度";
            public const string B = "宽度";
            public const string Depth = "深度";
            public const string R = "半径";
            public const string Thickness = "管壁厚度";
            public const string InsertAngle = "插入角度";
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region StakeFoudSetup.Designer.cs
      
        /// <summary>
        /// Creates the layout; the offset box starts read-only with value 0, and the single-point
        /// radio starts checked, so CreateType defaults to FreeStyle.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.drpSupportTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.editorPlan = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.drpSupportTypes.MaxValue = ((double?)(null));
            this.drpSupportTypes.MinValue = ((double?)(null));
            this.drpSupportTypes.Name = "drpSupportTypes";
            this.drpSupportTypes.NumberOnly = false;
            this.drpSupportTypes.Size = new System.Drawing.Size(143, 20);
            this.drpSupportTypes.TabIndex = 3;
            this.drpSupportTypes.SelectedIndexChanged += new System.EventHandler(this.drpSupportTypes_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorPlan);
            this.groupBox2.Location = new System.Drawing.Point(223, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 245);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // editorPlan
            // 
            this.editorPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlan.Location = new System.Drawing.Point(3, 17);
            this.editorPlan.Name = "editorPlan";
            this.editorPlan.Size = new System.Drawing.Size(197, 225);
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
            this.dataGridViewComboBoxColumnExtend1.Numeric = ((bool?)(null));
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "顶部标高";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(62, 68);
            this.txtBaseOffset.MaxValue = ((double?)(null));
            this.txtBaseOffset.MinValue = ((double?)(null));
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(143, 21);
            this.txtBaseOffset.TabIndex = 12;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "标高偏移";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.Location = new System.Drawing.Point(62, 42);
            this.drpTopLevels.MaxValue = ((double?)(null));
            this.drpTopLevels.MinValue = ((double?)(null));
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(143, 20);
            this.drpTopLevels.TabIndex = 17;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpSupportTypes);
            this.groupBox4.Controls.Add(this.drpTopLevels);
            this.groupBox4.Controls.Add(this.txtBaseOffset);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(8, 194);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 107);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(223, 259);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(206, 44);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(147, 20);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(79, 20);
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
            this.chkUsePickPoint.Location = new System.Drawing.Point(13, 20);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单点";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // StakeFoudSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 305);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "StakeFoudSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "桩基参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        public StakeFoudSetup()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it works on the controls created there.
            AutoConfigForm();
        }

        /// <summary>
        /// Needs wrapper.Doc from the base, so the base call comes first; ApplyEditControls then
        /// needs a selected pile kind, which LoadFormData is expected to supply.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            this.drpTopLevels.LoadItemsT<Autodesk.Revit.DB.Level>(wrapper.Doc);
            object[] list = new object[] {
                StakeFoundCnTypes.YUZHIHNTFANG,
                StakeFoundCnTypes.YUZHIHNTGUAN,
                StakeFoundCnTypes.GANGGUAN,
                StakeFoundCnTypes.GANZHU};
            this.drpSupportTypes.LoadItems(list);
            LoadFormData();
            ApplyEditControls();
            ExecuteCommand();
        }

        private void ApplyEditControls()
        {
            // Candidate values offered in each row: ls1 and ls2 for length and width, ls3 for
            // depth, ls4 for insert angle, ls5 for radius, ls6 for wall thickness.
            double[] ls1 = new double[] { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            double[] ls2 = new double[] { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            double[] ls3 = new double[] { 1000, 1200, 1500, 2000, 3000, 4000, 5000 };
            double[] ls4 = new double[] { 0, 30, 45, 60, 90 };
            double[] ls5 = new double[] { 100, 200, 300, 400, 500, 600, 800, 900, 1000 };
            double[] ls6 = new double[] { 30, 50, 100, 200 };
            List<MultiEditorItem> itemList=new List<MultiEditorItem>();
            // Requires a selection; the switch compares the item's ToString text, so an item whose
            // text matches none of the four constants yields only the insert angle row.
            string Item = drpSupportTypes.SelectedItem.ToString();
            switch (Item)
            {
                case StakeFoundCnTypes.YUZHIHNTFANG:
                    itemList.Add(new MEListNumberItem(Labels.L, ls1));
                    itemList.Add(new MEListNumberItem(Labels.B, ls2));
                    itemList.Add(new MEListNumberItem(Labels.Depth, ls3));
                    break;
                case StakeFoundCnTypes.YUZHIHNTGUAN:
                    itemList.Add(new MEListNumberItem(Labels.R, ls5));
                    itemList.Add(new MEListNumberItem(Labels.Depth, ls3));
                    break;
                case StakeFoundCnTypes.GANGGUAN:
                    itemList.Add(new MEListNumberItem(Labels.R, ls5));
                    itemList.Add(new MEListNumberItem(Labels.Thickness, ls6));
                    itemList.Add(new MEListNumberItem(Labels.Depth, ls3));
                    break;
                case StakeFoundCnTypes.GANZHU:
                    itemList.Add(new MEListNumberItem(Labels.R, ls5));
                    itemList.Add(new MEListNumberItem(Labels.Depth, ls3));
                    break;
            }
           
            // The same preview picture is shown for every pile kind.
            picPlanView.Image = ResPics.桩基_桩基;
            // The insert angle row is appended for every kind, after the kind-specific rows.
            itemList.Add(new MEListNumberItem(Labels.InsertAngle,ls4));
            editorPlan.LoadEditorItems(itemList.ToArray());
        }

        #region 接口实现
        #region ZENTANOR.Foundation.Forms.IFoundationSetup

        public ZENTANOR.RevitBaseDll.Extends.IFamilyFileService FamilyFileService
        {
            get
            {
                object curritem = this.drpSupportTypes.SelectedItem;

                // A new service is built on each read from the currently selected kind.
                StakeFoundTypes type = StakeFoundType;
                return new StakeFoundFamilyFileService(type);
            }
        }

        public CreateStyles CreateType
        {
            get {
                // Checks run in a fixed order, so single point wins over grid, and grid over area;
                // with none checked the result falls back to FreeStyle.
                if (chkUsePickPoint.Checked)
                    return CreateStyles.FreeStyle;
                else if (chkUseGrid.Checked)
                    return CreateStyles.GridStyle;
                else if (chkUseRange.Checked)
                    return CreateStyles.AreaStyle;
                else return CreateStyles.FreeStyle;
            }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        public object TransferData
        {
            get;set;
        }


        public Autodesk.Revit.DB.Level RefLevel
        {
            get
            {
                KeyValueEntity kv = (drpTopLevels.SelectedItem as KeyValueEntity);
                // Returns null when nothing is selected, the item is not a KeyValueEntity, or its
                // Tag is not a Level.
                return kv == null ? null : kv.Tag as Autodesk.Revit.DB.Level;
            }
        }

        public bool CheckRelation
        {
            get { return true; }
        }
        public double? OffsetBase
        {
            get
            {
                // An empty offset box is reported as 0, so callers never receive null here.
                return txtBaseOffset.Value.HasValue ? txtBaseOffset.Value.Value : 0;
            }
        }
      
        public double? InsertAngle
        {
            get
            {               
                var eitem = editorPlan.GetEditorItem(Labels.InsertAngle);
                object value = eitem.Value;
                if (value == null)
                    return 0.0;
                return Convert.ToDouble(value);
            }
        }

        public FoundationTypes FoundationType
        {
            get { return FoundationTypes.Stake; }
        }

        public NamedParamSet Parameters
        {
            get
            {
                // The fixed height entry of 0.0 comes first, followed by the editor values; for a
                // square pile that adds length, width, depth and insert angle.
                NamedParamSet set = new NamedParamSet();
                set.Add(new NamedParam("高度", 0.0));
                set.AddRange(editorPlan.GetDoubleParams());
                return set;
            }
        }

        public NamedParamSet ParametersExtend
        {
            get { return null; }
        }
        public NamedParamSet ParametersExtend1
        {
            get { return null; }
        }
        #endregion

        /// <summary>
        /// Maps the selected display name to the enum; unlike ApplyEditControls it reads the
        /// KeyValueEntity Key, so the selected item must be a KeyValueEntity.
        /// </summary>
        private StakeFoundTypes StakeFoundType
        {
            get 
            {
                // Starts from the enum's default value, which is what the default case returns for
                // an unmatched key.
                StakeFoundTypes type = new StakeFoundTypes();
                KeyValueEntity kv = (drpSupportTypes.SelectedItem as KeyValueEntity);
                switch (kv.Key)
                { 
                    case StakeFoundCnTypes.YUZHIHNTFANG:
                        type = StakeFoundTypes.预制砼方桩;
                        break;
                    case StakeFoundCnTypes.YUZHIHNTGUAN:
                        type = StakeFoundTypes.预制砼管桩;
                        break;
                    case StakeFoundCnTypes.GANGGUAN:
                        type = StakeFoundTypes.钢管桩;
                        break;
                    case StakeFoundCnTypes.GANZHU:
                        type = StakeFoundTypes.灌注桩;
                        break;
                    default:
                        break;
                }
                return type;
            }
                    
        }

        #endregion

        #region 事件

        private void drpSupportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilding replaces every row, so values typed for the previous pile kind are
            // discarded.
            ApplyEditControls();
        }

        #endregion

    }
}

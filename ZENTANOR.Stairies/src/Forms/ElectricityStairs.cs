using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// 电梯井道：选择电梯类型、轿厢形式和井道尺寸，然后逐点布置电梯族。Like the escalator dialog it
    /// starts placing as soon as it has loaded.
    /// </summary>
    public class ElectricityStairs : BaseStairsSetup, IElecStairsSetup
    {
        private System.ComponentModel.IContainer components = null;
        private InsertPointPictureBox txtImagePrev;
        private ComboBoxEx drpBaseLevels;
        private ComboBoxEx drpTopLevels;
        private ComboBoxEx drpStairsTypes;
        private ComboBoxEx drpSubTypes;
        private NumericTextBox txtDoorWidth;
        private NumericTextBox txtDoorHeight;
        private NumericTextBox txtDoorOpenWidth;
        private NumericTextBox txtDoorOpenVWellDist;
        private NumericTextBox txtDoolyWidth;
        private NumericTextBox txtDoolyHeight;
        private NumericTextBox txtDoolyDepth;
        private NumericTextBox txtVWellOpenHeight;
        private NumericTextBox txtVWellOpenDepth;
        private Button btnCancel;

        public ElectricityStairs()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        #region Public Methods
        /// <summary>
        /// 布置电梯
        /// </summary>
        public void Execute()
        {
            ExecuteCommand();
        }

        /// <summary>
        /// 底部和顶部标高都已选择时才能布置
        /// </summary>
        public bool ValidateParams()
        {
            return BaseLevel != null && TopLevelR != null;
        }
        #endregion

        #region UI Properties
        public Level BaseLevel
        {
            get { return drpBaseLevels.GetTagItemT<Level>(); }
        }

        public Level TopLevelR
        {
            get { return drpTopLevels.GetTagItemT<Level>(); }
        }

        public StairsStyles StairsStyle
        {
            get { return this.GetStairsCreateType(); }
        }

        public InsertLocations InsertLocation
        {
            get { return txtImagePrev.InsertLocation; }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// 电梯类型
        /// </summary>
        public ElectricityStairsTypes ElecStairsType
        {
            get
            {
                object tag = drpStairsTypes.GetTagItem();
                return tag != null ? (ElectricityStairsTypes)tag : ElectricityStairsTypes.House;
            }
        }

        /// <summary>
        /// 轿厢形式，对应轿厢族的名称
        /// </summary>
        public string SubType
        {
            get
            {
                object tag = drpSubTypes.GetTagItem();
                return tag != null ? (string)tag : "zentanor_estairs_null";
            }
        }

        public double ElecDoorWidth { get { return txtDoorWidth.GetDouble(1100); } }
        public double ElecDoorHeight { get { return txtDoorHeight.GetDouble(2100); } }
        public double ElecDoorOpenWidth { get { return txtDoorOpenWidth.GetDouble(900); } }
        public double ElecDoorOpenVWellDist { get { return txtDoorOpenVWellDist.GetDouble(200); } }
        public double ElecDoolyWidth { get { return txtDoolyWidth.GetDouble(2200); } }
        public double ElecDoolyHeight { get { return txtDoolyHeight.GetDouble(1500); } }
        public double ElecDoolyDepth { get { return txtDoolyDepth.GetDouble(2200); } }
        public double ElecVWellOpenHeight { get { return txtVWellOpenHeight.GetDouble(2500); } }
        public double ElecVWellOpenDepth { get { return txtVWellOpenDepth.GetDouble(300); } }

        /// <summary>
        /// 电梯族的参数：底部、顶部标高和井道尺寸（换算为内部单位）
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                var sets = new NamedParamSet();
                sets.Add(new NamedParam(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, BaseLevel.Id));
                sets.Add(new NamedParam(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, TopLevelR.Id));
                sets.Add(new NamedParam("电梯门总宽", ElecDoorWidth.ConvertToAPI()));
                sets.Add(new NamedParam("电梯门总高", ElecDoorHeight.ConvertToAPI()));
                sets.Add(new NamedParam("电梯门开口宽", ElecDoorOpenWidth.ConvertToAPI()));
                sets.Add(new NamedParam("电梯门开口深度", ElecDoorOpenVWellDist.ConvertToAPI()));
                sets.Add(new NamedParam("井道宽度", ElecDoolyWidth.ConvertToAPI()));
                sets.Add(new NamedParam("基坑高度", ElecDoolyHeight.ConvertToAPI()));
                sets.Add(new NamedParam("基坑宽度", ElecDoolyDepth.ConvertToAPI()));
                sets.Add(new NamedParam("火灾开口高度", ElecVWellOpenHeight.ConvertToAPI()));
                sets.Add(new NamedParam("火灾开口深度", ElecVWellOpenDepth.ConvertToAPI()));
                return sets;
            }
        }
        #endregion

        #region IStairsConfig members the elevator does not use
        double IStairsConfig.BaseOffset { get { throw new NotSupportedException(); } }
        double IStairsConfig.TopOffset { get { throw new NotSupportedException(); } }
        double IStairsConfig.TreadDepth { get { throw new NotSupportedException(); } }
        double IStairsConfig.RiserHeight { get { throw new NotSupportedException(); } }
        int IStairsConfig.RisersNumberTotal { get { throw new NotSupportedException(); } }
        int IStairsConfig.RisersNumber1 { get { throw new NotSupportedException(); } }
        int IStairsConfig.RisersNumber2 { get { throw new NotSupportedException(); } }
        int IStairsConfig.RisersNumber3 { get { throw new NotSupportedException(); } }
        double IStairsConfig.RunWidth { get { throw new NotSupportedException(); } }
        double? IStairsConfig.RunWidthSide { get { throw new NotSupportedException(); } }
        double IStairsConfig.StairsSpan { get { throw new NotSupportedException(); } }
        double IStairsConfig.StairsSlope { get { throw new NotSupportedException(); } }
        StairTypeOptions IStairsConfig.StairTypeOption { get { throw new NotSupportedException(); } }
        StairBeamOptions IStairsConfig.StairBeamOption { get { throw new NotSupportedException(); } }
        double? IStairsConfig.TreadThickness { get { throw new NotSupportedException(); } }
        double? IStairsConfig.RiserThickness { get { throw new NotSupportedException(); } }
        double? IStairsConfig.SlabThickness { get { throw new NotSupportedException(); } }
        SlabUnderFaceStyles IStairsConfig.SlabUnderFaceStyle { get { throw new NotSupportedException(); } }
        double? IStairsConfig.StairBeamWidth { get { throw new NotSupportedException(); } }
        double? IStairsConfig.StairBeamHeight { get { throw new NotSupportedException(); } }
        StairBeamPositions IStairsConfig.StairBeamPosition { get { throw new NotSupportedException(); } }
        double? IStairsConfig.StairBeamToTreadLen { get { throw new NotSupportedException(); } }
        double? IStairsConfig.LandingBeamWidth { get { throw new NotSupportedException(); } }
        double? IStairsConfig.LandingBeamHeight { get { throw new NotSupportedException(); } }
        double? IStairsConfig.RunParallelOffset { get { throw new NotSupportedException(); } }
        bool IStairsConfig.EqualizeRuns { get { throw new NotSupportedException(); } }
        double? IStairsConfig.LandingWidth { get { throw new NotSupportedException(); } }
        double? IStairsConfig.LandingLength1 { get { throw new NotSupportedException(); } }
        double? IStairsConfig.LandingLength2 { get { throw new NotSupportedException(); } }
        LangdingTypeOptions IStairsConfig.LangdingTypeOption { get { throw new NotSupportedException(); } }
        HandRailOptions IStairsConfig.HandRailOption { get { throw new NotSupportedException(); } }
        #endregion

        /// <summary>
        /// The lists are filled before Execute, so placing reads the chosen levels and types.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint(InsertLocations.Point1);
            drpStairsTypes.LoadItemsT(
                new[] { ElectricityStairsTypes.House, ElectricityStairsTypes.Business, ElectricityStairsTypes.Freight },
                new[] { "住宅电梯", "商业电梯", "货梯" });
            drpSubTypes.LoadItemsT(
                new[] { "zentanor_estairs_null", "zentanor_estairs_back", "zentanor_estairs_left", "zentanor_estairs_right" },
                new[] { "无", "后开门", "左开门", "右开门" });
            LoadFormData();
            LoadLevel(drpTopLevels, drpBaseLevels);
            Execute();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.components = new System.ComponentModel.Container();
            this.txtImagePrev = new InsertPointPictureBox();
            this.txtImagePrev.AllowMaxInsert = (byte)4;
            this.txtImagePrev.Location = new System.Drawing.Point(10, 11);
            this.txtImagePrev.Name = "txtImagePrev";
            this.txtImagePrev.Size = new System.Drawing.Size(132, 148);
            this.txtImagePrev.TabStop = false;
            this.Controls.Add(this.txtImagePrev);

            var top = 11;
            this.drpBaseLevels = AddComboBox("drpBaseLevels", "底部标高", ref top);
            this.drpTopLevels = AddComboBox("drpTopLevels", "顶部标高", ref top);
            this.drpStairsTypes = AddComboBox("drpStairsTypes", "电梯类型", ref top);
            this.drpSubTypes = AddComboBox("drpSubTypes", "轿厢形式", ref top);
            this.txtDoorWidth = AddNumericTextBox("txtDoorWidth", "电梯门总宽", 1100, ref top);
            this.txtDoorHeight = AddNumericTextBox("txtDoorHeight", "电梯门总高", 2100, ref top);
            this.txtDoorOpenWidth = AddNumericTextBox("txtDoorOpenWidth", "门开口宽", 900, ref top);
            this.txtDoorOpenVWellDist = AddNumericTextBox("txtDoorOpenVWellDist", "门开口深度", 200, ref top);
            this.txtDoolyWidth = AddNumericTextBox("txtDoolyWidth", "井道宽度", 2200, ref top);
            this.txtDoolyHeight = AddNumericTextBox("txtDoolyHeight", "基坑高度", 1500, ref top);
            this.txtDoolyDepth = AddNumericTextBox("txtDoolyDepth", "基坑宽度", 2200, ref top);
            this.txtVWellOpenHeight = AddNumericTextBox("txtVWellOpenHeight", "火灾开口高度", 2500, ref top);
            this.txtVWellOpenDepth = AddNumericTextBox("txtVWellOpenDepth", "火灾开口深度", 300, ref top);

            this.btnCancel = new Button();
            this.btnCancel.Location = new System.Drawing.Point(327, top + 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnCancel);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, top + 36);
            this.Name = "ElectricityStairs";
            this.Text = "电梯井道";
        }

        private ComboBoxEx AddComboBox(string name, string text, ref int top)
        {
            AddLabel(text, top);
            var comboBox = new ComboBoxEx();
            comboBox.AllowCacheHistoryData = false;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Location = new System.Drawing.Point(234, top);
            comboBox.Name = name;
            comboBox.Size = new System.Drawing.Size(168, 20);
            this.Controls.Add(comboBox);
            top += 26;
            return comboBox;
        }

        private NumericTextBox AddNumericTextBox(string name, string text, double value, ref int top)
        {
            AddLabel(text, top);
            var textBox = new NumericTextBox();
            textBox.isintegral = false;
            textBox.IsNegativeNumber = false;
            textBox.Location = new System.Drawing.Point(234, top);
            textBox.Name = name;
            textBox.Size = new System.Drawing.Size(168, 21);
            textBox.Value = value;
            this.Controls.Add(textBox);
            top += 26;
            return textBox;
        }

        private void AddLabel(string text, int top)
        {
            var label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(150, top + 3);
            label.Text = text;
            this.Controls.Add(label);
        }
    }
}

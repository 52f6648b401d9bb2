using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    /// <summary>
    /// 墙梁：沿外圈柱（点取的轴线一侧，或点取的两根柱之间）按间距布置墙梁，并在每跨中布置拉条的
    /// 短柱、撑杆和斜拉条。尺寸按毫米输入。对话框打开后即反复布置，直到取消。
    /// </summary>
    public class WallBeamForm : ModelessForm
    {
        private ExternalDataWrapper formWrapper;
        private ComboBoxEx cboSteelName;
        private TextBox txtSteelNo;
        private ComboBoxEx cboCgName;
        private TextBox txtCgNo;
        private NumericTextBox txtDistance;
        private NumericTextBox txtLevelHeight;
        private NumericTextBox txtLeftSpace;
        private NumericTextBox txtRightSpace;
        private NumericTextBox txtCount;
        private NumericTextBox txtDiameter;
        private ComboBoxEx cboDir;
        private CheckBox chkTopBeam;
        private CheckBox chkBaseLt;
        private CheckBox chkTopLt;
        private CheckBox chkBaseCg;
        private CheckBox chkTopCg;
        private RadioButton rdoGrid;
        private RadioButton rdoColumn;

        public WallBeamForm(ExternalDataWrapper wrapper)
        {
            this.formWrapper = wrapper;
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 墙梁型钢与型号
        /// </summary>
        public string SteelName { get { return cboSteelName.Text; } }
        public string SteelNo { get { return txtSteelNo.Text; } }

        /// <summary>
        /// 撑杆型钢与型号
        /// </summary>
        public string CgName { get { return cboCgName.Text; } }
        public string CgNo { get { return txtCgNo.Text; } }

        /// <summary>
        /// 墙梁间距
        /// </summary>
        public double Distance { get { return txtDistance.Text.ToDouble(); } }

        /// <summary>
        /// 第一道墙梁的高度
        /// </summary>
        public double LevelHeight { get { return txtLevelHeight.Text.ToDouble(); } }

        /// <summary>
        /// 墙梁起端、终端外伸
        /// </summary>
        public double LeftSpace { get { return txtLeftSpace.Text.ToDouble(); } }
        public double RightSpace { get { return txtRightSpace.Text.ToDouble(); } }

        /// <summary>
        /// 每跨拉条数
        /// </summary>
        public int Count { get { return (int)txtCount.Text.ToDouble(); } }

        /// <summary>
        /// 拉条直径
        /// </summary>
        public double Diameter { get { return txtDiameter.Text.ToDouble(); } }

        /// <summary>
        /// 墙梁截面朝向
        /// </summary>
        public LevelTagDir Dir
        {
            get
            {
                switch (cboDir.SelectedIndex)
                {
                    case 1: return LevelTagDir.下;
                    case 2: return LevelTagDir.Left;
                    case 3: return LevelTagDir.Right;
                    default: return LevelTagDir.上;
                }
            }
        }

        /// <summary>
        /// 柱顶设墙梁
        /// </summary>
        public bool IsTopBeam { get { return chkTopBeam.Checked; } }

        /// <summary>
        /// 底部、顶部斜拉条
        /// </summary>
        public bool BBaseLt { get { return chkBaseLt.Checked; } }
        public bool BTopLt { get { return chkTopLt.Checked; } }

        /// <summary>
        /// 底部、顶部撑杆
        /// </summary>
        public bool BBaseCg { get { return chkBaseCg.Checked; } }
        public bool BTopCg { get { return chkTopCg.Checked; } }

        /// <summary>
        /// 布置方式：0 点取轴线，1 点取两根柱
        /// </summary>
        public int CreateStyle { get { return rdoGrid.Checked ? 0 : 1; } }

        protected override void InitializeData()
        {
            base.InitializeData();
            object[] steels = new object[] { "冷弯薄壁卷边槽钢", "冷弯薄壁卷边Z型钢", "冷弯薄壁斜卷边Z型钢", "冷弯薄壁槽钢" };
            cboSteelName.Items.AddRange(steels);
            cboSteelName.SelectedIndex = 0;
            cboCgName.Items.AddRange(steels);
            cboCgName.SelectedIndex = 0;
            cboDir.Items.AddRange(new object[] { "上", "下", "左", "右" });
            cboDir.SelectedIndex = 0;
            LoadFormData();
            ExecuteCommand(() => new WallBeamCreate(formWrapper, this).Create());
        }

        private NumericTextBox AddNumber(string name, string text, string value, int left, int top)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(left, top + 3), Name = "lbl" + name, Text = text });
            NumericTextBox box = new NumericTextBox { Location = new Point(left + 88, top), Name = "txt" + name, Size = new Size(80, 21), Text = value };
            this.Controls.Add(box);
            return box;
        }

        private ComboBoxEx AddCombo(string name, string text, int left, int top)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(left, top + 3), Name = "lbl" + name, Text = text });
            ComboBoxEx box = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(left + 88, top), Name = "cbo" + name, Size = new Size(130, 20) };
            this.Controls.Add(box);
            return box;
        }

        private TextBox AddText(string name, string text, string value, int left, int top)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(left, top + 3), Name = "lbl" + name, Text = text });
            TextBox box = new TextBox { Location = new Point(left + 88, top), Name = "txt" + name, Size = new Size(130, 21), Text = value };
            this.Controls.Add(box);
            return box;
        }

        private CheckBox AddCheck(string name, string text, bool value, int left, int top)
        {
            CheckBox box = new CheckBox { AutoSize = true, Checked = value, Location = new Point(left, top), Name = "chk" + name, Text = text };
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cboSteelName = AddCombo("SteelName", "墙梁型钢", 12, 12);
            this.txtSteelNo = AddText("SteelNo", "墙梁型号", "100X50X20X2.5", 12, 40);
            this.cboCgName = AddCombo("CgName", "撑杆型钢", 12, 68);
            this.txtCgNo = AddText("CgNo", "撑杆型号", "80X40X15X2.0", 12, 96);
            this.cboDir = AddCombo("Dir", "截面朝向", 12, 124);
            this.txtDistance = AddNumber("Distance", "墙梁间距(mm)", "1500", 250, 12);
            this.txtLevelHeight = AddNumber("LevelHeight", "首道高度(mm)", "500", 250, 40);
            this.txtLeftSpace = AddNumber("LeftSpace", "起端外伸(mm)", "0", 250, 68);
            this.txtRightSpace = AddNumber("RightSpace", "终端外伸(mm)", "0", 250, 96);
            this.txtCount = AddNumber("Count", "每跨拉条数", "1", 250, 124);
            this.txtDiameter = AddNumber("Diameter", "拉条直径(mm)", "120", 250, 152);
            this.chkTopBeam = AddCheck("TopBeam", "柱顶墙梁", true, 12, 156);
            this.chkBaseLt = AddCheck("BaseLt", "底部斜拉条", false, 12, 180);
            this.chkTopLt = AddCheck("TopLt", "顶部斜拉条", false, 100, 180);
            this.chkBaseCg = AddCheck("BaseCg", "底部撑杆", false, 12, 204);
            this.chkTopCg = AddCheck("TopCg", "顶部撑杆", false, 100, 204);
            this.rdoGrid = new RadioButton { AutoSize = true, Checked = true, Location = new Point(250, 184), Name = "rdoGrid", Text = "点取轴线" };
            this.rdoColumn = new RadioButton { AutoSize = true, Location = new Point(338, 184), Name = "rdoColumn", Text = "点取两柱" };
            this.Controls.Add(this.rdoGrid);
            this.Controls.Add(this.rdoColumn);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(432, 232);
            this.Name = "WallBeamForm";
            this.Text = "墙梁";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

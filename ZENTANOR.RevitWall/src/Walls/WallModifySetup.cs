using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 墙属性修改：类型、底部与顶部标高及偏移（毫米）、是否结构墙、混凝土强度等级，
    /// 初值取自所选的第一道墙（WallModifySetupBus）。顶部标高的最后一项为“未连接”。
    /// </summary>
    public class WallModifySetup : ModelessForm
    {
        private WallModifySetupBus bus;
        private ComboBox cboType;
        private ComboBox cboBaseLevel;
        private ComboBox cboTopLevel;
        private NumericTextBox txtBaseOffset;
        private NumericTextBox txtTopOffset;
        private CheckBox chkStru;
        private TextBox txtHard;
        private Button btnOK;
        private Button btnCancel;

        public WallModifySetup(WallModifySetupBus bus)
        {
            this.bus = bus;
            InitializeComponent();
            AutoConfigForm();
        }

        public WallType CurWallType { get { return cboType.GetTagItemT<WallType>(); } }
        public int BaseLevelIndex { get { return cboBaseLevel.SelectedIndex; } }
        public int TopLevelIndex { get { return cboTopLevel.SelectedIndex; } }
        public double BaseOffSet { get { return txtBaseOffset.Text.ToDouble(); } }
        public double TopOffSet { get { return txtTopOffset.Text.ToDouble(); } }
        public bool WallStru { get { return chkStru.Checked; } }
        public string Hard { get { return txtHard.Text.Trim(); } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cboType.LoadItemsT(wrapper.Doc.FilterElements<WallType>().OrderBy(t => t.Name));
            cboType.SelectItemByValue(bus.wallName);
            LoadLevel(cboTopLevel, cboBaseLevel);
            cboTopLevel.Items.Add(new KeyValueEntity("0", "未连接"));
            cboBaseLevel.SelectItemBykey(bus.baseLevel.Key);
            cboTopLevel.SelectItemBykey(bus.topLevel.Key);
            if (cboTopLevel.SelectedIndex < 0)
            {
                cboTopLevel.SelectedIndex = cboTopLevel.Items.Count - 1;
            }
            txtBaseOffset.Text = bus.baseOffSet.ToString();
            txtTopOffset.Text = bus.topOffSet.ToString();
            chkStru.Checked = bus.wallSign;
            txtHard.Text = bus.hard;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private T Row<T>(T control, string name, string text, int top) where T : Control
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(12, top + 3), Name = "lbl" + name, Text = text });
            control.Location = new Point(100, top);
            control.Name = name;
            control.Size = new Size(170, 21);
            Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cboType = Row(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cboType", "墙类型", 12);
            this.cboBaseLevel = Row(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cboBaseLevel", "底部标高", 40);
            this.txtBaseOffset = Row(new NumericTextBox(), "txtBaseOffset", "底部偏移(mm)", 68);
            this.cboTopLevel = Row(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cboTopLevel", "顶部标高", 96);
            this.txtTopOffset = Row(new NumericTextBox(), "txtTopOffset", "顶部偏移(mm)", 124);
            this.txtHard = Row(new TextBox(), "txtHard", "混凝土等级", 152);
            this.chkStru = new CheckBox { AutoSize = true, Location = new Point(12, 182), Name = "chkStru", Text = "结构墙" };
            this.btnOK = new Button { Location = new Point(114, 208), Name = "btnOK", Size = new Size(75, 23), Text = "确定" };
            this.btnCancel = new Button { Location = new Point(195, 208), Name = "btnCancel", Size = new Size(75, 23), Text = "取消" };
            this.btnOK.Click += this.btnOK_Click;
            this.btnCancel.Click += this.btnCancel_Click;
            this.Controls.AddRange(new Control[] { this.chkStru, this.btnOK, this.btnCancel });
            this.ClientSize = new Size(284, 243);
            this.Name = "WallModifySetup";
            this.Text = "墙修改";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

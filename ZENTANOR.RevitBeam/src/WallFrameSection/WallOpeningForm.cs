using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    /// <summary>
    /// 门、窗洞口对话框的共同部分：洞边柱和过梁的型钢与型号，洞口的高、宽和位置（毫米）。居中时
    /// 洞口在两柱中间，否则距第一根柱 Distance。对话框打开后即反复框选柱开洞，直到取消。
    /// </summary>
    public abstract class WallOpeningForm : ModelessForm
    {
        protected Label lblSteelType;
        protected ComboBoxEx cboSteelType;
        protected Label lblSteelNo;
        protected TextBox txtSteelNo;
        protected Button btnSteelNo;
        protected Label lblHeight;
        protected NumericTextBox txtHeight;
        protected Label lblWidth;
        protected NumericTextBox txtWidth;
        protected Label lblDistance;
        protected NumericTextBox txtDistance;
        protected CheckBox chkCenter;

        protected WallOpeningForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 门边柱和过梁的型钢
        /// </summary>
        public string SteelTypeName
        {
            get { return cboSteelType.Text; }
        }

        /// <summary>
        /// 型钢型号
        /// </summary>
        public string SteelNo
        {
            get { return txtSteelNo.Text; }
        }

        /// <summary>
        /// 洞口高度（毫米）
        /// </summary>
        public double Height1
        {
            get { return txtHeight.Text.ToDouble(); }
        }

        /// <summary>
        /// 洞口宽度（毫米）
        /// </summary>
        public double Width1
        {
            get { return txtWidth.Text.ToDouble(); }
        }

        /// <summary>
        /// 洞口距第一根柱的距离（毫米）
        /// </summary>
        public double Distance
        {
            get { return txtDistance.Text.ToDouble(); }
        }

        /// <summary>
        /// 洞口居中
        /// </summary>
        public bool IsCneter
        {
            get { return chkCenter.Checked; }
        }

        /// <summary>
        /// 型号选择时的构件类型
        /// </summary>
        protected abstract StandardSteelType SteelType { get; }

        protected override void InitializeData()
        {
            base.InitializeData();
            cboSteelType.Items.AddRange(new object[] { "冷弯薄壁卷边槽钢", "冷弯薄壁槽钢", "热轧普通槽钢", "热轧普通工字钢", "冷弯薄壁方钢管" });
            cboSteelType.SelectedIndex = 0;
            LoadFormData();
            ExecuteCommand(Create);
        }

        /// <summary>
        /// 框选柱并开一次洞
        /// </summary>
        protected abstract Autodesk.Revit.UI.Result Create();

        private void btnSteelNo_Click(object sender, EventArgs e)
        {
            StandrdSteelDatailForm steelForm = new StandrdSteelDatailForm(SteelType, SteelNo);
            steelForm.SteelTypeName = SteelTypeName;
            if (steelForm.ShowDialog() == DialogResult.OK)
            {
                cboSteelType.Text = steelForm.SteelTypeName;
                txtSteelNo.Text = steelForm.SteelModelNo;
            }
        }

        private void chkCenter_CheckedChanged(object sender, EventArgs e)
        {
            // A centred opening needs no distance.
            txtDistance.Enabled = !chkCenter.Checked;
        }

        protected NumericTextBox AddRow(string name, string text, string value, ref Label label, int top)
        {
            label = new Label { AutoSize = true, Location = new Point(12, top + 3), Name = "lbl" + name, Text = text };
            NumericTextBox box = new NumericTextBox { Location = new Point(100, top), Name = "txt" + name, Size = new Size(120, 21), Text = value };
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblSteelType = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblSteelType", Text = "型    钢" };
            this.cboSteelType = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Name = "cboSteelType", Size = new Size(150, 20) };
            this.lblSteelNo = new Label { AutoSize = true, Location = new Point(12, 43), Name = "lblSteelNo", Text = "型    号" };
            this.txtSteelNo = new TextBox { Location = new Point(100, 40), Name = "txtSteelNo", Size = new Size(120, 21), Text = "100X50X20X2.5" };
            this.btnSteelNo = new Button { Location = new Point(224, 39), Name = "btnSteelNo", Size = new Size(26, 23), Text = "..." };
            this.btnSteelNo.Click += new EventHandler(this.btnSteelNo_Click);
            this.Controls.AddRange(new Control[] { lblSteelType, cboSteelType, lblSteelNo, txtSteelNo, btnSteelNo });
            this.txtHeight = AddRow("Height", "洞口高度(mm)", "2400", ref lblHeight, 68);
            this.txtWidth = AddRow("Width", "洞口宽度(mm)", "1800", ref lblWidth, 96);
            this.txtDistance = AddRow("Distance", "距柱距离(mm)", "0", ref lblDistance, 124);
            this.chkCenter = new CheckBox { AutoSize = true, Checked = true, Location = new Point(100, 152), Name = "chkCenter", Text = "洞口居中" };
            this.chkCenter.CheckedChanged += new EventHandler(this.chkCenter_CheckedChanged);
            this.txtDistance.Enabled = false;
            this.Controls.Add(this.chkCenter);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(262, 180);
            this.Name = "WallOpeningForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

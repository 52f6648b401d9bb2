using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.AsistCommand.HelperClass;

namespace ZENTANOR.AsistCommand.Forms
{
    /// <summary>
    /// 构件混凝土等级设置：选择方式与混凝土等级。窗体打开后即开始选择构件（HardModifyClass），
    /// 每次选择后继续，取消选择时关闭。
    /// </summary>
    public class SectionSelectForm : ModelessForm
    {
        private RadioButton rdoOneByOne;
        private RadioButton rdoMore;
        private RadioButton rdoRectangle;
        private ComboBox cmbHard;

        public SectionSelectForm()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        private void InitializeComponent()
        {
            this.rdoOneByOne = new RadioButton { Name = "rdoOneByOne", Text = "点选", Location = new Point(12, 12), Size = new Size(55, 20), Checked = true };
            this.rdoMore = new RadioButton { Name = "rdoMore", Text = "多选", Location = new Point(72, 12), Size = new Size(55, 20) };
            this.rdoRectangle = new RadioButton { Name = "rdoRectangle", Text = "框选", Location = new Point(132, 12), Size = new Size(55, 20) };
            Label lblHard = new Label { Text = "混凝土等级", Location = new Point(12, 45), AutoSize = true };
            this.cmbHard = new ComboBox { Name = "cmbHard", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 41), Size = new Size(100, 20) };
            this.cmbHard.Items.AddRange(new object[] { "C15", "C20", "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60", "C65", "C70", "C75", "C80" });
            this.cmbHard.SelectedItem = "C30";
            this.ClientSize = new Size(210, 80);
            this.Controls.AddRange(new Control[] { rdoOneByOne, rdoMore, rdoRectangle, lblHard, cmbHard });
            this.Name = "SectionSelectForm";
            this.Text = "构件混凝土等级设置";
        }

        /// <summary>
        /// 选择方式
        /// </summary>
        public CreateStyles createType
        {
            get
            {
                if (rdoMore.Checked) return CreateStyles.More;
                if (rdoRectangle.Checked) return CreateStyles.Rectangle;
                return CreateStyles.OneByOne;
            }
        }

        /// <summary>
        /// 混凝土等级
        /// </summary>
        public string Hard
        {
            get { return cmbHard.Text; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ExecuteCommand(() => new HardModifyClass(wrapper, this).Execute());
        }
    }

    /// <summary>
    /// 构件混凝土等级设置窗体（ZentanorModifyHard 打开的名称）
    /// </summary>
    public class ConcreteSelectForm : SectionSelectForm
    {
    }
}

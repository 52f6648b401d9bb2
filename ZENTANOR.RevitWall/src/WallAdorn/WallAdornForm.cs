/*
 * Collects wall finish-strip parameters in a modeless dialog with two modes, chosen by the
 * constructor value: 1 sets up a dado (墙裙), and any other value sets up a plinth (勒脚). On load it
 * fills the lists and defaults. It then hands ExecuteCommand a delegate that builds a
 * WallAdornCreate from the wrapper, this form and the mode value, so that operation can read the
 * user's choices through the read-only properties.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitWall.Properties;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitWall.WallAdorn
{
    public partial class WallAdornForm : ModelessForm
    {
        /// <summary>
        /// Mode flag read by LoadData and passed to WallAdornCreate; it is set after
        /// InitializeComponent and AutoConfigForm, before OnLoad runs.
        /// </summary>
        private int value;

        public WallAdornForm(int value)
        {
            InitializeComponent();
            AutoConfigForm();
            this.value = value;
        }

        public string MaterialName
        {
            // The list is DropDownList style, so any selection is one of the items LoadData added,
            // and LoadData sets an index before the command runs.
            get { return cmbMaterial.SelectedItem.ToString(); }
        }
        public double WallHeight
        {
            get { return cmbHeight.Text.Trim().ToDouble(); }
        }
        public double Thick
        {
            get { return cmbThick.Text.ToDouble(); }
        }

        public CreateStyles CreateType
        {
            get
            {
                if (radArea.Checked)
                {
                    return CreateStyles.Area;
                }
                else
                {
                    return CreateStyles.Single;
                }
            }
        }

        /// <summary>
        /// The double-sided button, or no selection, also falls through to Exterior; read Side to
        /// tell the double-sided case apart.
        /// </summary>
        public WallSide Wallside
        {
            get
            {
                if (radInterior.Checked)
                {
                    return WallSide.Interior;
                }
                else if (radExterior.Checked)
                {
                    return WallSide.Exterior;
                }
                else
                {
                    return WallSide.Exterior;
                }
            }
        }

        /// <summary>
        /// 墙的内外侧
        /// </summary>
        public int Side
        {
            // Encodes the layout as 0 for exterior, 1 for interior and 2 for double-sided or
            // nothing checked.
            get
            {
                if (radExterior.Checked) return 0;
                else if (radInterior.Checked) return 1;
                else return 2;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Only the creation-style buttons get handlers, so changing the wall side does not
            // re-run the command.
            radPoint.CheckedChanged += Radio_CheckedChanged;
            radArea.CheckedChanged += Radio_CheckedChanged;
            LoadData();
            ExecuteCommand(() =>
            {
                var oper = new WallAdornCreate(wrapper, this, value);
                return oper.Execute();
            });
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            radPoint.Checked = true;
            var heights = new string[] { "700", "800", "900", "1000", "1100", "1200", "1300", "1400", "1500" };
            var Thicks = new string[] { "20", "25", "28", "30", "40", "50", "60" };
            var Materials = new string[] { "水泥砂浆", "面砖", "大理石", "花岗石", "水磨石" };
            var type = this.value;

            //value 值为1,表示墙裙 否则 勒脚
            if (type == 1)
            {
                //墙裙
                Text = "墙裙参数设定";
                groupPicture.Text = "墙裙简图";
                radInterior.Checked = true;

                Materials = new string[] { "油漆", "水泥砂浆", "面砖", "胶合板", "石膏板", "塑料板" };
            }
            else
            {
                //勒脚
                Text = "勒脚参数设定";
                groupPicture.Text = "勒脚简图";
                radExterior.Checked = true;
            }

            cmbHeight.Items.AddRange(heights);
            cmbThick.Items.AddRange(Thicks);
            // Example of the material default set below: mode 0 picks index 1, 面砖, from the plinth
            // list; mode 1 picks index 3, 胶合板, from the dado list.
            cmbMaterial.Items.AddRange(Materials);
            //未选中时厚度初始化为30,高度初始化为800
            if (cmbThick.SelectedIndex == -1) cmbThick.SelectedText = "30";
            if (cmbHeight.SelectedIndex == -1) cmbHeight.SelectedText = "800";
            //value 为0时默认选中第二个材料,否则选中第四个材料
            cmbMaterial.SelectedIndex = value == 0 ? 1 : 3;
        }
        /// <summary>
        /// 选中单选按钮时重新执行命令
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            var radio = sender as RadioButton;
            // CheckedChanged fires on both the button being cleared and the one being set, so
            // checking Checked re-runs the command once per switch.
            if (radio.Checked)
            {
                this.AnewExecute();
            }
        }
    }
}

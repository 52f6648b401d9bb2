/*
 * Collects brace layout settings through a form and exposes them as read-only properties that
 * callers can read once the buttons have set DialogResult. On load, the form fills its two
 * drop-down lists and tries LoadFormData. Only if that fails does it apply fixed defaults. Each
 * property converts control state on every read: list indexes become 1-based numbers, text boxes
 * are parsed to doubles, and the radio choice maps to a CreateStyles value.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FormworkBuild.Res;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public partial class BraceCreate : ModelessForm
    {
        public BraceCreate()
        {
            InitializeComponent();
            AutoConfigForm();
        }
        /// <summary>
        /// 获取布置类型
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                // Only the area option yields TongDao; single-board, or neither option checked,
                // falls through to ALLSingle.
                if (rdoArea.Checked == true)
                    return CreateStyles.TongDao;            
                return CreateStyles.ALLSingle;            
            }
        }
        /// <summary>
        /// 获取起始背楞
        /// </summary>
        public int StartBeiLeng
        {
            get
            {
                // Converts the 0-based index to a 1-based number, so the first item gives 1 and
                // the third gives 3; with no selection, -1 becomes 0.
                return (int)drpStartSpace.SelectedIndex + 1;
            }
        }
        /// <summary>
        /// 获取布置方式
        /// </summary>
        public int LayWay
        {
            get
            {
                // Uses the same 1-based mapping as StartBeiLeng: the first layout item gives 1 and
                // the second gives 2.
                return (int)drpLay.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// 获取上支撑高度
        /// </summary>
        public double ShelfHeight1
        {
            get
            {
                // Parsed from Text on every read, so the value follows whatever the box currently
                // holds.
                return StringExt.ToDouble( ntbHeight1.Text);
            }
        }

        /// <summary>
        /// 获取下支撑高度
        /// </summary>
        public double ShelfHeight2
        {
            get
            {
                return StringExt.ToDouble(ntbHeight2.Text);
            }
        }

        public double SeatSpace
        {
            get
            {
                return StringExt.ToDouble(ntbSeatSpace.Text);
            }
        }

        private void BraceCreate_Load(object sender, EventArgs e)
        {
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Image = PartImage.BRACE;
            drpStartSpace.DropDownStyle = ComboBoxStyle.DropDownList;
            // Items are appended in the order that the 1-based StartBeiLeng numbering depends on.
            drpStartSpace.Items.Add("第一道背楞");
            drpStartSpace.Items.Add("第二道背楞");
            drpStartSpace.Items.Add("第三道背楞");
            drpLay.DropDownStyle = ComboBoxStyle.DropDownList;
            drpLay.Items.Add("连续布置");
            drpLay.Items.Add("隔一布一");

            // The defaults below apply only when LoadFormData reports failure, so loaded values
            // take priority.
            bool success = LoadFormData();
            if (!success)
            {
                ntbHeight1.Text = "2000";
                ntbHeight2.Text = "300";
                ntbSeatSpace.Text = "800";
                drpStartSpace.SelectedIndex = 0;
                drpLay.SelectedIndex = 0;
                rdoSingle.Checked = true;
            }
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

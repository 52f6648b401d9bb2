/*
 * Form collecting corner-board settings. Two independent radio groups pick the board model
 * (standard or custom sides) and the layout style (area, wall corner, template), and two numeric
 * boxes hold the side lengths. The getters read the controls directly. On load, saved data is
 * restored, or defaults are applied when there is none.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public partial class CornerBoardCreate : ModelessForm
    {
        public CornerBoardCreate()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        /// <summary>
        /// 获取布置类型
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                // Falls through to AlongLine when rdoLine is checked and also when no layout
                // button is checked.
                if (rdoArea.Checked) return CreateStyles.Area;
                else if (rdoSingle.Checked) return CreateStyles.Single;
                else return CreateStyles.AlongLine;
            }
        }

        /// <summary>
        /// 获取角模类型
        /// </summary>
        public int BoardModel
        {
            get
            {
                // Returns 1 for standard boards and 2 otherwise, including when neither button is
                // checked.
                if (rdoStand.Checked) return 1;
                else return 2;
            }
        }

        /// <summary>
        /// 获取角模边长1
        /// </summary>
        public double SideLength1
        {
            get { return ntbSide1.Text.ToDouble(); }
        }

        /// <summary>
        /// 获取角模边长2
        /// </summary>
        public double SideLength2
        {
            get { return ntbSide2.Text.ToDouble(); }
        }

        private void CornerBoardCreate_Load(object sender, EventArgs e)
        {
            bool hasData = base.LoadFormData();
            // Without saved data the form starts with custom sides of 450 by 450, placed by area.
            if (!hasData)
            {
                rdoCustom.Checked = true;
                ntbSide1.Text = "450";
                ntbSide2.Text = "450";
                rdoArea.Checked = true;
            }

        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}

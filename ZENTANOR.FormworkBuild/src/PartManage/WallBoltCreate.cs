/*
 * Dialog that collects a wall-bolt layout, a bolt type from a one-item list and a single-panel or
 * area mode exposed through CreateType; Confirm and Cancel only set DialogResult.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.PartManage
{
    public partial class WallBoltCreate : ModelessForm
    {
        public WallBoltCreate()
        {
            InitializeComponent();

            this.AutoConfigForm();
        }
        public CreateStyles CreateType
        {
            get 
            {
                if (this.rdoArea.Checked)
                {
                    return CreateStyles.Area;
                }
                else
                {
                    return CreateStyles.Single;
                }
            }
        }

        private void WallBoltCreate_Load(object sender, EventArgs e)
        {
            this.drpType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drpType.Items.Add("通丝型穿墙螺栓");
            // When no saved form state is restored, the form falls back to the first bolt type and
            // single-panel mode, so CreateType returns Single by default.
            var isLoad = LoadFormData();
            if (!isLoad)
            {
                this.drpType.SelectedIndex = 0;
                rdoSingle.Checked = true;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

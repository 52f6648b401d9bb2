/*
 * Collects tie-bar section settings in a modeless form and, once loaded, runs TieBarManage.Create
 * with the form itself as the settings source. OnLoad fills the fixed combos and then the
 * steel-type combo, whose text change fills the section combo. Only after those steps does Create
 * read TieBarSteelType and SectionType, so the binders must run before the command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBeam.Properties;
using ZENTANOR.RevitBeam.Underprop;


namespace ZENTANOR.RevitBeam.Underprop
{
    public partial class TieBarForm : ModelessForm
    {
        public string TieBarSteelType
        {
            get
            {
                // Starts from the tube name so that an index of -1, or anything other than 0 or 1,
                // falls back to the first category. These strings, not the combo's displayed text,
                // are what SectionDefinition.ToEnum receives in TieBarManage.
                string t = "冷弯焊接薄壁圆钢管";
                switch (cmbSteelType.SelectedIndex)
                {
                    case 0:
                        t = "冷弯焊接薄壁圆钢管";
                        break;
                    case 1:
                        t = "热轧等边角钢组合";
                        break;
                    default:
                        break;
                }
                return t;
            }
        }

        public string SectionType
        {
            get
            {
                // Needs a selected item, which BoundSection sets; with none, SelectedItem is null
                // and ToString throws.
                return cmbSectionParam.SelectedItem.ToString();
            }
        }

        public string SteelType
        {
            get
            {
                return cmbSteelParam.SelectedItem.ToString();
            }
        }

        public double Distance
        {
            get
            {
                // Parses the chosen text with the current culture; the listed values are whole
                // numbers, so "120" gives 120.0.
                return Convert.ToDouble(cmbDistance.SelectedItem.ToString());
            }
        }

        public TieBarForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData runs first, including the Create command, so the combos already hold items
            // and a selection when LoadFormData is called.
            InitData();
            LoadFormData();
        }

        protected virtual void InitData()
        {
            BoundSteel();
            BoundDistance();
            BoundSteelType();
            ExecuteCommand(() =>
            {
                TieBarManage m = new TieBarManage(wrapper, this);
                return m.Create();
            });
        }

        void BoundSteelType()
        {
            string[] sections = { "钢管", "等边角钢" };
            this.cmbSteelType.Items.AddRange(sections);
            // Setting the index changes the combo's text, which raises cmbSteelType_TextChanged
            // and so fills cmbSectionParam with the tube sizes before Create runs.
            cmbSteelType.SelectedIndex = 0;
            this.picPlanView.Image = Resources.XG;//示意图
        }

        void BoundDistance()
        {
            string[] sections = { "120", "180", "210", "260" };
            this.cmbDistance.Items.AddRange(sections);
            cmbDistance.SelectedIndex = 0;
        }

        void BoundSteel()
        {
            string[] sections = { "Q235", "Q345", "Q390", "Q420" };
            this.cmbSteelParam.Items.AddRange(sections);
            cmbSteelParam.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces the section list for category 0 (tubes) or 1 (angle pairs) and preselects a
        /// default by exact text: for 0, "108X3.0" is found at index 2; for 1, "2L70x5" at index 0.
        /// Clearing first keeps the other category's sizes out of the list.
        /// </summary>
        void BoundSection(int styleType)
        {
            string[] s1 = { "60X2.0", "89X2.5", "108X3.0", "114X3.0", "127X3.0", "133X3.5" };//管子
            string[] s2 = { "2L70x5", "2L90x6", "2L100x6" };
            int ind = 0;
            this.cmbSectionParam.Items.Clear();
            switch (styleType)
            {
                case 0:
                    this.cmbSectionParam.Items.AddRange(s1);
                    ind = (cmbSectionParam.FindStringExact("108X3.0"));
                    break;
                case 1:
                    this.cmbSectionParam.Items.AddRange(s2);
                    ind = (cmbSectionParam.FindStringExact("2L70x5"));
                    break;
                default:
                    break;
            }
            cmbSectionParam.SelectedIndex = ind;
        }

        private void cmbSteelType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbSteelType_TextChanged(object sender, EventArgs e)
        {
            // The steel-type combo holds two items, so the index passed on is 0 or 1; while
            // nothing is selected the tube list is loaded.
            if (cmbSteelType.SelectedIndex != -1)
                BoundSection(cmbSteelType.SelectedIndex);
            else
                BoundSection(0);
        }
    }
}

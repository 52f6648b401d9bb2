/*
 * Fills the bracing form's combo boxes with fixed choice lists and default values, then lets saved
 * form data from the base class override those defaults before ExecuteCommand runs. InitData
 * drives the order: initial builds the lists and applies defaults, LoadFormData is tried, and
 * defaults are reapplied only when it returns false. Changing the family name rebuilds the section
 * list, so each family shows its own sections.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.RevitBeam.Underprop
{
    public partial class UnderpropForm :BaseUnderpropForm
    {
        public UnderpropForm(System.IntPtr handle)
        {
            this.handle = handle;
            InitializeComponent();
            // Link is created here so the connection-plate button can open it as a modal dialog at
            // any time after construction.
            Link = new LinkForm();
            this.AutoConfigForm();
        }

        #region 初始化数据

        protected override void InitData()
        {
            initial();

            // A false result means no saved values were applied, so the defaults are set again.
            if (!base.LoadFormData())
            {
                setDefaultValue();
            }

            ExecuteCommand();
        }

        private void setDefaultValue()
        {
            cboGangCai.Text = "Q235";
            cboLength.Text = "120";
            cboThickness.Text = "10";
            cboCenterLength.Text = "25";

            cboALength.Text = "350";
            cboBLength.Text = "400";
            cboCLength.Text = "80";
            cboDLength.Text = "95";
            cboELength.Text = "115";
            
            // Setting the family index is meant to change its text and run
            // txtFamilyName_TextChanged, which fills cboSection; without that, cboSection would be
            // empty and the next line would throw.
            txtFamilyName.SelectedIndex = 0;
            cboSection.SelectedIndex = 0;
        }
        private void initial()
        {
            string[] _gangcai = new string[] { "Q235", "Q345", "Q390", "Q420" };
            cboGangCai.Items.Clear();
            cboGangCai.Items.AddRange(_gangcai);

            string[] _name = new string[] { "热轧等边角钢组合", "热轧不等边角钢短边组合", "热轧不等边角钢长边组合" };
            txtFamilyName.Items.AddRange(_name);
            // The handler is attached before setDefaultValue runs at the end of this method, so
            // the section list exists when the default section is chosen.
            txtFamilyName.TextChanged += new EventHandler(txtFamilyName_TextChanged);


            object[] _length = new object[] { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 250 };
            cboLength.Items.Clear();
            cboLength.Items.AddRange(_length);

            object[] _t = new object[] { 6, 8, 10};
            cboThickness.Items.Clear();
            cboThickness.Items.AddRange(_t);

            object[] _center = new object[] {15, 20, 25, 30, 35, 40 };
            cboCenterLength.Items.Clear();
            cboCenterLength.Items.AddRange(_center);


            object[] _down = new object[] { 150, 200,250,300, 350,400, 500,600 };
            object[] _left = new object[] {80, 100, 180 };
            object[] _updown = new object[] { 100, 105, 110, 115, 120, 125, 130, 135, 140, 145, 150, 155 };

            cboALength.Items.Clear();
            cboALength.Items.AddRange(_down);
            cboBLength.Items.Clear();
            cboBLength.Items.AddRange(_down);

            cboCLength.Items.Clear();
            cboCLength.Items.AddRange(_left);

            cboDLength.Items.Clear();
            cboDLength.Items.AddRange(_updown);
            cboELength.Items.Clear();
            cboELength.Items.AddRange(_updown);


            setDefaultValue();
        }

        private void txtFamilyName_TextChanged(object sender, EventArgs e)
        {
            if (cboSection.Items != null)
                cboSection.Items.Clear();

            // Only the equal-leg family has its own list; both unequal-leg families share the
            // second list.
            if (txtFamilyName.Text.Equals("热轧等边角钢组合"))
            {
                string[] _section = new string[] { "2L80x5", "2L90x6", "2L100x6", "2L125x8", "更多.." };
                cboSection.Items.AddRange(_section);
            }
            else
            {
                string[] _section = new string[] { "2L75x50x6", "2L80x50x6", "2L90x56x6","更多.." };
                cboSection.Items.AddRange(_section);
            }

            // After every rebuild the first section is selected, so the section box is not left
            // empty.
            cboSection.SelectedIndex = 0;
        }
        private void btnLJParam_Click(object sender, EventArgs e)
        {
            Link.ShowDialog();
        }
        #endregion
    }
}

/*
 * Drives the upper-column bracing dialog built on BaseUnderpropForm. It fills the combo boxes with
 * preset choices, loads saved values or applies defaults, and picks the connection-plate dialog
 * and preview picture that match the X or chevron brace. Switching brace type rebuilds the lists
 * and the link dialog, re-executes, and resets every field to its default. Both F and the link
 * dialog's size take their lengths through DoubleExtend.ConvertToAPI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Underprop {
    public partial class TopUnderpropForm : BaseUnderpropForm {
        public TopUnderpropForm(IntPtr handle) {
            InitializeComponent();
            this.handle = handle;
            AutoConfigForm();
        }

        /// <summary>
        /// Order matters: lists are filled before saved data or defaults go in, and Link and the
        /// image must exist before ExecuteCommand runs. changeLink gets false because
        /// ExecuteCommand follows anyway.
        /// </summary>
        protected override void InitData() {
            initial();
            if (!LoadFormData()) {
                setDefaultValue();
            }
            changeLink(false);
            changeImage();
            ExecuteCommand();
        }

        public bool IsX {
            get { return rdoX.Checked; }
        }

        public string PlaneSection {
            get { return cboPlaneSection.Text; }
        }
        
        /// <summary>
        /// Text that cannot be parsed leaves the result at 0, and that 0 is still passed through
        /// ConvertToAPI; "110" becomes 110 before conversion.
        /// </summary>
        public double F {
            get {
                double result = 0;
                double.TryParse(cboFLength.Text,out result);
                return DoubleExtend.ConvertToAPI(result);
            }
        }

        /// <summary>
        /// Width, centre piece and d depend on the brace type: chevron gives 120, 15 and 184, while
        /// X gives 140, 30 and 240. SelectedIndex 0 needs txtFamilyName to hold items, which
        /// initial adds.
        /// </summary>
        private void setDefaultValue() {
            cboGangCai.Text = "Q235";
            cboThickness.Text = "10";
            cboALength.Text = "150";
            cboBLength.Text = "150";
            cboCLength.Text = "180";
            cboELength.Text = "95";
            cboFLength.Text = "110";
            cboSection.Text = "2L63x5";
            cboPlaneSection.Text = "2L70x5";
            if (rdoPeopel.Checked) {
                cboLength.Text = "120";
                cboCenterLength.Text = "15";
                cboDLength.Text = "184";
            }
            else {
                cboDLength.Text = "240";
                cboLength.Text = "140";
                cboCenterLength.Text = "30";
            }
            txtFamilyName.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the lists for the X-brace layout, and b shares the a list. The chevron branch
        /// binds arrays to cboLength and cboDLength, so their DataSource is cleared first, because
        /// Items cannot be changed while a DataSource is set.
        /// </summary>
        private void initial() {
            var steelGrade = new[] {"Q235", "Q345", "Q390", "Q420"};
            cboGangCai.DataSource = steelGrade;
            var lstFamily = new[] {"热轧等边角钢组合"};
            txtFamilyName.Items.Clear();
            txtFamilyName.Items.AddRange(lstFamily);
            //截面
            var lstSection = new[] {"2L63x5", "2L75x5", "2L90x6", "更多.."};
            cboSection.Items.Clear();
            cboSection.Items.AddRange(lstSection);
            //平面截面
            var lstPlaneSection = new[] {"2L70x5", "2L90x6", "2L110x7", "更多.."};
            cboPlaneSection.Items.Clear();
            cboPlaneSection.Items.AddRange(lstPlaneSection);
            //宽度值
            object[] boradWidth = { 136, 138, 140, 142, 148, 164, 170, 175, 177, 183, 193 }; 
            cboLength.DataSource = null;
            cboLength.Items.Clear();
            cboLength.Items.AddRange(boradWidth);
            //厚度值
            object[] broadThickness = {6, 8, 10};
            cboThickness.Items.Clear();
            cboThickness.Items.AddRange(broadThickness);
            //中片值
            object[] broadCenter = {15, 20, 25, 30, 35, 40};
            cboCenterLength.Items.Clear();
            cboCenterLength.Items.AddRange(broadCenter);

            object[] dicAValues = {150, 160, 180, 200, 250, 300};
            object[] dicCValues = {80, 100, 180};
            object[] dicDValues = {210, 215, 220, 225, 230, 240, 270, 285, 300, 315};
            object[] dicEValues = {90, 95, 100, 105, 110, 115, 120, 125, 130, 135, 140};
            object[] dicFValues = {110};

            //***给尺寸框赋值(先清空再赋值)***
            cboALength.Items.Clear();
            cboALength.Items.AddRange(dicAValues);
            cboBLength.Items.Clear();
            cboBLength.Items.AddRange(dicAValues);
            cboCLength.Items.Clear();
            cboCLength.Items.AddRange(dicCValues);
            cboDLength.DataSource = null;
            cboDLength.Items.Clear();
            cboDLength.Items.AddRange(dicDValues);
            cboELength.Items.Clear();
            cboELength.Items.AddRange(dicEValues);
            cboFLength.Items.Clear();
            cboFLength.Items.AddRange(dicFValues);

        }

        private void changeLink(bool isNewExecute) {
            if (rdoX.Checked) {
                // For an X brace, the link dialog gets 50 converted to API units plus F and
                // Length; a chevron brace uses a fixed 190 with no conversion.
                Link = new LinkForm(DoubleExtend.ConvertToAPI(50d) + F + Length);
            }
            else {
                Link = new TopLinkForm(190d);
            }
            // InitData passes false because it calls ExecuteCommand itself right after.
            if (isNewExecute) AnewExecute();
        }

        private void changeImage() {
            if(rdoX.Checked)
                picImg.Image = Properties.Resources.topColumnZCX;
            else  picImg.Image = Properties.Resources.topColumnZCP;
        }

        /// <summary>
        /// The link dialog is rebuilt from the current values before it is shown, so changes made
        /// since the last toggle are picked up.
        /// </summary>
        private void btnLJParam_Click(object sender, EventArgs e) {
            changeLink(false);
            Link.ShowDialog();
        }

        /// <summary>
        /// Both radio buttons are wired to this handler, so it runs for each button whose checked
        /// state changes, and one switch can run it twice.
        /// </summary>
        private void rdoX_CheckedChanged(object sender, EventArgs e) {
            changeLink(true);
            changeImage();
            // Chevron lists bind arrays as DataSource for width and d, which replaces their Items.
            // The X branch goes back through initial, which clears those bindings.
            if (rdoPeopel.Checked) {
                string[] lstPlaneSection = { "2L63x5", "2L70x5", "2L90x6", "更多.." };
                cboPlaneSection.Items.Clear();
                cboPlaneSection.Items.AddRange(lstPlaneSection);

                int[] dicAValues = { 120, 136, 138, 140, 142, 148 };
                cboLength.DataSource = dicAValues;

                int[] dicCValues = { 120, 122, 130, 145, 147, 160, 178, 182, 184, 190, 202, 213, 228 };
                cboDLength.DataSource = dicCValues;
            }
            else {
                initial();
            }
            // Defaults are applied after the lists are rebuilt, so any value typed before the
            // toggle is overwritten.
            setDefaultValue();
        }

        /// <summary>
        /// A change of plane section reuses the section-change handler from the base form.
        /// </summary>
        private void cboPlaneSection_TextChanged(object sender, EventArgs e) {
            cboSection_TextChanged(sender, e);
        }


    }
}

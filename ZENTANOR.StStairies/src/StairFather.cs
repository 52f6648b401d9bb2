/*
 * Backs a modeless stair-parameter dialog whose controls feed a chain of change handlers that keep
 * derived fields current. The tread angle comes from riser height and tread width, and the middle
 * landing length comes from the stair-room length. The total height comes from a virtual
 * GetTotalHigh, and a family path and preview image come from the stair type, floor position and
 * ChildType. Typed properties read each control through GetTextValue, which falls back to a
 * default on bad input. The isInit flag keeps the preview from loading until the constructor has
 * primed every derived field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
namespace ZENTANOR.StStairies
{
    public partial class StairFather : ModelessForm
    {
        public StairFather()
        {
            InitializeComponent();
            // Each handler is called once with null arguments so the visibility and derived fields
            // are filled in. While isInit is still true, chkFirst_CheckedChanged returns at once,
            // so no family image is loaded here.
            cboStairType_SelectedIndexChanged(null, null);
            cboTBwidth_TextChanged(null, null);
            cboTDltjLen_TextChanged(null, null);
            cmbBaseLevel_TextChanged(null, null);
            isInit = false;
        }
        /// <summary>
        /// The getter is private and is read only when the family path is built.
        /// </summary>
        public string ChildType { private get; set; }
        public string FamilyFilePath { get; private set; }
        public string m_FamilyFilePath;
        void cboStairType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The platform-length row shows for B, C or D types. A single combo is used for B and
            // C, the low/high pair for D, and everything is hidden for "AT型楼梯". The preview is
            // then reloaded.
            labelPTB.Visible = cboStairType.Text.IndexOf('B') > -1 || cboStairType.Text.IndexOf('C') > -1 ||
                               cboStairType.Text.IndexOf('D') > -1;
            cboPTBlen.Visible = labelPTB.Visible && cboStairType.Text.IndexOf('D') < 0;
            labelPTBLower.Visible = labelPTB.Visible && !cboPTBlen.Visible;
            labelPTBhigh.Visible = labelPTBLower.Visible;
            cboPTBlenLower.Visible = labelPTBLower.Visible;
            cboPTBlenHigh.Visible = labelPTBLower.Visible;
            chkFirst_CheckedChanged(null, null);

        }
        void cboTBwidth_TextChanged(object sender, EventArgs e)
        {
            // Rounds to 3 places. For riser 150 and tread 300, Atan2 gives about 0.4636 rad before
            // ToAngle converts it.
            cboTDangle.Text = Math.Round(Math.Atan2(TBhigh, TBwidth).ToAngle(), 3).ToString();
            // Tread width also feeds the middle landing length, so that length is recomputed too.
            cboTDltjLen_TextChanged(null, null);
        }
        protected virtual void cboTDltjLen_TextChanged(object sender, EventArgs e)
        {
            // With the defaults, 10 treads × 300 + 1200 = 4200, and 8000 − 4200 gives 3800. The
            // result goes negative when the run is longer than the room.
            double total = TBtbSingle * TBwidth + PTBlowerLen;
            double layerLength = TDltjLen;
            var v = layerLength - total;
            cboPTBmiddleLen.Text = v.ToString();

        }
        protected virtual double GetTotalHigh()
        {
            // Returns 0 here; a subclass overrides it to supply the value shown as total height.
            return 0;
        }

        private bool isInit = true;
        void cmbBaseLevel_TextChanged(object sender, EventArgs e)
        {
            // The level and offset controls all route here. Writing the text raises
            // cboTDhigh_TextChanged.
            cboTDhigh.Text = GetTotalHigh().ToString();
        }
        public double TopOffset
        {
            get
            {
                return txtTopOffset.Text.ToDouble();
            }
        }
        public double BaseOffset
        {
            get
            {
                return txtBaseOffset.Text.ToDouble();
            }
        }

        public string StairType
        {
            get
            {
                // Keeps the first two characters, so "AT型楼梯" becomes "AT", which is used in the
                // family path.
                return cboStairType.Text.Substring(0, 2);
            }
        }

        public string Position
        {
            get
            {
                // The middle floor is the default; first or top replaces it when that radio is
                // checked.
                string str = "中间层";
                if (chkFirst.Checked)
                {
                    str = "首层";
                }
                if (chkLast.Checked)
                {
                    str = "顶层";
                }
                return str;
            }
        }
        public double TBwidth
        {
            get
            {
                return GetTextValue(cboTBwidth, 300, 10);
            }
        }
        public double TBhigh
        {
            get
            {
                // No fallback is applied, unlike the GetTextValue properties.
                return cboTBhigh.Text.ToDouble();
            }
        }
        public double TBtbSingle
        {
            get
            {
                int i = 8;
                try
                {
                    i = cboTBtbSingle.Text.ToInt();
                }
                catch
                {
                    i = 8;
                    // Resetting the text raises cboTBtbSingle_TextChanged again from inside this
                    // getter.
                    cboTBtbSingle.Text = "8";
                }

                // Any count below 2, including 0 or a negative number, falls back to 8.
                if (i < 2)
                {
                    i = 8;
                    cboTBtbSingle.Text = "8";
                }
                return i;
            }
        }
        public double TDltjLen
        {
            get
            {
                return GetTextValue(cboTDltjLen, 8000, 100);
            }
        }
        public double TDtjWidth
        {
            get
            {
                return GetTextValue(cboTDtjWidth, 200, 20);
            }
        }
        public double TDltWidth
        {
            get
            {
                return GetTextValue(cboTDltWidth, 200, 20);
            }
        }
        public double TDtbThick
        {
            get
            {
                return GetTextValue(cboTDtbThick, 200, 20);
            }
        }
        public double TDhigh
        {
            get
            {
                return cboTDhigh.Text.ToDouble();
            }
        }
        public double PTBlen
        {
            get
            {
                return GetTextValue(cboPTBlen, 500, 20);
            }
        }
        public double PTBlenLower
        {
            get
            {
                return GetTextValue(cboPTBlenLower, 500, 20);
            }
        }
        public double PTBlenHigh
        {
            get
            {
                return GetTextValue(cboPTBlenHigh, 500, 20);
            }
        }
        public double PTBlowerThick
        {
            get
            {
                return GetTextValue(cboPTBlowerThick, 200, 10);
            }
        }
        public double PTBlowerLen
        {
            get
            {

                return GetTextValue(cboPTBlowerLen, 1200, 0);
            }
        }
        public double PTBmiddleThick
        {
            get
            {
                return GetTextValue(cboPTBmiddleThick, 200, 10);
            }
        }
        public double PTBmiddleLen
        {
            get
            {
                return GetTextValue(cboPTBmiddleLen, 1200, 0);
            }
        }
        public double PTBhighThick
        {
            get
            {
                return GetTextValue(cboPTBhighThick, 200, 10);
            }
        }
        public double PTBhighLen
        {
            get
            {
                return GetTextValue(cboPTBhighLen, 1200, 0);
            }
        }
        public double TLfloorWidth
        {
            get
            {
                return GetTextValue(cboTLfloorWidth, 300, 30);
            }
        }
        public double TLfloorHigh
        {
            get
            {
                return GetTextValue(cboTLfloorHigh, 500, 50);
            }
        }
        public double TLmiddleWidth
        {
            get
            {
                return GetTextValue(cboTLmiddleWidth, 300, 30);
            }
        }
        public double TLmiddleHigh
        {
            get
            {
                return GetTextValue(cboTLmiddleHigh, 500, 50);
            }
        }
        /// <summary>
        /// If the text fails to parse or is below minValue, the default is written back into the
        /// combo and returned. For example, "abc" or "5" with min 10 both give the default. The
        /// write-back fires that combo's TextChanged, so reading a property can re-enter handlers.
        /// </summary>
        protected double GetTextValue(ComboBoxEx cbo, double defaultValue, double minValue)
        {
            double d = defaultValue;
            try
            {
                d = cbo.Text.ToDouble();
            }
            catch
            {
                d = defaultValue;
                cbo.Text = defaultValue.ToString();
            }
            if (d < minValue)
            {
                d = defaultValue;
                cbo.Text = defaultValue.ToString();
            }
            return d;
        }
        /// <summary>
        /// Raised whenever the total height text or the single-run tread count changes; it does
        /// nothing here.
        /// </summary>
        protected virtual void cboTDhigh_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Both the total-height hook and the landing length depend on the tread count.
        /// </summary>
        void cboTBtbSingle_TextChanged(object sender, EventArgs e)
        {
            cboTDhigh_TextChanged(null, null);
            cboTDltjLen_TextChanged(null, null);
        }
        /// <summary>
        /// Each radio raises CheckedChanged when it is unchecked and when it is checked, so one
        /// switch rebuilds the path twice.
        /// </summary>
        private void chkFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (isInit)
                return;
            // For type "AT" and the first floor, this gives
            // ZentanorFamily\板式楼梯\AT楼梯\AT{ChildType}\AT{ChildType}-首层.rfa.
            string relaFamilyPath = string.Format("ZentanorFamily\\板式楼梯\\{0}楼梯\\{0}{2}\\{0}{2}-{1}.rfa",
                StairType, Position, ChildType);
            FamilyFilePath = Path.Combine(AppBaseInfo.AppRunPath, relaFamilyPath);
            string imgPath = FamilyExtend.GetFamilyImage(wrapper.Doc, FamilyFilePath);
            // The image is replaced only when a non-empty image path comes back; otherwise the
            // previous image stays.
            if (imgPath.Length > 0)
                picPlanView.Image = Image.FromFile(imgPath);
        }
    }
}

/*
 * Runs a dialog that edits backing and through-wall hole settings for one Revit FamilyInstance.
 * The constructor reads the template's height, two side lengths and dimension affixes into text
 * boxes, and OnLoad's Initial restores stored spacing data from ElementDataStorage. The controls
 * are the only state: public properties and the Get*Space methods parse them for the caller, and
 * several of those getters write a reformatted list back into their box. Each spacing box keeps
 * its total (height or side length) in Tag, and Refurbish shows what is left of that total in the
 * matching lbl label. The OK button runs CheckValues and then CheckIsChange before setting
 * DialogResult.OK.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Drawing;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using static ZENTANOR.FormworkBuild.BaseSetUp.BaseData;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 角背楞设置窗体
    /// </summary>
    public partial class JiaoBeilengInfoForm : ModelessForm
    {
        /// <summary>
        /// Stays null when the id does not resolve to a FamilyInstance; Initial, CheckIsChange and
        /// InitialZMType then have no stored data or sizes to work from.
        /// </summary>
        private FamilyInstance m_Element = null;
        /// <summary>
        /// True switches the form into edit mode: size boxes, the type combo, the dimension fields
        /// and chkIsAll become usable, and CheckValues also validates the sizes.
        /// </summary>
        private bool IsEdit = false;

        /// <summary>
        /// Positions in this list are cast to EZmType in GetZmType, and InitialZMType selects by
        /// EZmType value, so the order must match the enum's numeric values.
        /// </summary>
        private List<string> m_ZmValue = new List<string>() { "两侧子口", "左侧子口", "右侧子口", "两侧平口" };

        public JiaoBeilengInfoForm(ElementId _id, bool isEdit = false)
        {
            InitializeComponent();
            IsEdit = isEdit;
            // Setting the three sizes below raises the text boxes' TextChanged handlers, which
            // already fill the Tag totals and the remainder labels before OnLoad.
            FamilyInstance fi = wrapper.Doc.GetElementT<FamilyInstance>(_id);
            if (fi != null)
            {
                m_Element = fi;
                TempletHeight = BeilengCommon.GetTemplateHeight(fi);
                TempletWidth1 = BeilengCommon.GetJiaoTemplateWidth1(fi);
                TempletWidth2 = BeilengCommon.GetJiaoTemplateWidth2(fi);
                txtDimPrefix.Text = BeilengCommon.GetTemplateDimPre(fi);
                txtDimSuffix.Text = BeilengCommon.GetTemplateDimSuff(fi);
                // The width handlers also rebuild this text; it is set again here after all sizes
                // are known, so both widths are in place.
                txtDimension.Text = txtWidth1.Text + "x" + txtWidth2.Text;
            }
        }

        /// <summary>
        /// The numeric text boxes are the single store for the sizes; the private setter writes
        /// text and the getter parses it again on every read.
        /// </summary>
        public double TempletWidth1
        {
            get { return txtWidth1.Text.ToDouble(); }
            private set { txtWidth1.Text = value.ToString(); }
        }

        public double TempletWidth2
        {
            get { return txtWidth2.Text.ToDouble(); }
            private set { txtWidth2.Text = value.ToString(); }
        }

        public double TempletHeight
        {
            get { return txtHeight.Text.ToDouble(); }
            private set { txtHeight.Text = value.ToString(); }
        }

        /// <summary>
        /// Parsed from the combo text on each read, so a value typed into the editable combo counts
        /// as well as one picked from the list.
        /// </summary>
        public int HoleCount1
        {
            get { return cboHoleCount1.Text.ToInt(); }
        }

        public int HoleCount2
        {
            get { return cboHoleCount2.Text.ToInt(); }
        }

        public bool IsEqualSpace
        {
            get { return rdoEqual.Checked; }
        }

        public bool IsAll
        {
            get { return chkIsAll.Checked; }
        }

        public string ZmTypeString
        {
            get { return cboZmType.Text; }
        }

        public string TempletDimPrefix { get { return txtDimPrefix.Text; } }

        public string TempletDimSuffix { get { return txtDimSuffix.Text; } }

        /// <summary>
        /// The getter builds the full label from the affix boxes, e.g. prefix "J", widths 200 and
        /// 300, empty suffix gives "J200x300"; the setter only changes the displayed box, which
        /// shows the widths without affixes.
        /// </summary>
        public string TempletDimension
        {
            get { return TempletDimPrefix + txtWidth1.Text + "x" + txtWidth2.Text + TempletDimSuffix; }
            set { txtDimension.Text = value; }
        }

        /// <summary>
        /// Uses the typed horizontal spacings, or when none parse, splits side 1 into HoleCount1 +
        /// 1 equal gaps; e.g. width 600 with 2 holes gives 200, 200, 200, and 0 holes gives one gap
        /// of 600.
        /// </summary>
        public List<double> GetHoleSpace1()
        {
            List<double> spaces = BeilengCommon.GetTxtSpace(txtHoleSpace1.Text);
            if (spaces == null || spaces.Count == 0)
            {
                spaces = new List<double>();
                double space = TempletWidth1 / (HoleCount1 + 1);

                // The loop runs HoleCount1 + 1 times, one entry per gap, so the number of entries
                // is one more than the hole count.
                for (int i = 0; i <= HoleCount1; i++)
                {
                    spaces.Add(space);
                }
            }
            // The resulting list is written back into the box, so a blank box shows the generated
            // defaults after this call and later text comparisons see this form.
            txtHoleSpace1.Text = BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(spaces));
            return spaces;
        }

        /// <summary>
        /// Same scheme as GetHoleSpace1 for side 2, using TempletWidth2 and HoleCount2.
        /// </summary>
        public List<double> GetHoleSpace2()
        {
            List<double> spaces = BeilengCommon.GetTxtSpace(txtHoleSpace2.Text);
            if (spaces == null || spaces.Count == 0)
            {
                spaces = new List<double>();
                double space = TempletWidth2 / (HoleCount2 + 1);

                for (int i = 0; i <= HoleCount2; i++)
                {
                    spaces.Add(space);
                }
            }
            txtHoleSpace2.Text = BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(spaces));
            return spaces;
        }

        /// <summary>
        /// Vertical spacings get no default; an empty parse is returned as is and CheckHole reports
        /// it.
        /// </summary>
        public List<double> GetHeightSpace1()
        {
            List<double> spaces = BeilengCommon.GetTxtSpace(txtHeightSpace1.Text);
            txtHeightSpace1.Text = BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(spaces));
            return spaces;
        }

        public List<double> GetHeightSpace2()
        {
            List<double> spaces = BeilengCommon.GetTxtSpace(txtHeightSpace2.Text);
            txtHeightSpace2.Text = BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(spaces));
            return spaces;
        }

        /// <summary>
        /// Returns the backing spacings for the selected mode. In equal mode a single value is
        /// repeated as many whole times as it fits the height; in every other case the parsed list
        /// is kept and reformatted into the unequal box.
        /// </summary>
        public List<double> GetSpace()
        {
            if (!grpShu.Enabled) return new List<double>();
            string spaceText = txtEqualSpace.Text;
            if (rdoNotEqual.Checked) spaceText = txtNotEqualSpace.Text;
            List<double> spaces = BeilengCommon.GetTxtSpace(spaceText);
            if (rdoEqual.Checked && spaces.Count == 1)
            {
                double dou = spaces[0];
                // Whole count of the spacing in the height: with height 1000 and spacing 300, 1000
                // % 300 = 100, (1000 - 100) / 300 = 3, so three entries of 300.
                int dNum = Convert.ToInt32((TempletHeight - TempletHeight % dou) / dou);
                // When the spacing is larger than the height the count is 0 and the single typed
                // value is returned unchanged.
                if (dNum > 0)
                {
                    spaces.Clear();
                    for (int i = 0; i < dNum; i++)
                    {
                        spaces.Add(dou);
                    }
                }
            }
            else
            {
                txtNotEqualSpace.Text = BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(spaces));
            }
            return spaces;
        }

        /// <summary>
        /// 返回子口类型
        /// </summary>
        /// <returns></returns>
        public EZmType GetZmType()
        {
            return GetZmType(cboZmType.Text);
        }
        /// <summary>
        /// Initial has to run after the constructor, since it relies on the sizes and m_Element set
        /// there.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Initial();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Keeps the height total in the Tag of every box measured against the height, then
        /// recomputes their remainder labels.
        /// </summary>
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            txtNotEqualSpace.Tag = TempletHeight;
            txtHeightSpace1.Tag = TempletHeight;
            txtHeightSpace2.Tag = TempletHeight;
            Refurbish(txtNotEqualSpace);
            Refurbish(txtHeightSpace1);
            Refurbish(txtHeightSpace2);
        }
        /// <summary>
        /// Side 1 changes affect only the side 1 horizontal hole spacing and the displayed
        /// dimension.
        /// </summary>
        private void txtWidth1_TextChanged(object sender, EventArgs e)
        {
            txtHoleSpace1.Tag = TempletWidth1;
            txtDimension.Text = txtWidth1.Text + "x" + txtWidth2.Text;
            Refurbish(txtHoleSpace1);
        }
        private void txtWidth2_TextChanged(object sender, EventArgs e)
        {
            txtHoleSpace2.Tag = TempletWidth2;
            txtDimension.Text = txtWidth1.Text + "x" + txtWidth2.Text;
            Refurbish(txtHoleSpace2);
        }
        private void rdoEqual_CheckedChanged(object sender, EventArgs e)
        {
            InitialShuSpace();
        }
        /// <summary>
        /// Shared by the unequal backing box and all four hole spacing boxes; the sender tells
        /// Refurbish which label to update.
        /// </summary>
        private void txtNotEqualSpace_TextChanged(object sender, EventArgs e)
        {
            Refurbish(sender);
        }
        /// <summary>
        /// Finds the label by swapping the "txt" prefix of the box name for "lbl", e.g.
        /// txtHoleSpace1 to lblHoleSpace1; boxes without a Tag total, such as txtEqualSpace, are
        /// skipped.
        /// </summary>
        private void Refurbish(object sender)
        {
            TextBox txt = sender as TextBox;
            if (txt != null && txt.Tag != null)
            {
                // Tag holds a boxed double, so it is read back through its string form.
                double sum = txt.Tag.ToString().ToDouble();
                Control[] cols = Controls.Find("lbl" + txt.Name.Substring(3), true);
                if (cols != null && cols.Length > 0)
                {
                    Refurbish(cols[0], sum, BeilengCommon.GetTxtSpace(txt.Text));
                }
            }
        }

        /// <summary>
        /// Subtracts each spacing from the total and shows the remainder; e.g. total 1000 with
        /// spacings 300, 300, 400 shows 0, while 300, 300 shows 400.
        /// </summary>
        public void Refurbish(Control col, double sum, List<double> value)
        {
            string expression = sum.ToString();
            foreach (double dou in value)
            {
                sum = sum - dou;
                expression = expression + " - " + dou;
            }
            expression = sum.ToString();
            col.Text = expression;
        }
        /// <summary>
        /// Handles both hole count combos and picks the side by control name; an empty, zero or
        /// negative count disables that side's horizontal and vertical spacing boxes.
        /// </summary>
        private void cboHoleCount1_TextChanged(object sender, EventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            if (cbo != null)
            {
                if (string.IsNullOrEmpty(cbo.Text) || cbo.Text.ToInt() <= 0)
                {
                    if (cbo.Name.Equals("cboHoleCount1"))
                    {
                        txtHoleSpace1.Enabled = false;
                        txtHeightSpace1.Enabled = false;
                    }
                    else
                    {
                        txtHoleSpace2.Enabled = false;
                        txtHeightSpace2.Enabled = false;
                    }
                }
                else
                {
                    if (cbo.Name.Equals("cboHoleCount1"))
                    {
                        txtHoleSpace1.Enabled = true;
                        txtHeightSpace1.Enabled = true;
                    }
                    else
                    {
                        txtHoleSpace2.Enabled = true;
                        txtHeightSpace2.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// The designer also gives this button DialogResult.Cancel and makes it the form's
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Validation comes first because CheckValues rewrites the spacing boxes through the
        /// Get*Space methods, and CheckIsChange then compares that text with the stored data.
        /// </summary>
        private void btnSure_Click(object sender, EventArgs e)
        {
            if (CheckValues())
            {
                if (CheckIsChange())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// When any size is not positive only the message is shown, so Tags, labels, combos and
        /// edit-mode visibility stay as the designer left them.
        /// </summary>
        public void Initial()
        {
            if (TempletWidth1 > 0 && TempletWidth2 > 0 && TempletHeight > 0)
            {
                // These Tags give Refurbish the totals: height for the backing and vertical boxes,
                // each side length for its horizontal box.
                txtNotEqualSpace.Tag = TempletHeight;
                txtHeightSpace1.Tag = TempletHeight;
                txtHeightSpace2.Tag = TempletHeight;
                lblNotEqualSpace.Text = TempletHeight.ToString();
                lblHeightSpace1.Text = TempletHeight.ToString();
                lblHeightSpace2.Text = TempletHeight.ToString();
                txtHoleSpace1.Tag = TempletWidth1;
                lblHoleSpace1.Text = TempletWidth1.ToString();
                txtHoleSpace2.Tag = TempletWidth2;
                lblHoleSpace2.Text = TempletWidth2.ToString();
                cboMaterial.SelectedIndex = 0;

                // In generate mode the type combo, chkIsAll and dimension fields are hidden and
                // the sizes stay read-only; edit mode shows and enables them.
                chkIsAll.Visible = lblZm.Visible = cboZmType.Visible = IsEdit;
                InitialZMType();
                txtHeight.Enabled = cboZmType.Enabled = txtWidth1.Enabled = txtWidth2.Enabled = IsEdit;

                txtDimension.Visible = lblDimension.Visible = txtDimPrefix.Enabled = txtDimSuffix.Enabled = txtDimPrefix.Visible = txtDimSuffix.Visible = IsEdit;
                if (IsEdit)
                {
                    Text = "角模编辑";
                    txtHeight.Size = new System.Drawing.Size(53, 21);
                }
                IList<string> vales = null;
                // A stored backing spacing list marks an element that already has saved settings;
                // without it the else branch fills defaults.
                if (m_Element != null) vales = ElementDataStorage.GetElementData<IList<string>>(m_Element, DataEnum.角背楞背楞间距);
                if (vales != null)
                {
                    bool val = ElementDataStorage.GetElementData<bool>(m_Element, DataEnum.角背楞等背楞间距);
                    // Setting both radios raises rdoEqual_CheckedChanged when the state changes;
                    // InitialShuSpace is still called below to cover the case where it does not.
                    rdoEqual.Checked = val;
                    rdoNotEqual.Checked = !val;
                    if (vales.Count > 0)
                    {
                        if (val)
                        {
                            // In equal mode only the first stored value is used as the single
                            // spacing.
                            txtEqualSpace.Text = vales[0];
                        }
                        else
                        {
                            txtNotEqualSpace.Text = BeilengCommon.SpaceToString(vales);
                        }
                    }
                    InitialShuSpace();
                    int holeCount = ElementDataStorage.GetElementData<int>(m_Element, DataEnum.角背楞边1孔数);
                    // Setting the count text raises cboHoleCount1_TextChanged, which enables or
                    // disables side 1's spacing boxes before their text is restored.
                    cboHoleCount1.Text = holeCount.ToString();
                    vales = ElementDataStorage.GetElementData<IList<string>>(m_Element, DataEnum.角背楞边1穿墙孔横间距);
                    if (vales != null) txtHoleSpace1.Text = BeilengCommon.SpaceToString(vales);
                    vales = ElementDataStorage.GetElementData<IList<string>>(m_Element, DataEnum.角背楞边1穿墙孔纵间距);
                    if (vales != null) txtHeightSpace1.Text = BeilengCommon.SpaceToString(vales);
                    holeCount = ElementDataStorage.GetElementData<int>(m_Element, DataEnum.角背楞边2孔数);
                    cboHoleCount2.Text = holeCount.ToString();
                    vales = ElementDataStorage.GetElementData<IList<string>>(m_Element, DataEnum.角背楞边2穿墙孔横间距);
                    if (vales != null) txtHoleSpace2.Text = BeilengCommon.SpaceToString(vales);
                    vales = ElementDataStorage.GetElementData<IList<string>>(m_Element, DataEnum.角背楞边2穿墙孔纵间距);
                    if (vales != null) txtHeightSpace2.Text = BeilengCommon.SpaceToString(vales);
                }
                else
                {
                    InitialShuSpace();
                    // New settings start with one hole per side and blank spacings, so
                    // GetHoleSpace1/2 later fill equal horizontal gaps.
                    cboHoleCount1.Text = "1";
                    txtHoleSpace1.Text = "";
                    txtHeightSpace1.Text = "";
                    cboHoleCount2.Text = "1";
                    txtHoleSpace2.Text = "";
                    txtHeightSpace2.Text = "";
                }
            }
            else
            {
                MessageShow.Show("所选角模规格尺寸不正确");
            }
        }
        /// <summary>
        /// Shows either the single equal spacing box or the unequal list box with its remainder
        /// label; both sit at the same position in the group.
        /// </summary>
        private void InitialShuSpace()
        {
            txtEqualSpace.Visible = rdoEqual.Checked;
            txtNotEqualSpace.Visible = !rdoEqual.Checked;
            lblNotEqualSpace.Visible = !rdoEqual.Checked;
        }
        #region
        /// <summary>
        /// Only edit mode without chkIsAll is checked; otherwise the change is always accepted.
        /// </summary>
        private bool CheckIsChange()
        {
            if (IsEdit && !IsAll)
            {
                string dim = TempletDimension;
                // When the dimension label or height differs from the element's current values,
                // the form is compared against the first existing template with the new label;
                // otherwise against the element itself.
                if (!dim.Equals(BeilengCommon.GetJiaoTemplateDim(m_Element)) || !TempletHeight.IsEqual(BeilengCommon.GetTemplateHeight(m_Element)))
                {
                    List<FamilyInstance> instances = BeilengCommon.GetAllJiaoTemplateByDim(wrapper.Doc, dim);
                    if (instances != null && instances.Count > 0)
                    {
                        if (IsChange(instances[0]))
                        {
                            MessageShow.Show("项目中已存在相同标注模板\r\n为避免重复,请修改该模板标注");
                            return false;
                        }
                    }
                }
                else
                {
                    if (IsChange(m_Element))
                    {
                        MessageShow.Show("项目中已存在相同标注模板\r\n为避免重复,请修改该模板标注");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Compares the form with the data stored on fi and returns true at the first difference:
        /// equal flag, backing spacings, then each side's hole count, horizontal and vertical
        /// spacings.
        /// </summary>
        private bool IsChange(FamilyInstance fi)
        {
            bool isEqual = ElementDataStorage.GetElementData<bool>(fi, DataEnum.角背楞等背楞间距);
            if (!IsEqualSpace.Equals(isEqual)) return true;
            IList<string> vales = ElementDataStorage.GetElementData<IList<string>>(fi, DataEnum.角背楞背楞间距);
            // A missing or empty stored list skips that comparison instead of counting as a
            // difference.
            if (vales != null && vales.Count > 0)
            {
                if (isEqual)
                {
                    // Plain string comparison, so "300" and "300.0" would count as different.
                    if (!txtEqualSpace.Text.Equals(vales[0])) return true;
                }
                else
                {
                    if (!txtNotEqualSpace.Text.Equals(BeilengCommon.SpaceToString(vales))) return true;
                }
            }

            int holeCount = ElementDataStorage.GetElementData<int>(fi, DataEnum.角背楞边1孔数);
            if (!HoleCount1.Equals(holeCount)) return true;
            vales = ElementDataStorage.GetElementData<IList<string>>(fi, DataEnum.角背楞边1穿墙孔横间距);
            if (vales != null)
            {
                if (!txtHoleSpace1.Text.Equals(BeilengCommon.SpaceToString(vales))) return true;
            }
            vales = ElementDataStorage.GetElementData<IList<string>>(fi, DataEnum.角背楞边1穿墙孔纵间距);
            if (vales != null)
            {
                if (!txtHeightSpace1.Text.Equals(BeilengCommon.SpaceToString(vales))) return true;
            }
            holeCount = ElementDataStorage.GetElementData<int>(fi, DataEnum.角背楞边2孔数);
            if (!HoleCount2.Equals(holeCount)) return true;
            vales = ElementDataStorage.GetElementData<IList<string>>(fi, DataEnum.角背楞边2穿墙孔横间距);
            if (vales != null)
            {
                if (!txtHoleSpace2.Text.Equals(BeilengCommon.SpaceToString(vales))) return true;
            }
            vales = ElementDataStorage.GetElementData<IList<string>>(fi, DataEnum.角背楞边2穿墙孔纵间距);
            if (vales != null)
            {
                if (!txtHeightSpace2.Text.Equals(BeilengCommon.SpaceToString(vales))) return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false after showing a message and focusing the offending box; checks run in
        /// order and the first failure stops them.
        /// </summary>
        private bool CheckValues()
        {
            if (IsEdit)
            {
                if (IsNullOrZero(txtHeight, "角膜高度")) return false;
                if (IsNullOrZero(txtWidth1, "边长1")) return false;
                if (IsNullOrZero(txtWidth2, "边长2")) return false;
            }
            if (IsEqualSpace)
            {
                if (IsNullOrZero(txtEqualSpace, "背楞间距")) return false;
                // Equal spacing must be strictly below the height: with height 1000, 1000 is
                // rejected and 999 passes.
                if (txtEqualSpace.Text.ToDouble() >= TempletHeight)
                {
                    MessageShow.Show("背楞间距在等距情况下,必须小于角膜高度");
                    txtEqualSpace.Focus();
                    return false;
                }
            }
            else
            {
                if (IsNull(txtNotEqualSpace, "背楞间距")) return false;
                // GetSpace also rewrites the unequal box in its reformatted form here.
                List<double> spaces = GetSpace();

                // The sum has to match the height exactly in both directions; e.g. height 1000
                // with 300, 300, 400 passes, while 300, 300 is reported as smaller.
                double sum = spaces.Sum();
                if (sum > TempletHeight)
                {
                    MessageShow.Show("间距值之和大于高度值:" + TempletHeight);
                    txtNotEqualSpace.Focus();
                    return false;
                }
                else if (sum < TempletHeight)
                {
                    MessageShow.Show("间距值之和小于高度值:" + TempletHeight);
                    txtNotEqualSpace.Focus();
                    return false;
                }
            }

            // Arguments are evaluated before CheckHole runs, so both sides' hole boxes are
            // rewritten even when that side has no holes.
            if (!CheckHole(HoleCount1, txtHoleSpace1, GetHoleSpace1(), txtHeightSpace1, GetHeightSpace1())) return false;
            if (!CheckHole(HoleCount2, txtHoleSpace2, GetHoleSpace2(), txtHeightSpace2, GetHeightSpace2())) return false;
            return true;
        }

        /// <summary>
        /// Checks one side only when it has holes: horizontal spacings, if typed, need at least
        /// count entries and no value above BData.HoleMaxSpLength; vertical spacings are required
        /// and must add up to the height.
        /// </summary>
        private bool CheckHole(int count, Control holeSpace, List<double> space, Control heightSpace, List<double> hSpaces)
        {
            if (count > 0)
            {
                if (!string.IsNullOrEmpty(holeSpace.Text))
                {
                    List<double> hSpace = space;
                    if (hSpace.Count < count)
                    {
                        MessageShow.Show("横距个数必须大于等于孔数");
                        holeSpace.Focus();
                        return false;
                    }
                    double max = hSpace.Max();
                    if (max > BData.HoleMaxSpLength)
                    {
                        MessageShow.Show("间距最大值大于穿墙孔设定最大值:" + BData.HoleMaxSpLength);
                        holeSpace.Focus();
                        return false;
                    }
                }
                if (IsNull(heightSpace, "纵距")) return false;
                List<double> vSpace = hSpaces;
                if (vSpace.Count == 0)
                {
                    MessageShow.Show("纵距不能为空");
                    heightSpace.Focus();
                    return false;
                }
                // Exact double comparison with no tolerance; with height 1000, 200 and 800 pass
                // while 200 and 700 fail.
                if (!vSpace.Sum().Equals(TempletHeight))
                {
                    MessageShow.Show("纵距值之和必须等于高度值:" + TempletHeight);
                    heightSpace.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// True means invalid: empty text, or a value that parses to zero or less; either way the
        /// message names the field and focus moves to it.
        /// </summary>
        private bool IsNullOrZero(Control col, string name)
        {
            if (IsNull(col, name)) return true;
            if (col.Text.ToDouble() <= 0)
            {
                MessageShow.Show(name + "必须大于0");
                col.Focus();
                return true;
            }
            return false;
        }
        /// <summary>
        /// True means the control's text is null or empty; the message uses the given field name.
        /// </summary>
        private static bool IsNull(Control col, string name)
        {
            if (string.IsNullOrEmpty(col.Text))
            {
                MessageShow.Show(name + "不能为空");
                col.Focus();
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Fills the type list, then chooses from the element's left and right lengths: both
        /// positive gives All, only left gives Left, only right gives Right, and anything else
        /// gives None.
        /// </summary>
        private void InitialZMType()
        {
            cboZmType.Items.Clear();
            foreach (var item in m_ZmValue)
            {
                cboZmType.Items.Add(item);
            }
            if (m_Element != null)
            {
                double vLeft = BeilengCommon.GetLeftZMLength(m_Element);
                double vRight = BeilengCommon.GetRightZMLength(m_Element);
                if (vLeft > 0 && vRight > 0)
                {
                    // The selected index is the enum's numeric value, which depends on the order
                    // of m_ZmValue.
                    cboZmType.SelectedIndex = EZmType.All.GetHashCode();
                }
                else if (vLeft > 0 && vRight.IsEqual(0))
                {
                    cboZmType.SelectedIndex = EZmType.Left.GetHashCode();
                }
                else if (vLeft.IsEqual(0) && vRight > 0)
                {
                    cboZmType.SelectedIndex = EZmType.Right.GetHashCode();
                }
                else
                {
                    cboZmType.SelectedIndex = EZmType.None.GetHashCode();
                }
            }
        }
        /// <summary>
        /// Maps a list entry back to EZmType by its position; text not found in the list falls back
        /// to EZmType.All.
        /// </summary>
        private EZmType GetZmType(string txt)
        {
            EZmType type = EZmType.All;
            for (int i = 0; i < m_ZmValue.Count; i++)
            {
                if (m_ZmValue[i].Equals(txt))
                {
                    type = (EZmType)i;
                }
            }
            return type;
        }
    }
}

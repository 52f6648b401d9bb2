/*
 * Collects and validates the Beileng layout of one template family instance: template size and
 * dimension text, wall-hole count and spacing, Heng length and spacing, Shu spacing with a type
 * per position, and Xiao rows per position. The constructor fills the size and dimension boxes
 * from the element, and Initial, run from OnLoad, restores the element's stored Beileng data or
 * applies defaults. Text-change handlers cascade: Heng spacing rebuilds the Shu positions, Shu
 * spacing rebuilds the Xiao positions, and Xiao edits insert or replace rows in lvXiaoShow, with
 * each step redrawing the preview through SetImage. Refurbish keeps the remaining-length labels in
 * step, using each spacing box's Tag as the total. On OK, CheckValues and then CheckIsChange must
 * both pass before DialogResult becomes OK; the public properties and Get methods expose the
 * entered values.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 描述 : 背楞信息表单
    /// </summary>
    public partial class BeilengInfoForm : ModelessForm
    {

        #region 成员变量与属性
        /// <summary>
        /// 是否为编辑
        /// </summary>
        private bool IsEdit = false;

        /// <summary>
        /// 当前模板族实例
        /// </summary>
        private FamilyInstance m_Element;

        /// <summary>
        /// 竖背楞设置
        /// </summary>
        private Dictionary<string, string> m_ShuPostion;

        /// <summary>
        /// Prefix of each Shu position item that LinkageShu builds, followed by 1, 2, 3 and so on,
        /// one per Heng spacing entry.
        /// </summary>
        public string ShuPostionSubName = "竖肋";
        /// <summary>
        /// Prefix of each Xiao position item; GetXiaoPostions strips it from a row's position text
        /// to recover the position number.
        /// </summary>
        public string XiaoPostionSubName = "竖肋间距";

        /// <summary>
        /// 是否关联执行事件
        /// </summary>
        private bool isRunLinkage = true;
        #endregion

        #region 构造

        /// <summary>
        /// 描述 : 初始化构造函数
        /// </summary>
        /// <param name="_id">模板元素Id</param>
        /// <param name="isEdit">编辑</param>
        public BeilengInfoForm(ElementId _id, bool isEdit = false)
            : base()
        {
            // The controls and their event wiring must exist before the setters below run, because
            // those setters write into the text boxes.
            InitializeComponent();

            IsEdit = isEdit;
            // When no family instance is found, m_Element stays null and no size or dimension text
            // is filled in.
            FamilyInstance fi = wrapper.Doc.GetElementT<FamilyInstance>(_id);
            if (fi != null)
            {
                m_Element = fi;
                // Writing the sizes fires txtHeight_TextChanged and txtWidth_TextChanged, which
                // set the Tags used by the remaining-length labels and redraw the preview.
                TempletHeight = fi.GetTemplateHeight();
                TempletWidth = fi.GetTemplateWidth();
                txtDimPrefix.Text = fi.GetTemplateDimPre();
                txtDimSuffix.Text = fi.GetTemplateDimSuff();
                // The middle part of the dimension mirrors the width text; txtWidth_TextChanged
                // keeps it in step after this.
                txtDimension.Text = txtWidth.Text;
            }
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 描述 : 是否编辑所有规格模板
        /// </summary>
        public bool IsAll
        {
            // Only meaningful in edit mode, where chkIsAll is made visible; when true,
            // CheckIsChange skips its duplicate check.
            get { return chkIsAll.Checked; }
        }

        /// <summary>
        /// 描述 : 模板宽度
        /// </summary>
        public double TempletWidth
        {
            // Width is parsed from the box on every read, so it reflects any edit made to the box
            // in edit mode.
            get { return txtWidth.Text.ToDouble(); }
            private set { txtWidth.Text = value.ToString(); }
        }

        /// <summary>
        /// 描述 : 模板高度
        /// </summary>
        public double TempletHeight
        {
            get { return txtHeight.Text.ToDouble(); }
            private set { txtHeight.Text = value.ToString(); }
        }

        /// <summary>
        /// 描述 : 标注前缀
        /// </summary>
        public string TempletDimPrefix
        {
            get { return txtDimPrefix.Text; }
        }

        /// <summary>
        /// 描述 : 标注后缀
        /// </summary>
        public string TempletDimSuffix
        {
            get { return txtDimSuffix.Text; }
        }

        public string TempletDimension
        {
            // The full dimension text is prefix + middle + suffix, e.g. "A" + "600" + "B" gives
            // "A600B"; CheckIsChange compares this against the element's stored dimension.
            get { return txtDimPrefix.Text + txtDimension.Text + txtDimSuffix.Text; }
            set
            {
                // The setter replaces only the middle part; the prefix and suffix boxes are left
                // as they are.
                txtDimension.Text = value;
            }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int ImageWidth { get { return picImg.Width; } }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int ImageHeight { get { return picImg.Height; } }

        /// <summary>
        /// 描述 : 孔数量
        /// </summary>
        public int TxtHoleCount
        {
            get
            {
                string value = cboHoleCount.Text;
                int count = 0;
                // An empty hole-count box counts as zero holes, which makes CheckValues skip the
                // wall-hole checks.
                if (!string.IsNullOrEmpty(value))
                    count = value.ToInt();
                return count;
            }
        }

        /// <summary>
        /// 描述 : 获取孔间距列表
        /// </summary>
        public List<double> GetTxtHoleSpace()
        {
            List<double> spaceList = BeilengCommon.GetTxtSpace(txtHoleSpace.Text);
            // With no spacing typed, the width is split into TxtHoleCount + 1 equal gaps: width
            // 900 with 2 holes gives 300, 300, 300, and zero holes gives one gap equal to the
            // whole width.
            if (spaceList == null || spaceList.Count == 0)
            {
                spaceList = new List<double>();
                double val = TempletWidth / (TxtHoleCount + 1);
                // The loop runs TxtHoleCount + 1 times because the holes divide the width into one
                // more gap than there are holes.
                for (int i = 0; i <= TxtHoleCount; i++)
                {
                    spaceList.Add(val);
                }
            }
            return spaceList;
        }

        /// <summary>
        /// 描述 : 获取横背楞长度
        /// </summary>
        public double TxtHengLength
        {
            get
            {
                string value = txtHengLength.Text;
                double count = 0;
                if (!string.IsNullOrEmpty(value)) count = value.ToDouble();
                // Empty or non-positive input falls back to 50.
                if (count <= 0) count = 50;
                // The getter writes the normalised value back, so a read such as the one in
                // IsChange can change the box text, e.g. "0" becomes "50".
                txtHengLength.Text = count.ToString();
                return count;
            }
        }

        /// <summary>
        /// 描述 : 横间距
        /// </summary>
        public List<double> GetTxtHengSpace()
        {
            // Parsing of the comma-separated text is left to BeilengCommon.GetTxtSpace;
            // CheckValues requires the result to sum exactly to the template height.
            return BeilengCommon.GetTxtSpace(txtHengSpace.Text);
        }

        /// <summary>
        /// 描述 : 是否等间距
        /// </summary>
        public bool IsEqualSpace
        {
            get { return rdoShuEqual.Checked; }
        }

        /// <summary>
        /// 竖间距
        /// </summary>
        public List<double> GetTxtShuSpace()
        {
            string value = "";
            // While the Shu group is disabled, which happens when there is no Heng spacing, no Shu
            // spacing is reported.
            if (grpShu.Enabled)
            {
                value = txtShuEqualSpace.Text;
                // The radio pair picks which box is read; both boxes sit at the same spot, and
                // InitialShuSpace shows only one of them.
                if (rdoShuNotEqual.Checked) value = txtShuNotEqualSpace.Text;

                List<double> shuSpace = BeilengCommon.GetTxtSpace(value);

                // In equal mode a single positive value is expanded into as many whole spacings as
                // fit in the width.
                if (rdoShuEqual.Checked && shuSpace.Count == 1 && shuSpace[0] > 0) // 等距
                {
                    double space = shuSpace[0];
                    double lenth = TempletWidth;
                    // Subtracting the remainder gives the largest multiple of the spacing that
                    // fits in the width: width 1000 and spacing 300 give 1000 − 100 = 900, then
                    // 900 / 300 = 3, so the list becomes 300, 300, 300. The leftover 100 does not
                    // appear in the list.
                    int shuCount = Convert.ToInt32((lenth - (lenth % space)) / space);
                    // When the spacing exceeds the width the count is 0, and the single typed
                    // value is returned unchanged.
                    if (shuCount > 0)
                    {
                        shuSpace.Clear();
                        for (int i = 0; i < shuCount; i++)
                        {
                            shuSpace.Add(space);
                        }
                    }
                }

                return shuSpace;
            }
            return new List<double>();
        }

        /// <summary>
        /// 竖背楞设置
        /// </summary>
        public Dictionary<string, string> ShuPostion
        {
            get
            {
                // The dictionary is created on first read; Initial may replace it with the
                // element's stored mapping through the private setter.
                if (m_ShuPostion == null)
                {
                    m_ShuPostion = new Dictionary<string, string>();
                }
                string type = cboShuType.Text;
                // Each listed position that has no entry yet is given the current type text, and
                // existing entries are kept, so reading this property can add keys.
                foreach (string postion in cboShuPostion.Items)
                {
                    if (!m_ShuPostion.ContainsKey(postion.ToString()))
                        m_ShuPostion.Add(postion.ToString(), type);
                }
                return m_ShuPostion;
            }
            private set { m_ShuPostion = value; }
        }

        /// <summary>
        /// Records the type chosen in cboShuType for the selected position, overwriting any earlier
        /// choice; nothing is stored while either combo is empty.
        /// </summary>
        private void AddShuPostion()
        {
            string position = cboShuPostion.Text;
            string type = cboShuType.Text;
            if (!string.IsNullOrEmpty(position) && !string.IsNullOrEmpty(type))
            {
                // ShuPostion adds every listed position before it returns, and the drop-down list
                // only lets a listed position be selected, so the selected position is already a
                // key here.
                if (ShuPostion.ContainsKey(position))
                    ShuPostion[position] = type;
                else
                    ShuPostion.Add(position, type);
            }
        }

        /// <summary>
        /// 描述 : 获取小背楞间距
        /// </summary>
        public List<double> GetTxtXiaoSpace()
        {
            // Spacing for the Xiao position currently being edited; LinkageListView turns it into
            // a list row.
            return BeilengCommon.GetTxtSpace(txtXiaoSpace.Text);
        }

        /// <summary>
        /// 描述 : 获取小背楞位置数据
        /// </summary>
        public List<XiaoBeilengData> GetXiaoPostions()
        {
            List<XiaoBeilengData> dicXiaoPostion = new List<XiaoBeilengData>();
            XiaoBeilengData dataNew;
            // Each row is read column by column (number, position name, spacing text, type), which
            // is the order AddXiaoView writes them in.
            foreach (ListViewItem item in lvXiaoShow.Items)
            {
                dataNew = new XiaoBeilengData();
                dataNew.Number = item.SubItems[0].Text.ToInt();
                dataNew.PostionName = item.SubItems[1].Text;
                if (!string.IsNullOrEmpty(dataNew.PostionName))
                {
                    // Stripping the prefix leaves the trailing index, e.g. XiaoPostionSubName +
                    // "3" gives 3.
                    string postionNmber = dataNew.PostionName.Replace(XiaoPostionSubName, "");
                    dataNew.PostionNumber = postionNmber.ToInt();
                }
                dataNew.StrSpace = item.SubItems[2].Text;
                // Both the raw text and the parsed list are kept, so IsChange can compare the text
                // form against the stored data.
                dataNew.Space = BeilengCommon.GetTxtSpace(dataNew.StrSpace);
                dataNew.XiaoType = item.SubItems[3].Text;
                dicXiaoPostion.Add(dataNew);
            }
            return dicXiaoPostion;
        }
        #endregion

        #region 方法

        #region 重写基类方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Initial runs after the base load, once the constructor has filled the size and
            // dimension boxes.
            this.Initial();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #endregion
        #region 私有方法

        /// <summary>
        /// 描述 : 初始化变量
        /// </summary>
        private void Initial()
        {
            // 大模板数据初始化
            if (TempletWidth > 0 && TempletHeight > 0)
            {
                // Everything in this branch runs only when both sizes parse as positive; otherwise
                // only a message is shown and the controls are left unfilled.
                txtHeight.Text = TempletHeight.ToString();
                // Each Tag holds the total its spacing list must add up to: the height for Heng
                // and Xiao spacing, and the width for hole and unequal Shu spacing. Refurbish
                // subtracts the typed values from these totals, and the labels start at the full
                // total.
                txtHengSpace.Tag = txtHeight.Text;
                txtXiaoSpace.Tag = txtHeight.Text;
                lblHengSpace.Text = txtHeight.Text;
                lblXiaoSpace.Text = txtHeight.Text;
                txtWidth.Text = TempletWidth.ToString();
                txtHoleSpace.Tag = txtWidth.Text;
                txtShuNotEqualSpace.Tag = txtWidth.Text;
                lblHoleSpace.Text = txtWidth.Text;
                lblShuNotEqualSpace.Text = txtWidth.Text;
                // The stored Heng spacing also serves as the test for whether the element already
                // has Beileng data.
                IList<string> beiLengData = null;
                if (m_Element != null)
                    beiLengData = m_Element.GetElementData<IList<string>>(DataEnum.BEILENG); // 获取背楞数据

                // cboShuType also fires cboShuPostion_SelectedIndexChanged; no positions are
                // listed yet, so AddShuPostion stores nothing.
                cboShuType.SelectedIndex = 0;
                // Edit mode unlocks the size boxes and the dimension prefix and suffix, and shows
                // the apply-to-all box.
                if (IsEdit) // 编辑
                {
                    this.Text = "大模板编辑";
                    grpTemplate.Text = "模板规格";
                    grpTemplate.Size = new System.Drawing.Size(261, 78);
                    txtHeight.Enabled = true;
                    txtWidth.Enabled = true;
                    chkIsAll.Visible = true;
                    txtDimPrefix.Enabled = IsEdit;
                    txtDimSuffix.Enabled = IsEdit;
                }
                else
                {
                    chkIsAll.Visible = false;
                    // A group 49 pixels high clips the dimension row, which sits at about y 49, so
                    // only height and width stay visible.
                    grpTemplate.Size = new System.Drawing.Size(261, 49);
                }
                // Restore path: each stored value is written into its control, and the text-change
                // handlers rebuild the dependent lists in order.
                if (m_Element != null && beiLengData != null && beiLengData.Count > 0) // 自动根据选择背楞信息赋值
                {
                    int holeCount = m_Element.GetElementData<int>(DataEnum.BEILENG_NUMBER);
                    cboHoleCount.Text = holeCount.ToString();
                    IList<string> holeSpace = m_Element.GetElementData<IList<string>>(DataEnum.BEILENG_SPACE);
                    if (holeSpace != null) txtHoleSpace.Text = BeilengCommon.SpaceToString(holeSpace);

                    string hengLength = m_Element.GetElementData<string>(DataEnum.BEILENG_LENTH);
                    txtHengLength.Text = hengLength;
                    // Setting the Heng spacing runs Linkage, which lists the Shu positions and
                    // enables the Shu group before the stored Shu mapping is applied.
                    if (beiLengData != null) txtHengSpace.Text = BeilengCommon.SpaceToString(beiLengData);

                    IDictionary<string, string> shuPostion = m_Element.GetElementData<string, string>(DataEnum.BEILENG_SHULENG_TYPE);
                    // The stored mapping replaces the one built on first read; the cast needs the
                    // stored object to actually be a Dictionary.
                    if (shuPostion != null) ShuPostion = (Dictionary<string, string>)shuPostion;

                    bool isShuEqual = m_Element.GetElementData<bool>(DataEnum.BEILENG_SHULENG_EQUAL);
                    // Changing the radios fires rdoShuEqual_CheckedChanged, which switches the
                    // visible Shu box and refreshes the Xiao positions.
                    rdoShuEqual.Checked = isShuEqual;
                    rdoShuNotEqual.Checked = !rdoShuEqual.Checked;

                    IList<string> shuSpace = m_Element.GetElementData<IList<string>>(DataEnum.BEILENG_SHULENG_SPACE);

                    if (shuSpace != null && shuSpace.Count > 0)
                    {
                        if (isShuEqual)
                        {
                            // Equal mode stores the expanded list, so only its first entry,
                            // rounded, goes back into the single-value box.
                            txtShuEqualSpace.Text = shuSpace[0].ToDouble().Round().ToString();
                        }
                        else
                            txtShuNotEqualSpace.Text = BeilengCommon.SpaceToString(shuSpace);
                    }
                    // Visibility is set again here because CheckedChanged does not fire when the
                    // stored flag matches the current radio state.
                    InitialShuSpace();

                    // This depends on LinkageShu having listed at least one position from the
                    // restored Heng spacing.
                    cboShuPostion.SelectedIndex = 0;
                    cboXiaoType.SelectedIndex = 0;
                    IDictionary<string, string> xiaoPostion = m_Element.GetElementData<string, string>(DataEnum.BEILENG_XIAOLENG_TYPE);

                    if (xiaoPostion != null && xiaoPostion.Count > 0)
                    {
                        lvXiaoShow.Items.Clear();
                        foreach (string key in xiaoPostion.Keys)
                        {
                            // Each stored value has the form spacing;type, so part 0 is the
                            // spacing text and part 1 the type; entries with fewer than two parts
                            // are skipped.
                            string[] xiaoLeng = xiaoPostion[key].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (xiaoLeng.Length > 1)
                            {
                                AddXiaoView(key, xiaoLeng[1], xiaoLeng[0]);
                            }
                        }
                    }
                }
                else
                {
                    // Defaults for an element with no Beileng data: three holes, empty spacing
                    // boxes, and the Shu and Xiao groups disabled until Heng spacing is typed.
                    cboHoleCount.Text = "3";
                    txtHoleSpace.Text = "";
                    txtHengSpace.Text = "";
                    InitialShuSpace();

                    cboShuType.SelectedIndex = 0;
                    txtXiaoSpace.Text = "";
                    cboXiaoType.SelectedIndex = 0;
                    lvXiaoShow.Items.Clear();
                    grpShu.Enabled = false;
                    grpXiao.Enabled = false;
                }

                // Each material combo holds a single entry, so index 0 is the only choice.
                cboHengMaterial.SelectedIndex = 0;
                cboShuMaterial.SelectedIndex = 0;
                cboXiaoMaterial.SelectedIndex = 0;
                // The preview is drawn once every control holds its initial value.
                SetImage();
            }
            else MessageShow.Show("所选大模板规格尺寸不正确");
        }

        /// <summary>
        /// 描述 : 规格数据联动
        /// </summary>
        private void Linkage()
        {
            // isRunLinkage turns any nested Linkage call into a no-op while the steps below change
            // controls whose handlers run; it is set back to true afterwards.
            if (isRunLinkage)
            {
                isRunLinkage = false;
                // The order matters: Shu positions come from the Heng spacing, Xiao positions come
                // from the Shu spacing, and the list row comes from the Xiao position just
                // selected.
                LinkageShu();
                LinkageXiao();
                LinkageListView();
                isRunLinkage = true;
            }
        }

        /// <summary>
        /// 描述 : 竖间距联动
        /// </summary>
        private void LinkageShu()
        {
            List<double> hengSpaceList = GetTxtHengSpace();
            if (hengSpaceList != null && hengSpaceList.Count > 0)
            {
                // Positions are rebuilt from scratch, one per Heng spacing entry: "300,400,300"
                // gives three positions numbered 1 to 3.
                cboShuPostion.Items.Clear();
                for (int i = 0; i < hengSpaceList.Count; i++)
                {
                    cboShuPostion.Items.Add(ShuPostionSubName + (i + 1));
                }
                // Selecting the first position fires cboShuPostion_SelectedIndexChanged, which
                // shows that position's stored type.
                cboShuPostion.SelectedIndex = 0;
                grpShu.Enabled = true;
            }
            else
            {
                // Without Heng spacing the Xiao group is disabled as well, since the Xiao
                // positions depend on the Shu spacing.
                grpShu.Enabled = false;
                grpXiao.Enabled = false;
            }
            SetImage();
        }

        /// <summary>
        /// 描述 : 小背楞联动
        /// </summary>
        private void LinkageXiao()
        {
            List<double> shuSpaceList = GetTxtShuSpace();
            if (shuSpaceList != null && shuSpaceList.Count > 0)
            {
                // One Xiao position is listed per Shu spacing entry; in equal mode that is the
                // expanded count from GetTxtShuSpace.
                cboXiaoPostion.Items.Clear();
                for (int i = 0; i < shuSpaceList.Count; i++)
                {
                    cboXiaoPostion.Items.Add(XiaoPostionSubName + (i + 1));
                }
                // Selecting the first position loads its row into the editors, or clears the
                // spacing box when that position has no row.
                cboXiaoPostion.SelectedIndex = 0;
                grpXiao.Enabled = true;
            }
            else
            {
                grpXiao.Enabled = false;
                // With no Shu spacing, all Xiao rows are dropped.
                lvXiaoShow.Items.Clear();
            }
            SetImage();
        }

        /// <summary>
        /// 键小背楞数据联动
        /// </summary>
        private void LinkageListView()
        {
            string position = cboXiaoPostion.Text;
            string type = cboXiaoType.Text;
            List<double> space = GetTxtXiaoSpace();
            // Non-empty spacing inserts or replaces the row for the position; empty spacing
            // deletes that position's row.
            if (space != null && space.Count > 0)
            {
                AddXiaoView(position, type, space);
            }
            else
            {
                if (!string.IsNullOrEmpty(position) && lvXiaoShow.Items.Count > 0)
                {
                    // The search matches whole text across sub-items, so the position column is
                    // found even though it is not the item's own text.
                    ListViewItem lv1 = lvXiaoShow.FindItemWithText(position, true, 0, false);
                    if (lv1 != null) lvXiaoShow.Items.Remove(lv1);
                }
            }
            SetImage();
        }

        /// <summary>
        /// 描述 : 新增小背楞数据到显示列表
        /// </summary>
        /// <param name="postion"></param>
        /// <param name="type"></param>
        /// <param name="space"></param>
        private void AddXiaoView(string postion, string type, List<double> space)
        {
            // The list is joined with commas and then passed to the text overload.
            string strSpace = SpaceToString(space);
            AddXiaoView(postion, type, strSpace);
        }

        /// <summary>
        /// 描述 : 新增小背楞数据到显示列表
        /// </summary>
        /// <param name="postion"></param>
        /// <param name="type"></param>
        /// <param name="strSpace"></param>
        private void AddXiaoView(string postion, string type, string strSpace)
        {
            // A row needs both a position and a type; otherwise nothing changes.
            if (!string.IsNullOrEmpty(postion) && !string.IsNullOrEmpty(type))
            {
                string number = "";
                if (lvXiaoShow.Items != null && lvXiaoShow.Items.Count > 0)
                {
                    // An existing row for the same position is removed but its number is kept, so
                    // editing a row does not renumber it.
                    foreach (ListViewItem it in lvXiaoShow.Items)
                    {
                        if (it.SubItems[1].Text.Equals(postion))
                        {
                            number = it.Text;
                            lvXiaoShow.Items.Remove(it);
                            break;
                        }
                    }
                }
                // A new row takes the next number: with three rows present it gets "4".
                if (string.IsNullOrEmpty(number)) number = lvXiaoShow.Items.Count == 0 ? "1" : (lvXiaoShow.Items.Count + 1).ToString();

                ListViewItem lvi = new ListViewItem(number);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, postion));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, strSpace));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, type));
                // Inserting at number − 1, capped at the row count, puts a replaced row back in
                // its old slot. Replacing row 2 of 3 removes it and reinserts it at index 1; a new
                // fourth row goes to index 3.
                lvXiaoShow.Items.Insert(Math.Min(StringExt.ToInt(number) - 1, lvXiaoShow.Items.Count), lvi);
            }
        }

        /// <summary>
        /// 描述 : 将间距列表转换为逗号分隔的字符串
        /// </summary>
        /// <param name="space"></param>
        private string SpaceToString(List<double> space)
        {
            string strSpace = "";
            for (int i = 0; i < space.Count; i++)
            {
                // Each value is appended with double's default formatting and a comma between
                // values: 300 and 400.5 give "300,400.5".
                strSpace += space[i];
                if (i + 1 < space.Count) strSpace += ",";
            }
            return strSpace;
        }

        /// <summary>
        /// 描述 : 确认值
        /// </summary>
        private bool CheckValues()
        {
            // The checks run in a fixed order. The first failure shows a message, focuses the box
            // at fault and returns false; true is returned only when every check passes.
            if (this.IsNullOrZero(txtHeight, "模板高度")) return false;
            else if (this.IsNullOrZero(txtWidth, "模板宽度")) return false;
            else
            {
                if (this.IsNullOrZero(txtHengLength, "横背楞间隔")) return false;
                else if (IsNull(txtHengSpace, "横背楞间距")) return false;

                List<double> items = GetTxtHengSpace();
                // The Heng spacing must sum exactly to the height, because both the larger and the
                // smaller cases fail. For height 3000, "1000,1000,1000" passes and "1000,1000" is
                // rejected.
                if (items.Sum() > TempletHeight)
                {
                    MessageShow.Show("横背楞间距之和大于高度值:" + TempletHeight);
                    txtHengSpace.Focus();
                    return false;
                }
                else if (items.Sum() < TempletHeight)
                {
                    MessageShow.Show("横背楞间距之和小于高度值:" + TempletHeight);
                    txtHengSpace.Focus();
                    return false;
                }

                // 穿墙孔数据
                if (TxtHoleCount > 0)
                {
                    // The hole checks apply only with a positive hole count and typed spacing; an
                    // empty box passes, and GetTxtHoleSpace then yields equal gaps.
                    if (!string.IsNullOrEmpty(txtHoleSpace.Text))
                    {
                        items = GetTxtHoleSpace();

                        if (items.Sum() > TempletWidth)
                        {
                            MessageShow.Show("穿墙孔间距之和大于模板宽度:" + TempletWidth);
                            txtHoleSpace.Focus();
                            return false;
                        }
                        if (items.Sum() < TempletWidth)
                        {
                            MessageShow.Show("穿墙孔间距之和小于模板宽度:" + TempletWidth);
                            txtHoleSpace.Focus();
                            return false;
                        }
                        // There must be at least as many gaps as holes.
                        if (items.Count < TxtHoleCount)
                        {
                            MessageShow.Show("横距个数必须大于等于孔数");
                            txtHoleSpace.Focus();
                            return false;
                        }
                        // The limits come from BaseSetUp.BaseData.BData, and no gap may exceed
                        // HoleMaxSpLength.
                        if (items.Max() > BaseSetUp.BaseData.BData.HoleMaxSpLength)
                        {
                            MessageShow.Show("间距最大值大于穿墙孔设定最大值:" + BaseSetUp.BaseData.BData.HoleMaxSpLength);
                            txtHoleSpace.Focus();
                            return false;
                        }
                        if (items.Count > 0)
                        {
                            // A single gap must equal HoleBorderLength; with more than one gap,
                            // the last gap must equal it.
                            if (items.Count == 1)
                            {
                                if (!items[0].IsEqual(BaseSetUp.BaseData.BData.HoleBorderLength))
                                {
                                    MessageShow.Show("穿墙孔边距错误,第一孔距应等于:" + BaseSetUp.BaseData.BData.HoleBorderLength);
                                    txtHoleSpace.Focus();
                                    return false;
                                }
                            }

                            if (items.Count > 1)
                            {
                                if (!items[items.Count - 1].IsEqual(BaseSetUp.BaseData.BData.HoleBorderLength))
                                {
                                    MessageShow.Show("穿墙孔边距错误,最后一个孔距应等于:" + BaseSetUp.BaseData.BData.HoleBorderLength);
                                    txtHoleSpace.Focus();
                                    return false;
                                }
                            }
                        }
                    }
                }
                //竖背楞数据
                if (IsEqualSpace)
                {
                    // Equal mode needs one positive spacing no larger than the width; the width
                    // does not have to be a multiple of it.
                    if (IsNullOrZero(txtShuEqualSpace, "竖背楞间距")) return false;
                    if (txtShuEqualSpace.Text.ToDouble() > TempletWidth)
                    {
                        MessageShow.Show("竖背楞间距必须小于模板宽度:" + TempletWidth);
                        txtShuEqualSpace.Focus();
                        return false;
                    }
                }
                else
                {
                    if (IsNull(txtShuNotEqualSpace, "竖背楞间距")) return false;
                    // Unequal spacing must sum exactly to the width. The list comes from
                    // GetTxtShuSpace, so it is empty while the Shu group is disabled.
                    items = GetTxtShuSpace();
                    if (items.Sum() > TempletWidth)
                    {
                        MessageShow.Show("竖背楞间距之和大于宽度值:" + TempletWidth);
                        txtHengSpace.Focus();
                        return false;
                    }

                    if (items.Sum() < TempletWidth)
                    {
                        MessageShow.Show("竖背楞间距之和小于宽度值:" + TempletWidth);
                        txtHengSpace.Focus();
                        return false;
                    }
                }

                // Each Xiao row's spacing must sum exactly to the height; the first row that fails
                // is loaded back into the editors for correction.
                if (lvXiaoShow.Items.Count > 0)
                {
                    bool isRight;
                    foreach (ListViewItem item in lvXiaoShow.Items)
                    {
                        items = BeilengCommon.GetTxtSpace(item.SubItems[2].Text);
                        isRight = true;
                        if (items.Sum() > TempletHeight)
                        {
                            MessageShow.Show("横背楞间距之和大于高度值:" + TempletHeight);
                            txtHengSpace.Focus();
                            isRight = false;
                        }
                        else if (items.Sum() < TempletHeight)
                        {
                            MessageShow.Show("横背楞间距之和小于高度值:" + TempletHeight);
                            txtHengSpace.Focus();
                            isRight = false;
                        }
                        if (!isRight)
                        {
                            // EditXiaoSpace refills the position, type and spacing from the row
                            // before focus moves to the spacing box.
                            EditXiaoSpace(item);
                            txtXiaoSpace.Focus();
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 描述 : 验证当存在相应配置数据大模板时,给出提示
        /// </summary>
        /// <returns></returns>
        private bool CheckIsChange()
        {
            // The duplicate check applies only when one template is being edited; with IsAll
            // checked, or outside edit mode, this always returns true.
            if (IsEdit && !IsAll)
            {
                string dim = TempletDimension;
                // When the dimension text or height has changed, the form's settings are compared
                // with an existing template that already has the new dimension; only the first
                // match is checked.
                if (!dim.Equals(m_Element.GetBigTemplateDim()) ||
                    !TempletHeight.IsEqual(m_Element.GetTemplateHeight()))
                {

                    List<FamilyInstance> fis = BeilengCommon.GetAllBigTemplateByDim(wrapper.Doc, dim);
                    if (fis != null && fis.Count > 0)
                    {
                        if (IsChange(fis[0]))
                        {
                            MessageShow.Show("项目中已存在相同标注模板\r\n为避免重复,请修改该模板标注");
                            return false;
                        }
                    }
                }
                else
                {
                    // With the same dimension and height, a setup that differs from the element's
                    // own blocks OK, so changing settings under an unchanged dimension needs IsAll
                    // or a new dimension.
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
        /// 描述 : 验证大模板是否一致
        /// </summary>
        /// <param name="fi"></param>
        /// <returns></returns>
        private bool IsChange(FamilyInstance fi)
        {
            // Returns true at the first stored value that differs from the form. Parts whose
            // stored data is null are skipped, but the hole count, Heng length and equal flag are
            // always compared.
            if (!fi.GetElementData<int>(DataEnum.BEILENG_NUMBER).Equals(TxtHoleCount))
            {
                return true;
            }

            IList<string> holeSpace = fi.GetElementData<IList<string>>(DataEnum.BEILENG_SPACE);
            if (holeSpace != null)
            {
                // Both sides are compared as text after BeilengCommon.SpaceToString; the form's
                // list passes through it twice.
                if (!BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(GetTxtHoleSpace())).Equals(BeilengCommon.SpaceToString(holeSpace)))
                {
                    return true;
                }
            }
            string hengLeng = fi.GetElementData<string>(DataEnum.BEILENG_LENTH);
            // Reading TxtHengLength also normalises the length box, e.g. empty becomes 50, before
            // it is compared with the stored string.
            if (!TxtHengLength.ToString().Equals(hengLeng)) // 大模板中有横背楞
            {
                return true;
            }

            IList<string> hengSpace = fi.GetElementData<IList<string>>(DataEnum.BEILENG);
            if (hengSpace != null)
            {
                if (!BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(GetTxtHengSpace())).Equals(BeilengCommon.SpaceToString(hengSpace)))
                {
                    return true;
                }
            }
            IDictionary<string, string> shuPostion = fi.GetElementData<string, string>(DataEnum.BEILENG_SHULENG_TYPE);
            if (shuPostion != null)
            {
                // The Shu mapping must have the same count and the same type for every stored key;
                // reading ShuPostion may first add listed positions that are missing.
                if (shuPostion.Count != ShuPostion.Count) return true;
                foreach (string name in shuPostion.Keys)
                {
                    if (!ShuPostion.ContainsKey(name)) return true;
                    if (!ShuPostion[name].Equals(shuPostion[name])) return true;
                }
            }
            bool isShuEqual = fi.GetElementData<bool>(DataEnum.BEILENG_SHULENG_EQUAL);
            if (isShuEqual != this.IsEqualSpace) return true;

            IList<string> shuSpace = fi.GetElementData<IList<string>>(DataEnum.BEILENG_SHULENG_SPACE);
            if (shuSpace != null && shuSpace.Count > 0)
            {
                if (IsEqualSpace)
                {
                    // Equal mode compares the typed value with the stored first entry rounded,
                    // which matches how Initial restores it.
                    if (!txtShuEqualSpace.Text.Equals(shuSpace[0].ToDouble().Round().ToString())) return true;
                }
                else
                {
                    if (!txtShuNotEqualSpace.Text.Equals(BeilengCommon.SpaceToString(shuSpace))) return true;
                }
            }

            IDictionary<string, string> xiaoPostion = fi.GetElementData<string, string>(DataEnum.BEILENG_XIAOLENG_TYPE);
            if (xiaoPostion != null && xiaoPostion.Count > 0)
            {
                // The Xiao rows must match in count, and each row's position must exist, with its
                // spacing and type equal to the stored spacing;type parts.
                List<XiaoBeilengData> items = GetXiaoPostions();
                if (xiaoPostion.Count != items.Count) return true;
                foreach (XiaoBeilengData data in items)
                {
                    if (!xiaoPostion.ContainsKey(data.PostionName)) return true;
                    string[] xiaoLeng = xiaoPostion[data.PostionName].Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (xiaoLeng.Length > 1)
                    {
                        if (!data.StrSpace.Equals(xiaoLeng[0]) || !data.XiaoType.Equals(xiaoLeng[1])) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 描述 : 是否空或零验证
        /// </summary>
        /// <param name="col"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsNullOrZero(Control col, string name)
        {
            // Returns true for invalid input, meaning empty text or a value that parses to zero or
            // less, after showing a message built from name and focusing the control.
            if (IsNull(col, name)) return true;
            else if (col.Text.ToDouble() <= 0)
            {
                MessageShow.Show(name + "必须大于0");
                col.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 描述 : 是否空验证
        /// </summary>
        /// <param name="col"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        static private bool IsNull(Control col, string name)
        {
            // Empty text counts as invalid: a message built from name is shown, the control is
            // focused and true is returned.
            if (string.IsNullOrEmpty(col.Text))
            {
                MessageShow.Show(name + "不能为空");
                col.Focus();
                return true;
            }
            return false;
        }
        #endregion
        #endregion

        #region 事件响应方法
        /// <summary>
        /// 描述 : 是否等距响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoShuEqual_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is also wired to txtShuNotEqualSpace.TextChanged, so typing unequal
            // spacing refreshes the Xiao positions and the remaining-width label. Checking
            // rdoShuNotEqual also triggers it, because doing so unchecks rdoShuEqual.
            InitialShuSpace();
            LinkageXiao();
            Refurbish(txtShuNotEqualSpace);
        }

        /// <summary>
        /// 描述 : 根据是否等距设置控件的可视化
        /// </summary>
        private void InitialShuSpace()
        {
            // Both Shu boxes share one location, so exactly one of them is visible; the
            // remaining-width label shows only in unequal mode.
            txtShuEqualSpace.Visible = rdoShuEqual.Checked;
            txtShuNotEqualSpace.Visible = !rdoShuEqual.Checked;
            lblShuNotEqualSpace.Visible = !rdoShuEqual.Checked;
        }

        /// <summary>
        /// 描述 : 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 描述 : 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSure_Click(object sender, EventArgs e)
        {
            // OK closes the form with DialogResult.OK only after the field checks and the
            // duplicate-dimension check both pass; on any failure the form stays open.
            if (CheckValues())
            {
                if (CheckIsChange()) // 验证是否修改存在相同配置的大模板类型
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 描述 : 横背楞输入框值变化响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHengSpace_TextChanged(object sender, EventArgs e)
        {
            // Linkage rebuilds the dependent lists before the remaining-height label is updated.
            Linkage();
            Refurbish(sender);
        }

        /// <summary>
        /// 描述 : 保存 或 新增小背楞数据 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboXiaoPostion_SelectedIndexChanged(object sender, EventArgs e)
        {
            string postion = cboXiaoPostion.Text;
            // A position that already has a row loads that row into the editors; otherwise the
            // spacing box is cleared for new input.
            if (!string.IsNullOrEmpty(postion) && lvXiaoShow.Items.Count > 0)
            {
                ListViewItem lv1 = lvXiaoShow.FindItemWithText(postion, true, 0, false);
                if (lv1 != null)
                {
                    EditXiaoSpace(lv1);
                    return;
                }
            }
            txtXiaoSpace.Text = "";
        }

        /// <summary>
        /// 描述 : 编辑小背楞
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvXiaoShow_ItemActivate(object sender, EventArgs e)
        {
            // Activating a row loads it for editing; MultiSelect is off, so at most one row is
            // selected.
            if (this.lvXiaoShow.SelectedItems.Count > 0)
            {
                ListViewItem lvi = lvXiaoShow.SelectedItems[0];
                EditXiaoSpace(lvi);
            }
        }

        /// <summary>
        /// 描述 : 编辑小背楞
        /// </summary>
        /// <param name="lvi"></param>
        private void EditXiaoSpace(ListViewItem lvi)
        {
            // The spacing is set last, so the final LinkageListView run, triggered through the
            // type and spacing change handlers, sees the row's own type and spacing.
            cboXiaoPostion.Text = lvi.SubItems[1].Text;
            cboXiaoType.Text = lvi.SubItems[3].Text;
            txtXiaoSpace.Text = lvi.SubItems[2].Text;
            cboXiaoPostion.Focus();
        }

        private void txtShuEqualSpace_TextChanged(object sender, EventArgs e)
        {
            // Equal spacing changes only the Xiao positions; the Shu positions depend on the Heng
            // spacing.
            LinkageXiao();
        }

        private void txtXiaoSpace_TextChanged(object sender, EventArgs e)
        {
            // Also wired to cboXiaoType.TextChanged; when the combo is the sender, Refurbish
            // updates no label.
            LinkageListView();
            Refurbish(sender);
        }

        private void SetImage()
        {
            // The preview is rebuilt from the form itself on every relevant change.
            ImageManage image = new ImageManage(this);
            picImg.Image = image.GetBeilengImage();
        }

        private void cboShuPostion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by cboShuPostion and cboShuType: choosing a position shows its stored type,
            // and choosing a type stores it for the current position.
            Control ctr = sender as Control;
            if (ctr != null && !string.IsNullOrEmpty(ctr.Text))
            {
                if (ctr.Name.Equals(cboShuPostion.Name))
                {
                    if (ShuPostion.ContainsKey(ctr.Text))
                        cboShuType.Text = ShuPostion[ctr.Text];
                }
                else
                {
                    AddShuPostion();
                }
            }
        }

        private void txtHoleSpace_TextChanged(object sender, EventArgs e)
        {
            // Hole spacing updates the remaining-width label and the preview; it does not drive
            // Linkage.
            Refurbish(sender);
            SetImage();
        }

        private void Refurbish(object sender)
        {
            TextBox txt = sender as TextBox;
            if (txt != null && txt.Tag != null)
            {
                // The Tag holds the total set by Initial or by the size handlers; a box without a
                // Tag gets no label update.
                double orgin = txt.Tag.ToString().ToDouble();
                // The label name comes from swapping the three-letter prefix, so txtHengSpace maps
                // to lblHengSpace; the search also looks inside nested containers.
                Control[] cons = this.Controls.Find("lbl" + txt.Name.Substring(3), true);
                if (cons != null && cons.Length > 0)
                {
                    Refurbish(cons[0], orgin, BeilengCommon.GetTxtSpace(txt.Text));
                }
            }
        }

        /// <summary>
        /// Subtracts each value from sum and writes the remainder into col: a total of 3000 with
        /// 1000 and 1200 shows 800, and a negative result means the spacing overshoots the total.
        /// </summary>
        public void Refurbish(Control col, double sum, List<double> value)
        {
            string expression = sum.ToString();
            foreach (double v in value)
            {
                sum -= v;
                expression += " - " + v;
            }
            expression = sum.ToString();
            col.Text = expression;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Opens the check form modally; nothing from this form is passed to it.
            CheckBeilengForm form = new CheckBeilengForm();
            form.ShowDialog();
        }

        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            // The Tags now hold the new height boxed as a double; Refurbish reads them back
            // through ToString and recalculates the Heng and Xiao remainders.
            txtHengSpace.Tag = TempletHeight;
            txtXiaoSpace.Tag = TempletHeight;
            Refurbish(txtHengSpace);
            Refurbish(txtXiaoSpace);
            SetImage();
        }

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            txtHoleSpace.Tag = TempletWidth;
            txtShuNotEqualSpace.Tag = TempletWidth;
            // The width also feeds the middle of the dimension text, so a width change in edit
            // mode alters TempletDimension.
            txtDimension.Text = txtWidth.Text;
            Refurbish(txtHoleSpace);
            Refurbish(txtShuNotEqualSpace);
            SetImage();
        }

        private void cboHoleCount_TextChanged(object sender, EventArgs e)
        {
            // The hole count only affects the preview here; CheckValues reads it when OK is
            // pressed.
            SetImage();
        }
        #endregion
    }
}

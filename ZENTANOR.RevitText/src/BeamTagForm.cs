/*
 * Lets the user pick a beam in Revit, shows its section size and annotation parameters in the
 * form, writes the form's values back to the beam as parameters, and places a structural framing
 * tag at a second picked point. The constructor pairs a reader and a writer for each parameter
 * name in two dictionaries, and fills the family box with the tag families that pass a name and
 * category filter. Choosing a family rebuilds the type box, and the selected type supplies
 * TagTypeId. Loading the form runs Execute, which keeps both picks, the reads, the writes and the
 * new tag inside one transaction. Several writers join box texts into one string and the matching
 * readers split it again, so each writer's layout and its reader's split must stay in step.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// Each ComboBoxEx field holds one part of a parameter value, and the handlers in the two maps
    /// move text between these boxes and the picked beam.
    /// </summary>
    public class BeamTagForm : ModelessForm
    {
        /// <summary>
        /// No code here assigns this container, so it stays null and Dispose only calls the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboNumber3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboNumber2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboNumber1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboSizeH;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboSizeB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboJiaYeH;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboJiaYeV;
        private System.Windows.Forms.Label label15;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZaRebar3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZaRebar2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZaRebar1;
        private System.Windows.Forms.Label label7;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJS3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJS2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJS1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJX3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJX2;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboZJX1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboYJ;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboGC;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// When checked, Execute skips every reader, so the values already in the form are written
        /// to the next beam instead of that beam's own values.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseCurrentValue;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFamily;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboType;

        /// <summary>
        /// Both maps are keyed by the beam parameter name, which is passed to the handler as
        /// cnName. Writers take values from the form; readers fill the form from the beam.
        /// </summary>
        private Dictionary<string, Action<FamilyInstance, string>> m_SetParamToBeam = new Dictionary<string, Action<FamilyInstance, string>>();
        private Dictionary<string, Action<FamilyInstance, string>> m_GetParamFromBeam = new Dictionary<string, Action<FamilyInstance, string>>();

        public BeamTagForm()
        {
            // The controls must exist before the family list is bound below, because binding fires
            // the handler that fills cboType.
            InitializeComponent();
            this.AutoConfigForm();
            this.LoadFormData();

            #region 频繁使用的委托
            // Each parameter name is registered once in each map; adding the same key again throws
            // ArgumentException from Dictionary.Add.
            m_SetParamToBeam.Add("梁编号", SetLBianHao);
            // Each pair touches a different parameter and a different set of boxes, so no handler
            // depends on another one having run first.
            m_GetParamFromBeam.Add("梁编号", GetLBianHao);

            m_SetParamToBeam.Add("梁序号", SetLXuHao);
            m_GetParamFromBeam.Add("梁序号", GetLXuHao);

            m_SetParamToBeam.Add("梁跨数", SetLKuaShu);
            m_GetParamFromBeam.Add("梁跨数", GetLKuaShu);          

            m_SetParamToBeam.Add("梁水平加腋", SetLJiaYeH);
            m_GetParamFromBeam.Add("梁水平加腋", GetLJiaYeH);

            m_SetParamToBeam.Add("梁竖上加腋", SetLJiaYeV);
            m_GetParamFromBeam.Add("梁竖上加腋", GetLJiaYeV);

            m_SetParamToBeam.Add("梁箍筋", SetLGuJin);
            m_GetParamFromBeam.Add("梁箍筋", GetLGuJin);

            m_SetParamToBeam.Add("梁上部通长筋或架立筋", SetLZongJinS);
            m_GetParamFromBeam.Add("梁上部通长筋或架立筋", GetLZongJinS);

            m_SetParamToBeam.Add("梁下部纵筋", SetLZongJinX);
            m_GetParamFromBeam.Add("梁下部纵筋", GetLZongJinX);

            m_SetParamToBeam.Add("梁纵向构造筋或扭筋", SetLYaoJin);
            m_GetParamFromBeam.Add("梁纵向构造筋或扭筋", GetLYaoJin);

            m_SetParamToBeam.Add("梁顶面标高高差", SetLDMBGGC);
            m_GetParamFromBeam.Add("梁顶面标高高差", GetLDMBGGC);
            #endregion

            #region 查找梁族
            // Every Family in the document is collected here, whatever its category, and the loop
            // below narrows the list.
            FilteredElementCollector collector = new FilteredElementCollector(wrapper.Doc);
            collector.OfClass(typeof(Family));
            IList<Element> list = collector.ToElements();

            //删除不是梁标记的族
            for (int i = list.Count - 1; i > -1; i--)
            {
                // The loop walks backward, so RemoveAt never shifts an index it has yet to visit.
                bool t1 = list[i].Name.Contains("梁集中");
                bool t2 = list[i].Name.Contains("梁原位");

                //不是梁标记 或者 不是结构框架标记类型的族 剔除
                if ((!t1 && !t2)
                    || (list[i] as Family).FamilyCategory.Id.IntegerValue != (int)BuiltInCategory.OST_StructuralFramingTags)
                {
                    // A family stays only if its name contains one of the two substrings and its
                    // category is the structural framing tag category. A family whose name matches
                    // but which has another category is removed. The cast cannot fail because the
                    // collector was limited to Family elements.
                    list.RemoveAt(i);
                }
            }

            // Binding the data source raises SelectedIndexChanged, which fills cboType through
            // cboFamily_SelectedIndexChanged.
            cboFamily.DataSource = list;
            // DisplayMember is set after DataSource, and the list shows each family by its Name.
            cboFamily.DisplayMember = "Name";
            // With no family left, nothing is selected, TagTypeId returns null, and CreateTag
            // places no tag.
            if (cboFamily.Items.Count > 0)
                cboFamily.SelectedIndex = 0;
            #endregion
        }

        protected override void OnLoad(EventArgs e0)
        {
            // The whole pick-edit-tag sequence runs as soon as the form loads, inside
            // ExecuteCommand.
            this.ExecuteCommand(() =>
            {
                // Execute returns Cancelled when either pick is cancelled, and Succeeded
                // otherwise.
                return Execute();
            });
        }

        #region 执行标记
        /// <summary>
        /// 执行标注
        /// </summary>
        public Result Execute()
        {
            // Parameter writes and the new tag belong to a single transaction, so any exception
            // rolls back both.
            using (Transaction trans = new Transaction(wrapper.Doc, this.Text))
            {
                // The transaction is started before the first pick, so both interactive picks take
                // place while it is open.
                trans.Start();
                try
                {
                    //选择目标梁
                    Reference pickRef = wrapper.UIApp.PickPointReference
                        ("请选择洞口所在的点。", SelectionFilters.Beam);
                    // Cancelling either pick returns before Commit; the transaction is then
                    // disposed uncommitted.
                    if (pickRef == null)
                        return Result.Cancelled;

                    //获取梁实例及拾取点
                    FamilyInstance fiBeam = wrapper.Doc.GetElement(pickRef) as FamilyInstance;
                    XYZ pt1 = pickRef.GlobalPoint;                 

                    //获取梁的截面参数填入UI界面
                    GetLGao(fiBeam, "梁高");
                    // Width and height are read on every run, whatever the checkbox says, because
                    // the two size boxes are disabled and only show the picked beam. These calls
                    // are not wrapped by HandlerParams, so a beam without these parameters lands
                    // in the catch below and the transaction rolls back.
                    GetLKuan(fiBeam, "梁宽");

                    //获取梁的参数填入UI界面
                    if (!chkUseCurrentValue.Checked)
                    {
                        // The readers overwrite the form with the picked beam's values before the
                        // user picks the tag point.
                        HandlerParams(fiBeam, m_GetParamFromBeam);
                    }

                    //选择标注点的位置
                    XYZ pt2 = wrapper.UIApp.PickPointT("任选一点！");
                    if (pt2 == null)
                        return Result.Cancelled;

                    //将界面值写入梁
                    HandlerParams(fiBeam, m_SetParamToBeam);

                    //插入梁标记
                    CreateTag(fiBeam, pt2, this.TagTypeId);

                    // Commit is reached only when both picks succeed and no step throws.
                    trans.Commit();
                }
                catch (Exception e)
                {
                    e.Show();
                    trans.RollBack();
                }
            }
            // Reached after a caught exception as well, so the caller sees Succeeded even after a
            // rollback.
            return Result.Succeeded;
        }
        /// <summary>
        /// 创建一个标记
        /// </summary>
        /// <param name="host">标记的目标</param>
        /// <param name="pt">标记点</param>
        /// <param name="typeID">标记的ID</param>
        public void CreateTag(Element host, XYZ pt, ElementId typeID)
        {
            // With no type selected, TagTypeId is null and no tag is created.
            if (null != typeID && typeID.IntegerValue != -1)
            {
                // The tag is created with the category default type and then switched to the
                // chosen type.
                IndependentTag tag = wrapper.DocCreater.NewTag
                    (wrapper.ActiveView, host, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, pt);

                tag.ChangeTypeId(typeID);
            }
        }
        #endregion

        #region 将UI界面的值修改到梁上
        /// <summary>
        /// 依次调用字典中的委托处理梁参数
        /// </summary>
        private void HandlerParams(FamilyInstance fiBeam, Dictionary<string, Action<FamilyInstance, string>> dic)
        {
            // Each handler runs in its own try with the exception discarded, so a parameter that
            // is missing or fails to convert on this beam is skipped and the rest are still
            // processed.
            foreach (var item in dic)
            {
                try
                {
                    item.Value.Invoke(fiBeam, item.Key);
                }
                catch { }
            }
        }
        /// <summary>梁编号</summary>
        private void SetLBianHao(FamilyInstance fiBeam, string cnName)
        {
            // The box text is passed unchanged, so an empty box passes an empty string.
            fiBeam.SetParameter(cnName, cboNumber1.Text);
        }
        /// <summary>梁序号</summary>
        private void SetLXuHao(FamilyInstance fiBeam, string cnName)
        {
            fiBeam.SetParameter(cnName, cboNumber2.Text);
        }
        /// <summary>梁跨数</summary>
        private void SetLKuaShu(FamilyInstance fiBeam, string cnName)
        {
            fiBeam.SetParameter(cnName, cboNumber3.Text);
        }

        /// <summary>梁水平加腋</summary>
        private void SetLJiaYeH(FamilyInstance fiBeam, string cnName)
        {
            fiBeam.SetParameter(cnName, cboJiaYeH.Text);
        }
        /// <summary>梁竖上加腋</summary>
        private void SetLJiaYeV(FamilyInstance fiBeam, string cnName)
        {
            fiBeam.SetParameter(cnName, cboJiaYeV.Text);
        }
        /// <summary>梁箍筋</summary>
        private void SetLGuJin(FamilyInstance fiBeam, string cnName)
        {
            // Written as symbol + diameter + "@" + spacing, which is the layout GetLGuJin splits
            // on when reading the value back.
            string value = cboZaRebar1.Text + cboZaRebar2.Text + "@" + cboZaRebar3.Text;
            // For example, a symbol from cboZaRebar1, "8" and "200" join as the symbol followed by
            // "8@200". The "@" is written even when the spacing box is empty.
            fiBeam.SetParameter(cnName, value);
        }

        /// <summary>梁上部通长筋或架立筋</summary>
        private void SetLZongJinS(FamilyInstance fiBeam, string cnName)
        {
            // Written as count + symbol + diameter with no separators; GetLZongJinS relies on the
            // symbol being the first non-digit after the count to split it again.
            string jX = cboZJS1.Text + cboZJS2.Text + cboZJS3.Text;
            // For example, count "4", a symbol and diameter "25" give "4", then the symbol, then
            // "25".
            fiBeam.SetParameter(cnName, jX);
        }
        /// <summary>梁下部纵筋</summary>
        private void SetLZongJinX(FamilyInstance fiBeam, string cnName)
        {
            string jX = cboZJX1.Text + cboZJX2.Text + cboZJX3.Text;
            // Uses the same count, symbol, diameter layout as the upper bars, and GetLZongJinX
            // splits it the same way.
            fiBeam.SetParameter(cnName, jX);
        }
        /// <summary>梁纵向构造筋或扭筋</summary>
        private void SetLYaoJin(FamilyInstance fiBeam, string cnName)
        {
            // The waist-bar text is stored whole, so GetLYaoJin can read it back without any
            // split.
            fiBeam.SetParameter(cnName, cboYJ.Text);
        }
        /// <summary>梁顶面标高高差</summary>
        private void SetLDMBGGC(FamilyInstance fiBeam, string cnName)
        {
            // The height difference is written as the box text, not converted to a number.
            fiBeam.SetParameter(cnName, cboGC.Text);
        }
        #endregion

        #region 将梁参数填入到UI上
        private void GetLBianHao(FamilyInstance fiBeam, string cnName)
        {
            cboNumber1.Text = fiBeam.GetParameterString(cnName);
        }
        private void GetLXuHao(FamilyInstance fiBeam, string cnName)
        {
            cboNumber2.Text = fiBeam.GetParameterString(cnName);
        }
        private void GetLKuaShu(FamilyInstance fiBeam, string cnName)
        {
            // The span count is read back as plain text, with no check that it is numeric.
            cboNumber3.Text = fiBeam.GetParameterString(cnName);
        }

        private void GetLGao(FamilyInstance fiBeam, string cnName)
        {
            // The parameter is stored in API internal units, converted before display.
            cboSizeH.Text = fiBeam.GetParameterDouble(cnName).ConvertFromAPI().ToString();
        }
        private void GetLKuan(FamilyInstance fiBeam, string cnName)
        {
            // Uses the same unit conversion as the height, so both boxes show the same units.
            cboSizeB.Text = fiBeam.GetParameterDouble(cnName).ConvertFromAPI().ToString();
        }
        private void GetLJiaYeH(FamilyInstance fiBeam, string cnName)
        {
            cboJiaYeH.Text = fiBeam.GetParameterString(cnName);
        }
        private void GetLJiaYeV(FamilyInstance fiBeam, string cnName)
        {
            cboJiaYeV.Text = fiBeam.GetParameterString(cnName);
        }
        private void GetLGuJin(FamilyInstance fiBeam, string cnName)
        {
            string str = fiBeam.GetParameterString(cnName).Trim();
            string value1 = "";  string value2 = "";  string value3 = "";
            // Values of four characters or fewer are not parsed and clear all three boxes.
            // Otherwise the text must hold exactly one "@"; the part before it gives the first
            // character as the symbol and the rest as the diameter, and the part after it is the
            // spacing. Example: symbol + "8@100/200(2)" gives symbol, "8", "100/200(2)".
            if (!string.IsNullOrEmpty(str) && str.Length > 4)
            {
                string[] strs = str.Split('@');
                if (strs.Length == 2)
                {
                    value3 = strs[1];
                    string temp1 = strs[0];
                    // When the part before "@" has a single character, symbol and diameter stay
                    // empty while the spacing is still filled. For example, "8@200" has length 5
                    // and passes the length check, but "8" is too short to split, so only "200" is
                    // shown. Text with two "@" splits into three parts and clears all boxes.
                    if (temp1.Length > 1)
                    {
                        value1 = temp1[0].ToString();
                        value2 = temp1.Substring(1);
                    }
                }
            }
            cboZaRebar1.Text = value1;
            cboZaRebar2.Text = value2;
            cboZaRebar3.Text = value3;
        }

        private void GetLZongJinS(FamilyInstance fiBeam, string cnName)
        {
            string str = fiBeam.GetParameterString(cnName).Trim();
            string value1 = ""; string value2 = ""; string value3 = "";
            // A value needs at least three characters, count plus symbol plus diameter. For
            // example, "2", a symbol and "8" is the shortest value that splits.
            if (!string.IsNullOrEmpty(str) && str.Length > 2)
            {
                int j = -1;
                // Scans only indices 1 to Length-2, so a separator in the first or last position
                // is never taken; this guarantees value1 and value3 are non-empty. Example: "4" +
                // symbol + "25" splits into count "4", the symbol, and "25". If no non-digit is
                // found, all three boxes are cleared.
                for (int i = 1; i < str.Length - 1; i++)
                {
                    // Any non-digit counts as the separator, and position 0 is never tested, so a
                    // leading non-digit stays in the count. For example, "12", a symbol and "25"
                    // gives i=1 '2', a digit, then i=2 the symbol, so j=2 and the parts are "12",
                    // the symbol and "25".
                    if (str[i] < '0' || str[i] > '9')
                    {
                        j = i;
                        break;
                    }
                }
                // j stays -1 when every inner character is a digit, as in "425", and then all
                // three boxes are cleared.
                if (j > -1)
                {
                    value1 = str.Substring(0, j);
                    value2 = str[j].ToString();
                    value3 = str.Substring(j + 1);
                }
            }
            cboZJS1.Text = value1;
            cboZJS2.Text = value2;
            cboZJS3.Text = value3;
        }
        private void GetLZongJinX(FamilyInstance fiBeam, string cnName)
        {
            string str = fiBeam.GetParameterString(cnName).Trim();
            string value1 = ""; string value2 = ""; string value3 = "";
            if (!string.IsNullOrEmpty(str) && str.Length > 2)
            {
                int j = -1;
                // Same split as the upper bars: the first non-digit after position 0 and before
                // the last character separates count, symbol and diameter; a value with no such
                // character clears all three boxes.
                for (int i = 1; i < str.Length - 1; i++)
                {
                    if (str[i] < '0' || str[i] > '9')
                    {
                        j = i;
                        break;
                    }
                }
                if (j > -1)
                {
                    value1 = str.Substring(0, j);
                    value2 = str[j].ToString();
                    value3 = str.Substring(j + 1);
                }
            }
            // All three boxes are set on every call, so leftover text from an earlier beam is
            // always replaced, by an empty string if parsing failed.
            cboZJX1.Text = value1;
            cboZJX2.Text = value2;
            cboZJX3.Text = value3;
        }

        private void GetLYaoJin(FamilyInstance fiBeam, string cnName)
        {
            // The waist-bar value is shown whole, matching how SetLYaoJin writes it.
            cboYJ.Text = fiBeam.GetParameterString(cnName);
        }
        private void GetLDMBGGC(FamilyInstance fiBeam, string cnName)
        {
            // The height-difference text is shown exactly as stored on the beam.
            cboGC.Text = fiBeam.GetParameterString(cnName);
        }
        #endregion

        /// <summary>
        /// This is read at tag time, not when the type box changes, so the selection at the moment
        /// CreateTag runs decides the tag type.
        /// </summary>
        private ElementId TagTypeId
        {
            get
            {
                ElementId id = null;
                // Returns null when nothing is selected; CreateTag checks for this.
                if (cboType.SelectedIndex > -1)
                    id = (cboType.SelectedItem as ElementType).Id;

                // The items are the family's FamilySymbol objects, which derive from ElementType,
                // so the cast in the line above succeeds for every item bound by
                // cboFamily_SelectedIndexChanged.
                return id;
            }
        }

        private void cboFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = cboFamily.SelectedIndex;
            if (index > -1)
            {
                // The type list is rebuilt from the selected family's symbols every time the
                // family selection changes.
                cboType.DataSource = (cboFamily.SelectedItem as Family).Symbols.ToList<FamilySymbol>();
                // Rebinding replaces the previous family's types, and the type box's selection
                // moves into the new list, so TagTypeId always refers to a symbol of the currently
                // selected family.
                cboType.DisplayMember = "Name";
            }
            else cboType.DataSource = null;
        }
        /// <summary>
        /// Only the components container is released here, and it is null in this form, so disposal
        /// falls through to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cboNumber3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboNumber2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboNumber1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cboSizeH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboSizeB = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboJiaYeH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.cboJiaYeV = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label15 = new System.Windows.Forms.Label();
            this.cboZaRebar3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZaRebar2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZaRebar1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.cboZJS3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZJS2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZJS1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZJX3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZJX2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboZJX1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cboYJ = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cboGC = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.chkUseCurrentValue = new System.Windows.Forms.CheckBox();
            this.cboFamily = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(266, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 12);
            this.label11.TabIndex = 32;
            this.label11.Text = ")";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(202, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 33;
            this.label10.Text = "(";
            // 
            // cboNumber3
            // 
            this.cboNumber3.AllowCacheHistoryData = false;
            this.cboNumber3.AllowFireSelectedIndexChanged = true;
            this.cboNumber3.FormattingEnabled = true;
            this.cboNumber3.HistoryDataCacheName = null;
            this.cboNumber3.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboNumber3.Location = new System.Drawing.Point(217, 75);
            this.cboNumber3.MaxValue = null;
            this.cboNumber3.MinValue = null;
            this.cboNumber3.Name = "cboNumber3";
            this.cboNumber3.NumberOnly = false;
            this.cboNumber3.Size = new System.Drawing.Size(48, 20);
            this.cboNumber3.TabIndex = 29;
            this.cboNumber3.Value = null;
            // 
            // cboNumber2
            // 
            this.cboNumber2.AllowCacheHistoryData = false;
            this.cboNumber2.AllowFireSelectedIndexChanged = true;
            this.cboNumber2.FormattingEnabled = true;
            this.cboNumber2.HistoryDataCacheName = null;
            this.cboNumber2.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboNumber2.Location = new System.Drawing.Point(136, 75);
            this.cboNumber2.MaxValue = null;
            this.cboNumber2.MinValue = null;
            this.cboNumber2.Name = "cboNumber2";
            this.cboNumber2.NumberOnly = false;
            this.cboNumber2.Size = new System.Drawing.Size(56, 20);
            this.cboNumber2.TabIndex = 30;
            this.cboNumber2.Value = null;
            // 
            // cboNumber1
            // 
            this.cboNumber1.AllowCacheHistoryData = false;
            this.cboNumber1.AllowFireSelectedIndexChanged = true;
            this.cboNumber1.FormattingEnabled = true;
            this.cboNumber1.HistoryDataCacheName = null;
            this.cboNumber1.Items.AddRange(new object[] {
            "KL",
            "L",
            "KZL",
            "WKL",
            "XL",
            "JZL",
            "KL-",
            "L-",
            "KZL-",
            "WKL-",
            "XL-",
            "JZL-"});
            this.cboNumber1.Location = new System.Drawing.Point(64, 75);
            this.cboNumber1.MaxValue = null;
            this.cboNumber1.MinValue = null;
            this.cboNumber1.Name = "cboNumber1";
            this.cboNumber1.NumberOnly = false;
            this.cboNumber1.Size = new System.Drawing.Size(68, 20);
            this.cboNumber1.TabIndex = 31;
            this.cboNumber1.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "梁号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "类别";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "样式";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(170, 103);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(11, 12);
            this.label12.TabIndex = 39;
            this.label12.Text = "X";
            // 
            // cboSizeH
            // 
            this.cboSizeH.AllowCacheHistoryData = false;
            this.cboSizeH.AllowFireSelectedIndexChanged = true;
            this.cboSizeH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSizeH.Enabled = false;
            this.cboSizeH.FormattingEnabled = true;
            this.cboSizeH.HistoryDataCacheName = null;
            this.cboSizeH.Location = new System.Drawing.Point(188, 100);
            this.cboSizeH.MaxValue = null;
            this.cboSizeH.MinValue = null;
            this.cboSizeH.Name = "cboSizeH";
            this.cboSizeH.NumberOnly = false;
            this.cboSizeH.Size = new System.Drawing.Size(90, 19);
            this.cboSizeH.TabIndex = 37;
            this.cboSizeH.Value = null;
            // 
            // cboSizeB
            // 
            this.cboSizeB.AllowCacheHistoryData = false;
            this.cboSizeB.AllowFireSelectedIndexChanged = true;
            this.cboSizeB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSizeB.Enabled = false;
            this.cboSizeB.FormattingEnabled = true;
            this.cboSizeB.HistoryDataCacheName = null;
            this.cboSizeB.Location = new System.Drawing.Point(64, 100);
            this.cboSizeB.MaxValue = null;
            this.cboSizeB.MinValue = null;
            this.cboSizeB.Name = "cboSizeB";
            this.cboSizeB.NumberOnly = false;
            this.cboSizeB.Size = new System.Drawing.Size(98, 19);
            this.cboSizeB.TabIndex = 38;
            this.cboSizeB.Value = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 40;
            this.label4.Text = "尺寸";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 42;
            this.label5.Text = "水平加腋";
            // 
            // cboJiaYeH
            // 
            this.cboJiaYeH.AllowCacheHistoryData = false;
            this.cboJiaYeH.AllowFireSelectedIndexChanged = true;
            this.cboJiaYeH.FormattingEnabled = true;
            this.cboJiaYeH.HistoryDataCacheName = null;
            this.cboJiaYeH.Items.AddRange(new object[] {
            "200×500"});
            this.cboJiaYeH.Location = new System.Drawing.Point(64, 123);
            this.cboJiaYeH.MaxValue = null;
            this.cboJiaYeH.MinValue = null;
            this.cboJiaYeH.Name = "cboJiaYeH";
            this.cboJiaYeH.NumberOnly = false;
            this.cboJiaYeH.Size = new System.Drawing.Size(68, 20);
            this.cboJiaYeH.TabIndex = 41;
            this.cboJiaYeH.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(148, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "竖向加腋";
            // 
            // cboJiaYeV
            // 
            this.cboJiaYeV.AllowCacheHistoryData = false;
            this.cboJiaYeV.AllowFireSelectedIndexChanged = true;
            this.cboJiaYeV.FormattingEnabled = true;
            this.cboJiaYeV.HistoryDataCacheName = null;
            this.cboJiaYeV.Items.AddRange(new object[] {
            "200×500"});
            this.cboJiaYeV.Location = new System.Drawing.Point(202, 123);
            this.cboJiaYeV.MaxValue = null;
            this.cboJiaYeV.MinValue = null;
            this.cboJiaYeV.Name = "cboJiaYeV";
            this.cboJiaYeV.NumberOnly = false;
            this.cboJiaYeV.Size = new System.Drawing.Size(75, 20);
            this.cboJiaYeV.TabIndex = 43;
            this.cboJiaYeV.Value = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(185, 151);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 48;
            this.label15.Text = "@";
            // 
            // cboZaRebar3
            // 
            this.cboZaRebar3.AllowCacheHistoryData = false;
            this.cboZaRebar3.AllowFireSelectedIndexChanged = true;
            this.cboZaRebar3.FormattingEnabled = true;
            this.cboZaRebar3.HistoryDataCacheName = null;
            this.cboZaRebar3.Items.AddRange(new object[] {
            "100",
            "110",
            "120",
            "125",
            "130",
            "140",
            "150",
            "160",
            "180",
            "200",
            "100/200(2)"});
            this.cboZaRebar3.Location = new System.Drawing.Point(202, 148);
            this.cboZaRebar3.MaxValue = null;
            this.cboZaRebar3.MinValue = null;
            this.cboZaRebar3.Name = "cboZaRebar3";
            this.cboZaRebar3.NumberOnly = false;
            this.cboZaRebar3.Size = new System.Drawing.Size(75, 20);
            this.cboZaRebar3.TabIndex = 45;
            this.cboZaRebar3.Value = null;
            // 
            // cboZaRebar2
            // 
            this.cboZaRebar2.AllowCacheHistoryData = false;
            this.cboZaRebar2.AllowFireSelectedIndexChanged = true;
            this.cboZaRebar2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZaRebar2.FormattingEnabled = true;
            this.cboZaRebar2.HistoryDataCacheName = null;
            this.cboZaRebar2.Items.AddRange(new object[] {
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "25",
            "28",
            "32",
            "36",
            "40"});
            this.cboZaRebar2.Location = new System.Drawing.Point(121, 148);
            this.cboZaRebar2.MaxValue = null;
            this.cboZaRebar2.MinValue = null;
            this.cboZaRebar2.Name = "cboZaRebar2";
            this.cboZaRebar2.NumberOnly = false;
            this.cboZaRebar2.Size = new System.Drawing.Size(55, 20);
            this.cboZaRebar2.TabIndex = 46;
            this.cboZaRebar2.Value = null;
            // 
            // cboZaRebar1
            // 
            this.cboZaRebar1.AllowCacheHistoryData = false;
            this.cboZaRebar1.AllowFireSelectedIndexChanged = true;
            this.cboZaRebar1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZaRebar1.FormattingEnabled = true;
            this.cboZaRebar1.HistoryDataCacheName = null;
            this.cboZaRebar1.Items.AddRange(new object[] {
            "\uE530",
            "\uE531",
            "\uE532",
            "\uE533",
            "\uE534",
            "\uE535",
            "\uE536",
            "\uE539",
            "\uE537",
            "\uE538"});
            this.cboZaRebar1.Location = new System.Drawing.Point(64, 148);
            this.cboZaRebar1.MaxValue = null;
            this.cboZaRebar1.MinValue = null;
            this.cboZaRebar1.Name = "cboZaRebar1";
            this.cboZaRebar1.NumberOnly = false;
            this.cboZaRebar1.Size = new System.Drawing.Size(48, 20);
            this.cboZaRebar1.TabIndex = 47;
            this.cboZaRebar1.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 49;
            this.label7.Text = "箍筋";
            // 
            // cboZJS3
            // 
            this.cboZJS3.AllowCacheHistoryData = false;
            this.cboZJS3.AllowFireSelectedIndexChanged = true;
            this.cboZJS3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZJS3.FormattingEnabled = true;
            this.cboZJS3.HistoryDataCacheName = null;
            this.cboZJS3.Items.AddRange(new object[] {
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "25",
            "28",
            "32",
            "36",
            "40"});
            this.cboZJS3.Location = new System.Drawing.Point(202, 173);
            this.cboZJS3.MaxValue = null;
            this.cboZJS3.MinValue = null;
            this.cboZJS3.Name = "cboZJS3";
            this.cboZJS3.NumberOnly = false;
            this.cboZJS3.Size = new System.Drawing.Size(75, 20);
            this.cboZJS3.TabIndex = 50;
            this.cboZJS3.Value = null;
            // 
            // cboZJS2
            // 
            this.cboZJS2.AllowCacheHistoryData = false;
            this.cboZJS2.AllowFireSelectedIndexChanged = true;
            this.cboZJS2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZJS2.FormattingEnabled = true;
            this.cboZJS2.HistoryDataCacheName = null;
            this.cboZJS2.Items.AddRange(new object[] {
            "\uE530",
            "\uE531",
            "\uE532",
            "\uE533",
            "\uE534",
            "\uE535",
            "\uE536",
            "\uE539",
            "\uE537",
            "\uE538"});
            this.cboZJS2.Location = new System.Drawing.Point(121, 173);
            this.cboZJS2.MaxValue = null;
            this.cboZJS2.MinValue = null;
            this.cboZJS2.Name = "cboZJS2";
            this.cboZJS2.NumberOnly = false;
            this.cboZJS2.Size = new System.Drawing.Size(55, 20);
            this.cboZJS2.TabIndex = 51;
            this.cboZJS2.Value = null;
            // 
            // cboZJS1
            // 
            this.cboZJS1.AllowCacheHistoryData = false;
            this.cboZJS1.AllowFireSelectedIndexChanged = true;
            this.cboZJS1.FormattingEnabled = true;
            this.cboZJS1.HistoryDataCacheName = null;
            this.cboZJS1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboZJS1.Location = new System.Drawing.Point(64, 173);
            this.cboZJS1.MaxValue = null;
            this.cboZJS1.MinValue = null;
            this.cboZJS1.Name = "cboZJS1";
            this.cboZJS1.NumberOnly = false;
            this.cboZJS1.Size = new System.Drawing.Size(48, 20);
            this.cboZJS1.TabIndex = 52;
            this.cboZJS1.Value = null;
            // 
            // cboZJX3
            // 
            this.cboZJX3.AllowCacheHistoryData = false;
            this.cboZJX3.AllowFireSelectedIndexChanged = true;
            this.cboZJX3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZJX3.FormattingEnabled = true;
            this.cboZJX3.HistoryDataCacheName = null;
            this.cboZJX3.Items.AddRange(new object[] {
            "6",
            "8",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "25",
            "28",
            "32",
            "36",
            "40"});
            this.cboZJX3.Location = new System.Drawing.Point(202, 198);
            this.cboZJX3.MaxValue = null;
            this.cboZJX3.MinValue = null;
            this.cboZJX3.Name = "cboZJX3";
            this.cboZJX3.NumberOnly = false;
            this.cboZJX3.Size = new System.Drawing.Size(75, 20);
            this.cboZJX3.TabIndex = 53;
            this.cboZJX3.Value = null;
            // 
            // cboZJX2
            // 
            this.cboZJX2.AllowCacheHistoryData = false;
            this.cboZJX2.AllowFireSelectedIndexChanged = true;
            this.cboZJX2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZJX2.FormattingEnabled = true;
            this.cboZJX2.HistoryDataCacheName = null;
            this.cboZJX2.Items.AddRange(new object[] {
            "\uE530",
            "\uE531",
            "\uE532",
            "\uE533",
            "\uE534",
            "\uE535",
            "\uE536",
            "\uE539",
            "\uE537",
            "\uE538"});
            this.cboZJX2.Location = new System.Drawing.Point(121, 198);
            this.cboZJX2.MaxValue = null;
            this.cboZJX2.MinValue = null;
            this.cboZJX2.Name = "cboZJX2";
            this.cboZJX2.NumberOnly = false;
            this.cboZJX2.Size = new System.Drawing.Size(55, 20);
            this.cboZJX2.TabIndex = 54;
            this.cboZJX2.Value = null;
            // 
            // cboZJX1
            // 
            this.cboZJX1.AllowCacheHistoryData = false;
            this.cboZJX1.AllowFireSelectedIndexChanged = true;
            this.cboZJX1.FormattingEnabled = true;
            this.cboZJX1.HistoryDataCacheName = null;
            this.cboZJX1.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboZJX1.Location = new System.Drawing.Point(64, 198);
            this.cboZJX1.MaxValue = null;
            this.cboZJX1.MinValue = null;
            this.cboZJX1.Name = "cboZJX1";
            this.cboZJX1.NumberOnly = false;
            this.cboZJX1.Size = new System.Drawing.Size(48, 20);
            this.cboZJX1.TabIndex = 55;
            this.cboZJX1.Value = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 176);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 56;
            this.label8.Text = "上纵筋";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 201);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 57;
            this.label9.Text = "下纵筋";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(30, 226);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 59;
            this.label13.Text = "腰筋";
            // 
            // cboYJ
            // 
            this.cboYJ.AllowCacheHistoryData = false;
            this.cboYJ.AllowFireSelectedIndexChanged = true;
            this.cboYJ.FormattingEnabled = true;
            this.cboYJ.HistoryDataCacheName = null;
            this.cboYJ.Items.AddRange(new object[] {
            "G4Φ10",
            "G4Φ12",
            "G4Φ14",
            "G4Φ16",
            "G4Φ18",
            "G4Φ20",
            "G4Φ22",
            "G4Φ25"});
            this.cboYJ.Location = new System.Drawing.Point(64, 222);
            this.cboYJ.MaxValue = null;
            this.cboYJ.MinValue = null;
            this.cboYJ.Name = "cboYJ";
            this.cboYJ.NumberOnly = false;
            this.cboYJ.Size = new System.Drawing.Size(75, 20);
            this.cboYJ.TabIndex = 58;
            this.cboYJ.Value = null;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(266, 226);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 61;
            this.label14.Text = ")";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(202, 226);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(11, 12);
            this.label16.TabIndex = 62;
            this.label16.Text = "(";
            // 
            // cboGC
            // 
            this.cboGC.AllowCacheHistoryData = false;
            this.cboGC.AllowFireSelectedIndexChanged = true;
            this.cboGC.FormattingEnabled = true;
            this.cboGC.HistoryDataCacheName = null;
            this.cboGC.Items.AddRange(new object[] {
            "-0.500",
            "-0.400",
            "-0.300",
            "-0.200",
            "-0.100",
            "-0.050"});
            this.cboGC.Location = new System.Drawing.Point(217, 222);
            this.cboGC.MaxValue = null;
            this.cboGC.MinValue = null;
            this.cboGC.Name = "cboGC";
            this.cboGC.NumberOnly = false;
            this.cboGC.Size = new System.Drawing.Size(48, 20);
            this.cboGC.TabIndex = 60;
            this.cboGC.Value = null;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(168, 226);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 12);
            this.label17.TabIndex = 63;
            this.label17.Text = "高差";
            // 
            // chkUseCurrentValue
            // 
            this.chkUseCurrentValue.AutoSize = true;
            this.chkUseCurrentValue.Location = new System.Drawing.Point(64, 54);
            this.chkUseCurrentValue.Name = "chkUseCurrentValue";
            this.chkUseCurrentValue.Size = new System.Drawing.Size(84, 16);
            this.chkUseCurrentValue.TabIndex = 64;
            this.chkUseCurrentValue.Text = "使用界面值";
            this.chkUseCurrentValue.UseVisualStyleBackColor = true;
            // 
            // cboFamily
            // 
            this.cboFamily.AllowCacheHistoryData = false;
            this.cboFamily.AllowFireSelectedIndexChanged = true;
            this.cboFamily.FormattingEnabled = true;
            this.cboFamily.HistoryDataCacheName = null;
            this.cboFamily.Location = new System.Drawing.Point(64, 6);
            this.cboFamily.MaxValue = null;
            this.cboFamily.MinValue = null;
            this.cboFamily.Name = "cboFamily";
            this.cboFamily.NumberOnly = false;
            this.cboFamily.Size = new System.Drawing.Size(214, 20);
            this.cboFamily.TabIndex = 65;
            this.cboFamily.Value = null;
            this.cboFamily.SelectedIndexChanged += new System.EventHandler(this.cboFamily_SelectedIndexChanged);
            // 
            // cboType
            // 
            this.cboType.AllowCacheHistoryData = false;
            this.cboType.AllowFireSelectedIndexChanged = true;
            this.cboType.FormattingEnabled = true;
            this.cboType.HistoryDataCacheName = null;
            this.cboType.Location = new System.Drawing.Point(64, 29);
            this.cboType.MaxValue = null;
            this.cboType.MinValue = null;
            this.cboType.Name = "cboType";
            this.cboType.NumberOnly = false;
            this.cboType.Size = new System.Drawing.Size(214, 20);
            this.cboType.TabIndex = 66;
            this.cboType.Value = null;
            // 
            // BeamTagForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 250);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.cboFamily);
            this.Controls.Add(this.chkUseCurrentValue);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cboGC);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cboYJ);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cboZJX3);
            this.Controls.Add(this.cboZJX2);
            this.Controls.Add(this.cboZJX1);
            this.Controls.Add(this.cboZJS3);
            this.Controls.Add(this.cboZJS2);
            this.Controls.Add(this.cboZJS1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cboZaRebar3);
            this.Controls.Add(this.cboZaRebar2);
            this.Controls.Add(this.cboZaRebar1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboJiaYeV);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboJiaYeH);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cboSizeH);
            this.Controls.Add(this.cboSizeB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cboNumber3);
            this.Controls.Add(this.cboNumber2);
            this.Controls.Add(this.cboNumber1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "BeamTagForm";
            this.Text = "梁标注";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

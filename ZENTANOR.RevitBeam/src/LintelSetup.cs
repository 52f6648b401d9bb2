/*
 * Places lintel beams in Revit above a door, window or opening that the user picks, using a
 * modeless form to choose the masonry range, section shape, load level and dimensions. Choosing a
 * range refills the section list, and choosing a section loads the matching lintel family and
 * refills the dimension grid with default values. When the form loads, Execute asks for one host
 * element, reads the grid into the dimension fields, and measures the opening width and wall
 * thickness. Inside one transaction it then finds or creates a family type, either by name or by
 * duplicating it with new dimensions, and places one beam, or n side-by-side beams for the
 * combined section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBeam.Properties;
using ZENTANOR.RevitBeam.Beams;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBeam
{
    public partial class LintelSetup : ModelessForm
    {
        /// <summary>
        /// Each family field is filled by cmb_SelectedIndexChanged or cmbRange_SelectedIndexChanged
        /// when its section is chosen; it stays null until then, or if loading fails, and
        /// GetNewProfileSymbol then reports a load failure.
        /// </summary>
        Family m_CurFamilyRect = null;
        Family m_CurFamilyL = null;
        Family m_curFamilySpace = null;
        Family m_CurFamilyZ = null;
        Family m_CurFamilyZopening = null;

        /// <summary>
        /// Opening width measured in Execute, in the units ConvertFromAPI yields, which are the
        /// same units as the grid values; GetNewProfileSymbol passes it on as "Ln" and
        /// GetBeamStandardName uses it for the length digits.
        /// </summary>
        double width;
        /// <summary>
        /// Rounded to a whole number so GetBeamStandardName can match it exactly against listed
        /// thicknesses such as 240 or 370; it stays 0 until the first pick.
        /// </summary>
        int wallWidth;//获取墙厚
        /// <summary>
        /// One-letter suffix for the standard lintel name: "", "L" or "Z" from the section list,
        /// "P" or "M" from the brick type, "H" or "J" from the range.
        /// </summary>
        private string sectType;
        #region datagridview中取出的数据
        /// <summary>
        /// Filled by GetBeamParamValue from grid labels before each placement; Execute later
        /// converts a and m to API units in place, so they only hold grid values again after the
        /// next read.
        /// </summary>
        double Ls;
        double H1;
        double H2;
        double H;
        double a;
        double b;
        double c;
        double d;
        double m;
        double n;
       #endregion
        public LintelSetup()
        {
            InitializeComponent();
            //窗口根据DPI自动调整
            this.AutoConfigForm();
        }
        #region 窗口控制
        /// <summary>
        /// Setting cmbRange to index 0 in LoadData cascades through both SelectedIndexChanged
        /// handlers, so a family is loaded and the grid is filled before Execute runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadData();
            this.LoadFormData();
            this.ExecuteCommand(() =>
            {
                return Execute();
            });
        }

        public Autodesk.Revit.UI.Result Execute()
        {
            // Only a FamilyInstance or an Opening can be placed over; any other result, or no
            // pick, ends the command as Cancelled.
            Element element = this.wrapper.UIApp.PickElement("请选择洞口或门窗...", new OpeningSelectionFilter(), ObjectType.Element);

            FamilyInstance curInstance = element as FamilyInstance;
            Opening o = element as Opening;
            if (curInstance == null && o == null)
                return Result.Cancelled;

            // Must run before GetNewProfileSymbol and the width check, since both read the
            // dimension fields.
            GetBeamParamValue();//先获取窗体自定义构件里的value值
            Wall hostWall = null;
            BoundingBoxXYZ bbox = null;
            if (curInstance != null)
            {
                hostWall = curInstance.Host as Wall;
                bbox = curInstance.get_BoundingBox(null);
                // Starts from the larger horizontal extent of the bounding box; later branches
                // replace it with a family dimension when one is available.
                width = Math.Max(bbox.LengthX(), bbox.LengthY()).ConvertFromAPI();
                if (curInstance.IsDoor() || curInstance.IsWindow())
                {
                    // For doors and windows the type's width parameter replaces the bounding-box
                    // width.
                    width = curInstance.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_WIDTH_PARAM).ConvertFromAPI();//洞口宽度已获取
                }
                else
                {
                    //如果是阳台
                    if (curInstance.Symbol.ExsitsParameter("长度L"))
                        width = curInstance.Symbol.GetParameterDouble("长度L").ConvertFromAPI();
                    //如果是异形孔
                    if (curInstance.Symbol.ExsitsParameter("洞口直径D"))
                        width = curInstance.Symbol.GetParameterDouble("洞口直径D").ConvertFromAPI();
                }
            }
            else if (o != null)
            {
                hostWall = o.Host as Wall;
                bbox = o.BoundingBox3D();
                width = Math.Max(bbox.LengthX(), bbox.LengthY()).ConvertFromAPI();
            }


            // Insertion point is the box centre in plan, raised to the top of the box, so the beam
            // sits on top of the opening.
            XYZ vec = bbox.Min.MiddlePoint(bbox.Max).NewZ(bbox.Max.Z);
            // Wall thickness is taken from the wall type of the host; the code assumes the picked
            // element is hosted by a wall.
            wallWidth = (int)Math.Round(hostWall.WallType.Width.ConvertFromAPI());
            Transaction ts = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try
            {
                //判断过梁族是否载入，并设置族类型
                FamilySymbol profileSymbol = GetNewProfileSymbol();
                if (profileSymbol == null)
                {
                    ts.RollBack();
                    return Result.Cancelled;
                }
                //在每次放置前执行Document.Regenerate方法，以便尺寸标注能精确显示墙厚
                wrapper.Doc.Regenerate();
                //如果是组合过梁
                if (cmbSection.SelectedItem.ToString() == "组合截面")
                {
                    DialogResult result = DialogResult.None;                       
                    // Overall width of n beams of width a with gaps m between them; for example
                    // n=2, a=115, m=10 gives 2*(115+10)-10 = 240, so a 240 wall raises no prompt.
                    if (n * (a + m) - m > wallWidth)
                    {
                        result = MessageBox.Show("梁宽大于墙厚，是否继续？", "过梁", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }
                    if (result == DialogResult.No)
                    {
                        ts.RollBack();
                        return Result.Cancelled;
                    }
                    //获取梁高
                    List<double> listH = new List<double>();
                    // After CellClick rebuilds the grid, the height rows are the only rows whose
                    // labels contain "H", so listH holds one height per beam in order H1, H2, ....
                    foreach (DataGridViewRow item in dgvParams.Rows)
                    {
                        if (item.Cells[0].Value.ToString().Contains("H"))
                        {
                            listH.Add(item.Cells[1].EditedFormattedValue.ToString().ToDouble());
                        }
                    }
                    FamilyInstance  beam = null;
                    // Converted once, before the loop, because these values are written straight
                    // into the parameters, while the heights are converted one by one.
                    a = a.ConvertToAPI();
                    m = m.ConvertToAPI();
                    // Each beam is shifted from the wall face by i*(a+m); with a=115 and m=10 the
                    // offsets are 0 and 125 before conversion.
                    for (int i = 0; i < n; i++)
                    {
                        beam = wrapper.DocCreater.NewFamilyInstance(vec, profileSymbol, hostWall, StructuralType.Beam);
                        beam.get_Parameter("梁高").Set(listH[i].ConvertToAPI());
                        beam.get_Parameter("梁宽").Set(a);
                        beam.get_Parameter("墙面距").Set(i * (a + m));
                    }
                }
                else
                {
                    // Non-combined sections place a single beam whose dimensions already come from
                    // the chosen or duplicated type.
                    wrapper.DocCreater.NewFamilyInstance(vec, profileSymbol, hostWall, StructuralType.Beam);

                }
                ts.Commit();
            }
            catch (Exception ex)
            {
                ts.RollBack();
                ex.Show();
            }
            return Result.Succeeded;
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// Runs its own transaction, because it is called from selection handlers outside Execute's
        /// transaction; on failure it rolls back, shows the error and returns null.
        /// </summary>
        private Family LoadFamily(string strFamily)
        {
            Family fam = null;
            Transaction t = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            t.Start();
            try
            {
                fam = wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFraming);
                t.Commit();
            }
            catch (Exception ex)
            {
                t.RollBack();
                ex.Show();
            }
            t.Dispose();
            return fam;
        }

        /// <summary>
        /// 载入族类型(过梁)
        /// </summary>
        /// <returns></returns>
        private  FamilySymbol GetNewProfileSymbol()
        {
            // Keys are the family's parameter names and values are in grid units; GetNewSymbol
            // converts them to API units when it writes them.
            Dictionary<string, double> dicPara = new Dictionary<string, double>();
            Family profileFam = null;
            FamilySymbol profileSymbol = null;
            string symbolName = "";
            dicPara["Ln"] = width;
            dicPara["Ls"] = Ls;
            // The combined family gets its heights per instance in Execute, so a single 梁高 is only
            // sent for the other sections.
            if (cmbSection.SelectedItem.ToString() != "组合截面")
            {
                dicPara["梁高"] = H;
            }
            int index = cmbRange.SelectedIndex;
            // Range 0 picks the family by section shape, range 3 uses the cavity family with four
            // extra section dimensions, and ranges 1 and 2 use the rectangular family.
            switch (index)
            {
                case 0:
                    switch (cmbSection.SelectedItem.ToString())
                    {
                        case "矩形截面":
                            profileFam = m_CurFamilyRect;
                            break;
                        case "组合截面":
                            profileFam = m_CurFamilyZ;
                            break;
                        case "L形截面":
                            dicPara["a"] = a;
                            dicPara["b"] = b;
                            profileFam = m_CurFamilyL;
                            break;
                    }
                    break;
                case 3:
                    dicPara["a"] = a;
                    dicPara["b"] = b;
                    dicPara["c"] = c;
                    dicPara["d"] = d;
                      profileFam = m_curFamilySpace;
                    break;
                default:
                    profileFam = m_CurFamilyRect;
                    break;
            }
            if (profileFam == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }
            // With manual numbering and an empty box, the type is looked up by dimensions alone,
            // and its name is written back to the box and returned without the duplication step.
            if (radHand.Checked)
            {
                if (string.IsNullOrEmpty(txtNO.Text.Trim()))
                {
                    profileSymbol = profileFam.GetFamilySymbol(dicPara);
                    txtNO.Text = profileSymbol.Name;
                    return profileSymbol;
                }
                else
                {
                    symbolName = txtNO.Text;
                }
                 
            }
            else
            {
                // Standard numbering builds the name from wall thickness, width and load level; it
                // returns null when the thickness is not listed for the current suffix.
                symbolName = GetBeamStandardName();
              
            }
            if (string.IsNullOrEmpty(symbolName))
            {
                MessageShow.Show("编号为空:墙厚不符合规范要求，请查证！");
                return null;
            }
           // Same values re-typed as object, because the overload of GetFamilySymbol that takes a
           // name expects that dictionary type.
           Dictionary<string, object> dictPara = new Dictionary<string, object>();
            foreach (var item in dicPara)
            {
                dictPara.Add(item.Key, item.Value);
            }
            //获取族类型
                  profileSymbol = profileFam.GetFamilySymbol(symbolName, dictPara);
                  // The type found by name may carry other dimensions, so GetNewSymbol makes sure
                  // its parameters match what the form asked for.
                  profileSymbol = GetNewSymbol(profileSymbol, dicPara);
            //返回族类型
            return profileSymbol;
        }

        /// <summary>
        /// 通过加减号来复制新的过梁
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="dicPara"></param>
        /// <returns></returns>
        private  FamilySymbol GetNewSymbol(FamilySymbol fs, Dictionary<string, double> dicPara)
        {
            // Stops at the first parameter that differs; for example a type with Ls=250 and a
            // request of Ls=300 is duplicated under the name plus "_" plus a new GUID, and then
            // every key is written to the copy. If all keys match, the original type is returned
            // unchanged.
            foreach (var item in dicPara)
            {
                //过梁某个尺寸值不等于当前的值，则创建新的类型
                
                if (fs.GetParameterDouble(item.Key).ConvertFromAPI().IsEqual(item.Value) == false)//参数不等于目标参数
                {              

                    // Duplicate changes the document, so this relies on the open transaction in
                    // Execute.
                    fs = fs.Duplicate(fs.Name + "_" + Guid.NewGuid().ToString()) as FamilySymbol;
                    foreach (var para in dicPara)
                    {
                        //设置过梁所有尺寸值
                        fs.SetParameter(para.Key, para.Value.ConvertToAPI());
                    }
                    break;
                }
            }

            return fs;
        }
        /// <summary>
        /// Name layout is "GL-" + thickness code + rounded width in hundreds padded to two digits +
        /// load level + sectType; for a rectangular section (sectType "") with wallWidth=240,
        /// width=1500 and load level 0 this gives "GL-4150", and a width of 900 gives "GL-4090".
        /// </summary>
        private string GetBeamStandardName()
        {
            string str = "GL-";
            string standardCode = "";
            switch (sectType)
            {
                case "":
                case "L":
                case "Z":

                    if (120 == wallWidth) { standardCode = "2"; }
                    if (180 == wallWidth) { standardCode = "8"; }
                    if (240 == wallWidth) { standardCode = "4"; }
                    if (370 == wallWidth) { standardCode = "7"; }
                    break;
                case "P":
                case "M":
                    if (120 == wallWidth) { standardCode = "2"; }
                    if (240 == wallWidth) { standardCode = "4"; }
                    if (370 == wallWidth) { standardCode = "7"; }
                    if (190 == wallWidth) { standardCode = "1"; }
                    if (390 == wallWidth) { standardCode = "3"; }
                    break;
                case "H":
                    if (190 == wallWidth) { standardCode = "1"; }
                    if (290 == wallWidth) { standardCode = "2"; }
                    break;
                case "J":
                    if (330 == wallWidth) { standardCode = "3"; }
                    if (380 == wallWidth) { standardCode = "8"; }
                    break;
                default:
                    break;
            }

            // An unlisted thickness clears the number box and returns null, which
            // GetNewProfileSymbol reports as a thickness error; before any pick wallWidth is 0 and
            // always ends here.
            if ("" == standardCode)
            {
                txtNO.Text = "";
                return null;
            }

            str += standardCode;
            // Math.Round uses banker's rounding by default, so 1250 becomes 12 while 1350 becomes
            // 14.
            int len = (int)Math.Round(width / 100.0);
            if (len >= 10) str += len.ToString(); else str += "0" + len.ToString();
            str += cmbLoadLevel.SelectedItem.ToString() + sectType;

            txtNO.Text = str;
            return str;
        }
        /// <summary>
        /// 获取界面上的参数的值
        /// </summary>
        private void GetBeamParamValue()
        {
            // Each label is matched by substring, and a label that contains several keys sets each
            // of them; later rows overwrite earlier ones, so on the combined grid H ends with the
            // last height row's value.
            foreach (DataGridViewRow item in dgvParams.Rows)
            {
                if (item.Cells[0].Value.ToString().Contains("Ls"))
                {
                    Ls = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("H"))
                {
                    H = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("H1"))
                {
                    H1 = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }

                if (item.Cells[0].Value.ToString().Contains("H2"))
                {
                    H2 = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("a"))
                {
                    a = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("b"))
                {
                    b = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("c"))
                {
                    c = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("d"))
                {
                    d = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("组合间距"))
                {
                    m = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
                if (item.Cells[0].Value.ToString().Contains("n"))
                {
                    n = item.Cells[1].EditedFormattedValue.ToString().ToDouble();
                }
            }
        }
        /// <summary>
        /// 加载下拉菜单
        /// </summary>
        private  void LoadData()
        {
            string[] arrRange = new string[] { "烧结普通砖、蒸压灰砂砖、蒸压粉煤灰砖砌体", "P型烧结多孔砖及M型模数多孔砖砌体", "混凝土小型空心砌块砌体", "混凝土小型空心砌块夹心墙" };
            this.cmbRange.Items.AddRange(arrRange);
            // Setting the index raises cmbRange_SelectedIndexChanged, which fills the section
            // list.
            this.cmbRange.SelectedIndex = 0;

            cmbLoadLevel.Items.Clear();
            string[] loadLevel = new string[] { "0", "1", "2", "3", "4", "5" };
            this.cmbLoadLevel.Items.AddRange(loadLevel);
            this.cmbLoadLevel.SelectedIndex = 0;


          
        }

        //过梁编号手动输入和自动生成
        private void radioCheckedChange(object sender, EventArgs e)
        {
            // Both buttons share this handler, and it runs for the button being unchecked as well
            // as the one being checked; either way the number box is cleared so a stale name is
            // not reused.
            RadioButton btn = sender as RadioButton;
            txtNO.Clear();
            if (btn.Name == "radStandrd" && btn.Checked == true)
            {
                // In standard mode the name is generated, so the box is for display only.
                txtNO.Enabled = false;
            }
            if (btn.Name == "radHand" && radHand.Checked == true)
            {
                txtNO.Enabled = true;
            }
        }

        //适用范围combobox进行选择
        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items resets the selection to -1, so setting index 0 below always
            // raises cmb_SelectedIndexChanged, even when the previous index was also 0.
            this.cmbSection.Items.Clear();

            this.cmbSection.Enabled = true;
            this.cmbSection.Visible = true;
            this.cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            string[] sectionData = new string[] { "矩形截面", "L形截面", "组合截面" };
            switch (cmbRange.SelectedIndex)
            {
                case 0:
                    labMessage.Text = "截面形式";
                    break;
                case 1:
                    picPlanView.Image = Resources.rect;
                    labMessage.Text = "砖形";
                    sectionData = new string[] { "P型烧结多孔砖", "M型模数多孔砖" };
                    break;
                case 2:
                    sectType = "H";
                    picPlanView.Image = Resources.rect;
                    // The single entry is the range text itself; it falls to the default case of
                    // cmb_SelectedIndexChanged, which builds the grid from the range name.
                    sectionData = new string[] { cmbRange.SelectedItem.ToString() };
                    cmbSection.Enabled = false;
                    break;
                case 3:
                    sectType = "J";
                    cmbSection.Enabled = false;
                    m_curFamilySpace = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁\过梁\空腹腔过梁.rfa"));
                    picPlanView.Image = Resources.space;
                    // The hidden list gets placeholder entries only so that a selection exists;
                    // the default case of the section handler then loads the cavity table by range
                    // name.
                    sectionData = new string[] { "50", "100" };
                    this.cmbSection.Items.AddRange(sectionData);
                    cmbSection.Visible = false;
                    break;
                default:
                    break;
            }
            this.cmbSection.Items.AddRange(sectionData);
            this.cmbSection.SelectedIndex = 0;

        }


        /// <summary>
        /// 截面combobox进行选择,载入族
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        { 
            System.Data.DataTable dt = null;
            // Section names set sectType, the preview and the family directly; brick types and
            // range-named entries take their table from the range text instead.
            switch (cmbSection.SelectedItem.ToString())
            {
                case "矩形截面":
                    sectType = "";
                    picPlanView.Image = Resources.rect;
                    m_CurFamilyRect = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁\过梁\矩形截面过梁.rfa"));
                    dt = GetSectTable(cmbSection.SelectedItem.ToString());
                    break;
                case "L形截面":
                    sectType = "L";
                    picPlanView.Image = Resources.L;
                    m_CurFamilyL = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁\过梁\L形截面过梁.rfa"));
                    dt = GetSectTable(cmbSection.SelectedItem.ToString());
                    break;
                case "组合截面":
                    sectType = "Z";
                    picPlanView.Image = Resources.Z;
                    m_CurFamilyZ = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁\过梁\组合过梁.rfa"));
                    m_CurFamilyZopening = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁\过梁\组合过梁开洞.rfa"));

                    dt = GetSectTable(cmbSection.SelectedItem.ToString());
                    break;
                case "P型烧结多孔砖":
                    sectType = "P";
                    dt = GetSectTable(cmbRange.SelectedItem.ToString());
                    // Runs with the current wallWidth and width; before any pick it clears the
                    // number box.
                    GetBeamStandardName();
                    break;
                case "M型模数多孔砖":
                    sectType = "M";
                    dt = GetSectTable(cmbRange.SelectedItem.ToString());
                    break;
                default:
                    dt = GetSectTable(cmbRange.SelectedItem.ToString());
                    break;
            }
            this.dgvParams.Rows.Clear();
            // Column 1 cells are extended combo cells filled with the allowed values for each
            // parameter; the default may lie outside the list because the cell is marked Numeric.
            foreach (System.Data.DataRow item in dt.Rows)
            {
                int index = dgvParams.Rows.Add();
                dgvParams.Rows[index].Cells[0].Value = item["paramName"].ToString();
                var cell = (DataGridViewComboBoxCellExtend)dgvParams.Rows[index].Cells[1];
                cell.Items.Clear();
                var tempObj = (double[])item["paramValueArray"];
                cell.Items.AddRange(tempObj);
                cell.Value = item["defaultValue"];

                cell.Numeric = true;
            }
            // Labels are read-only because GetBeamParamValue and Execute find values by searching
            // label text.
            this.dgvParams.Columns[0].ReadOnly = true;
            this.dgvParams.Columns[0].Width = 110;
            this.dgvParams.Columns[1].Width = 50;
        }
        /// <summary>
        /// 获取Datatable
        /// </summary>
        /// <param name="sectionName"></param>
        private System.Data.DataTable GetSectTable(string sectionName)
        {
            // Unknown names return an empty table, which leaves the grid with no rows.
            System.Data.DataTable dt = new System.Data.DataTable();

            System.Data.DataColumn col1 = new System.Data.DataColumn("paramName");
            System.Data.DataColumn col2 = new System.Data.DataColumn("defaultValue");
            System.Data.DataColumn col3 = new System.Data.DataColumn("paramValueArray", typeof(object));
            dt.Columns.AddRange(new System.Data.DataColumn[] { col1, col2, col3 });
            switch (sectionName)
            {
                case "矩形截面":
                    dt.Rows.Add("伸出长度Ls（mm）", "250", new double[] { 250 });
                    dt.Rows.Add("过梁高度H（mm）", 120, new double[] { 120 });
                    break;
                case "L形截面":
                    dt.Rows.Add("伸出长度Ls（mm）", "250", new double[] { 250 });
                    dt.Rows.Add("过梁高度H（mm）", 120, new double[] { 120 });
                    dt.Rows.Add("截面参数a（mm）", 50, new double[] { 50 });
                    dt.Rows.Add("截面参数b（mm）", 55, new double[] { 55 });
                    break;
                case "组合截面":
                    dt.Rows.Add("伸出长度Ls（mm）", "250", new double[] { 250 });
                    dt.Rows.Add("单个梁宽a（mm）", 115, new double[] { 115 });
                    // The combined layout keeps the count in row 3, the fourth row, and the
                    // heights after it; dgvParams_CellClick relies on that position.
                    dt.Rows.Add("组合间距m（mm）", 10, new double[] { 10, 12.5 });
                    dt.Rows.Add("组合个数n（mm）", 2, new double[] { 2 });
                    dt.Rows.Add("过梁高度H1（mm）", 120, new double[] { 120 });
                    dt.Rows.Add("过梁高度H2（mm）", 120, new double[] { 120 });
                    break;
                case "P型烧结多孔砖及M型模数多孔砖砌体":
                    dt.Rows.Add("伸出长度Ls（mm）", "250", new double[] { 250 });
                    dt.Rows.Add("过梁高度H（mm）", 90, new double[] { 90 });
                    break;
                case "混凝土小型空心砌块砌体":
                    dt.Rows.Add("伸出长度Ls（mm）", "300", new double[] { 300 });
                    dt.Rows.Add("过梁高度H（mm）", 190, new double[] { 190 });
                    break;
                case "混凝土小型空心砌块夹心墙":
                    dt.Rows.Add("伸出长度Ls（mm）", "390", new double[] { 390 });
                    dt.Rows.Add("过梁高度H（mm）", 390, new double[] { 390 });
                    dt.Rows.Add("截面参数a（mm）", 90, new double[] { 90 });
                    dt.Rows.Add("空腔宽度b（mm）", 50, new double[] { 50 });
                    dt.Rows.Add("截面参数c（mm）", 190, new double[] { 190 });
                    dt.Rows.Add("截面参数d（mm）", 40, new double[] { 40 });
                    break;
                default:
                    break;
            }
            return dt;
        }
        #endregion
        #region DataGridView事件
        /// <summary>
        /// 输入非数字
        /// </summary>
        private void dgvParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
              // Only checks that the text is a number; the parsed value is not kept.
              double  val = double.Parse(dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.ToString());
            }
            catch
            {
                MessageBox.Show("输入非数字!");
                // Falls back to the first allowed value of the value cell in the edited row.
                var cell1 = (DataGridViewComboBoxCellExtend)dgvParams.Rows[e.RowIndex].Cells[1];
                cell1.Value = cell1.Items[0];
            }
        }

        /// <summary>
        /// 组合过梁参数编辑，按钮添加，删除以0、1开头的组件
        /// </summary>
        private void dgvParams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the combined section has a count row to edit; clicks are ignored while the
            // section list is empty.
            if (cmbSection.Items.Count == 0)
            {
                return;
            }
            else if (cmbSection.SelectedItem.ToString() != "组合截面")
            {
                return;
            }
            // Row 3, column 1 is the beam count cell; clicking it opens a count dialog instead of
            // editing in place.
            if (e.ColumnIndex == 1 && e.RowIndex == 3)
            {
                //梁个数+按钮
                var numberForm = new NumberForm();
                if (numberForm.ShowDialog() == DialogResult.OK)
                {
                   dgvParams.Rows[e.RowIndex].Cells[1].Value = numberForm.BeamCount;
                    //删除原有的高度行
                   for (int i = dgvParams.Rows.Count - 1; i > e.RowIndex; i--)
                   {
                       dgvParams.Rows.RemoveAt(i);
                   }
                    //写入梁个数及高度
                    dgvParams.EndEdit();
                    for (int i = 1; i <= numberForm.BeamCount; i++)
                    {
                        int index = dgvParams.Rows.Add();
                        // New labels still contain "H" and no "n", so GetBeamParamValue and
                        // Execute read them as heights and not as the count.
                        dgvParams.Rows[index].Cells[0].Value = string.Format("过梁高度H{0}(mm)", i);
                        dgvParams.Rows[index].Cells[1].Value = 120;
                    }
                    dgvParams.EndEdit();
                }
            }
        }
        #endregion
    }
}

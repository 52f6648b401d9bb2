/*
 * Shows a quantity list of the cornice and gutter elements in the current Revit document, and can
 * turn that list into Revit schedules. On load, the grid gets one fixed header row. FullData then
 * fills it with one row per element, with a volume computed from the element's profile dimensions.
 * GetCount folds identical rows into one row with a quantity and a total. The schedule button
 * first writes the same number, position, name and volume onto each element as shared parameters
 * through ModifyWallData, then builds one schedule per category with Execute. Both paths read the
 * element list gathered on load, so load must run before the schedule button.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Collections.Generic;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using System.Linq;

namespace ZENTANOR.Roof.TiaoYanList
{
    /// <summary>
    ///  挑檐（檐沟、檐口）工程量明细表对话框
    /// </summary>
    public partial class TiaoYanListCreat : ModelessForm
    {
        /// <summary>
        /// Built-in parameter ids read from the element type with GetParameterElement to reach the
        /// profile family symbol whose dimensions feed the volume formulas; the first serves
        /// cornice types, the second gutter types.
        /// </summary>
        private static readonly BuiltInParameter corniceProfileParameter = (BuiltInParameter)(-1012800);
        private static readonly BuiltInParameter gutterProfileParameter = (BuiltInParameter)(-1012836);

        /// <summary>
        /// Per-category splits of listElement, rebuilt by ModifyWallData on every call and used
        /// there to number elements separately within each category.
        /// </summary>
        List<Element> listGutter = new List<Element>();
        List<Element> listCornices = new List<Element>();
        /// <summary>
        /// Grid column titles by position: FullData and GetCount address columns by index, where 3
        /// is unit volume, 4 is quantity and 5 is total.
        /// </summary>
        string[] headers = { "编号", "位置", "名称", "体积(m³)", "数量", "总体积(m³)" };
        /// <summary>
        /// Shared parameter and schedule field names, in schedule column order; quantity and total
        /// are left out because the schedule counts and totals with its grand total row instead.
        /// </summary>
        string[] fieldNames = { "编号", "位置", "名称", "体积(m³)" };
        public TiaoYanListCreat()
        {
            InitializeComponent();
        }
        private void TiaoYanListCreat_Load_1(object sender, EventArgs e)
        {
            // A single fixed row holds the headers, so data rows start at index 1 everywhere in
            // this class.
            int rows = 1;

            int cols = 6;


            dgvView.Clear();
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    dgvView.Rows[r][c] = headers[c];
                }
                dgvView.Rows[r].AllowMerging = true;
            }

            dgvView.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn;

            // The header style must be registered before it is looked up by name a few lines
            // below.
            CreateStyles(dgvView);
            var rg1 = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            rg1.Style = dgvView.Styles[strTextHeader];


            // Cornices and gutters go into one list, which is the row source for FullData and
            // later for the schedule button.
            listElement = DocumentExtend.FilterElements(wrapper.Doc, BuiltInCategory.OST_Cornices, false).Concat(DocumentExtend.FilterElements(wrapper.Doc, BuiltInCategory.OST_Gutter, false)).ToList();

            // Elements whose type name contains 散水 are dropped, so they appear neither in the grid
            // nor among the elements given parameter values.
            listElement.RemoveAll(p => p.GetElementType().Name.Contains("散水"));
            FullData(listElement);

            // GetCount must run after FullData, since it compares the filled rows.
            GetCount();
        }
        
        /// <summary>
        /// 填充表格数据
        /// </summary>
        /// <param name="listElement"></param>
        private void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                Element e = listElement[i];
                dgvView.Rows.Add();
                // Row i+1 skips the header; this number is overwritten when GetCount renumbers the
                // rows.
                dgvView.Rows[i + 1][0] = i+1;
               
                // Cornice rows get a fixed name and their level as position; every other element
                // is treated as a gutter and named after its profile family.
                if ((int)e.GetCategory() == (int)BuiltInCategory.OST_Cornices)
                {
                    dgvView.Rows[i + 1][2] = "檐沟";
                    dgvView.Rows[i + 1][1] = e.GetLevel().Name;

                    FamilySymbol fs = e.GetElementType().GetParameterElement(corniceProfileParameter) as FamilySymbol;
                    // Volume is the profile area a·h − a·d + b·d divided by 1,000,000, times the
                    // curve length divided by 1,000, rounded to three places; for a=100, h=200,
                    // d=50, b=300 and length 5000 that is 30000/1,000,000 × 5 = 0.15.
                    // ModifyWallData repeats this formula, so both must change together.
                    dgvView.Rows[i + 1][3] = Math.Round((fs.GetParameterString("a").ToDouble() * fs.GetParameterString("h").ToDouble() - fs.GetParameterString("a").ToDouble() * fs.GetParameterString("d").ToDouble() + fs.GetParameterString("b").ToDouble() * fs.GetParameterString("d").ToDouble()) / 1000000 * e.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000, 3);
                }
                else
                {
                    FamilySymbol fs = e.GetElementType().GetParameterElement(gutterProfileParameter) as FamilySymbol;
                    dgvView.Rows[i + 1][2] = fs.Family.Name;
                    dgvView.Rows[i + 1][1] = ElementDataStorage.GetElementData<string>(e, DataEnum.位置);
                    
                    // Gutter volume is (h·l + b·l·cos a / 2) divided by 1,000,000, times length
                    // divided by 1,000; a is read as a raw double and passed to Math.Cos as
                    // radians. With h=100, l=200, b=50, a=0 and length 4000: (20000 +
                    // 5000)/1,000,000 × 4 = 0.1. ModifyWallData repeats this formula.
                    dgvView.Rows[i + 1][3] =  Math.Round((fs.GetParameterString("h").ToDouble() * fs.GetParameterString("l").ToDouble() + fs.GetParameterString("b").ToDouble()* fs.GetParameterString("l").ToDouble()*Math.Cos(fs.GetParameterDouble("a")) /2)/ 1000000 * e.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000, 3);
                    
                }
                // Each row starts as a single item whose total equals its unit volume; GetCount
                // replaces both for merged rows.
                dgvView.Rows[i + 1][4] = 1;
                dgvView.Rows[i + 1][5] = dgvView.Rows[i + 1][3];
            }
        }
       
        /// <summary>
        /// 导出Excel
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = "excel(*.xls)|*.xls";
                fileDialog.Title = "导出数据";
                DialogResult result = fileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // IncludeFixedCells writes the header row into the workbook along with the
                    // data.
                    dgvView.SaveExcel(fileDialog.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException)
            {
                // A Revit IOException gets a file-access message; any other exception falls to the
                // general handler below, which shows its text.
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出错误:" + ex.Message);
            }
        }
        /// <summary>
        /// Names under which CreateStyles registers cell styles in the grid; the load step looks up
        /// the header style through strTextHeader.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";

        private static readonly string strTextConter = "TextConter";

        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Set by the load handler and read by the schedule button and ModifyWallData; it stays
        /// null until the form has loaded.
        /// </summary>
        List<Element> listElement;
        /// <summary>
        /// 创建明细表
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            // With no elements, nothing is written or created, but the form still closes.
            if (listElement.Count > 0)
            {
                // ModifyWallData binds and fills the shared parameters named in fieldNames, which
                // Execute then passes in as schedule fields, so it runs first.
                ModifyWallData();

                Execute("檐沟工程量统计明细表", BuiltInCategory.OST_Cornices, fieldNames);
                
                Execute("檐口工程量统计明细表", BuiltInCategory.OST_Gutter, fieldNames);
                
            }

            this.Close();
        }

        /// <summary>
        /// 创建单元格样式
        /// </summary>
        /// <param name="dgView">表格</param>
        public static void CreateStyles(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            CellStyle styleTextConter = dgView.Styles.Add(strTextConter);
            styleTextConter.TextAlign = TextAlignEnum.CenterCenter;

            CellStyle styleTextLeft = dgView.Styles.Add(strTextLeft);
            styleTextLeft.TextAlign = TextAlignEnum.LeftCenter;

            CellStyle styleTextRight = dgView.Styles.Add(strTextRight);
            styleTextRight.TextAlign = TextAlignEnum.RightCenter;

            CellStyle styleNumber = dgView.Styles.Add(strTextNumber);
            styleNumber.TextAlign = TextAlignEnum.RightCenter;
            styleNumber.Font = new Font("Arial", 9);

            CellStyle styleTextHeader = dgView.Styles.Add(strTextHeader);
            styleTextHeader.TextAlign = TextAlignEnum.CenterCenter;
            styleTextHeader.BackColor = SystemColors.Control;


            //自动换行
            dgView.Styles.Normal.WordWrap = true;

            // Resizing a column changes where wrapped text breaks, so rows are auto-sized
            // afterwards to fit it.
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1.Win.C1FlexGrid.C1FlexGrid tempGridView = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (tempGridView != null)
            {
                tempGridView.AutoSizeRows();
            }
        }

        /// <summary>
        /// 定义表格形式
        /// </summary>
        /// <param name="dgView"></param>
        public static void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {

            // Makes the grid read-only and auto-resizing, with white background and grey lines,
            // and registers a zero-margin style named nullMargin that cells show only once a range
            // is given that style by name.
            dgView.Dock = System.Windows.Forms.DockStyle.Fill;

            dgView.Rows.MinSize = 25;
            //自动调整列宽
            dgView.AutoResize = true;
            //自动使最后一列充满空白区
            dgView.ExtendLastCol = true;
            //禁止编辑
            dgView.AllowEditing = false;
            //选择模式
            dgView.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Default;
            //空白区底色
            dgView.BackColor = System.Drawing.Color.White;
            //格线颜色
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;

            //空白区底色
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;

            CellStyle csNullMargin = dgView.Styles.Add("nullMargin");
            csNullMargin.Margins.Right = 0;
            csNullMargin.Margins.Left = 0;
        }

        /// <summary>
        /// 统计行合并并显示数量
        /// </summary>
        private void GetCount()
        {
            // One key per data row in grid order, so key index 0 is grid row 1.
            List<string> liststr = new List<string>();
            List<int> listInt = new List<int>();
            string strRow = null;
            string strRow2 = null;
            List<string> liststr2 = new List<string>();
            int i2 = 0;
            int k = 1;
            int n = 0;
            // Each key joins columns 1 to the last with commas and leaves out the number column.
            // At this point quantity and total are still 1 and the unit volume, so equal keys mean
            // equal position, name and volume.
            for (int i = 1; i < dgvView.Rows.Count; i++)
            {
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    // Empty cells become empty strings so keys treat missing and blank values
                    // alike.
                    if (dgvView.Rows[i][j] == null) dgvView.Rows[i][j] = "";
                    strRow += dgvView.Rows[i][j] + ",";
                }
                liststr.Add(strRow);
                strRow = null;
            }
            // Every later row whose key equals an earlier one is marked once; the first occurrence
            // is kept.
            for (int i = 0; i < liststr.Count; i++)
            {
                for (int j = i + 1; j < liststr.Count; j++)
                {
                    if (liststr[i] == liststr[j] && !listInt.Contains(j))
                    {
                        listInt.Add(j);
                    }
                }
            }
            if (listInt.Count > 0)
            {
                // Rows are removed in ascending order, and n counts the rows already removed: key
                // index l maps to grid row l+1, shifted up by n. If indices 1 and 3 are marked,
                // grid row 2 goes first, then row 4−1=3.
                listInt.Sort();
                foreach (int l in listInt)
                {
                    dgvView.Rows.Remove(l + 1 - n);
                    n++;
                }
            }
            {
                // Surviving rows are renumbered from 1, and each one's key is counted against all
                // original keys. The count becomes the quantity, and the total becomes quantity ×
                // unit volume, rounded to three places. Three identical rows of volume 0.15 leave
                // one row with quantity 3 and total 0.45.
                for (int i = 1; i < dgvView.Rows.Count; i++)
                {
                    dgvView.Rows[i][0] = k;
                    for (int j = 1; j < dgvView.Cols.Count; j++)
                    {
                        // The key is rebuilt before this row's quantity and total change, so it
                        // still has the form of the original keys.
                        strRow2 += dgvView.Rows[i][j] + ",";
                    }
                    liststr2.Add(strRow2);
                    strRow2 = null;
                    foreach (string originalKey in liststr)
                    {
                        if (originalKey == liststr2[i - 1])
                        {
                            i2 = i2 + 1;
                            dgvView.Rows[i][4] = i2;
                            dgvView.Rows[i][5] =  Math.Round(i2 * (dgvView.Rows[i][3].ToString()).ToDouble(), 3);
                        }
                    }
                    i2 = 0;
                    k = k + 1;
                }
            }
        }

        #region Add Schedule
        /// <summary>
        /// Creates a schedule named s for one category with the given fields, shows it, and turns
        /// on grand totals with a total on the volume field. Each change runs in its own committed
        /// transaction on the same Transaction object, and the result is always Succeeded.
        /// </summary>
        public Result Execute(string s,BuiltInCategory category,string[] fieldNames)
        {
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            // The fields are created in the order of fieldNames, so field 2 is "名称" and field 3 is
            // "体积(m³)". Reordering fieldNames changes which field gets filtered and totalled.
            ViewSchedule schedule =wrapper.Doc.CreateViewSchedule(s, category, fieldNames, null);
            // ModifyWallData names every cornice 檐沟, so this filter on the name field keeps the
            // cornice schedule to the rows it wrote.
            if ((int)category == (int)BuiltInCategory.OST_Cornices)
            {
                ScheduleFieldId fieldId = schedule.Definition.GetFieldId(2);
                ScheduleFilter filter = new ScheduleFilter(fieldId, ScheduleFilterType.Contains, "檐沟");
                trans.Start();
                schedule.Definition.InsertFilter(filter, 0);
                trans.Commit();
            }
           
           
            if (schedule != null)
            {
                // The schedule becomes the active view between the two transactions, while none is
                // open.
                wrapper.UIDoc.ActiveView = schedule;
            }
            

            
            trans.Start();
           
                schedule.Definition.ShowGrandTotal = true;
                schedule.Definition.ShowGrandTotalCount = true;
                schedule.Definition.ShowGrandTotalTitle = true;
                // Field 3 is the volume field, so the grand total row sums volume.
                schedule.Definition.GetField(3).HasTotals = true;
            trans.Commit();
           
            return Result.Succeeded;


        }
        public void ModifyWallData()
        {
            // Both lists are cleared so repeated calls do not add elements twice.
            listGutter.Clear();
            listCornices.Clear();
            List<BuiltInCategory> category = new List<BuiltInCategory>();

            // Any element not in the gutter category goes to the cornice list; the distinct
            // categories found are collected for binding.
            foreach (Element e in listElement)
            {
                if (!category.Contains(e.GetCategory()))
                {
                    category.Add(e.GetCategory());
                }
                if ((int)e.GetCategory() == (int)BuiltInCategory.OST_Gutter)
                {
                    listGutter.Add(e);
                }
                else
                { listCornices.Add(e); }
            }
            // Binding runs in its own transaction before any values are set, so the parameters
            // exist on the elements when SetParameter runs.
            PrepareSharedParameters(category, fieldNames);
            if (listGutter.Count > 0)
            {
                Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
                trans.Start();
                // All gutter writes share one transaction, so any exception rolls back every value
                // written for gutters, while the cornice writes below run on their own.
                try
                {
                    // Numbering starts at 1 in each list, so schedule numbers restart per category
                    // and need not match the grid's merged numbers.
                    for (int i = 1; i <= listGutter.Count; i++)
                    {
                        Gutter gutter = listGutter[i - 1] as Gutter;
                        FamilySymbol profile = listGutter[i - 1].GetElementType().GetParameterElement(gutterProfileParameter) as FamilySymbol;
                        gutter.SetParameter("编号", i.ToString());
                        gutter.SetParameter("位置", ElementDataStorage.GetElementData<string>(gutter, DataEnum.位置));
                        gutter.SetParameter("名称", profile.Family.Name);
                        // Same volume formula as the gutter branch of FullData, stored as a
                        // rounded string.
                        gutter.SetParameterValue("体积(m³)",Math.Round((profile.GetParameterString("h").ToDouble() * profile.GetParameterString("l").ToDouble() + profile.GetParameterString("b").ToDouble() * profile.GetParameterString("l").ToDouble() * Math.Cos(profile.GetParameterDouble("a")) / 2) / 1000000 * gutter.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000, 3).ToString());



                    }
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }
            }

            if (listCornices.Count > 0)
            {
                Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
                trans.Start();
                try
                {
                    for (int i = 1; i <= listCornices.Count; i++)
                    {
                        WallSweep cornices = listCornices[i - 1] as WallSweep;
                        FamilySymbol profile = listCornices[i - 1].GetElementType().GetParameterElement(corniceProfileParameter) as FamilySymbol;
                        cornices.SetParameter("编号", i.ToString());
                        cornices.SetParameter("位置", listCornices[i - 1].GetLevel().Name);
                        cornices.SetParameter("名称", "檐沟");
                        // Same volume formula as the cornice branch of FullData, stored as a
                        // rounded string.
                        cornices.SetParameterValue("体积(m³)", Math.Round(((profile.GetParameterString("a").ToDouble() * profile.GetParameterString("h").ToDouble() - (profile.GetParameterString("a").ToDouble() * profile.GetParameterString("d").ToDouble())) + profile.GetParameterString("b").ToDouble() * profile.GetParameterString("d").ToDouble()) / 1000000 * listCornices[i - 1].GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000, 3).ToString());



                    }
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }
            }


        }
        /// <summary>
        /// Binds each field name as a shared parameter to all the given categories: as a volume
        /// parameter for 体积(m³) and as text for the rest, all from the same shared parameter file
        /// and group. Any exception rolls back every binding made in the call.
        /// </summary>
        private void PrepareSharedParameters(List<BuiltInCategory> category, string[] fieldNames)
        {
            Transaction trans = new Transaction(wrapper.Doc, "Create Schedule");
            trans.Start();
            try
            {
                foreach (string s in fieldNames)
                {
                    if (s == "体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, s,
                                                                          category,
                                                                          ParameterType.Volume,
                                                                          "ZentanorSharedParameters.txt", "ZentanorParameters",
                                                                          false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, s,
                                                                          category,
                                                                          ParameterType.Text,
                                                                          "ZentanorSharedParameters.txt", "ZentanorParameters",
                                                                          false, true);
                    }
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }
        #endregion
    }
}

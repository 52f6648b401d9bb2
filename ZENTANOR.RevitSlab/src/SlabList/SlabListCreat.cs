/*
 * Shows a grid with a two-row header that lists the document's floors, except those whose name
 * contains 阳台板. Each row gives level, type, concrete grade, area, thickness, volume and
 * finish-layer data, and the grid can be exported to Excel or turned into a Revit floor schedule.
 * On load, GetHoleVol fills holeVolList before FullData runs, because FullData adds holeVolList[i]
 * to each finish volume; GetCount then folds identical rows into one row with a quantity. The
 * schedule button writes the same values into shared floor parameters, binding them first, and
 * then builds the schedule. listElement and holeVolList are paired by position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Linq;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitSlab.SlabList
{
    public class SlabListCreat : ModelessForm
    {
        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private Panel panel1;
        #endregion

        #region 属性



        /// <summary>
        /// Names of the grid cell styles that CreateStyles registers; the load handler applies
        /// strTextHeader to both fixed header rows.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// Running sum for the floor currently being scanned in GetHoleVol; it is reset to 0 after
        /// each floor's total is copied into holeVolList.
        /// </summary>
        private double holeVol;
        /// <summary>
        /// One opening volume per floor, in the order GetHoleVol visits them; FullData and
        /// ModifyWallData read it with the same index i they use for listElement.
        /// </summary>
        private List<double> holeVolList = new List<double>();
        /// <summary>
        /// Captions for the grid header; the load handler maps the 15 grid columns onto these 11
        /// entries, so entries 6 and 10 serve as group captions over several columns.
        /// </summary>
        private string[] headers = new string[] { "编号", "位置", "类型", "强度", "面积(m²)", "厚度(m)", "增加", "数量", "体积(m³)", "总体积(m³)","面层"};
        /// <summary>
        /// Serves both as the shared parameter names bound by PrepareSharedParameters and as the
        /// schedule fields passed to CreateViewSchedule; Execute refers to fields by their position
        /// in this array.
        /// </summary>
        private string[] SlabArray = new string[] { "编号", "位置", "类型", "强度", "面积(m²)", "板厚", "增加体积名称", "增加体积(m³)", "体积(m³)",  "材料", "面层厚度", "面层面积(m²)", "面层体积(m³)"};
        #endregion

        public SlabListCreat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Floors shown in the grid, set on load and reused by ModifyWallData, so the schedule
        /// button depends on the form having loaded first.
        /// </summary>
        private List<Element> listElement;

        #region 构造函数

        /// <summary>
        /// Order matters here: holeVolList must exist before FullData indexes it, and GetCount must
        /// run after all rows are added, since it compares complete rows.
        /// </summary>
        private void SlabListCreat_Load_1(object sender, EventArgs e)
        {
            GetHoleVol();
            int rows = 2;
            int cols = 15;
            //数据表头格式化
            dgvView.Clear();
            // Both header rows are fixed, so data rows start at row index 2 throughout the class.
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;
            for (int i = 0; i < rows; i++)
            {
                // In row 0, columns 6–7 repeat the 增加 caption and columns 11–14 repeat 面层, forming
                // group captions over the row-1 subheadings; columns 0–5 and 8–10 carry the same
                // text in both rows.
                if (i == 0)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (j < 6)
                        {
                            dgvView.Rows[i][j] = headers[j];
                        }
                        else if (j >= 6 && j < 8)
                        {
                            dgvView.Rows[i][j] = headers[6]; //执行增加体积
                        }
                        else if (j >= 8 && j < 11)
                        {
                            // For j = 8, 9, 10 this takes headers[7..9], that is 数量, 体积 and 总体积.
                            dgvView.Rows[i][j] = headers[j - 1]; //体积
                        }
                        else
                        {
                            dgvView.Rows[i][j] = headers[10]; //面层
                        }
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    for (int j = 0; j < cols; j++)
                    {
                        if (j < 6)
                        {
                            dgvView.Rows[i][j] = headers[j];
                        }
                        else if (j == 6)
                        {
                            dgvView.Rows[i][j] = "增加体积名称";
                        }
                        else if (j == 7)
                        {
                            dgvView.Rows[i][j] = "增加体积(m³)";
                        }
                        else if (j >= 8 && j < 11)
                        {
                            dgvView.Rows[i][j] = headers[j - 1]; //体积
                        }
                        else if (j == 11)
                        {
                            dgvView.Rows[i][j] = "材料";
                        }
                        else if (j == 12)
                        {
                            dgvView.Rows[i][j] = "面层厚度(m)";
                        }
                        else if (j == 13)
                        {
                            dgvView.Rows[i][j] = "面层面积(m²)";
                        }
                        else
                        {
                            dgvView.Rows[i][j] = "面层体积(m³)";
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);

            CellRange hd = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            hd.Style = dgvView.Styles[strTextHeader];
            // Removes floors whose names contain 阳台板, the same name test GetHoleVol applies, so
            // both lists skip the same floors.
            listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false).ToList();
            listElement.RemoveAll(p=>p.Name.Contains("阳台板"));
            FullData(listElement);
            GetCount();
        }
        #endregion

        /// <summary>
        /// Set by the finish-layer search in FullData and ModifyWallData and read right after it
        /// for the current floor; it is shared state rather than per-call.
        /// </summary>
        bool HasSfLayer = false;
        /// <summary>
        /// Adds one grid row per floor at row i + 2, so row order follows listElement and column 0
        /// starts as the list position plus one. Each floor is cast to Floor without a check.
        /// </summary>
        private void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                Element el = listElement[i];
                Floor floor = el as Floor;
                CompoundStructureLayer sfLayer = null;
                //选择包含面层的楼板
                CompoundStructure cs = floor.FloorType.GetCompoundStructure();
                List<CompoundStructureLayer> listLayers = cs.GetLayers().ToList();
                // Stops at the first layer whose function is Finish1; that layer supplies the
                // material, thickness and volume in columns 11–14.
                foreach (CompoundStructureLayer layer in listLayers)
                {
                    HasSfLayer = false;
                    if (layer.Function == MaterialFunctionAssignment.Finish1)
                    {
                        HasSfLayer = true;
                        sfLayer = layer;
                        break;
                    }
                }
                dgvView.Rows.Add();
                dgvView.Rows[i+2][0] = i + 1;
                dgvView.Rows[i+2][1] = (floor.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Name;
                // The type is the floor name up to its first space; floors without a finish layer
                // get a 结构- prefix, so a name such as "楼板 120" becomes "楼板" or "结构-楼板".
                if (sfLayer != null)
                {
                    dgvView.Rows[i+2][2] = floor.Name.Split(' ')[0];
                }
                else
                {
                    dgvView.Rows[i+2][2] =  "结构-"+ floor.Name.Split(' ')[0];
                }
                if (floor.GetConcreteGrade()!=null)
                {
                    dgvView.Rows[i + 2][3] = floor.GetConcreteGrade();
                }
                else
                {
                    dgvView.Rows[i + 2][3] = "";
                }
                // Area is converted with ConvertToAPI and the cast unit value, then rounded to 3
                // decimals; ModifyWallData writes the same conversion into the 面积(m²) parameter.
                dgvView.Rows[i+2][4] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80), 3);
                // The thickness parameter text is parsed and divided by 1000, so "120" is shown as
                // 0.12.
                dgvView.Rows[i + 2][5] = Math.Round((floor.GetParameterString(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM)).ToDouble() / 1000, 2);
                dgvView.Rows[i + 2][6] = "";
                dgvView.Rows[i + 2][7] = "";
                // Every row starts with quantity 1 and total volume equal to its own volume;
                // GetCount later raises both for duplicate rows.
                dgvView.Rows[i+2][8] = 1;
                dgvView.Rows[i+2][9] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 3);
                dgvView.Rows[i+2][10] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 3);
                if (HasSfLayer)
                {
                    dgvView.Rows[i+2][11] = (wrapper.Doc.GetElement(sfLayer.MaterialId) as Material).Name;
                    dgvView.Rows[i+2][12] = Math.Round(sfLayer.Width.ConvertFromAPI() / 1000, 3);
                    dgvView.Rows[i+2][13] = dgvView.Rows[i+2][4];
                    // Finish volume is the finish width (the ConvertFromAPI value divided by 1000)
                    // times the area in square metres, plus this floor's opening volume. For
                    // example, width 20 gives 0.02 × 50 m² = 1.0, and 1.0 plus an opening sum of
                    // 0.024 gives 1.024.
                    dgvView.Rows[i+2][14] = Math.Round(sfLayer.Width.ConvertFromAPI() / 1000 * floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS)+holeVolList[i], 3);
                }
                else
                {
                    dgvView.Rows[i+2][11] = "";
                    dgvView.Rows[i+2][12] = "";
                    dgvView.Rows[i+2][13] = "";
                    dgvView.Rows[i+2][14] = "";
                }
            }
        }

        /// <summary>
        /// Writes the grid, including both fixed header rows, to the chosen .xls file; cancelling
        /// the dialog does nothing, and any exception is shown in a message box instead of being
        /// thrown.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "excel(*.xls)|*.xls";
                sfd.Title = "导出数据";
                DialogResult dr = sfd.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    dgvView.SaveExcel(sfd.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException)
            {
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出错误:" + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Parameters are written before the schedule is built, so the schedule fields read the
        /// values this form computed; the form then closes.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            ModifyWallData();
            Execute();
            this.Close();
        }
        /// <summary>
        /// 表格样式初始化
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            CellStyle style = dgView.Styles.Add(strTextConter);
            style.TextAlign = TextAlignEnum.CenterCenter;

            style = dgView.Styles.Add(strTextLeft);
            style.TextAlign = TextAlignEnum.LeftCenter;

            style = dgView.Styles.Add(strTextRight);
            style.TextAlign = TextAlignEnum.RightCenter;

            style = dgView.Styles.Add(strTextNumber);
            style.TextAlign = TextAlignEnum.RightCenter;
            style.Font = new Font("Arial", 9);

            style = dgView.Styles.Add(strTextHeader);
            style.TextAlign = TextAlignEnum.CenterCenter;
            style.BackColor = SystemColors.Control;

            dgView.Styles.Normal.WordWrap = true;
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn); //增加列宽度后调整行高度的方法
        }

        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid dgv = (C1FlexGrid)sender;
            if (dgv != null)
            {
                dgv.AutoSizeRows();
            }
        }

        /// <summary>
        /// 表格格式化
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = Color.White;
            dgView.Styles.Normal.Border.Color = Color.Gray;
            dgView.Styles.EmptyArea.BackColor = Color.White;
            CellStyle cs = dgView.Styles.Add("nullMargin");
            cs.Margins.Right = 0;
            cs.Margins.Left = 0;
        }


        /// <summary>
        /// 合计数量
        /// </summary>
        private void GetCount()
        {
            List<string> lstBase = new List<string>();
            List<int> lstCol = new List<int>();
            string rowKey = null;
            string strSum = null;
            List<string> lstSum = new List<string>();
            int count = 0;
            int rowNumber = 1;
            int t = 0;
            //去除重复行
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    rowKey += dgvView.Rows[i][j].ToString().Trim() + ",";

                }
                lstBase.Add(rowKey);
                rowKey = null;
            }
            // Marks each later row equal to an earlier one. The Contains check stops a row being
            // marked twice; with three equal rows at 0, 1 and 2, i = 0 marks 1 and 2, and i = 1
            // does not add 2 again.
            for (int i = 0; i < lstBase.Count; i++)
            {
                for (int j = i + 1; j < lstBase.Count; j++)
                {
                    if (lstBase[i] == lstBase[j] && !lstCol.Contains(j))
                    {
                        lstCol.Add(j);
                    }
                }
            }

            if (lstCol.Count > 0)
            {
                // Removal goes in ascending order, so each earlier deletion moves later rows up by
                // one and t corrects for that. List indices 3 and 5 become grid rows 5 and then 7
                // − 1 = 6.
                lstCol.Sort();
                foreach (int x in lstCol)
                {
                    dgvView.Rows.Remove(x + 2 - t);
                    t++;
                }
            }
            // For each remaining row, counts how many of the original row keys equal this row's
            // key. The keys are built without Trim here, though the originals were trimmed. Three
            // equal floors of 2.5 m³ end as one row with quantity 3 and total 7.5.
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                dgvView.Rows[i][0] = rowNumber;
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    strSum += dgvView.Rows[i][j] + ",";
                }
                lstSum.Add(strSum);
                strSum = null;
                foreach (string lst in lstBase)
                {
                    if (lst == lstSum[i - 2])
                    {
                        count++;
                        dgvView.Rows[i][8] = count;
                        dgvView.Rows[i][10] = Math.Round(count * dgvView.Rows[i][9].ToString().ToDouble(), 3);
                    }
                }
                count = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// Builds holeVolList with one summed opening volume per floor whose name does not contain
        /// "阳台板", in the order FilterElements returns the floors. Only family instances hosted by the floor are considered, and only
        /// those in the "常规模型" category whose family name marks a rectangular or round opening.
        /// </summary>
        public void GetHoleVol()
        {
            // Floors are gathered by type here, while the load handler gathers them by category;
            // both lists drop the same names, and holeVolList[i] is read against listElement[i].
            List<Floor> floorList = wrapper.Doc.FilterElements<Floor>();
            floorList.RemoveAll(p => p.Name.Contains("阳台板"));
            foreach (Floor floor in floorList)
            {
                double vol;
                double vol2;
                List<FamilyInstance> lisFloor = wrapper.Doc.FilterElements<FamilyInstance>();
                if (lisFloor != null && lisFloor.Count > 0)
                {
                    // Keeps only instances whose host element has this floor's Id.
                    lisFloor.RemoveAll(p => p.Host == null || !floor.Id.IntegerValue.Equals(p.Host.Id.IntegerValue));
                }
                if (lisFloor.Count == 0)
                {
                    holeVol = 0;
                }
                else
                {
                    for (int i = 0; i < lisFloor.Count; i++)
                    {
                        if (lisFloor[i].Category.Name == "常规模型")
                        {
                            if (lisFloor[i].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                            {
                                // The rectangular opening area is B/1000 × L/1000. Only openings
                                // of 0.3 or less count: B = 500 and L = 400 give 0.2, and with h =
                                // 120 the volume is 0.12 × 0.5 × 0.4 = 0.024.
                                if (((lisFloor[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble()) / 1000 * (lisFloor[i].GetFamilySymbol().GetParameterString("长度L").ToDouble()) / 1000) <= 0.3)
                                {
                                    vol = (lisFloor[i].GetFamilySymbol().GetParameterString("洞深h").ToDouble()) / 1000 * ((lisFloor[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble()) / 1000) * (lisFloor[i].GetFamilySymbol().GetParameterString("长度L").ToDouble()) / 1000;
                                }
                                else
                                {
                                    vol = 0;
                                }
                                holeVol += vol;
                            }
                            else if (lisFloor[i].GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                            {
                                // The round opening area is π × (r/1000)². With r = 200 this is
                                // about 0.126, at most 0.3, so with h = 100 it adds about 0.0126;
                                // larger openings add 0.
                                if (((Math.PI) * ((lisFloor[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000) * (lisFloor[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble()) / 1000) <= 0.3))
                                {
                                    vol2 = (Math.PI) * (lisFloor[i].GetFamilySymbol().GetParameterString("洞口深度h").ToDouble() / 1000) * ((lisFloor[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000) * (lisFloor[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble()) / 1000);
                                }
                                else
                                {
                                    vol2 = 0;
                                }
                                holeVol += vol2;
                            }
                        }
                        
                    }
                }
                holeVolList.Add(holeVol);
                holeVol = 0;
            }
            
        }
        /// <summary>
        /// 创建板的明细表
        /// </summary>
        public Result Execute()
        {
            ViewSchedule floorSchedule = wrapper.Doc.CreateViewSchedule("板工程量统计明细表", BuiltInCategory.OST_Floors, SlabArray);
            // add the filter
            ScheduleFieldId filterFieldId = floorSchedule.Definition.GetFieldId(4); 
            // This filter is on the area field (index 4) with the GreaterThan type and a value of
            // 0.0.
            ScheduleFilter filter = new ScheduleFilter(filterFieldId, ScheduleFilterType.GreaterThan, 0.0);
            // The filter is inserted in one transaction and the styling in a second one; the
            // active-view switch happens between them, while no transaction is open.
            Transaction t = new Transaction(wrapper.Doc, "ModifyWallData");
            t.Start();
            floorSchedule.Definition.InsertFilter(filter, 0);
            t.Commit();
            // show it
            if (null != floorSchedule)
            {
                wrapper.UIDoc.ActiveView = floorSchedule;
            }
            t.Start();
            TableCellStyle style = new TableCellStyle();
            TableCellStyleOverrideOptions options = style.GetCellStyleOverrideOptions();
            options.SetAllOverrides(true);
            style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            style.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            style.SetCellStyleOverrideOptions(options);
            TableSectionData body = floorSchedule.GetTableData().GetSectionData(SectionType.Body);
            // Only row 0 of the body section is styled; each of its cells is set to be centred
            // vertically and aligned left.
            for (int j = 0; j < body.NumberOfColumns; j++)
            {
                body.SetCellStyle(0, j, style);
            }
            floorSchedule.GroupHeaders(0, 6, 0, 7, "增加");
            floorSchedule.GroupHeaders(0, 9, 0, 12, "面层");
           
            floorSchedule.Definition.ShowGrandTotal = true;
            floorSchedule.Definition.ShowGrandTotalCount = true;
            floorSchedule.Definition.ShowGrandTotalTitle = true;
            var sortGroupFields = new List<ScheduleSortGroupField>();
            var sortGroupField2 = new ScheduleSortGroupField(floorSchedule.Definition.GetFieldId(3), ScheduleSortOrder.Ascending);
            sortGroupField2.ShowFooter = true;
            sortGroupField2.ShowFooterCount = true;
            sortGroupField2.ShowFooterTitle = true;
            sortGroupFields.Add(sortGroupField2);
            floorSchedule.Definition.SetSortGroupFields(sortGroupFields);

            floorSchedule.Definition.GetField(8).HasTotals = true;
            floorSchedule.Definition.GetField(11).HasTotals = true;
            floorSchedule.Definition.GetField(12).HasTotals = true;
            t.Commit();
            return Result.Succeeded;
        }
        /// <summary>
        /// 给板的图元参数附上值
        /// </summary>
        public void ModifyWallData()
        {
            // Binds the parameters in their own transaction first, so SetParameter finds them on
            // the floors.
            PrepareSharedParameters();
            Transaction t = new Transaction(wrapper.Doc, "ModifyWallData");
            t.Start();
            try
            {
                for (int i = 0; i < listElement.Count; i++)
                {
                    Element el = listElement[i];
                    Floor floor = el as Floor;
                    if (floor!=null)
                    {
                        CompoundStructureLayer sfLayer = null;
                        //选择包含面层的楼板
                        CompoundStructure cs = floor.FloorType.GetCompoundStructure();
                        List<CompoundStructureLayer> listLayers = cs.GetLayers().ToList();
                        foreach (CompoundStructureLayer layer in listLayers)
                        {
                            HasSfLayer = false;
                            if (layer.Function == MaterialFunctionAssignment.Finish1)
                            {
                                HasSfLayer = true;
                                sfLayer = layer;
                                break;
                            }
                        }

                        floor.SetParameter("编号", (i + 1).ToString());
                        floor.SetParameter("位置", (floor.GetParameterElement(BuiltInParameter.LEVEL_PARAM)as Level).Name);
                        if (sfLayer != null)
                        {
                            floor.SetParameter("类型",floor.Name.Split(' ')[0]);
                        }
                        else
                        {
                            floor.SetParameter("类型", "结构-"+ floor.Name.Split(' ')[0]);
                        }
                        string cGrade = floor.GetConcreteGrade();
                        // The grade is written only when it is non-empty, so an earlier 强度 value
                        // is kept otherwise.
                        if (!string.IsNullOrEmpty(cGrade))
                        {
                            floor.SetParameter("强度", cGrade);
                        }
                        floor.SetParameterValue("面积(m²)", floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());
                         floor.SetParameterValue("板厚", floor.GetParameterString( BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM));
                        floor.SetParameter("增加体积名称", "");
                        floor.SetParameterValue("增加体积(m³)", 0.ToString());
                        floor.SetParameterValue("体积(m³)", floor.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED));
                        if (HasSfLayer)
                        {
                            floor.SetParameter("材料", (wrapper.Doc.GetElement(sfLayer.MaterialId) as Material).Name);
                            // The thickness is written as the raw ConvertFromAPI value, while the
                            // finish volume below uses that value divided by 1000.
                            floor.SetParameterValue("面层厚度", sfLayer.Width.ConvertFromAPI().ToString());
                            floor.SetParameterValue("面层面积(m²)", floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());
                            floor.SetParameterValue("面层体积(m³)", Math.Round(sfLayer.Width.ConvertFromAPI() / 1000 * floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS)+holeVolList[i], 3).ToString());
                        }
                    }
                }
                t.Commit();
            }
            catch
            {
                t.RollBack();
            }
        }




        /// <summary>
        /// 预加载共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> lisCat = new List<BuiltInCategory>();
            lisCat.Add(BuiltInCategory.OST_Floors);
            Transaction t = new Transaction(wrapper.Doc, "Create Schedule");
            t.Start();
            try
            {
                foreach (string item in SlabArray)
                {
                    if (item=="增加体积(m³)"|| item == "体积(m³)"|| item == "面层体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, lisCat, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item=="板厚"|| item=="面层厚度")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, lisCat, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item == "面积(m²)"|| item== "面层面积(m²)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, lisCat, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, lisCat, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                t.Commit();
            }
            catch 
            {
                t.RollBack();
            }
        }



        #region 控件初始化
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the grid inside the 统计结果 group box to fill the form and puts the three buttons in
        /// a right-docked panel along the bottom. It also wires each button's Click handler and the
        /// form's Load event to SlabListCreat_Load_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvView = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.btnOutExcel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.dgvView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 480);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "统计结果";
            // 
            // dgvView
            // 
            this.dgvView.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.dgvView.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            this.dgvView.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.Location = new System.Drawing.Point(3, 17);
            this.dgvView.Name = "dgvView";
            this.dgvView.Rows.DefaultSize = 18;
            this.dgvView.Size = new System.Drawing.Size(767, 460);
            this.dgvView.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnSchedule);
            this.panel2.Controls.Add(this.btnOutExcel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(361, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(412, 43);
            this.panel2.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(301, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(101, 9);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(94, 25);
            this.btnSchedule.TabIndex = 1;
            this.btnSchedule.Text = "创建明细表";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // btnOutExcel
            // 
            this.btnOutExcel.Location = new System.Drawing.Point(201, 9);
            this.btnOutExcel.Name = "btnOutExcel";
            this.btnOutExcel.Size = new System.Drawing.Size(94, 25);
            this.btnOutExcel.TabIndex = 1;
            this.btnOutExcel.Text = "导出Excel";
            this.btnOutExcel.UseVisualStyleBackColor = true;
            this.btnOutExcel.Click += new System.EventHandler(this.btnOutExcel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 485);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(773, 43);
            this.panel1.TabIndex = 3;
            // 
            // SlabListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "SlabListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "板明细表";
            this.Load += new System.EventHandler(this.SlabListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}

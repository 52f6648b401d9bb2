/*
 * Shows a set of Revit walls in a grid, collapses identical walls into one counted row, and can
 * export the grid to Excel or write the same data into shared wall parameters and build a Revit
 * schedule from them. On load, GetHoleVol fills one opening volume per wall, FullData writes one
 * grid row per wall and reads those volumes by index, and GetCount merges rows whose cells match.
 * The schedule button runs ModifyWallData, which binds the shared parameters through
 * PrepareSharedParameters and then sets them, and afterwards Execute, which filters the schedule
 * on those values. Each of these steps uses its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitWall.WallList
{
    public partial class WallListCreat : ModelessForm
    {
        /// <summary>
        /// Comma-joined cell text of each data row (columns 1 to 11) as first written by FullData,
        /// one entry per wall; GetCount uses these keys to find duplicate rows and to count how
        /// many walls each surviving row stands for.
        /// </summary>
        List<string> strs = new List<string>();
        /// <summary>
        /// Added opening volume per wall, filled by GetHoleVol in listWall order; FullData and
        /// ModifyWallData read it by the same index, so it must be filled before either runs.
        /// </summary>
        List<double> holeVolList = new List<double>();

        /// <summary>
        /// Grid header texts, where some entries span several columns: 位置 covers columns 2–3 and
        /// 尺寸(m) covers 6–8, and the Load handler maps column indices back onto this array to
        /// match.
        /// </summary>
        string[] headers = { "编号", "类型", "位置", "材料", "强度", "尺寸(m)", "墙体积(m³)", "数量", "墙总体积(m³)" };
        /// <summary>
        /// Names of the shared wall parameters and schedule fields; Execute addresses fields by
        /// their position in this array (1 墙类型, 5 强度, 8 高, 9 体积(m³)), so reordering it changes
        /// which fields are filtered, grouped and totalled.
        /// </summary>
        string[] WallArray = { "编号", "墙类型", "底标高", "顶标高", "材料", "强度", "长", "宽", "高", "体积(m³)" };
        /// <summary>
        /// Style names shared between CreateStyles, which adds the styles, and the Load handler,
        /// which fetches the header style by name; the two must use the same string.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// Running sum of opening volume for the wall GetHoleVol is currently processing; it is
        /// reset to zero after each wall's sum is appended to holeVolList.
        /// </summary>
        double holeVol;

        List<Wall> listWall;
        string type;

        /// <summary>
        /// Keeps the wall list and the type label; type is shown in column 1, prefixes the schedule
        /// name, is written into each wall's 墙类型 parameter and is the value the schedule's Contains
        /// filter looks for.
        /// </summary>
        public WallListCreat(List<Wall> listWall, string type)
        {
            this.listWall = listWall;
            this.type = type;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the two fixed header rows, then fills and condenses the data rows. GetHoleVol
        /// must run before FullData because FullData reads holeVolList by index, and GetCount must
        /// run last because it works on the rows FullData added.
        /// </summary>
        private void WallListCreat_Load_1(object sender, EventArgs e)
        {
            // Only the exact value 外墙 gets the exterior title; any other type string falls through
            // to the 内墙 title.
            if (this.type == "外墙")
            {
                this.Text = "外墙统计表";
            }
            else
            {
                this.Text = "内墙统计表";

            }

            GetHoleVol();
            // Two fixed rows hold a two-level header over twelve columns: ten data values plus a
            // count and a total volume.
            int rowCount = 2;
            int colCount = 12;
            dgvView.Clear();
            dgvView.Rows.Count = rowCount;
            dgvView.Rows.Fixed = rowCount;
            dgvView.Cols.Count = colCount;
            dgvView.Cols.Fixed = 0;
            // Merging is limited to fixed cells, so only the header rows merge; neighbouring
            // header cells with equal text join both across columns and down the two rows.
            dgvView.AllowMerging = AllowMergingEnum.FixedOnly;

            for (int i = 0; i < rowCount; i++)
            {
                // Row 0 holds the group titles. For example, columns 2 and 3 both get headers[2]
                // and columns 6 to 8 all get headers[5], so they merge into one spanning title;
                // columns 9 to 11 take headers[6] to headers[8] through j - 3.
                if (i == 0)
                {
                    for (int j = 0; j < colCount; j++)
                    {
                        if (j == 0 || j == 1)
                        {
                            dgvView.Rows[i][j] = this.headers[j];
                        }
                        else if (j == 2 || j == 3)
                        {
                            dgvView.Rows[i][j] = this.headers[2];
                        }
                        else if(j>3 && j<6)
                        {
                            dgvView.Rows[i][j] = this.headers[j-1];
                        }
                        else if (j >= 6 && j < 9)
                        {
                            dgvView.Rows[i][j] = this.headers[5];
                        }
                        else
                        {
                            dgvView.Rows[i][j] = this.headers[j - 3];
                        }


                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    // Row 1 repeats row 0's text in columns 0, 1, 4, 5 and 9 to 11, so those merge
                    // vertically into single tall header cells, while columns 2–3 and 6–8 get the
                    // sub-titles under their groups.
                    for (int j = 0; j < colCount; j++)
                    {
                        if (j == 0 || j == 1)
                        {
                            dgvView.Rows[i][j] = this.headers[j];
                        }
                        else if (j == 2 )
                        {
                            dgvView.Rows[i][j] = "底标高";
                        }
                        else if (j == 3)
                        {
                            dgvView.Rows[i][j] = "顶标高";
                        }
                        else if (j > 3 && j < 6)
                        {
                            dgvView.Rows[i][j] = this.headers[j - 1];
                        }
                        else if (j == 6)
                        {
                            dgvView.Rows[i][j] = "长";
                        }
                        else if (j == 7)
                        {
                            dgvView.Rows[i][j] = "宽";
                        }
                        else if (j == 8)
                        {
                            dgvView.Rows[i][j] = "高";
                        }
                        else
                        {
                            dgvView.Rows[i][j] = this.headers[j-3];
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging = true;
            }

            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(this.dgvView);
            // The header style covers both fixed rows across all twelve columns.
            CellRange subRange = dgvView.GetCellRange(0, 0, rowCount - 1, colCount - 1);
            subRange.Style = dgvView.Styles[strTextHeader];
            FullData(listWall);

            GetCount();
        }

        // 填充表格数据
        void FullData(List<Wall> listWall)
        {
            // Each wall becomes one appended row at index i + 2, below the two fixed rows; rows
            // follow listWall order, which keeps holeVolList[i] paired with the right wall.
            for (int i = 0; i < listWall.Count; i++)
            {
                Wall wall = listWall[i];
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;                
                dgvView.Rows[i + 2][1] = this.type;
                // Base level name; the top level column is left null when the wall's top
                // constraint is not a Level, and GetCount later turns such nulls into empty
                // strings.
                dgvView.Rows[i + 2][2] = (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Name;
                if (!(wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) is Level))
                {
                    dgvView.Rows[i + 2][3] = null;
                }
                else
                {
                    dgvView.Rows[i + 2][3] = (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Name;
                }
                if (wall.GetParameterString("材料") != null)
                {
                    dgvView.Rows[i + 2][4] = wall.GetParameterString("材料");
                }
                else
                {
                    dgvView.Rows[i + 2][4] = "";
                }

                dgvView.Rows[i + 2][5] = wall.GetConcreteGrade();
                // Length, width and height are divided by 1000 and rounded to three decimals to
                // match the metre header, e.g. 3500 becomes 3.5.
                dgvView.Rows[i + 2][6] = Math.Round(wall.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000, 3);
                dgvView.Rows[i + 2][7] = Math.Round(wall.WallType.Width.ConvertFromAPI() / 1000, 3);
                dgvView.Rows[i + 2][8] = Math.Round(wall.GetParameterString(BuiltInParameter.WALL_USER_HEIGHT_PARAM).ToDouble() / 1000, 3);
                // Volume in cubic metres is the computed host volume plus this wall's summed
                // small-opening volume, e.g. 1.2 plus 0.04 gives 1.24.
                dgvView.Rows[i + 2][9] = Math.Round(wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) + holeVolList[i], 3);
                // Each row starts as one wall whose total equals its own volume; GetCount raises
                // the count and multiplies the total when identical rows are merged.
                dgvView.Rows[i + 2][10] = 1;
                dgvView.Rows[i + 2][11] = dgvView.Rows[i + 2][9];
            } 
        }

        /// <summary>
        /// Exports the grid, including the fixed header rows, to an .xls file the user picks;
        /// cancelling the dialog does nothing.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "excel(*.xls)|*.xls";
                saveFileDialog.Title = "导出数据";
                DialogResult dr = saveFileDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    dgvView.SaveExcel(saveFileDialog.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException)
            {
                // A Revit IOException is reported as a failure to open or create the file; any
                // other exception is shown with its message.
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception msg)
            {
                MessageBox.Show("导出错误:" + msg.Message);
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the wall parameters first, because the schedule built by Execute reads and
        /// filters on those parameters, and then closes the form.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            ModifyWallData();
            this.Execute();
            this.Close();
        }

        #region  统计表设置
        // 初始化Style
        public static void CreateStyles(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // 居中类型Style
            CellStyle cellStyle = dgView.Styles.Add(strTextConter);
            cellStyle.TextAlign = TextAlignEnum.CenterCenter;

            // 左对齐类型Style
            cellStyle = dgView.Styles.Add(strTextLeft);
            cellStyle.TextAlign = TextAlignEnum.LeftCenter;

            // 右对齐类型Style
            cellStyle = dgView.Styles.Add(strTextRight);
            cellStyle.TextAlign = TextAlignEnum.RightCenter;

            // 右对齐数字类型Style
            cellStyle = dgView.Styles.Add(strTextNumber);
            cellStyle.TextAlign = TextAlignEnum.RightCenter;
            cellStyle.Font = new System.Drawing.Font("Arial", 9);

            // 表头Style
            cellStyle = dgView.Styles.Add(strTextHeader);
            cellStyle.TextAlign = TextAlignEnum.CenterCenter;
            cellStyle.BackColor = System.Drawing.SystemColors.Control;

            // Word wrap lets long text break inside a cell, and the AfterResizeColumn handler then
            // re-fits row heights so wrapped text stays visible after a column is resized. Each
            // call to CreateStyles adds another handler to the same grid.
            dgView.Styles.Normal.WordWrap = true;
            // 重置列宽度时包含行对象
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// Static so CreateStyles can attach it to any grid; it acts on the sender and ignores
        /// senders that are not a C1FlexGrid.
        /// </summary>
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid flexGrid = sender as C1FlexGrid;
            if (flexGrid != null)
            {
                flexGrid.AutoSizeRows();
            }
        }

        /// <summary>
        /// 格式化控制表格
        /// </summary>
        /// <param name="dgView"></param>
        public static void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // 设置状态
            dgView.Dock = DockStyle.Fill;
            // 设置行最小高度
            dgView.Rows.MinSize = 25;
            // 设置自动改变列宽度
            dgView.AutoResize = true;
            // 设置扩展最后一列
            dgView.ExtendLastCol = true;
            // 设置不可以直接编辑
            dgView.AllowEditing = false;
            // 设置选中模式
            dgView.SelectionMode = SelectionModeEnum.Default;
            // 设置背景色为白色
            dgView.BackColor = System.Drawing.Color.White;
            // 设置边框颜色
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            // 重置空区域为白色
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            // 设置空单元格格式
            CellStyle cellStyle = dgView.Styles.Add("nullMargin");
            // Removes horizontal padding from the nullMargin style, so cells that use it fill
            // their full width.
            cellStyle.Margins.Right = 0;
            cellStyle.Margins.Left = 0;
        }
        #endregion

        #region 开口去重
        /// <summary>
        /// For each wall, collects the family instances hosted by it and sums the volume of its
        /// small rectangular and circular openings, appending exactly one sum per wall to
        /// holeVolList.
        /// </summary>
        public void GetHoleVol()
        {
            List<Wall> listWall = this.listWall;
            foreach (Wall wall in listWall)
            {
                // All family instances in the document are fetched again for each wall, then
                // narrowed to those whose host has this wall's id; unhosted instances are dropped.
                List<FamilyInstance> listHoleInst = base.wrapper.Doc.FilterElements<FamilyInstance>();
                if (listHoleInst != null && listHoleInst.Count > 0)
                {
                    listHoleInst.RemoveAll(p => p.Host == null || !wall.Id.IntegerValue.Equals(p.Host.Id.IntegerValue));
                }

                if (listHoleInst.Count == 0)
                {
                    this.holeVol = 0;
                }
                else
                {
                    for (int i = 0; i < listHoleInst.Count; i++)
                    {
                        // Only instances in the category named 常规模型 whose family name contains
                        // 矩形洞口 or 圆形洞口 count; their sizes come from type parameters divided by
                        // 1000.
                        if (listHoleInst[i].Category.Name == "常规模型")
                        {
                            if (listHoleInst[i].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                            {
                                double Holevoltemp;
                                // Rectangular opening: depth × B × L is added only if B × L is at
                                // most 0.3. Example: B 500, L 400 and depth 200 give an area of
                                // 0.2 and a volume of 0.04; B 600 and L 600 give an area of 0.36
                                // and add nothing.
                                if ((listHoleInst[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble() / 1000) *
                                    (listHoleInst[i].GetFamilySymbol().GetParameterString("长度L").ToDouble() / 1000) <= 0.3 )
                                {
                                    Holevoltemp = (listHoleInst[i].GetFamilySymbol().GetParameterString("洞深h").ToDouble() / 1000) *
                                    (listHoleInst[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble() / 1000) *
                                    (listHoleInst[i].GetFamilySymbol().GetParameterString("长度L").ToDouble() / 1000);
                                }
                                else
                                {
                                    Holevoltemp = 0;
                                }
                               this.holeVol += Holevoltemp;
                            }
                            else if (listHoleInst[i].GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                            {
                                double Holevoltemp;
                                // Circular opening: π r² must be at most 0.3 for π r² × depth to
                                // be added. Example: r 300 gives an area of about 0.283, so with
                                // depth 200 about 0.0565 is added; r 310 gives about 0.302 and
                                // adds nothing.
                                if (Math.PI * (listHoleInst[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000) * (listHoleInst[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000) <= 0.3 )
                                {
                                    Holevoltemp = Math.PI * (listHoleInst[i].GetFamilySymbol().GetParameterString("洞口深度h").ToDouble() / 1000) * (listHoleInst[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000) * (listHoleInst[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000);
                                }
                                else
                                {
                                    Holevoltemp = 0;                                
                                }
                                this.holeVol += Holevoltemp;
                            }
                        }
                    }
                }
                // One entry per wall, even one with no openings, so indices line up with listWall;
                // resetting holeVol keeps the next wall's sum separate.
                this.holeVolList.Add(this.holeVol);
                this.holeVol = 0;
            }
        }
        #endregion

        /// <summary>
        /// Merges identical data rows into one row that carries a count and a total volume, then
        /// renumbers the remaining rows from 1.
        /// </summary>
        private void GetCount()
        {
            List<int> stInt = new List<int>();
            string strA = null;
            string strB = null;

            List<string> strsTemp = new List<string>();

            int count = 0;
            int number = 1;
            int teint = 0;

            // Builds a key for each data row from columns 1 to 11, skipping the running number in
            // column 0; nulls are replaced with empty strings first, so ToString cannot fail and
            // empty cells compare equal.
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    if (dgvView.Rows[i][j] == null)
                    {
                        dgvView.Rows[i][j] = "";
                    }

                    strA = strA + dgvView.Rows[i][j].ToString() + ",";
                }
                this.strs.Add(strA);
                strA = null;
            }

            // Every later row equal to an earlier one is marked, and the first occurrence of each
            // group stays. Example: keys A, B, A, A mark indices 2 and 3.
            for (int i = 0; i < this.strs.Count; i++)
            {
                for (int j = i + 1; j < this.strs.Count; j++)
                {
                    if (this.strs[i] == this.strs[j])
                    {
                        if (!stInt.Contains(j))
                        {
                            stInt.Add(j);
                        }
                    }
                }
            }

            if (stInt.Count > 0)
            {
                stInt.Sort();
                foreach (int item in stInt)
                {
                    // The marks are sorted ascending, and each removal shifts later rows up by
                    // one, so teint subtracts the number already removed. With marks 2 and 3, row
                    // 4 is removed, then 3 + 2 - 1 = 4 is removed again.
                    dgvView.Rows.Remove(item + 2 - teint);
                    teint = teint + 1;
                }
            }

            // Each surviving row is renumbered and its key rebuilt from the same columns; columns
            // 10 and 11 still hold 1 and the volume at this point, so the key matches its entries
            // in strs.
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                dgvView.Rows[i][0] = number;
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    strB = strB + dgvView.Rows[i][j] + ",";
                }
                strsTemp.Add(strB);
                strB = null;

                foreach (string item in this.strs)
                {
                    // The count is the number of original rows with the same key, e.g. three
                    // identical walls of 2.5 m³ give count 3 and total 7.5; the cells are
                    // rewritten on each match, so the last write holds the final count.
                    if (item == strsTemp[i - 2])
                    {
                        count = count + 1;
                        dgvView.Rows[i][10] = count;
                        dgvView.Rows[i][11] = Math.Round(count * dgvView.Rows[i][9].ToString().ToDouble(), 3);
                    }                    
                }
                count = 0;
                number = number + 1;
            }
        }

        /// <summary>
        /// Creates a wall schedule, filters it to this type's tagged walls, switches to it, then
        /// sets headers, grouping and totals in a second transaction. Field indices are used as
        /// positions in WallArray.
        /// </summary>
        public Result Execute()
        {
            // 创建明细表并添加过滤条件
            List<ScheduleFilter> Sfilter = new List<ScheduleFilter>();
            // The schedule name is the type followed by a fixed suffix, and its fields are the
            // shared parameters listed in WallArray.
            ViewSchedule viewSchedule = base.wrapper.Doc.CreateViewSchedule(this.type + "工程量统计明细表", BuiltInCategory.OST_Walls, WallArray);            
            
            // 筛选参数大于0
            string fName = viewSchedule.Definition.GetField(8).GetName();
            ScheduleFieldId fieId = viewSchedule.Definition.GetFieldId(8);
            // Keeps only walls whose field 8 (高 in WallArray) is greater than zero.
            ScheduleFilter Filter = new ScheduleFilter(fieId, ScheduleFilterType.GreaterThan, 0.0);
            Sfilter.Add(Filter);

            // 筛选墙类型包含创建的类型
            ScheduleFieldId fieId1 = viewSchedule.Definition.GetFieldId(1);            
            // Keeps only walls whose 墙类型 contains this type, the value ModifyWallData writes just
            // before; walls lacking it are excluded.
            ScheduleFilter Filter1 = new ScheduleFilter(fieId1, ScheduleFilterType.Contains, this.type);
            Sfilter.Add(Filter1);

            // Filters are set and committed before the active view is switched; the same
            // Transaction object is started again afterwards for the formatting changes.
            Transaction trans = new Transaction(base.wrapper.Doc, "ModifyWallData");
            trans.Start();
            viewSchedule.Definition.SetFilters(Sfilter);
           
            trans.Commit();
          
            // 定义明细表格式
            if (viewSchedule != null)
            {
                base.wrapper.UIDoc.ActiveView = viewSchedule;
            }

            trans.Start();

            // 设置首行单元格对齐方式
            TableCellStyle tableCellStyle = new TableCellStyle();
            // One style with all overrides enabled and middle vertical, left horizontal alignment
            // is applied to row 0 of the body section in every column.
            TableCellStyleOverrideOptions overrideOptions = tableCellStyle.GetCellStyleOverrideOptions();
            overrideOptions.SetAllOverrides(true);
            tableCellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            tableCellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            tableCellStyle.SetCellStyleOverrideOptions(overrideOptions);

            TableSectionData tSectionData = viewSchedule.GetTableData().GetSectionData(SectionType.Body);
            for (int i = 0; i < tSectionData.NumberOfColumns;i++)
            {
                
                tSectionData.SetCellStyle(0, i, tableCellStyle);
            }
            // Groups columns 2–3 and 6–8 under shared titles, mirroring the merged headers of the
            // form grid.
            viewSchedule.GroupHeaders(0, 2, 0, 3, "位置");
            viewSchedule.GroupHeaders(0, 6, 0, 8, "尺寸(m)");
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            List<ScheduleSortGroupField> GroupField= new List<ScheduleSortGroupField>();
            // Groups by field 5 (强度) in ascending order with a footer that shows a title and
            // count; with HasTotals on field 9 (体积(m³)), each footer sums the volume per strength,
            // and the grand total sums all rows.
            ScheduleSortGroupField _GroupField = new ScheduleSortGroupField(viewSchedule.Definition.GetFieldId(5), ScheduleSortOrder.Ascending);
            _GroupField.ShowFooter = true;           
            _GroupField.ShowFooterCount = true;
            _GroupField.ShowFooterTitle = true;
            GroupField.Add(_GroupField);
            viewSchedule.Definition.SetSortGroupFields(GroupField);
            viewSchedule.Definition.GetField(9).HasTotals = true;

            trans.Commit();
            // Succeeded is returned unconditionally once both commits return.
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Writes the grid's values into each wall's shared parameters in one transaction; any
        /// exception rolls back every wall's changes and is not reported.
        /// </summary>
        public void ModifyWallData()
        {
            PrepareSharedParameters();
            Transaction trans = new Transaction(base.wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                for (int i = 0; i < this.listWall.Count; i++)
                {
                    Wall wall = this.listWall[i];
                    if (wall != null)
                    {
                        // Numbers follow listWall order, one per wall, so walls merged into a
                        // single grid row still get separate numbers here.
                        wall.SetParameter("编号", (i + 1).ToString());
                        wall.SetParameter("墙类型", type);

                        // A nonzero base offset is appended to the level name, e.g. level F1 with
                        // offset 300 becomes F1 (300); an offset string of exactly 0 gives the
                        // name alone.
                        if (wall.GetParameterString("底部偏移") != "0")
                        {
                            wall.SetParameter("底标高", (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Name + " (" + wall.GetParameterString("底部偏移") + ")");
                        }
                        else
                        {
                            wall.SetParameter("底标高", (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Name);
                        }

                        // An unconnected top (top constraint not a Level) gets an empty 顶标高;
                        // otherwise the same name-plus-offset rule as the base applies.
                        if (!(wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) is Level))
                        {
                            wall.SetParameter("顶标高", "");
                        }
                        else
                        {
                            if (wall.GetParameterString("顶部偏移") == "0")
                            {
                                wall.SetParameter("顶标高", (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Name);
                            }
                            else
                            {
                                wall.SetParameter("顶标高", (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Name + " (" + wall.GetParameterString("顶部偏移") + ")");
                            }
                        }

                        if (wall.GetParameterString("材料") != null)
                        {
                            wall.SetParameter("材料", wall.GetParameterString("材料"));
                        }

                        // 修改强度参数                 
                        string strength = wall.GetConcreteGrade();
                        if (strength.Length > 0)
                        {
                            wall.SetParameter("强度", strength);
                        }
                        else
                        {
                            wall.SetParameter("强度", "");
                        }
                        // Length, width and height are stored as unconverted API values, because
                        // these parameters are bound as Length in PrepareSharedParameters, unlike
                        // the grid, which shows metres.
                        wall.SetParameter("长", wall.GetParameterDouble(BuiltInParameter.CURVE_ELEM_LENGTH));
                        wall.SetParameter("宽", wall.WallType.Width);
                        wall.SetParameter("高", wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM));
                        // Volume is computed as in FullData and rounded in cubic metres, then
                        // converted back to API units because the parameter is bound as a Volume.
                        wall.SetParameter("体积(m³)", Math.Round(wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) + this.holeVolList[i], 3).ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                    }
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }

        /// <summary>
        /// Binds each WallArray name as a shared parameter on the Walls category from the named
        /// shared parameter file and group: 体积(m³) as Volume, 长, 宽 and 高 as Length, and the rest as
        /// Text.
        /// </summary>
        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> catIdSet = new List<BuiltInCategory>();
            catIdSet.Add(BuiltInCategory.OST_Walls);
            Transaction trans = new Transaction(base.wrapper.Doc, "Create Schedule");
            trans.Start();

            // All bindings are made in one transaction; if any of them throws, the whole set is
            // rolled back without a message.
            try
            {
                foreach (string parameter in WallArray)
                {
                    if (parameter == "体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, parameter, catIdSet, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (parameter == "长" || parameter == "宽" || parameter == "高" )
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, parameter, catIdSet, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, parameter, catIdSet, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }
    }
}

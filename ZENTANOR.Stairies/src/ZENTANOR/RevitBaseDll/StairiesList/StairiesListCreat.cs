/*
 * Lists every Stairs element of the active Revit document in a grid, one row per stairs with base
 * and top level, name, stair type and five component volumes, then folds identical rows into one
 * row that carries a count and a total volume. The form's Load event builds the two fixed header
 * rows and styles, collects the stairs into listElement, fills the data rows and then removes
 * duplicates. The export button writes the grid, header rows included, to an .xls file. The
 * schedule button binds shared parameters, writes each stairs' values into them inside a
 * transaction, builds a Revit schedule from those parameters and closes the form. listElement is
 * the state shared between loading and writing parameters, and its order decides each stairs' 编号
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.Exceptions;

using C1.Win.C1FlexGrid;

using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.Stairies.Service;
using ZENTANOR.Stairies.Creation;

namespace ZENTANOR.RevitBaseDll.StairiesList
{
    /// <summary>
    /// Modeless form; the inherited wrapper supplies the Revit document (Doc) and UI document
    /// (UIDoc) that every Revit call in this class goes through.
    /// </summary>
    public class StairiesListCreat : ModelessForm
    {
        #region 全局变量
        /// <summary>
        /// Grid captions, indexed by Load: 0 number, 1 location, 2 name, 3 category, 4 component
        /// volume, 5 stair volume, 6 count, 7 total volume.
        /// </summary>
        private string[] headers = new string[]{"编号","位置", "名称","类别",
            "构件体积(m³)","楼梯体积(m³)","数量","楼梯总体积(m³)"};
        /// <summary>
        /// Shared parameter names, in the field order Execute relies on: indexes 1–2 are the
        /// levels, 5–9 the component volumes and 10 the total volume.
        /// </summary>
        private string[] stairiesArray = { "编号", "底标高", "顶标高", 
            "名称", "类别", "平台梁(m³)","平台板(m³)","梯板(m³)", "梯梁(m³)", 
            "踏步(m³)", "体积(m³)"};
        /// <summary>
        /// Filled in Load and read again by ModifyWallData, so the parameter values match the
        /// elements the grid was built from.
        /// </summary>
        private List<Element> listElement;
        private double length;
        /// <summary>
        /// Keys of the cell styles CreateStyles adds; Load looks the header style up by
        /// strTextHeader.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;
        #endregion

        #region 初始化窗体
        public StairiesListCreat()
        {
            // InitializeComponent hooks Load to StairiesList_Load_1, which does all data work, so
            // the grid stays empty until the form is shown.
            this.InitializeComponent();
        }
        #endregion

        #region 窗体事件

        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StairiesList_Load_1(object sender, EventArgs e)
        {
            // Two fixed rows: row 0 holds group captions and row 1 sub-captions. 13 columns:
            // number, base, top, name, category, five component volumes, stair volume, count,
            // total.
            int rows = 2;
            int cols = 13;
            this.dgvView.Clear();
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;
            // Merging only in fixed rows, so equal values in data rows are never joined. Adjacent
            // header cells with the same text merge because both the column and the row allow it.
            dgvView.AllowMerging = AllowMergingEnum.FixedOnly;
            for (int i = 0; i < rows; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        // Row 0 mapping, e.g. j=1 and j=2 both get 位置 and merge sideways; j=5..9
                        // all get headers[4]; j=11 gets headers[6] 数量.
                        if (j == 0)
                            dgvView.Rows[i][j] = headers[j];
                        else if (j == 1 || j == 2)
                            dgvView.Rows[i][j] = headers[1];
                        else if (j > 2 && j < 5)
                            dgvView.Rows[i][j] = headers[j - 1];
                        else if (j >= 5 && j < 10)
                            dgvView.Rows[i][j] = headers[4];
                        else
                            dgvView.Rows[i][j] = headers[j - 5];
                        //添加开始，此处使用datagridview合并单元格则可
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    for (int j = 0; j < cols; j++)
                    {
                        // Columns without a sub-caption repeat the row-0 text, so for example 编号
                        // in column 0 merges vertically into one cell.
                        if (j == 0)
                            dgvView.Rows[i][j] = headers[j];
                        else if (j == 1)
                            dgvView.Rows[i][j] = "底标高";
                        else if (j == 2)
                            dgvView.Rows[i][j] = "顶标高";
                        else if (j > 2 && j < 5)
                            dgvView.Rows[i][j] = headers[j - 1];
                        else if (j == 5)
                            dgvView.Rows[i][j] = "平台梁";
                        else if (j == 6)
                            dgvView.Rows[i][j] = "平台板";
                        else if (j == 7)
                            dgvView.Rows[i][j] = "梯板";
                        else if (j == 8)
                            dgvView.Rows[i][8] = "梯梁";
                        else if (j == 9)
                            dgvView.Rows[i][9] = "踏步";
                        else
                        {
                            dgvView.Rows[i][j] = headers[j - 5];
                        }
                    }
                }
                //添加开始，此处使用datagridview合并单元格则可
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;

            //创建样式
            CreateStyles(dgvView);
            // Covers both fixed rows across all 13 columns.
            CellRange rngHeaders = this.dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            rngHeaders.Style = this.dgvView.Styles[strTextHeader];

            // Only Stairs instances are kept, so any other element in the stairs category is
            // dropped.
            listElement = this.wrapper.Doc.FilterElements(
                  BuiltInCategory.OST_Stairs, false).Where(x => x is Stairs).ToList();

            // GetCount reads every data row, so it must run after FullData has filled them.
            FullData(listElement);

            GetCount();

        }

        /// <summary>
        /// 添加行信息
        /// </summary>
        /// <param name="listElement"></param>
        private void FullData(List<Element> listElement)
        {
            // Element i goes to grid row i + 2 because the two fixed header rows come first;
            // Rows.Add appends, so the row exists before it is written.
            for (int i = 0; i < listElement.Count; i++)
            {
                Element element = listElement[i];
                Stairs stairs = element as Stairs;
                StairsStatInfo stairsStatInfo =
                    StairsStatInfo.GetStairsStatInfo(stairs.Id);
                this.dgvView.Rows.Add();
                // Provisional number; GetCount renumbers after removing duplicates.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = stairsStatInfo.BaseLevelName;
                dgvView.Rows[i + 2][2] = stairsStatInfo.TopLevelName;
                dgvView.Rows[i + 2][3] = stairsStatInfo.Name;
                if (stairsStatInfo.StairTypeOption == StairTypeOptions.SlabStair)
                {
                    dgvView.Rows[i + 2][4] = "板式梯";
                }
                else
                {
                    dgvView.Rows[i + 2][4] = "梁式梯";
                }
                // Rounded to 3 decimals. GetCount compares rows as text, so stairs that differ
                // only beyond the third decimal count as duplicates.
                dgvView.Rows[i + 2][5] = Math.Round(stairsStatInfo.LandingBeamVolume, 3);
                dgvView.Rows[i + 2][6] = Math.Round(stairsStatInfo.LandingSlabVolume, 3);
                dgvView.Rows[i + 2][7] = Math.Round(stairsStatInfo.StairsSlabVolume, 3);
                dgvView.Rows[i + 2][8] = Math.Round(stairsStatInfo.StairsBeamVolume, 3);
                dgvView.Rows[i + 2][9] = Math.Round(stairsStatInfo.TreadRiserVolume, 3);
                dgvView.Rows[i + 2][10] = Math.Round(stairsStatInfo.TotalVolume, 3);
                //楼梯数量默认为1
                dgvView.Rows[i + 2][11] = 1;
                dgvView.Rows[i + 2][12] = dgvView.Rows[i + 2][10];
            }

        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "excel(*.xls)|*.xls";
                sfd.Title = "导出数据";
                DialogResult rslt = sfd.ShowDialog();
                if (rslt == DialogResult.OK)
                {
                    // IncludeFixedCells puts both header rows into the sheet along with the data.
                    this.dgvView.SaveExcel(sfd.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (IOException)
            {
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出错误:" + ex.Message);
            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 创建明细表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                // ModifyWallData binds the parameters and fills their values before Execute builds
                // the schedule from them. It rethrows on failure, so Execute and Close are skipped
                // and the form stays open behind the message.
                ModifyWallData();
                this.Execute();
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("创建明细表失败:" + ex.Message);
            }
        }
        #endregion

        #region 数据栅格方法，源自creator
        /// <summary>
        /// 创建常用样式
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            // Static, so it works on any grid. Each call subscribes the resize handler again on
            // the grid it is given.
            CellStyle s;

            s = dgView.Styles.Add(strTextConter);
            s.TextAlign = TextAlignEnum.CenterCenter;
            s = dgView.Styles.Add(strTextLeft);
            s.TextAlign = TextAlignEnum.LeftCenter;
            s = dgView.Styles.Add(strTextRight);
            s.TextAlign = TextAlignEnum.RightCenter;
            s = dgView.Styles.Add(strTextNumber);
            s.TextAlign = TextAlignEnum.RightCenter;
            s.Font = new Font("Arial", 9);
            s = dgView.Styles.Add(strTextHeader);
            s.TextAlign = TextAlignEnum.CenterCenter;
            s.BackColor = SystemColors.Control;
            // Word wrap combined with the AfterResizeColumn handler lets rows grow when a narrowed
            // column wraps its text.
            dgView.Styles.Normal.WordWrap = true;

            //调整大小时重新调整行高
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// 格式化数据栅格
        /// </summary>
        /// <param name="dgView"></param>
        public static void FormatData(C1FlexGrid dgView)
        {
            //基本属性
            dgView.Dock = DockStyle.Fill;

            // Minimum row height of 25 pixels; editing is turned off so the grid is read-only for
            // the user.
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;

            //外观
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            CellStyle nullMargin = dgView.Styles.Add("nullMargin");
            nullMargin.Margins.Right = 0;
            nullMargin.Margins.Left = 0;
        }
        #endregion

        #region 创建明细表
        /// <summary>
        /// 去掉重复行
        /// </summary>
        private void GetCount()
        {
            List<string> list = new List<string>();
            List<int> listIndex = new List<int>();
            List<int> listCount = new List<int>();
            string rowValue = null;
            string lineValue = null;
            List<string> listLine = new List<string>();
            int listNum = 0;
            int rowNumber = 1;
            int i = 0;
            // Builds a text key per data row from columns 1–12, each value followed by a comma.
            // Column 0 is left out because the provisional numbers always differ.
            for (int a = 2; a < this.dgvView.Rows.Count; a++)
            {
                for (int b = 1; b < this.dgvView.Cols.Count; b++)
                {
                    rowValue = rowValue + this.dgvView.Rows[a][b].ToString() + ",";
                }
                list.Add(rowValue);
                rowValue = null;
            }
            // Pairwise comparison; each later row equal to an earlier one is marked, so the first
            // occurrence survives and each index is recorded once.
            for (int c = 0; c < list.Count; c++)
            {
                for (int d = c + 1; d < list.Count; d++)
                {
                    if (list[c] == list[d])
                    {
                        if (!listIndex.Contains(d))
                            listIndex.Add(d);
                    }
                }
            }

            if (listIndex.Count > 0)
            {
                // Ascending order is required: each removal shifts later rows up by one, and i
                // counts the removals made so far.
                listIndex.Sort();
                foreach (int index in listIndex)
                {
                    // Example: duplicates at list indexes 3 and 5 remove grid row 5, then row 5 +
                    // 2 − 1 = 6, which was row 7 before the first removal.
                    this.dgvView.Rows.Remove(index + 2 - i);
                    i++;
                }
            }
            // Renumbers the surviving rows 1, 2, 3… in order.
            for (int c = 2; c < this.dgvView.Rows.Count; c++)
            {
                this.dgvView.Rows[c][0] = rowNumber;
                for (int d = 1; d < this.dgvView.Cols.Count; d++)
                {
                    // The key is rebuilt before columns 11 and 12 of this row are changed, so it
                    // still matches the keys stored in list.
                    lineValue = lineValue + this.dgvView.Rows[c][d] + ",";
                }
                listLine.Add(lineValue);
                lineValue = null;
                foreach (var item in list)
                {
                    // Counts how many original rows had this key. Example: three identical stairs
                    // of 1.25 m³ leave one row with count 3 and total 3.75.
                    if (item == listLine[c - 2])
                    {
                        listNum++;
                        this.dgvView.Rows[c][11] = listNum;
                        // Total is count times the stair volume parsed back from column 10's text,
                        // rounded to 3 decimals.
                        this.dgvView.Rows[c][12] =Math.Round(
                            listNum * (this.dgvView.Rows[c][10].ToString().ToDouble()),3 );
                    }
                }
                listNum = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// 执行创建明细表脚本
        /// </summary>
        /// <returns></returns>
        public Result Execute()
        {
            // The schedule reads each stairs element's shared parameters, not the grid, so the
            // grid's merged rows and counts play no part here.
            ViewSchedule viewSchedule =
                this.wrapper.Doc.CreateViewSchedule("楼梯工程量统计明细表",
                BuiltInCategory.OST_Stairs, this.stairiesArray, null);
            if (viewSchedule != null)
            {
                this.wrapper.UIDoc.ActiveView = viewSchedule;
            }
            Transaction trans = new Transaction(this.wrapper.Doc, "ModifyWallData");
            trans.Start();
            //字体，表头样式改变，替代单元格合并
            TableCellStyle cellStyle = new TableCellStyle();
            TableCellStyleOverrideOptions overrideOptions = cellStyle.GetCellStyleOverrideOptions();
            overrideOptions.SetAllOverrides(true);
            cellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            cellStyle.SetCellStyleOverrideOptions(overrideOptions);

            TableSectionData tableSectionData = viewSchedule.GetTableData().GetSectionData(SectionType.Body);

            // Applies the style to row 0 of the body section in each column.
            for (int i = 0; i < tableSectionData.NumberOfColumns; i++)
            {
                tableSectionData.SetCellStyle(0, i, cellStyle);
            }
            //分组
            viewSchedule.GroupHeaders(0, 1, 0, 2, "位置");
            viewSchedule.GroupHeaders(0, 5, 0, 9, "构件体积(m³)");
            //统计合计
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            // Field 10 is 体积(m³) in stairiesArray order, so the grand total row sums the total
            // volume.
            viewSchedule.Definition.GetField(10).HasTotals = true;

            trans.Commit();
            return Result.Succeeded;
        }

        /// <summary>
        /// 更新节点信息，理论上说应该放到Model类里面实现
        /// 不过想了想，还是放在这里算了，毕竟窗体也不和外部数据发生交互
        /// </summary>
        public void ModifyWallData()
        {
            //创建共享参数
            PrepareSharedParameters();

            // PrepareSharedParameters has already committed its own transaction. Revit allows only
            // one open transaction at a time, so this one starts afterwards.
            Transaction trans = new Transaction(this.wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                // 编号 is written as i + 1 in listElement order. It is not the renumbered value
                // shown in the grid after de-duplication.
                for (int i = 0; i < listElement.Count; i++)
                {
                    Stairs stairs = listElement[i] as Stairs;
                    StairsStatInfo stairsStatInfo =
                        StairsStatInfo.GetStairsStatInfo(stairs.Id);
                    if (stairs != null)
                    {
                        //API类型为FLOAT，单位英制，不转换，会变形
                        stairs.SetParameter("编号", (i + 1).ToString());
                        stairs.SetParameter("底标高", stairsStatInfo.BaseLevelName);
                        stairs.SetParameter("顶标高", stairsStatInfo.TopLevelName);
                        stairs.SetParameter("名称", stairsStatInfo.Name);
                        if (stairsStatInfo.StairTypeOption == StairTypeOptions.SlabStair)
                        {
                            stairs.SetParameter("类别", "板式梯");
                        }
                        else
                        {
                            stairs.SetParameter("类别", "梁式梯");
                        }
                        // Volumes shown in the grid as cubic metres pass through ConvertToAPI with
                        // DUT_CUBIC_METERS, so the Volume-type parameters receive Revit's internal
                        // units.
                        stairs.SetParameter("平台梁(m³)",
                            stairsStatInfo.LandingBeamVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        stairs.SetParameter("平台板(m³)",
                            stairsStatInfo.LandingSlabVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        stairs.SetParameter("梯板(m³)",
                            stairsStatInfo.StairsSlabVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        stairs.SetParameter("梯梁(m³)",
                            stairsStatInfo.StairsBeamVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        stairs.SetParameter("踏步(m³)",
                            stairsStatInfo.TreadRiserVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        stairs.SetParameter("体积(m³)",
                            stairsStatInfo.TotalVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                    }
                }
                // All parameter writes commit together. Any failure rolls all of them back and
                // rethrows to btnSchedule_Click.
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                throw;
            }
        }

        /// <summary>
        /// 准备明细表所需要的共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            // The parameters are bound to the stairs category only.
            var bics = new List<BuiltInCategory>();
            bics.Add(BuiltInCategory.OST_Stairs);

            //这种方式在外面开启事务，然后在外面使用工具的方式实现比较好
            Transaction trans = new Transaction(this.wrapper.Doc, "Create Schedule");
            trans.Start();
            try
            {
                // The six volume names are bound as Volume parameters. The other five (number,
                // levels, name, category) are Text, which is why ModifyWallData writes 编号 as a
                // string.
                foreach (string paramName in stairiesArray)
                {
                    if (paramName == "平台梁(m³)" || paramName == "平台板(m³)" ||
                        paramName == "梯板(m³)" || paramName == "梯梁(m³)" ||
                        paramName == "踏步(m³)" || paramName == "体积(m³)")
                    {
                        //添加共享参数
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(paramName,
                        bics, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(paramName,
                            bics, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                trans.Commit();
            }
            catch
            {
                // The failure is rolled back but not rethrown, so ModifyWallData still goes on to
                // its own transaction.
                trans.RollBack();
            }
        }
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created; base.Dispose always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化2014 3.27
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
            this.dgvView.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Columns;
            this.dgvView.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Inset;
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
            // StairiesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "StairiesList";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "楼梯明细表";
            this.Load += new System.EventHandler(this.StairiesList_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 调整大小时重新调整行高
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Hard cast, so the null check below only guards a null sender. The handler is static
            // and serves every grid passed to CreateStyles.
            C1.Win.C1FlexGrid.C1FlexGrid cssb_datas_basic = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (cssb_datas_basic != null)
            {
                // 设置数据表的：自动调整行高为真；自动调整行高为真；列宽可以改变--是真；
                cssb_datas_basic.AutoSizeRows();
            }
        }
    }
}

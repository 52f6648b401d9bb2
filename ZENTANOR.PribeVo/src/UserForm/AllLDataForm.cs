/*
 * Builds a whole-building material summary with two tabs, rebar length and rebar weight, with one
 * row per floor and one concrete-volume column per concrete grade. The length tab is filled in the
 * constructor and the weight tab on the first tab change. Both run beams, columns, walls and slabs
 * in that order, setting ReportType before each InitViewer call so the GetNewRow and GetTotalValue
 * overrides take their element branch. Rows are cached in SerialTable, and CurrentRows keeps each
 * floor's concrete from being counted twice. Beam rows are keyed by standard floor until
 * FormatBeam expands them to real floors.
 */
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using ZENTANOR.EvlaTo;
using System.Data;
using System;
using ZENTANOR.DotNetDll;
using BeamRebarLDataRow = ZENTANOR.PribeVo.DataModel.SerialDataBase.BeamRebarLDataRow;
using BeamRebarLDataDataTable = ZENTANOR.PribeVo.DataModel.SerialDataBase.BeamRebarLDataDataTable;

namespace ZENTANOR.PribeVo.UserForm
{
    /// <summary>
    /// 全楼用料统计
    /// </summary>
    public class AllLDataForm : EntityLDataForm
    {
        /// <summary>
        /// False until the weight tab has been filled without error; set in
        /// DatatabControl_SelectedIndexChanged so that work runs only once.
        /// </summary>
        private bool InitFlag = false;
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        /// <summary>
        /// Keys such as "column5" or "beam30" (prefix, floor, then the IsAdd value for beams) for
        /// floors whose concrete volume is already in the table, so repeated project rows for one
        /// floor add it once.
        /// </summary>
        private List<string> CurrentRows = new List<string>();

        /// <summary>构造函数</summary>
        public AllLDataForm()
        {
            // The tab pages exist only after InitializeComponent, so it must run before PlParent1
            // and PlParent2 are set and before InitLength builds the first report.
            InitializeComponent();
            this.Icon = AppBaseInfo.AppIcon;
            PlParent1 = tabPage1;
            PlParent2 = tabPage2;
            InitLength();
        }
        /// <summary>
        /// 初始化数据统计
        /// </summary>
        private void InitLength()
        {
            // Element types are checked up front so each InitViewer call knows whether a later
            // type will follow; the last argument is true only for the last type present, e.g.
            // with beams and slabs only, the beam call gets false and the slab call gets true.
            bool bHasColumn = ProjectDeal.DtColumnProject != null && ProjectDeal.DtColumnProject.Rows.Count > 0;
            bool bHasWall = ProjectDeal.DtWallProject != null && ProjectDeal.DtWallProject.Rows.Count > 0;
            bool bHasSlab = ProjectDeal.DtSlabProject != null && ProjectDeal.DtSlabProject.Rows.Count > 0;

            //梁的初始化
            if (ProjectDeal.DtBeamProject != null && ProjectDeal.DtBeamProject.Rows.Count > 0)
            {
                // GetNewRow, FormatBeam and GetTotalValue all branch on ReportType, so it must be
                // set before the matching InitViewer call.
                ReportType = ReportTypeOptions.BeamReport;
                DataRow[] ProjectRows = BeamDealData.getBeamProject();
                InitViewer(ProjectRows, TotalType.Length, !bHasColumn && !bHasWall && !bHasSlab);
            }
            //柱的初始化
            if (bHasColumn)
            {
                ReportType = ReportTypeOptions.ColumnReport;
                DataRow[] ProjectRows = ColumnDealData.GetColumnProjects();
                InitViewer(ProjectRows, TotalType.Length, !bHasWall && !bHasSlab);
            }
            //墙的初始化
            if (bHasWall)
            {
                ReportType = ReportTypeOptions.WallReport;
                DataRow[] ProjectRows = WallDealData.GetWallProjects();
                InitViewer(ProjectRows, TotalType.Length, !bHasSlab);
            }
            //板的初始化
            if (bHasSlab)
            {
                ReportType = ReportTypeOptions.SlabReport;
                DataRow[] ProjectRows = SlabDealData.GetSlabProjects();
                InitViewer(ProjectRows, TotalType.Length, true);
            }
        }
    
       /// <summary>
       /// 添加一行新行。
       /// </summary>
       /// <param name="ProjectRow">读出的Data的一行数据</param>
        public override BeamRebarLDataRow GetNewRow(DataRow ProjectRow, BeamRebarLDataDataTable dtRebarLData)
        {
            // Finds or creates the table row for the project row's floor and, on the first visit
            // to that floor for this element type, adds the floor's concrete volume to its grade
            // column and to ConcreteVolume. If int.TryParse fails the floor is 0, and the casts
            // below need the columns to hold boxed double and int values.
            int Floor, IsAddFloor;
            DataRow[] BeamRows;
           
            BeamRebarLDataRow newrow = null;
            double value = 0;
            String concrete = "";
            switch (ReportType)
            {
                case ReportTypeOptions.BeamReport:
                    // Beam rows are grouped by standard floor plus the IsAdd flag, giving keys
                    // like "3-0", not by the real floor number.
                    int.TryParse(ProjectRow["StandardFloor"].ToString(), out Floor);
                    int.TryParse(ProjectRow["IsAdd"].ToString(), out IsAddFloor);
                    if (SerialTable[Floor.ToString() + "-" + IsAddFloor.ToString()] != null)
                    {
                        // A cached row is returned as it is; its volume was already added when it
                        // was created.
                        newrow = SerialTable[Floor + "-" + IsAddFloor] as BeamRebarLDataRow;
                    }
                    else
                    {
                        // This beam row is not added to dtRebarLData here; FormatBeam later copies
                        // it into one added row per real floor.
                        newrow = dtRebarLData.NewBeamRebarLDataRow();
                        newrow.Floor = Floor.ToString();
                        //当前标准层对应的混凝土强度
                        concrete = BeamDealData.GetConcreteGrade(Floor, IsAddFloor);
                        // A grade seen for the first time becomes a new double column formatted to
                        // three decimals; rows already in the table read DBNull there, which the
                        // checks below handle.
                        if (!DoubleList1.Contains(concrete))
                        {
                            dtRebarLData.Columns.Add(concrete, Type.GetType("System.Double"));
                            SetFieldFormat(concrete, "F3");
                            AddDoubleList(DoubleList1, concrete);
                        }
                        if (!CurrentRows.Contains("beam" + Floor + IsAddFloor))
                        {
                            BeamRows = BeamDealData.GetBeam(Floor, IsAddFloor);
                            foreach (DataRow pRow in BeamRows)
                            {
                                // Volume times Count per beam, e.g. 1.2345 x 2 plus 0.5 x 1 gives
                                // 2.969, rounded to three decimals below.
                                value += (double)pRow["ConcreteVolume"] * (int)pRow["Count"];
                            }
                            //混凝土钢筋用量
                            if (newrow[concrete] == DBNull.Value)
                            {
                                newrow[concrete] = Math.Round(value, 3);
                            }
                            else
                            {
                                // The DBNull check matters because casting DBNull to double would
                                // throw.
                                newrow[concrete] = Math.Round((double)newrow[concrete] + value, 3);
                            }
                            //混凝土总用量
                            if (newrow["ConcreteVolume"] == DBNull.Value)
                            {
                                newrow["ConcreteVolume"] = Math.Round(value, 3);
                            }
                            else
                            {
                                newrow["ConcreteVolume"] = Math.Round((double)newrow["ConcreteVolume"] + value, 3);
                            }

                            CurrentRows.Add("beam" + Floor + IsAddFloor);
                        }
                        // Cached under the same "floor-IsAdd" key that the lookup above and
                        // FormatBeam use.
                        SerialTable[Floor + "-" + IsAddFloor] = newrow;
                    }
                    break;
                case ReportTypeOptions.ColumnReport:
                    int.TryParse(ProjectRow["StructFloor"].ToString(), out Floor);
                    if (SerialTable[Floor.ToString()] != null)
                    {
                        newrow = SerialTable[Floor.ToString()] as BeamRebarLDataRow;
                    }
                    else
                    {
                        newrow = dtRebarLData.NewBeamRebarLDataRow();
                        newrow.Floor = Floor.ToString();
                        // Unlike beams, a column row is added to the table at once and cached
                        // under the plain floor number, the same key the wall and slab branches
                        // use, so all three share one row per floor.
                        dtRebarLData.Rows.Add(newrow);
                        SerialTable[Floor.ToString()] = newrow;
                    }
                    DataRow[] ColumnRows;
                    // The row lookup runs for every project row, but the volume is added only once
                    // per floor.
                    if (!CurrentRows.Contains("column" + Floor))
                    {
                        ColumnRows = ColumnDealData.GetColumns(Floor);
                        foreach (DataRow pRow in ColumnRows)
                        {
                            value += (double)pRow["ConcreteVolume"] * (int)pRow["Count"];
                        }
                        //混凝土强度
                        concrete = ColumnDealData.GetConcreteGrate(Floor);
                        if (!DoubleList1.Contains(concrete))
                        {
                            dtRebarLData.Columns.Add(concrete, Type.GetType("System.Double"));
                            AddDoubleList(DoubleList1, concrete);
                            SetFieldFormat(concrete, "F3");
                        }
                        //混凝土钢筋用量
                        if (newrow[concrete] == DBNull.Value)
                        {
                            newrow[concrete] = Math.Round(value, 3);
                        }
                        else
                        {
                            newrow[concrete] = Math.Round((double)newrow[concrete] + value, 3);
                        }
                        //混凝土总用量
                        if (newrow["ConcreteVolume"] == DBNull.Value)
                        {
                            newrow["ConcreteVolume"] = Math.Round(value, 3);
                        }
                        else
                        {
                            newrow["ConcreteVolume"] = Math.Round((double)newrow["ConcreteVolume"] + value, 3);
                        }

                        CurrentRows.Add("column" + Floor);
                    }
                    break;
                case ReportTypeOptions.WallReport:
                    int.TryParse(ProjectRow["StructFloor"].ToString(), out Floor);
                    ProjectRow["DefId"].ToString();
                    ProjectRow["SerialNo"].ToString();

                    if (SerialTable[Floor.ToString()] != null)
                    {
                        newrow = SerialTable[Floor.ToString()] as BeamRebarLDataRow;
                    }
                    else
                    {
                        newrow = dtRebarLData.NewBeamRebarLDataRow();
                        newrow.Floor = Floor.ToString();
                        dtRebarLData.Rows.Add(newrow);
                        SerialTable[Floor.ToString()] = newrow;
                    }
                    Dictionary<String, double> dicWalls;
                    if (!CurrentRows.Contains("wall" + Floor))
                    {
                        // Walls can mix grades on one floor, so the volume comes as a
                        // grade-to-volume map; each entry adds to its own grade column and also to
                        // the floor's ConcreteVolume.
                        dicWalls = WallDealData.GetConcreteVolumeAll(Floor);
                        foreach (String key in dicWalls.Keys)
                        {
                            if (!DoubleList1.Contains(key))
                            {
                                dtRebarLData.Columns.Add(key, Type.GetType("System.Double"));
                                AddDoubleList(DoubleList1, key);
                                SetFieldFormat(key, "F3");
                            }
                            //混凝土钢筋用量
                            if (newrow[key] == DBNull.Value)
                            {
                                newrow[key] = Math.Round(dicWalls[key], 3);
                            }
                            else
                            {
                                newrow[key] = Math.Round((double)newrow[key] + dicWalls[key], 3);
                            }
                            //混凝土总用量
                            if (newrow["ConcreteVolume"] == DBNull.Value)
                            {
                                newrow["ConcreteVolume"] = Math.Round(dicWalls[key], 3);
                            }
                            else
                            {
                                newrow["ConcreteVolume"] = Math.Round((double)newrow["ConcreteVolume"] + dicWalls[key], 3);
                            }
                        }
                        CurrentRows.Add("wall" + Floor);
                    }
                    break;
                case ReportTypeOptions.SlabReport:
                    int.TryParse(ProjectRow["StructFloor"].ToString(), out Floor);
                    if (SerialTable[Floor.ToString()] != null)
                    {
                        newrow = SerialTable[Floor.ToString()] as BeamRebarLDataRow;
                    }
                    else
                    {
                        newrow = dtRebarLData.NewBeamRebarLDataRow();
                        newrow.Floor = Floor.ToString();
                        dtRebarLData.Rows.Add(newrow);
                        SerialTable[Floor.ToString()] = newrow;
                    }
                    DataRow[] SlabRows;
                    if (!CurrentRows.Contains("slab" + Floor))
                    {
                        SlabRows = SlabDealData.GetSlabs(Floor);
                        foreach (DataRow pRow in SlabRows)
                        {
                            // Slab volume is summed as it is, without a Count factor.
                            value += (double)pRow["ConcreteVolume"];
                        }
                        //混凝土强度
                        concrete = SlabDealData.GetConcreteGrate(Floor);
                        if (!DoubleList1.Contains(concrete))
                        {
                            dtRebarLData.Columns.Add(concrete, Type.GetType("System.Double"));
                            AddDoubleList(DoubleList1, concrete);
                            SetFieldFormat(concrete, "F3");
                        }
                        //混凝土钢筋用量
                        if (newrow[concrete] == DBNull.Value)
                        {
                            newrow[concrete] = Math.Round(value, 3);
                        }
                        else
                        {
                            newrow[concrete] = Math.Round((double)newrow[concrete] + value, 3);
                        }
                        //混凝土总用量
                        if (newrow["ConcreteVolume"] == DBNull.Value)
                        {
                            newrow["ConcreteVolume"] = Math.Round(value, 3);
                        }
                        else
                        {
                            newrow["ConcreteVolume"] = Math.Round((double)newrow["ConcreteVolume"] + value, 3);
                        }
                        CurrentRows.Add("slab" + Floor);
                    }
                    break;
            }
            return newrow;
        }
       /// <summary>
       /// 对梁构件进行特殊处理；
       /// </summary>
       /// <param name="dtRebarLData"></param>
        public override void FormatBeam(BeamRebarLDataDataTable dtRebarLData)
        {
            // Only beam reports need the floor expansion; for other types this method does
            // nothing.
            if (ReportType == ReportTypeOptions.BeamReport)
            {
                BeamRebarLDataRow rowPre = null;
                BeamRebarLDataRow rowCurr = null;
                int StartFloor = 0;
                int EndFloor = 0;
                int srcFloor, IsAddFloor;

                // Each general beam row gives a standard floor, its IsAdd flag and the range of
                // real floors it applies to.
                DataRow[] BeamRows = BeamDealData.GetBeamGeneral();

                try
                {
                    List<int> listKeys = new List<int>();
                    Hashtable hs = new Hashtable();
                    foreach ( DataRow pr in BeamRows)
                    {
                        //提取标准层 起始楼层和结束楼层
                        int.TryParse(pr["StandardFloor"].ToString(), out srcFloor);
                        int.TryParse(pr["StartFloor"].ToString(), out StartFloor);
                        int.TryParse(pr["EndFloor"].ToString(), out EndFloor);
                        int.TryParse(pr["IsAdd"].ToString(), out IsAddFloor);

                        // Looks up the row GetNewRow cached for that standard floor; a standard
                        // floor with no cached row is skipped.
                        rowPre = (BeamRebarLDataRow)SerialTable[srcFloor + "-" + IsAddFloor];
                        //工程数据为空的情况下异常，所以过滤
                        if (rowPre == null)
                        {
                            continue;
                        }
                        //起始楼层到结尾楼层中循环复制，保存到hashtable
                        for (int index = StartFloor; index <= EndFloor; index++)
                        {
                            // Each real floor in the range gets its own copy of the standard-floor
                            // values with only Floor changed, e.g. StartFloor 2 and EndFloor 4
                            // give three rows for floors 2, 3 and 4.
                            rowCurr = dtRebarLData.NewBeamRebarLDataRow() as BeamRebarLDataRow;
                            rowCurr.ItemArray = rowPre.ItemArray;
                            rowCurr.Floor = index.ToString();
                            if (hs.ContainsKey(rowCurr.Floor))
                            {
                                // If two ranges cover the same floor, the later row replaces the
                                // earlier one, and the floor keeps its single place in listKeys.
                                hs[rowCurr.Floor] = rowCurr;
                            }
                            else
                            {
                                hs.Add(rowCurr.Floor, rowCurr);
                                listKeys.Add(rowCurr.Floor.ToInt());
                            }

                        }
                    }
                    // Sorting the integers puts floors in numeric order, so floor 10 follows floor
                    // 9 when rows are added to the table.
                    listKeys.Sort();
                    foreach (int key in listKeys)
                    {
                        dtRebarLData.Rows.Add(hs[key.ToString()] as DataRow);
                    }
                    // From here SerialTable holds only the expanded rows, keyed by plain floor
                    // strings, the same keys the column, wall and slab branches look up.
                    SerialTable = hs;

                }
                catch (Exception ex)
                {
                    // Any failure during the expansion is shown to the user with its stack trace
                    // and the method returns normally.
                    MessageBox.Show(ex.Message + ex.StackTrace);

                }
            }
        }
        /// <summary>
        /// Adds each row's values to the running sums for every column listed in DoubleList2 and
        /// DoubleList1, skipping DBNull cells. ConcreteVolume and Total are cast directly, so every
        /// row must have both set. Finally it sets their formats to three and two decimals.
        /// </summary>
        public override void FillTable(BeamRebarLDataDataTable dtRebarLData)
        {
            //填充列
            foreach (DataRow Row in dtRebarLData.Rows)
            {
                foreach (string key in DoubleList2)
                {
                    if (Row[key] != DBNull.Value)
                    {
                        AddSumValue(key, ((double)Row[key]));
                    }
                }
                foreach (string key in DoubleList1)
                {
                    if (Row[key] != DBNull.Value)
                    {
                        AddSumValue(key, ((double)Row[key]));
                    }
                }
                AddSumValue("ConcreteVolume", (double)Row["ConcreteVolume"]);
                AddSumValue("Total", (double)Row["Total"]);
            }
            SetFieldFormat("ConcreteVolume", "F3");
            SetFieldFormat("Total", "F2");
        }
        //首次初始化重量
        private void DatatabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The weight tab is built only on the first tab change, so opening the form costs only
            // the length report.
            if (!InitFlag)
            {
                try
                {
                    // Cleared because the same volume-once-per-floor rule applies again for this
                    // second report, and keys left over from the length pass would stop any volume
                    // being added.
                    CurrentRows = new List<string>();
                    bool bHasColumn = ProjectDeal.DtColumnProject != null && ProjectDeal.DtColumnProject.Rows.Count > 0;
                    bool bHasWall = ProjectDeal.DtWallProject != null && ProjectDeal.DtWallProject.Rows.Count > 0;
                    bool bHasSlab = ProjectDeal.DtSlabProject != null && ProjectDeal.DtSlabProject.Rows.Count > 0;
                    //梁的初始化
                    if (ProjectDeal.DtBeamProject != null && ProjectDeal.DtBeamProject.Rows.Count > 0)
                    {
                        ReportType = ReportTypeOptions.BeamReport;
                        DataRow[] ProjectRows = BeamDealData.getBeamProject();
                        // Same order and final-call flag as InitLength, but with TotalType.Weight.
                        InitViewer(ProjectRows, TotalType.Weight, !bHasColumn && !bHasWall && !bHasSlab);
                    }

                    //柱的初始化
                    if (bHasColumn)
                    {
                        ReportType = ReportTypeOptions.ColumnReport;
                        DataRow[] ProjectRows = ColumnDealData.GetColumnProjects();
                        InitViewer(ProjectRows, TotalType.Weight, !bHasWall && !bHasSlab);
                    }

                    //墙的初始化
                    if (bHasWall)
                    {
                        ReportType = ReportTypeOptions.WallReport;
                        DataRow[] ProjectRows = WallDealData.GetWallProjects();
                        InitViewer(ProjectRows, TotalType.Weight, !bHasSlab);
                    }

                    //板的初始化
                    if (bHasSlab)
                    {
                        ReportType = ReportTypeOptions.SlabReport;
                        DataRow[] ProjectRows = SlabDealData.GetSlabProjects();
                        InitViewer(ProjectRows, TotalType.Weight, true);
                    }
                    // Set only when every step succeeds; if one throws, the empty catch leaves the
                    // flag false and the next tab change tries the whole build again.
                    InitFlag = true;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 获取 总长度（kg）
        /// </summary>
        /// <param name="ProjectRow"></param>
        /// <param name="strSourceDataField"></param>
        /// <returns></returns>
        public override double GetTotalValue(DataRow ProjectRow, string strSourceDataField )
        {
            // Beams and columns scale the field by Count, walls and slabs use it as it is, and
            // results are rounded to two decimals, e.g. 1.234 with Count 4 gives 4.936, returned
            // as 4.94. Any other report type returns 0.
            switch (ReportType)
            {
                case ReportTypeOptions.BeamReport:
                    return Math.Round(((double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"]), 2);
                case ReportTypeOptions.ColumnReport:
                    return Math.Round(((double)ProjectRow[strSourceDataField] * (int)ProjectRow["Count"]), 2);
                case ReportTypeOptions.WallReport:
                    return Math.Round((double)ProjectRow[strSourceDataField], 2);
                case ReportTypeOptions.SlabReport:
                    return Math.Round((double)ProjectRow[strSourceDataField], 2);
            }
            return 0;
        }

        /// <summary>
        /// Releases the designer container, if one was created, before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two tab pages, rebar length and rebar weight, docks the tab control to fill
        /// the form, and wires the tab change to the lazy weight build.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(333, 273);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.DatatabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(325, 248);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "钢筋长度";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(325, 248);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "钢筋重量";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // AllLDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 273);
            this.Controls.Add(this.tabControl1);
            this.Name = "AllLDataForm";
            this.Text = "全楼用料统计";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

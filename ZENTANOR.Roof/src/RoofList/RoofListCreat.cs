/*
 * Lists the document's roofs in a grid, merges identical rows into counted totals, exports the
 * grid to Excel, and writes roof data into shared parameters before building a Revit roof
 * schedule. On load the form fills one fixed header row, adds a row per roof through FullData, and
 * then GetCount collapses duplicates. Both steps index data from grid row 1, because row 0 is the
 * header. The schedule button runs ModifyWallData, which first calls PrepareSharedParameters, and
 * only then Execute. Execute names its schedule fields with the same RoofArray strings that
 * PrepareSharedParameters binds as roof parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Roof.RoofList
{
    public partial class RoofListCreat : ModelessForm
    {
        /// <summary>
        /// Captions for the six grid columns; FullData and GetCount address cells by position, so
        /// column 0 is the sequence number, 3 the volume, 4 the count and 5 the total volume.
        /// </summary>
        string[] headers = new string[] { "编号", "位置", "名称", "体积(m³)", "数量", "总体积(m³)" };
        /// <summary>
        /// The first four captions, used both as the shared parameter names bound to roofs and as
        /// the field names passed to the created schedule; only the volume name is bound with the
        /// Volume type.
        /// </summary>
        string[] RoofArray = new string[] { "编号", "位置", "名称", "体积(m³)" };

        public RoofListCreat()
        {
            InitializeComponent();
        }

        //公共创建样式
        private static readonly String strTextLeft = "TextLeft";
        private static readonly String strTextRight = "TextRight";
        private static readonly String strTextConter = "TextConter";
        private static readonly String strTextNumber = "TextNumber";
        /// <summary>
        /// Of these style names, only the header style is applied to cells in this class, to row 0
        /// in the load handler.
        /// </summary>
        private static readonly String strTextHeader = "TextHead";

        /// <summary>
        /// Roofs found on load, minus those whose name contains 老虎窗; FullData writes one grid row
        /// for each.
        /// </summary>
        List<RoofBase> listRoof;
        
        private void RoofListCreat_Load_1(object sender, EventArgs e)
        {
            // One fixed header row and six columns matching headers; data rows are appended after
            // it, so the k-th roof lands in grid row k.
            int rows = 1;
            int cols = 6;

            dgvView.Clear();
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;
            // Merging applies only to fixed cells, and only row 0 is marked mergeable, so data
            // rows never merge visually.
            dgvView.AllowMerging = AllowMergingEnum.FixedOnly;

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    dgvView.Rows[i][j] = headers[j];
                }
                dgvView.Rows[i].AllowMerging = true;
            }

            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            // Range covering the whole header row.
            CellRange rg = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            rg.Style = dgvView.Styles[strTextHeader];

            listRoof = base.wrapper.Doc.FilterElements<RoofBase>();
            listRoof.RemoveAll(p => p.Name.Contains("老虎窗"));
            FullData(listRoof);

            // Must run after FullData, because it reads the cell values FullData wrote, with count
            // 1 and the single volume in every row.
            GetCount();
        }

        /// <summary>
        /// Appends one grid row per roof below the header. Count is 1 and total volume equals the
        /// roof volume, so GetCount can multiply by the number of identical rows.
        /// </summary>
        private void FullData(List<RoofBase> listRoof)
        {
            for (int i = 0; i < listRoof.Count; i++)
            {
                RoofBase ent = listRoof[i];
                dgvView.Rows.Add();

                dgvView.Rows[i + 1][0] = i + 1;
                // The level: an extrusion roof's reference level, else a footprint roof's base level.
                if (ent.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) != null)
                {
                    dgvView.Rows[i + 1][1] = (ent.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) as Level).Name;
                }
                else
                {
                    dgvView.Rows[i + 1][1] = (ent.GetParameterElement(BuiltInParameter.ROOF_BASE_LEVEL_PARAM) as Level).Name;
                }
                // Keeps only the text before the first space, so "Roof 200mm" becomes "Roof";
                // roofs that differ only after the space can then merge in GetCount.
                dgvView.Rows[i + 1][2] = ent.Name.Split(' ')[0];
                // Volume is stored as Revit's formatted parameter string; GetCount parses it back
                // to a number for the total.
                dgvView.Rows[i + 1][3] = ent.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
                dgvView.Rows[i + 1][4] = 1;
                dgvView.Rows[i + 1][5] = ent.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
            }

        }

        /// <summary>
        /// Collapses rows whose columns 1 to 5 match into a single row, then renumbers the rows and
        /// sets the count and rounded total volume. Keys are cell texts joined with commas, so
        /// values are compared as displayed, not numerically.
        /// </summary>
        private void GetCount()
        {
            List<string> listCount = new List<string>();
            List<int> listdelindex = new List<int>();
            string n = null;
            string m = null;
            List<string> listCountN = new List<string>();
            int matchCount = 0;
            int rowNumber = 1;
            int d = 0;

            //去掉A列进行查找检索是否存在相同的值

            for (int i = 1; i < dgvView.Rows.Count; i++)
            {
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    // Column 0 is skipped because the sequence number differs on every row; the
                    // key of grid row i is stored at listCount[i-1].
                    n = n + dgvView.Rows[i][j].ToString() + ",";
                }
                listCount.Add(n);
                n = null;
            }
            // Marks every later row that equals an earlier one, so the first occurrence survives.
            // With keys A,B,A,A this yields indices 2 and 3, which are grid rows 3 and 4.
            for (int i = 0; i < listCount.Count; i++)
            {
                for (int j = i + 1; j < listCount.Count; j++)
                {
                    if (listCount[i] == listCount[j])
                    {
                        if (!listdelindex.Contains(j))
                        {
                            listdelindex.Add(j);
                        }
                    }
                }
            }
            if (listdelindex.Count > 0)
            {
                listdelindex.Sort();
                foreach (int index in listdelindex)
                {
                    // Each removal shifts the later rows up by one, so d subtracts the rows
                    // already removed. With indices 2 and 3, grid row 3 is removed, then row 4-1=3
                    // again.
                    dgvView.Rows.Remove(index + 1 - d);
                    d++;
                }
            }
            //去掉A列之后进行新增A列按照顺序显示
            for (int i = 1; i < dgvView.Rows.Count; i++)
            {
                dgvView.Rows[i][0] = rowNumber;
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    // Rebuilds the surviving row's key; its columns 4 and 5 still hold the load
                    // values at this point, so it can match the keys in listCount.
                    m = m + dgvView.Rows[i][j] + ",";
                }
                listCountN.Add(m);
                m = null;
                // Counts how many original rows had this key. Three identical roofs of volume 1.25
                // leave one row with count 3 and total 3.75, rounded to three decimals.
                foreach (var item in listCount)
                {
                    if (item == listCountN[i - 1])
                    {
                        matchCount++;
                        dgvView.Rows[i][4] = matchCount;
                        dgvView.Rows[i][5] = Math.Round(matchCount * dgvView.Rows[i][3].ToString().ToDouble(), 3);

                    }
                }
                matchCount = 0;
                rowNumber++;
            }
        }

        /// <summary>
        /// Saves the grid, including its fixed header row, as the .xls file the user picks; errors
        /// are shown in a message box and not rethrown.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Filter = "excel(*.xls)|*.xls";
                dlgSave.Title = "导出数据";
                DialogResult dlgResult = dlgSave.ShowDialog();
                if (dlgResult == DialogResult.OK)
                {
                    dgvView.SaveExcel(dlgSave.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException) { MessageBox.Show("无法打开或创建文件!"); }
            catch (Exception exp) { MessageBox.Show("导出错误:" + exp.Message); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Parameter writes must succeed before the schedule is created; if they fail, the form
        /// stays open and no schedule is made.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                ModifyWallData();
            }
            catch (Exception er)
            {
                MessageBox.Show("修改参数错误:" + er.Message);
                return;
            }
            Execute();
            this.Close();
        }

        #region 创建样式
        /// <summary>
        /// Registers the named cell styles on the given grid, turns on word wrap, and hooks column
        /// resizing so row heights follow the wrapped text.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            CellStyle cs = dgView.Styles.Add(strTextConter);
            cs.TextAlign = TextAlignEnum.CenterCenter;

            cs = dgView.Styles.Add(strTextLeft);
            cs.TextAlign = TextAlignEnum.LeftCenter;

            cs = dgView.Styles.Add(strTextRight);
            cs.TextAlign = TextAlignEnum.RightCenter;

            cs = dgView.Styles.Add(strTextNumber);
            cs.TextAlign = TextAlignEnum.RightCenter;
            cs.Font = new Font("Arial", 9);

            cs = dgView.Styles.Add(strTextHeader);
            cs.TextAlign = TextAlignEnum.CenterCenter;
            cs.BackColor = System.Drawing.SystemColors.Control;

            //设置自动换行
            dgView.Styles.Normal.WordWrap = true;

            //该事件用于当列宽调整时，自动调整行高
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid dgView = (C1FlexGrid)sender;
            if (dgView != null)
                dgView.AutoSizeRows();
        }
        #endregion

        #region 界面显示样式
        /// <summary>
        /// Makes a grid fill its container, read-only and white with gray borders, and adds a style
        /// with zero left and right margins.
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            // set up grid appearance
            // 设置填满整个容器
            dgView.Dock = System.Windows.Forms.DockStyle.Fill;

            //设置行的最小高度
            dgView.Rows.MinSize = 25;

            //自动调整宽度
            dgView.AutoResize = true;

            //最后一列填满整个grid
            dgView.ExtendLastCol = true;

            //禁止编辑
            dgView.AllowEditing = false;

            //自动获取相应单元格
            dgView.SelectionMode = SelectionModeEnum.Default;

            //设置背景颜色
            dgView.BackColor = Color.White;

            //设置边框颜色
            dgView.Styles.Normal.Border.Color = Color.Gray;

            //设置grid背景样式
            dgView.Styles.EmptyArea.BackColor = Color.White;

            //去掉margin（去掉margin，图片显示更靠近单表格线，效果更好。）
            CellStyle cs2 = dgView.Styles.Add("nullMargin");
            cs2.Margins.Right = 0;
            cs2.Margins.Left = 0;
        }
        #endregion

        #region 统计所有屋顶并生成明细列表
        /// <summary>
        /// Creates a roof schedule, keeps only rows whose field at index 2 begins with 屋顶, and
        /// makes it the active view. It then turns on grand totals, the total count, the totals
        /// title and totals for the field at index 3, in two committed transactions with the view
        /// switch between them.
        /// </summary>
        public Result Execute()
        {
            ViewSchedule createdSchedule = base.wrapper.Doc.CreateViewSchedule
                ("屋顶工程量统计明细表", BuiltInCategory.OST_Roofs, RoofArray, null);
            ScheduleFieldId pFieldId = createdSchedule.Definition.GetFieldId(2);

            ScheduleFilter sFieldFilter = new ScheduleFilter(pFieldId, ScheduleFilterType.BeginsWith, "屋顶");
            Transaction transaction = new Transaction(base.wrapper.Doc, "ModifyWallData");
            transaction.Start();
            createdSchedule.Definition.InsertFilter(sFieldFilter, 0);
            transaction.Commit();

            if (createdSchedule != null)
                base.wrapper.UIDoc.ActiveView = createdSchedule;

            transaction.Start();
            createdSchedule.Definition.ShowGrandTotal = true;
            createdSchedule.Definition.ShowGrandTotalCount = true;
            createdSchedule.Definition.ShowGrandTotalTitle = true;
            createdSchedule.Definition.GetField(3).HasTotals = true;
            transaction.Commit();

            return Result.Succeeded;
        }
        /// <summary>
        /// 修改屋顶数据
        /// </summary>
        public void ModifyWallData()
        {
            // Binds the RoofArray names to the roof category before the writes below use them.
            PrepareSharedParameters();
            // Re-collects every roof without the 老虎窗 exclusion applied on load, so 编号 is the
            // position in this list, not the grid's renumbered sequence.
            List<RoofBase> wallGroupList = base.wrapper.Doc.FilterElements<RoofBase>();
            Transaction trans = new Transaction(base.wrapper.Doc, "ModifyWallData");
            // One transaction covers all roofs. Any failure rolls back every write and is passed
            // on to the caller.
            trans.Start();
            try
            {
                for (int i = 0; i < wallGroupList.Count; i++)
                {
                    RoofBase wall = wallGroupList[i];
                    if (wall != null)
                    {
                        //写入共享参数
                        wall.SetParameter("编号", (i + 1).ToString());
                        //获得屋顶立面到那一层(2014软件)
                        if (wall.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) != null)
                        {
                            // Same level as the grid's 位置 column.
                            wall.SetParameter("位置", (wall.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) as Level).Name);
                        }
                        else
                        {
                            wall.SetParameter("位置", (wall.GetParameterElement(BuiltInParameter.ROOF_BASE_LEVEL_PARAM) as Level).Name);
                        }


                        // Same name and volume rules as FullData; the volume goes in through
                        // SetParameterValue from the formatted string.
                        wall.SetParameter("名称", wall.Name.Split(' ')[0]);
                        wall.SetParameterValue("体积(m³)", wall.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED));
                    }
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                throw;
            }
        }
        /// <summary>
        /// Binds each RoofArray name to roofs in the ZentanorParameters group of
        /// ZentanorSharedParameters.txt, volume as Volume and the rest as Text. Any exception rolls
        /// back the transaction and is not rethrown, so ModifyWallData carries on.
        /// </summary>
        private void PrepareSharedParameters()
        {
            var cats = new List<BuiltInCategory>();
            cats.Add(BuiltInCategory.OST_Roofs);

            Transaction trans = new Transaction(base.wrapper.Doc, "Create Schedule");
            trans.Start();
            try
            {
                foreach (string name in RoofArray)
                {
                    if (name == "体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp,
                            name, cats, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp,
                           name, cats, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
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

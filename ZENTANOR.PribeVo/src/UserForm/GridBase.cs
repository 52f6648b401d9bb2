/*
 * Turns a DataTable into a read-only C1FlexGrid placed in a parent control. The grid can have one
 * or two header rows, per-column formats and alignments, an optional totals row, a custom sort
 * that keeps the header and totals rows in place, and a right-click export to Excel. Derived forms
 * fill SumValueList, DoubleList1, DoubleList2, FieldFormat and TextAlignList before calling
 * CreateGrid. The grid build reads and then clears them (TextAlignList inside FormatData), so they
 * must be refilled for each grid. curGrid holds the most recently built or right-clicked grid and
 * is the target of export and row auto-sizing. The form maximizes when loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Excel=Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;

namespace ZENTANOR.PribeVo.UserForm
{
    #region Grid列表基类
    /// <summary>
    /// Grid列表基类
    /// </summary>
    public class GridBase : ReportBaseForm
    {
        public GridBase()
        {
            // The Load handler maximizes the form the first time it is shown.
            this.BackColor = Color.White;
            this.Load += new EventHandler(GridBase_Load);
        }
        #region 私有字段
        /// <summary>
        /// 列表合计
        /// </summary>
        private Dictionary<string, double> m_SumValueList = new Dictionary<string, double>();
        /// <summary>
        /// Column names for the two-row header. Each name's first character is a flag and the
        /// remainder is the lower-row caption; AddDoubleList parses that remainder as an integer.
        /// </summary>
        private List<string> m_DoubleList2 = new List<string>();
        /// <summary>
        /// Column names whose top header cell gets the fixed concrete-volume caption; these are
        /// read only when DoubleList2 is non-empty.
        /// </summary>
        private List<string> m_DoubleList1 = new List<string>();
        /// <summary>
        /// Maps column names to alignments; FormatData applies them once and then clears the map.
        /// </summary>
        private Dictionary<string, TextAlignOptions> m_TextAlignList = new Dictionary<string, TextAlignOptions>();
        /// <summary>
        /// Maps column names to C1 format strings such as "F2"; CreateGrid clears the map after
        /// use.
        /// </summary>
        private Dictionary<string, string> m_FieldFormat = new Dictionary<string, string>();
        /// <summary>
        /// 当前列表
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid curGrid;
        /// <summary>
        /// 当前的报表类型
        /// </summary>
        private ReportTypeOptions m_ReportType;
        /// <summary>
        /// These style names are registered in CreateStyles and looked up by the same names in
        /// FormatData and the header range, so they must stay in step.
        /// </summary>
        readonly string strTextLeft = "TextLeft";
        readonly string strTextRight = "TextRight";
        readonly string strTextConter = "TextConter";
        readonly string strTextNumber = "TextNumber";
        readonly string strTextHeader = "TextHead";
        /// <summary>
        /// 创建列表时数据类型
        /// </summary>
        Type cellType = typeof(String);
        /// <summary>
        /// 主界面的Parent
        /// </summary>
        private Control m_plParent1;
        /// <summary>
        /// wc的Parent
        /// </summary>
        private Control m_plParent2;
        /// <summary>
        /// 水的Parent
        /// </summary>
        private Control m_plParent3;
        #endregion
        #region 共有属性
        /// <summary>
        /// 列表合计
        /// </summary>
        public Dictionary<string, double> SumValueList
        {
            get { return m_SumValueList; }
            set { m_SumValueList = value; }
        }
        /// <summary>
        /// 当前的报表类型
        /// </summary>
        public ReportTypeOptions ReportType
        {
            get { return m_ReportType; }
            set { m_ReportType = value; }
        }

        public List<string> DoubleList2
        {
            get { return m_DoubleList2; }
            set { m_DoubleList2 = value; }
        }
        public List<string> DoubleList1
        {
            get { return m_DoubleList1; }
            set { m_DoubleList1 = value; }
        }
        public Dictionary<string, TextAlignOptions> TextAlignList
        {
            get { return m_TextAlignList; }
            set { m_TextAlignList = value; }
        }

        public Dictionary<string, string> FieldFormat
        {
            get { return m_FieldFormat; }
            set { m_FieldFormat = value; }
        }
        /// <summary>
        /// 主界面的Parent
        /// </summary>
        public Control PlParent1
        {
            get { return m_plParent1; }
            set { m_plParent1 = value; }
        }
        /// <summary>
        /// wc的Parent
        /// </summary>
        public Control PlParent2
        {
            get { return m_plParent2; }
            set { m_plParent2 = value; }
        }
        /// <summary>
        /// 水的Parent
        /// </summary>
        public Control PlParent3
        {
            get { return m_plParent3; }
            set { m_plParent3 = value; }
        }
        #endregion
        #region 共有方法
        /// <summary>
        /// 加载图片byte类型到Image类型
        /// </summary>
        /// <param name="imgSource"></param>
        /// <returns></returns>
        protected Image LoadImage(Object imgSource)
        {
            // A non-byte-array argument becomes null through as, and the MemoryStream constructor
            // then throws. The stream is left open because an image created with Image.FromStream
            // needs its stream for the image's lifetime.
            MemoryStream imageStream = new MemoryStream(imgSource as byte[]);
            return Image.FromStream(imageStream);
        }
        /// <summary>
        /// 根据数据集生成Grid列表
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="PlSnParent"></param>
        protected void CreateGrid(DataTable dtData, Control PlSnParent)
        {
            CreateGrid(dtData, PlSnParent, "");
        }
        /// <summary>
        /// 根据数据集生成Grid列表
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="PlParent"></param>
        protected void CreateGrid(DataTable dtData, Control PlParent, string lastColName)
        {
            try
            {
                // A null table or parent returns before the lists are cleared, so their contents
                // carry over to the next call.
                if (dtData == null || PlParent == null)
                {
                    return;
                }
                C1.Win.C1FlexGrid.C1FlexGrid dgView = CreateGridByDT(dtData);
                // The new grid replaces whatever the parent showed before.
                PlParent.Controls.Clear();
                PlParent.Controls.Add(dgView);
                // Clearing must follow CreateGridByDT, which reads all these collections. If an
                // exception is thrown, the message box shows and the lists are left as they were.
                DoubleList1.Clear();
                DoubleList2.Clear();
                SumValueList.Clear();
                FieldFormat.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show("显示数据错误:" + ex.ToString());
            }
        }

        private C1.Win.C1FlexGrid.C1FlexGrid CreateGridByDT(DataTable dt)
        {
            C1.Win.C1FlexGrid.C1FlexGrid dgView = new C1.Win.C1FlexGrid.C1FlexGrid();
            // Export and row auto-sizing target the newest grid until another grid is
            // right-clicked.
            curGrid = dgView;
            CreateStyles(dgView);
            // Grid column 0 is the fixed row-header column, so table column i is shown in grid
            // column i + 1.
            dgView.Cols.Count = dt.Columns.Count + 1;
            int nFixRow = 1;
            // A non-empty DoubleList2 switches to two fixed header rows, and merging is enabled on
            // those rows.
            if (DoubleList2.Count > 0)
            {
                nFixRow = 2;
                dgView.Rows.Fixed = 2;
                dgView.AllowMerging = AllowMergingEnum.Spill;
                dgView.Rows[0].AllowMerging = true;
                dgView.Rows[1].AllowMerging = true;
            }
            // Data rows follow the fixed rows; the totals row is appended later by ShowSumData.
            dgView.Rows.Count = dt.Rows.Count + nFixRow;
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // The width of 30 is temporary, because AutoSizeCols resizes the columns at the
                // end.
                dgView.Cols[i + 1].Width = 30;
                dgView.Cols[i + 1].Name = dt.Columns[i].ColumnName;
                // Only image columns set the grid column type, so pictures render as images; every
                // other column keeps the grid's default type.
                if(dt.Columns[i].DataType==typeof(System.Drawing.Image)||dt.Columns[i].DataType==typeof(System.Drawing.Bitmap))
                {
                    dgView.Cols[i + 1].DataType = dt.Columns[i].DataType;
                }
                // The caption goes into both header rows (the same cell when there is only one).
                // In two-row mode, any column not listed in DoubleList1 or DoubleList2 therefore
                // shows the same caption twice.
                dgView[nFixRow - 1, i + 1] = dt.Columns[i].Caption;
                dgView[0, i + 1] = dt.Columns[i].Caption;
                dgView.Cols[i + 1].AllowMerging = true;
            }
            // The header style covers the fixed column and all header rows.
            C1.Win.C1FlexGrid.CellRange headRange = dgView.GetCellRange(0, 0, nFixRow - 1, dt.Columns.Count);
            headRange.Style = dgView.Styles[strTextHeader];
            if (nFixRow == 2)
            {
                // For an entry such as "X12", the lower header shows "12" and the upper header
                // shows the text CommonBusData.GetGradeByFlag returns for "X".
                foreach (string str in DoubleList2)
                {
                    dgView.Rows[1][str] = str.Substring(1);
                    dgView.Rows[0][str] = CommonBusData.GetGradeByFlag(str[0].ToString());
                }
                foreach (string str in DoubleList1)
                {
                    dgView.Rows[0][str] = "混凝土量m³";
                }
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    dgView[i + nFixRow, j + 1] = dt.Rows[i][j];
                    // Data rows switch merging off, so merging stays limited to the header rows.
                    dgView.Rows[i + nFixRow].AllowMerging = false;
                }
            }
            // Tag keeps the source table with the grid.
            dgView.Tag = dt;
            createMenu(dgView);//添加右键菜单
            dgView.AllowSorting = AllowSortingEnum.SingleColumn;
            // Single-column sorting goes through dgView_BeforeSort, which does the sort itself.
            dgView.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(dgView_BeforeSort);
            dgView.MouseDown += new MouseEventHandler(dgView_MouseDown);
            FormatData(dgView);//显示的数据的格式化，比如小数点位数
            // The totals row is added last, after all data rows, and marked by its UserData, so
            // sorting can leave it out by stopping at Rows.Count - 2.
            ShowSumData(dgView);//统计列合计的数据
            // Auto-sizing runs after the totals row is added, so its values are included in the
            // column widths.
            dgView.AutoSizeCols();
            dgView.AutoSizeRows();
            return dgView;
        }


        void dgView_BeforeSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            C1.Win.C1FlexGrid.C1FlexGrid dgView = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            try
            {
                bool asc = true;
                // Any order other than Ascending is treated as descending.
                if (e.Order != SortFlags.Ascending)
                    asc = false;
                int iFixRows = dgView.Rows.Fixed;
                // Only rows from the first data row to the last data row are sorted, which keeps
                // the header rows and any totals row in place; a custom comparer is used and the
                // built-in sort is cancelled.
                int iLastRow = dgView.Rows[dgView.Rows.Count - 1].UserData is string ? dgView.Rows.Count - 2 : dgView.Rows.Count - 1;
                // FlexSortComparer compares the clicked column between the first data row and
                // iLastRow.
                dgView.Sort(iFixRows, iLastRow, new FlexSortComparer(dgView, e.Col, asc));
                // Records the order on the column so the grid shows the sort state, because the
                // built-in sort is cancelled.
                dgView.Cols[e.Col].Sort = e.Order;
                e.Cancel = true;
            }
            catch
            {
                // If the custom sort throws, the grid's own sort is applied to the clicked
                // column's cells from row 2 to the second-last row.
                C1.Win.C1FlexGrid.CellRange detailRange2 = dgView.GetCellRange(2, e.Col, dgView.Rows.Count - 2, e.Col);
                dgView.Sort(e.Order, detailRange2);
            }

        }
        /// <summary>
        /// 显示合计数据
        /// </summary>
        /// <param name="dgView"></param>
        private void ShowSumData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // The totals row is added only when a derived form called AddSumValue. Its string
            // UserData is the marker BeforeSort uses to exclude it.
            if (SumValueList.Keys.Count > 0)
            {
                C1.Win.C1FlexGrid.Row row = dgView.Rows.Add();
                row.UserData = "合计";
                foreach (string str in SumValueList.Keys)
                {
                    // Each total goes into the column named by its key, rounded to three decimals;
                    // for example 12.34567 shows as 12.346.
                    row[str] = Math.Round(SumValueList[str], 3);
                }
                // The label is written last into grid column 1, so a total keyed to the first data
                // column would be overwritten by it.
                row[1] = "合计";
            }
        }

        /// <summary>
        /// 显示的数据的格式化，比如小数点位数
        /// </summary>
        /// <param name="dgView"></param>
        private void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = Color.White;
            // One fixed column, the narrow row-header column 0.
            dgView.Cols.Fixed = 1;
            dgView.Cols[0].Width = 20;
            dgView.Styles.Normal.Border.Color = Color.Gray;
            dgView.Styles.EmptyArea.BackColor = Color.White;
            CellStyle nullMergin = dgView.Styles.Add("nullMargin");
            nullMergin.Margins.Right = 0;
            nullMergin.Margins.Left = 0;
            CellStyle myCellStyle = null;
            // Each key must name a grid column, which comes from a DataTable column name.
            foreach (string strKey in FieldFormat.Keys)
            {
                dgView.Cols[strKey].Format = FieldFormat[strKey];
            }
            foreach (string strKey in TextAlignList.Keys)
            {
                switch (TextAlignList[strKey])
                {
                    case TextAlignOptions.Conter:
                        myCellStyle = dgView.Styles[strTextConter];
                        break;
                    case TextAlignOptions.Left:
                        myCellStyle = dgView.Styles[strTextLeft];
                        break;
                    case TextAlignOptions.Right:
                        myCellStyle = dgView.Styles[strTextRight];
                        break;
                    default:
                        break;
                }
                dgView.Cols[strKey].Style = myCellStyle;
            }
            // Clearing here means alignments set in a constructor apply only to the first grid
            // built.
            TextAlignList.Clear();
        }

        /// <summary>
        /// 右键选择创建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgView_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click records which grid the context menu belongs to before the menu opens,
            // so export uses that grid when several grids are shown.
            if (e.Button == MouseButtons.Right)
            {
                C1.Win.C1FlexGrid.C1FlexGrid dgView = sender as C1.Win.C1FlexGrid.C1FlexGrid;
                if (dgView != null)
                {
                    curGrid = dgView;//记录选择右键对应的grid
                }
            }
        }
        /// <summary>
        /// 给ListView增加右键菜单
        /// </summary>
        /// <param name="sender"></param>
        private void createMenu(C1.Win.C1FlexGrid.C1FlexGrid sender)
        {
            // Every grid gets its own menu, but onExport exports curGrid rather than the sender,
            // which is why the right-click tracking is needed.
            ContextMenuStrip cmenu = new ContextMenuStrip();
            ToolStripItem menuItem0 = cmenu.Items.Add("导出统计数据");
            menuItem0.ImageAlign = ContentAlignment.TopLeft;
            menuItem0.Click += new EventHandler(onExport);
            sender.ContextMenuStrip = cmenu;
        }
        protected void onExport(object sender, EventArgs e)
        {
            // Nothing happens until a grid has been built.
            if (curGrid != null)
            {
                try
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "excel(*.xls)|*.xls";
                    sfd.Title = "统计结果保存";
                    DialogResult filesave = sfd.ShowDialog();
                    if (filesave == DialogResult.OK)
                    {
                        // The sheet title defaults to the dialog text, is replaced by the parent's
                        // Text, and then by "GrandparentText-ParentText" when a grandparent
                        // exists.
                        String strTitle = "统计结果保存";
                        if (curGrid.Parent != null)
                        {
                            strTitle = curGrid.Parent.Text;
                            if (curGrid.Parent.Parent != null)
                            {
                                strTitle = curGrid.Parent.Parent.Text + "-" + curGrid.Parent.Text;
                            }
                        }
                        switch (Path.GetExtension(sfd.FileName).ToLower())
                        {
                            case ".xls":
                                // IncludeFixedCells also writes the header rows and the row-header
                                // column.
                                curGrid.SaveExcel(sfd.FileName, strTitle, FileFlags.IncludeFixedCells);
                                break;
                            case ".docx":
                                break;
                            default:
                                break;
                        }
                        MessageBox.Show("导出完成!");
                    }
                }
                catch (IOException ex)
                {
                    MessageBox.Show("无法打开或创建文件!");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("导出错误:" + ex.Message);
                }
            }
        }

        void GridBase_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 添加SumValue值
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="douValue"></param>
        protected void AddSumValue(string strKey, double douValue)
        {
            // The first call creates the key and later calls add to it: Length 10, then Length
            // 2.5, gives 12.5. CreateGrid clears the totals after each build.
            if (SumValueList.ContainsKey(strKey))
            {
                SumValueList[strKey] = SumValueList[strKey] + douValue;
            }
            else
            {
                SumValueList.Add(strKey, douValue);
            }
        }

        /// <summary>
        /// 获取合计数据
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        protected Double GetSumValue(string strKey)
        {
            // A key that was never added reads as 0.
            if (SumValueList.ContainsKey(strKey))
            {
                return SumValueList[strKey];
            }
            else
            {
                return 0.0;
            }
        }
        /// <summary>
        /// 往二标题表头的列表中增加列
        /// </summary>
        /// <param name="DoubleList"></param>
        /// <param name="strValue"></param>
        public void AddDoubleList(List<string> DoubleList, string strValue)
        {
            // Sorted insert by the first character (ordinal char comparison), then by the integer
            // after it. With ["A10", "A25", "B8"], inserting "A16" goes to index 1, "B6" goes
            // before "B8", and "C1" is appended. An equal number lands after the existing entry. A
            // non-integer remainder makes int.Parse throw, and an empty string throws on the
            // first-character read.
            int iValue = 0;
            int iCurValue = 0;
            for (int iNum = 0; iNum < DoubleList.Count; iNum++)
            {
                if (strValue[0] == DoubleList[iNum][0])
                {
                    iValue = int.Parse(strValue.Substring(1));
                    iCurValue = int.Parse(DoubleList[iNum].Substring(1));
                    if (iValue < iCurValue)
                    {
                        DoubleList.Insert(iNum, strValue);
                        return;
                    }
                }
                else if (strValue[0] < DoubleList[iNum][0])
                {
                    DoubleList.Insert(iNum, strValue);
                    return;
                }
            }
            DoubleList.Add(strValue);
        }

        public void SetFieldFormat(string strKey, string strFormat)
        {
            // The last format set for a column wins.
            if (!FieldFormat.ContainsKey(strKey))
            {
                FieldFormat.Add(strKey, strFormat);
            }
            else
            {
                FieldFormat[strKey] = strFormat;
            }
        }

        public string GetFieldFormat(string strKey)
        {
            // A column without a format gives an empty string.
            if (FieldFormat.ContainsKey(strKey))
            {
                return FieldFormat[strKey];
            }
            else
            {
                return "";
            }
        }
        // 创建列需要用到的样式
        private void CreateStyles(C1FlexGrid dgView)
        {
            // 设置列名字此部分为列头
            CellStyle stylewen = dgView.Styles.Add(strTextConter);
            // Each grid is new, so these named styles are added once per grid without name
            // clashes.
            stylewen.TextAlign = TextAlignEnum.CenterCenter;
            CellStyle styleLeft = dgView.Styles.Add(strTextLeft);
            styleLeft.TextAlign = TextAlignEnum.LeftCenter;
            CellStyle styleRight = dgView.Styles.Add(strTextRight);
            styleRight.TextAlign = TextAlignEnum.RightCenter;
            CellStyle styleNmuber = dgView.Styles.Add(strTextNumber);
            styleNmuber.TextAlign = TextAlignEnum.RightCenter;
            styleNmuber.Font = new Font("Arial", 9.0F);
            // 设置样式为头样式
            CellStyle styleHead = dgView.Styles.Add(strTextHeader);
            styleHead.TextAlign = TextAlignEnum.CenterCenter;
            styleHead.BackColor = SystemColors.Control;
            dgView.Styles.Normal.WordWrap = true;
            // The handler re-sizes the rows of curGrid, which is the newest or last right-clicked
            // grid, not necessarily the grid that was resized.
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }
        /// <summary>
        /// 手工调整列宽，重新自动调整一次行的高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            if (curGrid != null)
            {
                // Re-measures row heights after a manual column resize, because word wrapping is
                // on and narrower columns need taller rows.
                curGrid.AutoSizeRows();
            }
        }

        #endregion
    }
    #endregion
}

/*
 * Fills a C1FlexGrid with Revit element data and then merges duplicate rows. Initial clears the
 * grid, binds the header for a type name and records the header row count. It then picks one of
 * three data sources (an element list, an element-to-string dictionary or a row-list dictionary)
 * and calls the matching FullData overload; subclasses supply these through the empty virtuals.
 * After filling, GetCount collapses identical rows into one row with an occurrence count.
 * GetCount1 collapses rows that agree on every column but the last by summing that column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.ViewSchedule;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class BaseListData
    {
        protected C1FlexGrid dgvView;

        private ExternalDataWrapper m_wrapper;
        public ExternalDataWrapper wrapper
        {
            get
            {
                return m_wrapper;
            }
            set
            {
                m_wrapper = value;
            }
        }
        #region 变量
        /// <summary>
        /// Holds the data for the list paths, while dic and dList hold it for the two dictionary
        /// paths; each Initial call assigns only the one its branch uses.
        /// </summary>
        protected List<Element> ListElement;
        protected Dictionary<Element, string> dic;
        protected Dictionary<List<ArrayList>, double> dList;
        /// <summary>
        /// Header row count captured by GetTable; both merge passes start at this row, so header
        /// rows are never keyed or removed.
        /// </summary>
        private int rowNum;
        protected static readonly string strTextLeft = "TextLeft";//left-aligning Style
        protected static readonly string strTextRight = "TextRight";//right-aligning Style
        protected static readonly string strTextConter = "TextConter";// Center
        protected static readonly string strTextNumber = "TextNumber";// number
        protected static readonly string strTextHeader = "TextHead"; // Header
        #endregion
        #region 构造函数
        public BaseListData(ExternalDataWrapper _wrapper) { wrapper = _wrapper; }
        public BaseListData() { }
        #endregion
        /// <summary>
        /// The grid named c1FlexGrid1 takes the project branches. ComponentProject reads a
        /// dictionary and sums last-column values. ItemProject and FloorProject read a list
        /// filtered by strNum, and only FloorProject merges sums. Any other type reads a row-list
        /// dictionary and is not merged. Other grids read the unfiltered list and merge by count
        /// unless the type is Ramp or Step.
        /// </summary>
        public virtual void Initial(C1FlexGrid _dgvView, string typeName,string strNum)
        {
            dgvView = _dgvView;
            dgvView.Clear();
            GetTable(dgvView, typeName);
            if (dgvView.Name == "c1FlexGrid1")
            {
                if (typeName == "ComponentProject")
                {
                    dic = GetDataDic();
                    FullData(dic);
                    // The method group binds to the virtual GetCount1(double, int), so a subclass
                    // override receives each merged total.
                    GetCount1(this.GetCount1);
                }
                else if (typeName != "ItemProject" && typeName != "FloorProject")
                {
                    dList = GetDataList();
                    FullData(dList);
                }
                else
                {
                    ListElement = GetData(strNum);
                    FullData(ListElement);
                    if (typeName != "ItemProject") { GetCount1(this.GetCount1); ; }
                }
            }
            else
            {
                ListElement = GetData();
                FullData(ListElement);
                if (typeName != "Ramp" && typeName != "Step") { GetCount(this.GetCount); }
            }
        }
        #region 方法
        protected void GetTable(C1FlexGrid _dgvView, string typeName)
        {
            ViewScheduleStatistic.BoundGridHeader(_dgvView, typeName);
            // Taken right after the header is bound, so it counts only header rows.
            rowNum = _dgvView.Rows.Count;
        }

        protected virtual void FullData(List<Element> listElement) { }
        protected virtual void FullData(Dictionary<Element, string> dic) { }
        protected virtual void FullData(Dictionary<List<ArrayList>, double> dList) { }
        protected virtual bool GetCount(int count, int rowIndex) { return true; }
        protected virtual bool GetCount1(double count, int rowIndex) { return true; }
        public virtual bool ScheduleCreat(string scheduleName) { return true; }
        protected virtual List<Element> GetData()
        {
            return new List<Element>();
        }
        protected virtual Dictionary<Element, string> GetDataDic()
        {
            return new Dictionary<Element, string>();
        }
        protected virtual List<Element> GetData(string strNum)
        {
            return new List<Element>();
        }
        protected virtual Dictionary<List<ArrayList>, double> GetDataList()
        {
            return new Dictionary<List<ArrayList>, double>();
        }
        #endregion
        #region GetCount
        /// <summary>
        /// Keys each data row by the text of columns 1 onward. The first row with a key keeps its
        /// place, gets the next sequence number in column 0 and a count of 1. Each later row with
        /// that key raises the count and is removed, and i steps back so the row sliding into its
        /// place is not skipped. Example: rows A, B, A give A count 1 and B count 1; the third row
        /// is then removed and setCount receives 2 for A's row.
        /// </summary>
        protected void GetCount(Func<int, int, bool> setCount)
        {
            Dictionary<string, Dictionary<int, int>> types = new Dictionary<string, Dictionary<int, int>>();
            for (int i = rowNum; i < dgvView.Rows.Count; i++)
            {
                string strRowData = "";
                int n = 0; int firstRowIndex = i;
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    strRowData += dgvView.Rows[i][j].ToString() + ",";
                }
                if (types.ContainsKey(strRowData))
                {
                    Dictionary<int, int> heshList = types[strRowData];

                    // Each key's inner dictionary holds exactly one entry, the first row's index
                    // and its running value, so the loop reads that entry and stops.
                    foreach (var a in heshList.Keys)
                    {
                        firstRowIndex = a;
                        n = ++heshList[a];
                        types[strRowData] = heshList;
                        break;
                    }
                    // Removed rows always lie after the stored first-row index, so those stored
                    // indices stay valid.
                    dgvView.Rows.Remove(dgvView.Rows[i]);
                    i--;
                }
                else
                {
                    n = 1;
                    Dictionary<int, int> heshList = new Dictionary<int, int>();
                    heshList.Add(i, 1);
                    types.Add(strRowData, heshList);
                    dgvView.Rows[i][0] = types.Count;
                }
                setCount(n, firstRowIndex);
            }
        }
        /// <summary>
        /// Works like GetCount, but the key leaves out the last column, and matching rows add that
        /// column to the first row's total. The cast needs that cell to hold a boxed double.
        /// Example: two rows equal in the key columns with 2.5 and 1.5 leave one row, and setCount
        /// receives 4.0.
        /// </summary>
        protected void GetCount1(Func<double, int, bool> setCount)
        {
            Dictionary<string, Dictionary<int, double>> types = new Dictionary<string, Dictionary<int, double>>();
            for (int i = rowNum; i < dgvView.Rows.Count; i++)
            {
                string strRowData = "";
                double n = (double)dgvView.Rows[i][dgvView.Cols.Count - 1]; int firstRowIndex = i;
                for (int j = 1; j < dgvView.Cols.Count - 1; j++)
                {
                    strRowData += dgvView.Rows[i][j].ToString() + ",";
                }
                if (types.ContainsKey(strRowData))
                {
                    Dictionary<int, double> heshList = types[strRowData];

                    foreach (var a in heshList.Keys)
                    {
                        firstRowIndex = a;
                        n = n + heshList[a];
                        heshList[a] = n;
                        types[strRowData] = heshList;
                        break;
                    }
                    dgvView.Rows.Remove(dgvView.Rows[i]);
                    i--;
                }
                else
                {
                    n = (double)dgvView.Rows[i][dgvView.Cols.Count - 1];
                    Dictionary<int, double> heshList = new Dictionary<int, double>();
                    heshList.Add(i, n);
                    types.Add(strRowData, heshList);
                    dgvView.Rows[i][0] = types.Count;
                }
                setCount(n, firstRowIndex);
            }
        }
        #endregion
        #region FormatData
        /// <summary>
        /// Adds the named alignment, number and header styles, turns on word wrap and hooks column
        /// resizing; each call adds one more handler subscription.
        /// </summary>
        protected static void CreateStyles(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            CellStyle fs;

            fs = dgView.Styles.Add(strTextConter);
            fs.TextAlign = TextAlignEnum.CenterCenter;

            fs = dgView.Styles.Add(strTextLeft);
            fs.TextAlign = TextAlignEnum.LeftCenter;

            fs = dgView.Styles.Add(strTextRight);
            fs.TextAlign = TextAlignEnum.RightCenter;

            fs = dgView.Styles.Add(strTextNumber);
            fs.TextAlign = TextAlignEnum.RightCenter;
            fs.Font = new Font("Arial", 9);

            fs = dgView.Styles.Add(strTextHeader);
            fs.TextAlign = TextAlignEnum.CenterCenter;
            fs.BackColor = SystemColors.Control;

            dgView.Styles.Normal.WordWrap = true;
            dgView.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// A column width change can alter how wrapped text breaks, so row heights are recomputed.
        /// </summary>
        protected static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            var dg = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (dg != null) { dg.AutoSizeRows(); }

        }
        /// <summary>
        /// Docks the grid to fill, sets a minimum row height of 25, makes cells read-only, whitens
        /// the backgrounds and adds a nullMargin style with zero side margins.
        /// </summary>
        protected static void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            dgView.Dock = DockStyle.Fill;
            //Adjust Row Height
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = Color.White;
            dgView.Styles.Normal.Border.Color = Color.Gray;
            dgView.Styles.EmptyArea.BackColor = Color.White;
            var nullMargin = dgView.Styles.Add("nullMargin");
            nullMargin.Margins.Right = 0;
            nullMargin.Margins.Left = 0;
        }
        #endregion
    }
}

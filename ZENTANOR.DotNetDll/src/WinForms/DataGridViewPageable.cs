/*
 * Shows a DataGridView with a bottom tool strip of paging controls, and renders one page of rows
 * at a time, using an ASP.NET PagedDataSource for the page arithmetic. Callers first call
 * InitGridView to build the columns and attach handlers, then call Rebind. The NeedDataSource
 * handler fills the event args with either a list of DataBindRow or a DataTable, and
 * LoadGridDataHelper slices that by the selected page size and page, rebuilds the page dropdown
 * and adds the rows. The page-size dropdown, the page dropdown and the four navigation buttons all
 * lead back to Rebind, so the handler is asked for the full data on every page change.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using PagedDataSource = System.Web.UI.WebControls.PagedDataSource;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// DataGridView控件，支持分页 
    /// </summary>
    public partial class DataGridViewPageable :  UserControl
    {
        /// <summary>
        /// 数据传输里的数据
        /// </summary>
        public object TransferData { get; set; }

        /// <summary>
        /// While false, both dropdown SelectedIndexChanged handlers return at once. ResetPageInfo
        /// and LoadGridDataHelper clear it around their own changes to the dropdowns, so filling
        /// those lists does not re-enter Rebind.
        /// </summary>
        private bool AllowsFirePageInfoEvent = true;
        /// <summary>
        /// 构造函数。
        /// </summary>
        public DataGridViewPageable()
        {
            InitializeComponent();
            // Widens the page-size dropdown past the 75 set by InitializeComponent.
            drpListPageSizes.Width = 160;
            // Row numbering is on by default. InitCtrls reads this when building columns and
            // LoadGridDataHelper reads it when building rows, so set it before InitGridView.
            AutoDataOrderColumn = true;
            // Rows come only from LoadGridDataHelper, so the grid's own add and delete of rows is
            // switched off.
            OnwerGridView.AllowUserToAddRows = false;
            OnwerGridView.AllowUserToDeleteRows = false;
        } 
        #region 初始化----------------------------------------------------------------------------------------------------
        /// <summary>
        /// 初始化列信息
        /// </summary>
        /// <param name="colInfos">列信息</param>
        public void InitGridView(GridColumnInfo[] colInfos)
        {
            // Passing null handlers leaves any handlers already attached in place.
            this.InitGridView(colInfos, null, null);
        }
        /// <summary>
        /// 初始化列信息，并绑定后台数据请求方法
        /// </summary>
        /// <param name="colInfos">列信息</param>
        /// <param name="needDataSource">数据请求方法</param>
        public void InitGridView(GridColumnInfo[] colInfos, EventHandler<NeedDataSourceEventArgs> needDataSource)
        {
            this.InitGridView(colInfos, needDataSource, null);
        }
        /// <summary>
        /// 初始化列信息，并绑定后台数据请求方法
        /// </summary>
        /// <param name="colInfos">列信息</param>
        /// <param name="needDataSource">数据请求方法</param>
        public void InitGridView(GridColumnInfo[] colInfos, EventHandler<NeedDataSourceEventArgs> needDataSource, EventHandler<DataBindingEventArgs> dataBinding)
        {
            // Throws ArgumentNullException for a null array, an empty array or any null element,
            // so InitCtrls only ever sees a non-empty set of columns.
            this.AssetObject(colInfos);
            this.colInfos = colInfos;

            if (needDataSource != null)
            {
                // Assigning to the event from inside the class replaces every earlier subscriber
                // instead of adding one.
                this.NeedDataSource = needDataSource;
            }
            if (dataBinding != null)
            {
                this.DataBinding = dataBinding;
            }
            // Rebuilds the columns and resets the pager, so any rows already shown are cleared.
            this.InitCtrls();
        }
        /// <summary>
        /// 断言非空，否则抛出异常。
        /// </summary>
        /// <param name="value">被判断的对象。</param>
        private void AssetObject(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // A value that is not an array only gets the null check above.
            if (value is Array)
            {
                Array tempValue = value as Array;
                // An empty array is rejected just like null; for example, new GridColumnInfo[0]
                // throws.
                if (tempValue.Length <= 0)
                {
                    throw new ArgumentNullException("value");
                }
                foreach (var item in tempValue)
                {
                    if (item == null)
                    {
                        throw new ArgumentNullException("value");
                    }
                }
            }
        }
        /// <summary>
        /// When true, a read-only 40-pixel number column comes first and each rendered row gets its
        /// 1-based position across all pages.
        /// </summary>
        public bool AutoDataOrderColumn { get; set; }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitCtrls()
        {
            // Reading GridView also renames the inner grid to this control's Name.
            DataGridView dataView = this.GridView;
            dataView.Columns.Clear();
            dataView.Rows.Clear();
            List<GridColumnInfo> colInfosList = new List<GridColumnInfo>();

            GridColumnInfo indexCol = new GridColumnInfo();
            if (AutoDataOrderColumn)
            {
                // This fixed name is how LoadGridDataHelper recognises the number column and skips
                // it when reading a DataRow.
                indexCol.ColName = "WWWTSZCOMCNINDEX";
                indexCol.ColumnType = ColumnTypes.Text;
                indexCol.HeaderText = "序号";
                indexCol.ReadOnly = true;
                indexCol.Width = 40;
                colInfosList.Add(indexCol);
            }
            // The number column, when present, sits ahead of the caller's columns, so column 0
            // holds the number and every caller column shifts right by one.
            colInfosList.AddRange(this.colInfos);

            foreach (GridColumnInfo item in colInfosList)
            {
                if (item != null)
                {
                    DataGridViewColumn column = null;

                    // Each ColumnTypes value maps to one WinForms column class.
                    switch (item.ColumnType)
                    {
                        case ColumnTypes.Text:
                            column = new DataGridViewTextBoxColumn();
                            break;
                        case ColumnTypes.List:
                            column = new DataGridViewComboBoxColumn();
                            var comboBoxCol = column as DataGridViewComboBoxColumn;
                            // A List column copies ListValues into its combo items as they are.
                            foreach (var citem in item.ListValues)
                            {
                                comboBoxCol.Items.Add(citem);
                            }
                            break;
                        case ColumnTypes.Image:
                            column = new DataGridViewImageColumn();
                            break;
                        case ColumnTypes.Check:
                            column = new DataGridViewCheckBoxColumn();
                            break;
                        case ColumnTypes.Link:
                            column = new DataGridViewLinkColumn();
                            (column as DataGridViewLinkColumn).Text = item.LinkText;
                            break;
                        default:
                            break;
                    }

                    column.Name = item.ColName;
                    column.HeaderText = item.HeaderText;
                    // A zero or negative width becomes 1.
                    column.Width = Math.Max(1, item.Width);
                    column.ReadOnly = item.ReadOnly;
                    // Without MapColName, DataPropertyName stays empty and a DataRow is read by
                    // the column's Name.
                    if (!string.IsNullOrEmpty(item.MapColName))
                    {
                        column.DataPropertyName = item.MapColName;
                    } 
                    dataView.Columns.Add(column);
                }
            }

            // The new columns have no data yet, so the pager goes back to a single page 0 with
            // every navigation button disabled.
            this.ResetPageInfo();
        }  
        #endregion

        #region 属性----------------------------------------------------------------------
        /// <summary>
        /// 数据请求事件
        /// </summary>
        public event EventHandler<NeedDataSourceEventArgs> NeedDataSource;
        /// <summary>
        /// 数据绑定
        /// </summary>
        public event EventHandler<DataBindingEventArgs> DataBinding;
        /// <summary>
        /// 重新绑定数据
        /// </summary>
        public void Rebind()
        {
            // Fresh args are made on each call, so nothing from an earlier request carries over.
            // With no handler attached, the args reach LoadGridDataHelper exactly as constructed.
            NeedDataSourceEventArgs e = new NeedDataSourceEventArgs();
            if (NeedDataSource != null)
            {
                this.NeedDataSource(this, e);
            }
            LoadGridDataHelper(e);
        }
        /// <summary>
        /// 重新绑定数据
        /// </summary>
        public void Rebind(object transferData)
        {
            // Stored before the event is raised, so the handler can read it from the sender. The
            // parameterless Rebind, which the paging controls call, keeps the last value.
            TransferData = transferData;
            NeedDataSourceEventArgs e = new NeedDataSourceEventArgs();
            OnNeedDataSource(e);
            LoadGridDataHelper(e);
        }
        /// <summary>
        ///  触发 NeedDataSource 事件的保护方法。
        /// </summary>
        /// <param name="e">包含事件数据的对象。</param>
        protected void OnNeedDataSource(NeedDataSourceEventArgs e)
        {
            if (NeedDataSource != null)
            {
                this.NeedDataSource(this, e);
            }
        }
        /// <summary>
        ///  触发 DataBinding 事件的保护方法。
        /// </summary>
        /// <param name="e">包含事件数据的对象。</param>
        protected void OnDataBinding(DataBindingEventArgs e)
        {
            if (DataBinding != null)
            {
                this.DataBinding(this, e);
            }
        }
        /// <summary>
        /// 重置导航
        /// </summary>
        protected virtual void ResetPageInfo()
        {
            // Used whenever there is nothing to show: no columns bound yet, or a null or empty
            // data source.
            this.GridView.Rows.Clear();
            AllowsFirePageInfoEvent = false;

            this.txtPageInfo.Text = "当前第0页，共0页  ";

            this.drpListPages.Items.Clear();

            // The page sizes are filled only the first time, so later resets keep the size the
            // user picked.
            if (this.drpListPageSizes.Items.Count <= 0)
            {
                this.drpListPageSizes.Items.Clear();
                int[] sizes = new int[] { 10, 30, 60, 100, 200, 500, 800 };
                foreach (int item in sizes)
                {
                    // The key is the bare number that LoadGridDataHelper parses, and the text is
                    // padded. For example, 10 becomes "10 " followed by " 条/页", while 500 is not
                    // padded.
                    this.drpListPageSizes.Items.Add(new KeyValueEntity(item.ToString(), item.ToString().PadRight(3, ' ') + " 条/页"));
                }
                // Index 1 makes 30 rows per page the default.
                this.drpListPageSizes.SelectedIndex = 1;
            }

            // A placeholder page with key "0" keeps a selection in the list, so the next load
            // starts on the first page.
            this.drpListPages.Items.Add(new KeyValueEntity("0", "0"));
            this.drpListPages.SelectedIndex = 0;

            this.btnFirst.Enabled = false;
            this.btnPrev.Enabled = false;
            this.btnNext.Enabled = false;
            this.btnLast.Enabled = false;

            AllowsFirePageInfoEvent = true;

        }
        /// <summary>
        /// 加载网格数据资源帮助区
        /// </summary>
        protected virtual void LoadGridDataHelper(NeedDataSourceEventArgs e)
        {
            List<DataBindRow> DataBindRows = e.DataBindRows;
            DataTable eODataSource = e.DataSource;
            // With neither kind of data, the paged source is detached and the pager is reset.
            if (eODataSource == null && DataBindRows == null)
            {
                PagedDataSourceObject.DataSource = null;
                this.ResetPageInfo();
                return;
            }
            // When both are set, the DataBindRow list wins and the DataTable is ignored.
            if (DataBindRows != null)
            {
                if (DataBindRows.Count <= 0)
                {
                    this.ResetPageInfo();
                    return;
                }
                PagedDataSourceObject.DataSource = DataBindRows;
            }
            else
            {
                if (eODataSource == null || eODataSource.Rows.Count <= 0)
                {
                    this.ResetPageInfo();
                    return;
                }
                // The rendering loop below treats every item that is not a DataBindRow as a
                // DataRow, so this wrapper is expected to yield the table's rows.
                PagedDataSourceObject.DataSource = new EnumeratorOnDataTable(eODataSource);
            }
            
            int pageSize = 10;
            KeyValueEntity psItem = this.drpListPageSizes.SelectedItem as KeyValueEntity;
            // If no page size is selected, the first entry is selected and used. If the list is
            // empty, the size stays at 10.
            if (psItem == null)
            {
                if (this.drpListPageSizes.Items.Count > 0)
                {
                    this.drpListPageSizes.SelectedIndex = 0;
                    psItem = this.drpListPageSizes.SelectedItem as KeyValueEntity;
                    pageSize = Convert.ToInt32(psItem.Key);
                }
            }
            else
            {
                pageSize = Convert.ToInt32(psItem.Key);
            }

            // Set before PageCount is read, so the page count reflects the chosen size.
            PagedDataSourceObject.PageSize = pageSize;


            // Page keys are 0-based, while their display text is 1-based.
            KeyValueEntity plItem = this.drpListPages.SelectedItem as KeyValueEntity;
            int pageIndex = 0;
            if (plItem != null)
            {
                pageIndex = Convert.ToInt32(plItem.Key);
            }

            if (pageIndex < 0)
            {
                pageIndex = 0;
            }
            // An out-of-range page falls back to the first page, not the last. For example, 150
            // items on page 5 at 30 per page, switched to 100 per page, gives PageCount 2; index 4
            // is too large, so page 0 is shown.
            if (PagedDataSourceObject.PageCount <= pageIndex)
            {
                pageIndex = 0;
            }

            // Clearing the list and setting SelectedIndex would otherwise fire
            // drpListPages_SelectedIndexChanged and call Rebind from inside this load.
            this.AllowsFirePageInfoEvent = false;
            this.drpListPages.Items.Clear();

            // One entry per page, for example keys 0 to 4 shown as 1 to 5 for five pages.
            for (int lpindex = 0; lpindex < PagedDataSourceObject.PageCount; lpindex++)
            {
                this.drpListPages.Items.Add(new KeyValueEntity(lpindex.ToString(), (lpindex + 1).ToString()));
            }
            this.drpListPages.SelectedIndex = pageIndex;
            PagedDataSourceObject.CurrentPageIndex = pageIndex;
            this.AllowsFirePageInfoEvent = true;
            
            // Every button is enabled first, then the first-page and last-page checks disable the
            // ones that cannot move. With a single page, both checks hold and all four buttons are
            // disabled.
            this.btnFirst.Enabled = true;
            this.btnPrev.Enabled = true;
            this.btnNext.Enabled = true;
            this.btnLast.Enabled = true;

            if (PagedDataSourceObject.IsFirstPage)
            {
                this.btnFirst.Enabled = false;
                this.btnPrev.Enabled = false;
            }

            if (PagedDataSourceObject.IsLastPage)
            {
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
            }

            // Shows the 1-based current page, the page count and the total item count
            // (DataSourceCount).
            this.txtPageInfo.Text = string.Format("当前第{0}页，共{1}页，总共{2}项  ", PagedDataSourceObject.CurrentPageIndex + 1, PagedDataSourceObject.PageCount, PagedDataSourceObject.DataSourceCount);
            this.GridView.Rows.Clear();

            // The PagedDataSource enumerator yields only the items of the current page.
            IEnumerator enumer = PagedDataSourceObject.GetEnumerator();
            enumer.Reset();
            // This is the number given to the first row on the page. For example, page index 2 at
            // 30 per page starts at 61.
            int rowIndex = PagedDataSourceObject.CurrentPageIndex * pagedDataSourceObject.PageSize + 1;
            while (enumer.MoveNext())
            {
                object value = enumer.Current;
                int currentRow = 0;

                if (value is DataBindRow)
                {
                    DataBindRow pRow = value as DataBindRow;
                    // For a DataBindRow, DataBinding is raised with the row's own values, before
                    // the number is added.
                    if (DataBinding != null)
                    {
                        this.OnDataBinding(new DataBindingEventArgs(new DataBindingInfo(pRow.Values, pRow.Tag)));
                    }
                    if (AutoDataOrderColumn)
                    {
                        // A copy gets the number, so a row handed in again on a later rebind
                        // keeps its own values.
                        pRow = pRow.Clone() as DataBindRow;
                        pRow.AddFirst(rowIndex++);
                    }
                    // The values fill the cells in column order, so their count and order must
                    // match the grid's columns, including the number column when it is on.
                    currentRow = this.GridView.Rows.Add(pRow.Values);
                    if (pRow.Tag != null)
                    {
                        // The Tag is copied only when the DataBindRow carries one.
                        this.GridView.Rows[currentRow].Tag = pRow.Tag;
                    }
                }
                else
                {
                    DataRow row = value as DataRow;
                    List<object> arr = new List<object>();

                    foreach (DataGridViewColumn item in this.GridView.Columns)
                    {
                        if (AutoDataOrderColumn && item.Name == "WWWTSZCOMCNINDEX")
                        {
                            continue;
                        }
                        // Each cell is read from the DataRow by DataPropertyName, or by Name when
                        // that is empty. A name missing from the table makes the DataRow indexer
                        // throw ArgumentException.
                        arr.Add(row[string.IsNullOrEmpty(item.DataPropertyName) ? item.Name : item.DataPropertyName]);
                    }

                    if (AutoDataOrderColumn)
                    {
                        // The number goes in at position 0 to line up with the number column.
                        arr.Insert(0, rowIndex++);
                    }

                    var newArrr = arr.ToArray();

                    if (DataBinding != null)
                    {
                        // Unlike the DataBindRow path, the handler here sees the values with the
                        // row number already inserted, together with the source DataRow.
                        this.OnDataBinding(new DataBindingEventArgs(new DataBindingInfo(newArrr, row)));
                    }

                    currentRow = this.GridView.Rows.Add(newArrr);

                    // The Tag holds the source DataRow, so a grid row can be mapped back to its
                    // data.
                    this.GridView.Rows[currentRow].Tag = row;
                }
            }
        }  
        #endregion

        /// <summary>
        /// Created on first use and kept across rebinds. AllowPaging must be true for PageCount and
        /// the enumerator to work page by page. The PageSize of 12 is overwritten by every
        /// LoadGridDataHelper call that has data.
        /// </summary>
        protected PagedDataSource PagedDataSourceObject
        {
            get
            {
                if (this.pagedDataSourceObject == null)
                {
                    this.pagedDataSourceObject = new PagedDataSource();
                    this.pagedDataSourceObject.AllowPaging = true;
                    this.pagedDataSourceObject.PageSize = 12;
                }
                return this.pagedDataSourceObject;
            }
        }
        /// <summary>
        /// 数据网格视图对象
        /// </summary>
        public DataGridView GridView
        {
            get
            {
                // Every read sets the grid's Name to this control's Name.
                this.OnwerGridView.Name = this.Name;
                return this.OnwerGridView;
            }
        }
        /// <summary>
        /// 显示消息的标签
        /// </summary>
        public ToolStripLabel MessageLable
        {
            get { return this.txtMessage; }
        }
        /// <summary>
        /// 显示正在加载数据的进度条
        /// </summary>
        public ToolStripProgressBar ProgressBar
        {
            get { return this.progressBarData; }
        }
        /// <summary>
        /// 当前状态条
        /// </summary>
        public ToolStrip StatusBar
        {
            get { return this.toolStrip1; }
        }
        /// <summary>
        /// 分页信息标签
        /// </summary>
        public ToolStripLabel PageInfoLable
        {
            get { return this.txtPageInfo; }
        }
        /// <summary>
        /// 分页记录数量下拉列表
        /// </summary>
        public ToolStripComboBox PageSizeComboBox
        {
            get { return this.drpListPageSizes; }
        }
        /// <summary>
        /// 提供操作第一页按钮
        /// </summary>
        public ToolStripButton FisrtButton
        {
            get { return btnFirst; }
        }
        /// <summary>
        /// 提供操作前页按钮
        /// </summary>
        public ToolStripButton PrevButton
        {
            get { return btnPrev; }
        }
        /// <summary>
        /// 表示页码的下拉列表
        /// </summary>
        public ToolStripComboBox PageComboBox
        {
            get { return this.drpListPages; }
        }
        /// <summary>
        /// 提供操作下页按钮
        /// </summary>
        public ToolStripButton NextButton
        {
            get { return btnNext; }
        }
        /// <summary>
        /// 提供操作尾页按钮
        /// </summary>
        public ToolStripButton LastButton
        {
            get { return btnLast; }
        }
        /// <summary>
        /// Wired to Load by InitializeComponent and does nothing.
        /// </summary>
        private void DataGridViewPageable_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new page size rebinds at once. The selected page is kept unless it falls past the new
        /// page count, in which case LoadGridDataHelper shows the first page.
        /// </summary>
        private void drpListPageSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.AllowsFirePageInfoEvent)
            {
                return;
            }
            this.Rebind();
        }
        /// <summary>
        /// All four buttons share this handler and are told apart by the Name the designer set.
        /// Moving the page selection raises drpListPages_SelectedIndexChanged, which rebinds.
        /// </summary>
        private void btnItem_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;

            switch (btn.Name)
            {
                case "btnFirst":
                    if (this.drpListPages.Items.Count > 0)
                    {
                        if (this.drpListPages.SelectedIndex != 0)
                        {
                            this.drpListPages.SelectedIndex = 0;
                        }
                        else
                        {
                            // Already on the first page, the selection would not change, so the
                            // handler is called directly and the click still reloads the data. The
                            // same holds for the other three buttons.
                            this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                        }
                    }
                    break;
                case "btnPrev":
                    if (this.drpListPages.Items.Count > 0)
                    {
                        if (this.drpListPages.SelectedIndex > 0)
                        {
                            // For example, with page index 3 selected, Prev selects index 2.
                            this.drpListPages.SelectedIndex = this.drpListPages.SelectedIndex - 1;
                        }
                        else
                        {
                            this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                        }
                    }
                    break;
                case "btnNext":
                    if (this.drpListPages.Items.Count > 0)
                    {
                        if (this.drpListPages.SelectedIndex < this.drpListPages.Items.Count - 1)
                        {
                            this.drpListPages.SelectedIndex = this.drpListPages.SelectedIndex + 1;
                        }
                        else
                        {
                            this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                        }
                    }
                    break;
                case "btnLast":
                    if (this.drpListPages.Items.Count > 0)
                    {
                        if (this.drpListPages.SelectedIndex != this.drpListPages.Items.Count - 1)
                        {
                            this.drpListPages.SelectedIndex = this.drpListPages.Items.Count - 1;
                        }
                        else
                        {
                            this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Rebind then reads the newly selected key as the 0-based page to show.
        /// </summary>
        private void drpListPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.AllowsFirePageInfoEvent)
            {
                return;
            }
            this.Rebind();
        }

        /// <summary>
        /// Backing field for PagedDataSourceObject. It keeps the last data source between rebinds.
        /// </summary>
        private PagedDataSource pagedDataSourceObject;
        /// <summary>
        /// Saved by InitGridView and read by InitCtrls when it builds the columns.
        /// </summary>
        private GridColumnInfo[] colInfos;
    }
}

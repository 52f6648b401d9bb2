/*
 * Shows tabular data one page at a time in a grid, with a navigator strip below it for page size
 * and page number. Initialize validates and stores the column descriptions, builds the grid
 * columns (optionally with a leading row-number column) and resets the pager. After that, Rebind
 * raises NeedDataSource so the owner can supply either a list of DataBindRow objects or a
 * DataTable. LoadGridDataHelper then pages that source through a PagedDataSource and copies the
 * current page into the grid rows. The navigator buttons and both combo boxes all route back to
 * Rebind, which reads the chosen page and size from the combo boxes, while AllowsFirePageInfoEvent
 * is cleared whenever code changes those combo boxes itself so no extra rebind starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Win.UI;
using ZENTANOR.DotNetDll;
using PagedDataSource = System.Web.UI.WebControls.PagedDataSource;

namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// 分页Grid视图
    /// </summary>
    public partial class ZentanorGridViewPageable : UserControl
    {
        #region 对象属性

        /// <summary>
        /// 传递数据
        /// </summary>
        /// <value>The transfer data.</value>
        public object TransferData { get; set; }

        /// <summary>
        /// 拥有者网格视图
        /// </summary>
        public ZentanorGridView OwnerGridView
        {
            get
            {
                // Callers get the live grid, so columns or rows they change here are replaced by
                // the next Initialize or Rebind.
                return this.zentanorGridView;
            }
        }

        /// <summary>
        /// 获取该用户控件的索引器
        /// </summary>
        public BindingNavigator Navigator
        {
            get
            {
                // In the designer, this navigator's MoveFirstItem, MovePreviousItem, MoveNextItem,
                // MoveLastItem and PositionItem slots are set to this control's page buttons and
                // page combo box.
                return this.bindingNavigator;
            }
        }

        #endregion

        /// <summary>
        /// 允许触发页面信息
        /// </summary>
        private bool AllowsFirePageInfoEvent = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ZentanorGridViewPageable()
        {
            InitializeComponent();

            // InitializeControls reads this flag to decide whether to add the order column, so a
            // caller who wants no order column must set it to false before calling Initialize. It
            // must also stay unchanged afterwards, because LoadGridDataHelper uses the same flag
            // to decide whether each row gets a number.
            this.AutoDataOrderColumn = true;//自动生成序号列

            this.OwnerGridView.AllowAddNewRow = false;
            this.OwnerGridView.AllowDeleteRow = false;
        }


        #region 外观属性

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colInfos">列信息</param>
        public void Initialize(GridColumnInfo[] colInfos)
        {
            Initialize(colInfos, null, null);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colInfos">列信息</param>
        /// <param name="needDataSource">需要数据源时触发的使用者事件</param>
        public void Initialize(GridColumnInfo[] colInfos, EventHandler<NeedDataSourceEventArgs> needDataSource)
        {
            Initialize(colInfos, needDataSource, null);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="colInfos">列信息</param>
        /// <param name="needDataSource">需要数据源时触发的使用者事件</param>
        /// <param name="dataBinding">单行数据绑定时触发的使用者事件</param>
        public void Initialize(GridColumnInfo[] colInfos, EventHandler<NeedDataSourceEventArgs> needDataSource, EventHandler<DataBindingEventArgs> dataBinding)
        {
            // Throws ArgumentNullException when colInfos is null, empty or holds a null element,
            // before any state of this control changes.
            AssetObject(colInfos);

            // The stored array is reused by every later call to InitializeControls.
            this.colInfos = colInfos;

            // Inside the declaring class, assigning to the event replaces every handler already
            // subscribed with this one; a null argument skips the assignment and keeps any
            // existing handlers.
            if (needDataSource != null)
            {
                this.NeedDataSource = needDataSource;
            }

            if (dataBinding != null)
            {
                this.DataBinding = dataBinding;
            }

            InitializeControls();
        }

        /// <summary>
        /// 校验参数对象
        /// </summary>
        /// <param name="value">值</param>
        private void AssetObject(object value)
        {
            // A non-array value only has to be non-null, while an array must also have at least
            // one element and no null elements; every failure reports the parameter name "value".
            if (value == null)
                throw new ArgumentNullException("value");

            if (value is Array)
            {
                Array array = value as Array;
                if (array.Length <= 0)
                    throw new ArgumentNullException("value");

                foreach (var item in array)
                {
                    if (item == null)
                        throw new ArgumentNullException("value");
                }
            }
        }

        /// <summary>
        /// 自动数据列序
        /// </summary>
        public bool AutoDataOrderColumn { get; set; }

        /// <summary>
        /// 列信息
        /// </summary>
        private GridColumnInfo[] colInfos;

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeControls()
        {
            ZentanorGridView view = this.OwnerGridView;
            // Columns and rows are both rebuilt, so calling Initialize again replaces the previous
            // layout entirely.
            view.Columns.Clear();
            view.Rows.Clear();//清空原来的数据

            List<GridColumnInfo> tempGridCols = new List<GridColumnInfo>();
            GridColumnInfo orderCol = new GridColumnInfo();

            if (this.AutoDataOrderColumn)//自动生成序号列
            {
                // The order column uses a fixed name that LoadGridDataHelper matches in order to
                // skip it when reading DataRow values; it has no MapColName, so no field is mapped
                // to it.
                orderCol.ColName = "WWWTSZCOMCNINDEX";
                orderCol.ColumnType = ColumnTypes.TextBox;
                orderCol.HeaderText = "序号";
                orderCol.ReadOnly = true;
                orderCol.Width = 40;
                tempGridCols.Add(orderCol);
            }

            // When the order column is present it always comes first, so each row's value array
            // must carry the row number at index 0, followed by the values in colInfos order.
            tempGridCols.AddRange(this.colInfos);

            GridViewDataColumn col;
            GridViewComboBoxColumn comboBoxCol;

            foreach (var item in tempGridCols)
            {
                if (item == null)
                    continue;

                col = null;
                switch (item.ColumnType)
                {
                    case ColumnTypes.TextBox:
                        col = new GridViewTextBoxColumn();
                        break;
                    case ColumnTypes.ComboBox:
                        // The ComboBox column binds item.ListValues with Key as the stored value
                        // and Value as the displayed text, so every entry must expose both of
                        // those properties.
                        col = new GridViewComboBoxColumn();

                        comboBoxCol = col as GridViewComboBoxColumn;
                        comboBoxCol.ValueMember = "Key";
                        comboBoxCol.DisplayMember = "Value";
                        comboBoxCol.DataSource = item.ListValues;
                        break;
                    case ColumnTypes.Image:
                        col = new GridViewImageColumn();
                        break;
                    case ColumnTypes.CheckBox:
                        col = new GridViewCheckBoxColumn();
                        break;
                    // Link columns show item.LinkText as the text of every cell's command button.
                    case ColumnTypes.Link:
                        col = new GridViewCommandColumn();
                        (col as GridViewCommandColumn).UseDefaultText = true;
                        (col as GridViewCommandColumn).DefaultText = item.LinkText;
                        break;
                }

                col.Name = item.ColName;
                col.HeaderText = item.HeaderText;
                // For example, a width of 0 or 15 becomes 20, while a width of 40 stays 40.
                col.Width = Math.Max(20, item.Width);//最小为20像素
                col.ReadOnly = item.ReadOnly;

                // Without a MapColName the column keeps its default FieldName, and that is the key
                // the DataRow branch of LoadGridDataHelper then uses to read each cell.
                if (!string.IsNullOrEmpty(item.MapColName))//若映射字段非空
                {
                    col.FieldName = item.MapColName;
                }

                view.Columns.Add(col);
            }

            ResetPageInfo();//重置页面信息
        }

        #endregion

        #region 数据事件

        /// <summary>
        /// 需要数据源
        /// </summary>
        public event EventHandler<NeedDataSourceEventArgs> NeedDataSource;

        /// <summary>
        /// 数据绑定
        /// </summary>
        public event EventHandler<DataBindingEventArgs> DataBinding;

        #endregion

        #region 公共方法

        /// <summary>
        /// 重新绑定数据
        /// </summary>
        public void Rebind()
        {
            // Unlike the overload that takes transferData, this one keeps the current
            // TransferData, so page and page-size changes reuse whatever the last caller stored;
            // with no handler attached, the args stay as constructed and LoadGridDataHelper
            // decides what to show from their DataSource and DataBindRows.
            NeedDataSourceEventArgs args = new NeedDataSourceEventArgs();
            if (this.NeedDataSource != null)
            {
                this.NeedDataSource(this, args);
            }
            LoadGridDataHelper(args);
        }

        /// <summary>
        /// 重新绑定数据
        /// </summary>
        /// <param name="transferData">传递的数据</param>
        public void Rebind(object transferData)
        {
            // TransferData is stored before the event is raised, so handlers can read it from the
            // sender when building their data.
            this.TransferData = transferData;
            NeedDataSourceEventArgs args = new NeedDataSourceEventArgs();
            OnNeedDataSource(args);

            LoadGridDataHelper(args);
        }

        /// <summary>
        /// 需要数据源时使用事件
        /// </summary>
        /// <param name="e">数据源事件参数</param>
        protected void OnNeedDataSource(NeedDataSourceEventArgs e)
        {
            if (this.NeedDataSource != null)
            {
                this.NeedDataSource(this, e);
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="e">数据绑定事件参数</param>
        protected void OnDataBinding(DataBindingEventArgs e)
        {
            // Raised once per grid row by LoadGridDataHelper, before that row is added to the
            // grid.
            if (this.DataBinding != null)
            {
                this.DataBinding(this, e);
            }
        }

        #endregion

        /// <summary>
        /// 重置页面信息
        /// </summary>
        protected virtual void ResetPageInfo()
        {
            // Leaves the grid empty and the pager showing zero pages with a single "0" page entry,
            // and disables all four move buttons.
            this.OwnerGridView.Rows.Clear();

            // Cleared so that the SelectedIndex changes below do not raise Rebind through the
            // combo box handlers; it is set back to true at the end of this method.
            this.AllowsFirePageInfoEvent = false;

            this.txtPageInfo.Text = "当前第0页，共0页  ";
            this.drpListPages.Items.Clear();

            // The page-size list is filled only the first time, so a size the user has chosen
            // survives later resets.
            if (this.drpListPageSizes.Items.Count <= 0)
            {
                this.drpListPageSizes.Items.Clear();

                // Each entry's Key is the number itself, and its text pads the number to three
                // characters, so 10 shows as "10  条/页" and 500 shows as "500 条/页".
                int[] sizes = new int[] { 10, 30, 60, 100, 200, 500, 800 };
                foreach (var item in sizes)
                {
                    this.drpListPageSizes.Items.Add(
                        new KeyValueEntity(item.ToString(), item.ToString().PadRight(3, ' ') + " 条/页"));
                }

                // Index 1 selects 30 rows per page as the initial size.
                this.drpListPageSizes.SelectedIndex = 1;
            }


            this.drpListPages.Items.Add(new KeyValueEntity("0", "0"));
            this.drpListPages.SelectedIndex = 0;

            this.btnFirst.Enabled =
                this.btnPrev.Enabled = this.btnNext.Enabled = this.btnLast.Enabled = false;

            this.AllowsFirePageInfoEvent = true;
        }

        /// <summary>
        /// 加载表格数据帮助
        /// </summary>
        /// <param name="e">数据源事件参数</param>
        protected virtual void LoadGridDataHelper(NeedDataSourceEventArgs e)
        {
            int i, idx, rowIdx;
            ZentanorGridView view = this.OwnerGridView;
            // With neither source supplied, the paged source is dropped so no earlier data stays
            // attached, and the pager is reset.
            if (e.DataSource == null && e.DataBindRows == null)//表格数据源和表格数据绑定均为空
            {
                this.PagedDataSourceObject.DataSource = null;
                ResetPageInfo();
                return;
            }

            // DataBindRows is used whenever it has any entries; only otherwise is DataSource used,
            // and a missing or empty table resets the pager.
            if (e.DataBindRows.Count > 0)
            {
                if (e.DataBindRows.Count <= 0)
                {
                    ResetPageInfo();
                    return;
                }
                this.PagedDataSourceObject.DataSource = e.DataBindRows;
            }
            else
            {
                if (e.DataSource == null || e.DataSource.Rows.Count <= 0)
                {
                    ResetPageInfo();
                    return;
                }
                // The table is wrapped so the paged source can count and page its rows, and items
                // enumerated from it are handled as DataRow below.
                this.PagedDataSourceObject.DataSource = new EnumeratorOnDataTable(e.DataSource);//将会使用迭代器
            }

            #region 加载分页控件

            // Falls back to 10 only when the size list is empty; otherwise the selected size is
            // used, or the first entry when nothing is selected.
            int pageSize = 10;

            KeyValueEntity pageSizeItem = this.drpListPageSizes.SelectedItem
                as KeyValueEntity;

            if (pageSizeItem == null)
            {
                if (this.drpListPageSizes.Items.Count > 0)
                {
                    this.drpListPageSizes.SelectedIndex = 0;
                    pageSizeItem = this.drpListPageSizes.SelectedItem
                        as KeyValueEntity;

                    pageSize = Convert.ToInt32(pageSizeItem.Key);
                }
            }
            else
            {
                pageSize = Convert.ToInt32(pageSizeItem.Key);
            }

            // PageSize must be set before PageCount is read below, because PageCount is derived
            // from it: 65 items give 3 pages at 30 per page and 2 pages at 60 per page.
            this.PagedDataSourceObject.PageSize = pageSize;

            KeyValueEntity pageItem = this.drpListPages.SelectedItem
                as KeyValueEntity;

            // The page combo box Keys are zero-based page indexes, while its displayed text is
            // one-based.
            int page = 0;
            if (pageItem != null)
            {
                page = Convert.ToInt32(pageItem.Key);
            }

            if (page < 0)
                page = 0;

            // The previously selected page is kept only if it still exists. For example, on index
            // 2 of 3 pages, switching to 60 per page with 65 items leaves 2 pages, so index 2 is
            // not below PageCount and the view returns to page 0.
            if (this.PagedDataSourceObject.PageCount <= page)
                page = 0;

            // The page list is rebuilt under the suppression flag, so selecting the page here does
            // not raise another Rebind.
            this.AllowsFirePageInfoEvent = false;
            this.drpListPages.Items.Clear();
            for (i = 0; i < this.PagedDataSourceObject.PageCount; i++)
            {
                this.drpListPages.Items.Add(
                    new KeyValueEntity(i.ToString(), (i + 1).ToString()));
            }
            this.drpListPages.SelectedIndex = page;
            // Set after DataSource and PageSize, so the enumerator below yields only this page's
            // items.
            this.PagedDataSourceObject.CurrentPageIndex = page;//关键，设置当前页面
            this.AllowsFirePageInfoEvent = true;

            // With a single page, IsFirstPage and IsLastPage are both true, so all four buttons
            // end up disabled.
            this.btnFirst.Enabled =
                this.btnPrev.Enabled = this.btnNext.Enabled = this.btnLast.Enabled = true;

            if (this.PagedDataSourceObject.IsFirstPage)
            {
                this.btnFirst.Enabled = this.btnPrev.Enabled = false;
            }
            if (this.PagedDataSourceObject.IsLastPage)
            {
                this.btnNext.Enabled = this.btnLast.Enabled = false;
            }

            // With 65 items, 30 per page and index 2, this shows page 3 of 3 with 65 items in
            // total.
            this.txtPageInfo.Text =
                string.Format("当前第{0}页，共{1}页，总共{2}项  ",
                    this.PagedDataSourceObject.CurrentPageIndex + 1,
                        this.PagedDataSourceObject.PageCount,
                            this.PagedDataSourceObject.DataSourceCount);

            #endregion

            #region 加载表格数据

            view.Rows.Clear();//根据数据绑定新的数据

            // A new enumerator starts at the first item of the current page.
            IEnumerator pagedEnum = this.PagedDataSourceObject.GetEnumerator();

            // 初始化序列码

            idx = this.PagedDataSourceObject.CurrentPageIndex * pagedDataSourceObject.PageSize + 1;

            // Row numbers continue across pages: idx starts at CurrentPageIndex * PageSize + 1, so
            // index 2 at 30 per page numbers its rows 61 to 65.
            while (pagedEnum.MoveNext())
            {
                object cur = pagedEnum.Current;
                rowIdx = 0;
                // Each item is handled by its type: a DataBindRow carries its own values in column
                // order, and anything else is treated as a DataRow and read column by column.
                if (cur is DataBindRow)
                {
                    DataBindRow rs = cur as DataBindRow;

                    // In this branch the handler sees the values before the row number is added,
                    // and it gets the row's Tag rather than a DataRow.
                    if (this.DataBinding != null)
                    {
                        OnDataBinding(new DataBindingEventArgs(
                            new DataBindingInfo(rs.Values, rs.Tag)));//触发单行数据绑定事件,传入没有添加额外列绑定信息
                    }

                    if (this.AutoDataOrderColumn)
                    {
                        // A copy gets the number, so a row handed in again keeps its values.
                        rs = rs.Clone() as DataBindRow;
                        rs.AddFirst(idx++);
                    }

                    // Rows.Add returns the new row's index, which is used to attach the Tag; a
                    // null Tag leaves the grid row's Tag unset.
                    rowIdx = view.Rows.Add(rs.Values);
                    if (rs.Tag != null)
                    {
                        view.Rows[rowIdx].Tag = rs.Tag;
                    }
                }
                else
                {
                    DataRow rs = cur as DataRow;

                    List<object> values = new List<object>();
                    // Values are read by each column's FieldName in grid column order, so a
                    // FieldName missing from the table makes the DataRow indexer throw.
                    foreach (GridViewDataColumn item in view.Columns)
                    {
                        // The order column is not in the row; its number is inserted below.
                        if (this.AutoDataOrderColumn && item.Name == "WWWTSZCOMCNINDEX")
                            continue;
                        values.Add(rs[item.FieldName]);
                    }

                    if (this.AutoDataOrderColumn)
                    {
                        // The number goes to index 0 to match the order column that
                        // InitializeControls adds first.
                        values.Insert(0, idx++);
                    }

                    object[] arr = values.ToArray();
                    // Unlike the DataBindRow branch, the handler here gets the values with the row
                    // number already included, plus the source DataRow.
                    if (this.DataBinding != null)
                    {
                        OnDataBinding(new DataBindingEventArgs(
                            new DataBindingInfo(arr, rs)));//触发单行数据绑定事件
                    }

                    rowIdx = view.Rows.Add(arr);
                    // The DataRow is kept in the row's Tag, so callers can reach the full record
                    // behind a grid row.
                    view.Rows[rowIdx].Tag = rs;
                }
            } 

            #endregion
        }

        #region 父类数据

        /// <summary>
        /// 页面迭代器
        /// </summary>
        protected PagedDataSource PagedDataSourceObject
        {
            get
            {
                // Created on first use with paging turned on; LoadGridDataHelper overwrites the
                // default size of 12 before any page is read.
                if (this.pagedDataSourceObject == null)
                {
                    this.pagedDataSourceObject = new PagedDataSource();
                    this.pagedDataSourceObject.AllowPaging = true;
                    this.pagedDataSourceObject.PageSize = 12;//默认

                }
                return this.pagedDataSourceObject;
            }
        }
        private PagedDataSource pagedDataSourceObject;

        #endregion

        #region 其它布局对象

        /// <summary>
        /// 分页信息标签
        /// </summary>
        public ToolStripLabel PageInfoLable
        {
            get
            {
                return this.txtPageInfo;
            }
        }

        /// <summary>
        /// 页大小列表
        /// </summary>
        public ToolStripComboBox PageSizeComboBox
        {
            get
            {
                return this.drpListPageSizes;
            }
        }

        /// <summary>
        /// 第一页按钮
        /// </summary>
        public System.Windows.Forms.ToolStripButton FisrtButton
        {
            get
            {
                return this.btnFirst;
            }
        }

        /// <summary>
        /// 上一页按钮
        /// </summary>
        public System.Windows.Forms.ToolStripButton PrevButton
        {
            get
            {
                return this.btnPrev;
            }
        }

        /// <summary>
        /// 页列表
        /// </summary>
        public ToolStripComboBox PageComboBox
        {
            get
            {
                return this.drpListPages;
            }
        }

        /// <summary>
        /// 下一页按钮
        /// </summary>
        public System.Windows.Forms.ToolStripButton NextButton
        {
            get
            {
                return this.btnNext;
            }
        }

        /// <summary>
        /// 最后一页按钮
        /// </summary>
        public System.Windows.Forms.ToolStripButton LastButton
        {
            get
            {
                return this.btnLast;
            }
        }

        /// <summary>
        /// 用户控件加载
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void DataGridViewPageable_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 页大小改变
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void drpListPageSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while code is changing the combo boxes; a size change made by the user
            // rebinds and keeps the current page if it still exists.
            if (!this.AllowsFirePageInfoEvent)
            {
                return;
            }

            Rebind();
        }

        /// <summary>
        /// 项单击
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void btnItem_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;

            string btnName = btn.Name;

            // Dispatch uses each button's designer Name, so all four move buttons share this
            // handler and a button with any other name does nothing.
            switch (btnName)
            {
                case "btnFirst":
                    {
                        // Changing SelectedIndex raises drpListPages_SelectedIndexChanged, which
                        // rebinds; when the page is already the target, that handler is called
                        // directly so the click still reloads the data.
                        if (this.drpListPages.Items.Count > 0)
                        {
                            if (this.drpListPages.SelectedIndex != 0)
                            {
                                this.drpListPages.SelectedIndex = 0;
                            }
                            else
                            {
                                this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                            }
                        }
                    } break;
                case "btnPrev":
                    {
                        if (this.drpListPages.Items.Count > 0)
                        {
                            // Previous stops at page index 0 and Next stops at the last index; at
                            // either end the current page is reloaded instead of moving.
                            if (this.drpListPages.SelectedIndex > 0)
                            {
                                this.drpListPages.SelectedIndex = this.drpListPages.SelectedIndex - 1;
                            }
                            else
                            {
                                this.drpListPages_SelectedIndexChanged(this.drpListPages, EventArgs.Empty);
                            }
                        }
                    } break;
                case "btnNext":
                    {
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
                    } break;
                case "btnLast":
                    {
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
                    } break;
                default: return;
            }


        }

        /// <summary>
        /// 页号改变
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">参数</param>
        private void drpListPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadGridDataHelper reads the newly selected page from this combo box, so the
            // selection itself decides which page Rebind shows.
            if (!this.AllowsFirePageInfoEvent)
            {
                return;
            }

            Rebind();
        }
        #endregion
    }
}

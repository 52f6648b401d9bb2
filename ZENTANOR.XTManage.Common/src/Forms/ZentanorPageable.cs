/*
 * Turns a ToolStrip into a pager for a data source held in full: the host handles NeedDataSource
 * to supply all items, and the control returns only the current page through DataBinding. Rebind
 * ties the steps together. It asks for data, then DataBind reads the page-size and page-index
 * drop-downs, rebuilds the page list, sets button states and labels, and slices the source with
 * one of the nested enumerators. User actions (arrow buttons, drop-downs, refresh) all end in
 * Rebind. The AllowFirePageChangedEvent flag keeps DataBind's own drop-down changes from starting
 * another Rebind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZENTANOR.DotNetDll;
using System.Collections;

namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// 表格的分页控件
    /// </summary>
    public class ZentanorPageable : ToolStrip
    {
        #region init

        /// <summary>
        /// 是否自动触发分页取数据事件
        /// </summary>
        private bool AllowFirePageChangedEvent = true;
        /// <summary>
        /// Shown beside the page drop-down after each bind, for example " / 3" when there are three
        /// pages.
        /// </summary>
        private static readonly string PageCountFormat = " / {0}";

        /// <summary>
        /// Placeholders are the one-based current page, the page count and the total item count;
        /// before the first bind the raw format string is shown as is.
        /// </summary>
        private static readonly string PageInfoFormat = "当前第{0}页，共{1}页，总共{2}项 ";

        /// <summary>
        /// Initializes a new instance of the <see cref="ZentanorPageable"/> class.
        /// </summary>
        public ZentanorPageable()
        {
            // InitializeComponent must run first because AddCommandItems takes button images from
            // imageList1 by position.
            InitializeComponent();
            AddCommandItems();

            // Matches the item that ResetPagedInfo selects by default (index 1, ten per page), so
            // the field and the drop-down agree before the first bind.
            pageSize = 10;
            currentPageIndex = 0;
            dataSource = null;
            // Rebind may be raised here when the size drop-down gets its first selection, but it
            // does nothing until a NeedDataSource handler is attached.
            ResetPagedInfo();
        }

        /// <summary>
        /// Adds the command items.
        /// </summary>
        protected void AddCommandItems()
        {
            btnFirst = new ToolStripButton();
            btnFirst.Name = "btnFirst";

            btnPrev = new ToolStripButton();
            btnPrev.Name = "btnPrev";

            separator1 = new ToolStripSeparator();
            separator1.Name = "separator1";
            drpListPageIndexs = new ToolStripComboBox();
            drpListPageIndexs.Name = "drpListPageIndexs";
            txtPageCount = new ToolStripLabel();
            txtPageCount.Name = "txtPageCount";
            separator2 = new ToolStripSeparator();
            separator2.Name = "separator2";

            btnNext = new ToolStripButton();
            btnNext.Name = "btnNext";

            btnLast = new ToolStripButton();
            btnLast.Name = "btnLast";

            separator3 = new ToolStripSeparator();
            separator3.Name = "separator3";

            txtPageInfo = new ToolStripLabel();
            txtPageInfo.Name = "txtPageInfo";
            drpListPageSizes = new ToolStripComboBox();
            drpListPageSizes.Name = "drpListPageSizes";

            btnRefrensh = new ToolStripButton();
            btnRefrensh.Name = "btnRefrensh";
            btnRefrensh.Alignment = ToolStripItemAlignment.Right;

            // Images go to buttons by position: list images 0 to 3 go to first, previous, next and
            // last, and image 5 goes to refresh.
            Image[] ims = new Image[] { imageList1.Images[0], imageList1.Images[1], imageList1.Images[2], imageList1.Images[3], imageList1.Images[5] };
            ToolStripButton[] btnitems = new ToolStripButton[] { btnFirst, btnPrev, btnNext, btnLast, btnRefrensh };
            {
                int index = 0;
                foreach (ToolStripButton different in btnitems)
                {
                    different.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    different.Image = ims[index++];
                    different.RightToLeftAutoMirrorImage = true;
                }
            }

            // Clears any items already on the strip so that only the pager controls are shown, in
            // this left-to-right order.
            this.Items.Clear();
            this.Items.AddRange(new ToolStripItem[] { btnFirst, btnPrev, separator1, drpListPageIndexs, txtPageCount, separator2, btnNext, btnLast, separator3, txtPageInfo, drpListPageSizes, btnRefrensh });

            drpListPageIndexs.AutoSize = false;
            drpListPageIndexs.Width = 50;
            // DropDownList keeps users from typing a page number; pages can only be chosen from
            // the items DataBind builds.
            drpListPageIndexs.DropDownStyle = ComboBoxStyle.DropDownList;
            
            txtPageCount.AutoSize = true;
            txtPageCount.Size = new System.Drawing.Size(30, 22);
            txtPageCount.Text = PageCountFormat;

            txtPageInfo.AutoSize = true;
            txtPageInfo.Size = new System.Drawing.Size(130, 22);
            txtPageInfo.Text = PageInfoFormat;
            
            drpListPageSizes.AutoSize = false;
            drpListPageSizes.Width = 90;
            drpListPageSizes.DropDownStyle = ComboBoxStyle.DropDownList;
            
            // The four arrow buttons share one handler, which tells them apart by the Name strings
            // set above.
            this.btnFirst.Click += new EventHandler(btnItem_Click);
            this.btnPrev.Click += new EventHandler(btnItem_Click);
            this.btnNext.Click += new EventHandler(btnItem_Click);
            this.btnLast.Click += new EventHandler(btnItem_Click);

            this.btnRefrensh.Click += new EventHandler(btnRefrensh_Click);

            this.drpListPageIndexs.SelectedIndexChanged += new EventHandler(drpListPageIndexs_SelectedIndexChanged);
            this.drpListPageSizes.SelectedIndexChanged += new EventHandler(drpListPageSizes_SelectedIndexChanged);
        }

        private void btnRefrensh_Click(object sender, EventArgs e)
        {
            // Reloads the current page with the current size by asking the host for the data
            // source again.
            this.Rebind();
        }
        #endregion



        #region attri
        /// <summary>
        /// need DataSource for DataBind
        /// </summary>
        public event EventHandler<NeedDataSourceEventArgs> NeedDataSource;

        /// <summary>
        /// after Bind,use this event
        /// </summary>
        public event EventHandler<DataBindingEventArgs> DataBinding;

        /// <summary>
        /// The NeedDataSource handler fills DataSource with the whole item set, not one page,
        /// because the control does the slicing. Tag is optional and is passed on unchanged to
        /// DataBinding.
        /// </summary>
        public class NeedDataSourceEventArgs : EventArgs
        {
            public object Tag
            {
                get;
                set;
            }

            public IEnumerable DataSource
            {
                get;
                set;
            }

            public NeedDataSourceEventArgs()
            {
            }
        }
        /// <summary>
        /// Read-only result of a bind: DataSource holds only the current page's items, and Tag is
        /// whatever the NeedDataSource handler set.
        /// </summary>
        public class DataBindingEventArgs : EventArgs
        {
            public DataBindingEventArgs(IEnumerable datasource, object tag)
            {
                this.DataSource = datasource;
                this.Tag = tag;
            }

            public object Tag
            {
                get;
                private set;
            }

            public IEnumerable DataSource
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// 显示数据的事件
        /// </summary>
        public virtual void Rebind()
        {
            // With no NeedDataSource subscriber nothing happens at all: no data is requested, the
            // controls are not refreshed and DataBinding is not raised.
            if (NeedDataSource != null)
            {
                NeedDataSourceEventArgs e = new NeedDataSourceEventArgs();

                NeedDataSource(this, e);

                // Must be assigned before DataBind, since PageCount, DataSourceCount and
                // GetEnumerator all read this source. If the handler leaves it null, the page list
                // is left empty and the page enumerator is null.
                this.DataSource = e.DataSource;

                System.Collections.IEnumerator pageEnumerator = DataBind();
                // The wrapper gives out the same enumerator object each time it is asked, so a
                // consumer that enumerates twice must call Reset in between.
                DataBindingEventArgs de = new DataBindingEventArgs(new EnumerableImpl(pageEnumerator), e.Tag);

                if (DataBinding != null)
                {
                    this.DataBinding(this, de);
                }
            }
        }

        IEnumerable dataSource;
        public IEnumerable DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
            }
        }

        /// <summary>
        /// Data binder to the <see cref="DataSource"/> property
        /// </summary>
        public virtual IEnumerator DataBind()
        {
            // Blocks the SelectedIndexChanged handlers while the code below sets drop-down
            // selections, so those changes cannot start a nested Rebind.
            this.AllowFirePageChangedEvent = false;

            // Ten is used only when the size drop-down has no items; otherwise the Key of the
            // selected or first entry becomes the page size.
            int i = 10;
            //PageSize
            KeyValueEntity oPageSize = drpListPageSizes.SelectedItem as KeyValueEntity;
            if (oPageSize == null)
            {
                if (drpListPageSizes.Items.Count > 0)
                {
                    drpListPageSizes.SelectedIndex = 0;

                    oPageSize = drpListPageSizes.SelectedItem as KeyValueEntity;
                    i = Convert.ToInt32(oPageSize.Key);
                }
            }
            else
            {
                i = Convert.ToInt32(oPageSize.Key);
            }
            // Page size has to be set before PageCount is read below, because the page count is
            // derived from it.
            this.PageSize = i;

            //PageIndex
            object oPageIndex = drpListPageIndexs.SelectedIndex;
            int pageIndex = 0;

            if (oPageIndex != null)
            {
                pageIndex = Convert.ToInt32(oPageIndex);
            }
            // SelectedIndex is -1 when nothing is selected, for example on the first bind, and
            // that becomes page 0.
            if (pageIndex < 0)
                pageIndex = 0;
            // If the page count has shrunk, a page index now out of range goes back to the first
            // page, not the last. For example, 45 items at 10 per page gives 5 pages; on index 4,
            // switching to 50 per page makes PageCount 1, and since 1 <= 4 the index becomes 0.
            if (this.PageCount <= pageIndex)
                pageIndex = 0;

            // The list is rebuilt on every bind because the page count changes with the data and
            // the page size. Each key is the zero-based index and each label is that index plus
            // one.
            this.drpListPageIndexs.Items.Clear();
            for (int j = 0; j < this.PageCount; j++)
            {
                this.drpListPageIndexs.Items.Add(new KeyValueEntity(j.ToString(), (j + 1).ToString()));
            }
            if (drpListPageIndexs.Items.Count > 0)
            {
                drpListPageIndexs.SelectedIndex = pageIndex;
            }
            // Set after the drop-down so that FirstIndexInPage and the enumerator below use the
            // page that is actually shown.
            this.CurrentPageIndex = pageIndex;







            // Everything is enabled first, and then only the buttons that cannot move are turned
            // off. With a single page both checks hold, so all four arrows end up disabled.
            this.drpListPageIndexs.Enabled = true;
            this.drpListPageSizes.Enabled = true;
            this.btnFirst.Enabled = true;
            this.btnPrev.Enabled = true;
            this.btnNext.Enabled = true;
            this.btnLast.Enabled = true;

            if (IsFirstPage)
            {
                btnFirst.Enabled = false;
                btnPrev.Enabled = false;
            }

            if (IsLastPage)
            {
                btnNext.Enabled = false;
                btnLast.Enabled = false;
            }

            this.txtPageCount.Text = string.Format(PageCountFormat, PageCount);
            // With 23 items, ten per page, on index 2 this shows page 3 of 3 with 23 items in
            // total.
            this.txtPageInfo.Text = string.Format(PageInfoFormat, CurrentPageIndex + 1, PageCount, DataSourceCount);
            
            // Turned back on before the enumerator is built, so later user changes to the
            // drop-downs trigger Rebind again.
            AllowFirePageChangedEvent = true;

            // GetEnumerator slices from FirstIndexInPage (CurrentPageIndex times PageSize), so it
            // has to come after both values are set above.
            IEnumerator ie = GetEnumerator();
            if (ie != null)
                ie.Reset();
            return ie;
        }
        private void drpListPageIndexs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes made while the flag is on lead to a Rebind. DataBind then reads this
            // SelectedIndex back, so choosing an index is how every kind of navigation asks for a
            // page.
            if (this.AllowFirePageChangedEvent == false)
                return;
            this.Rebind();
        }

        private void drpListPageSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.AllowFirePageChangedEvent == false)
                return;
            // A new page size keeps the selected page index when it is still in range; otherwise
            // DataBind goes back to the first page.
            this.Rebind();
        }

        /// <summary>
        /// 最上最下翻页按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItem_Click(object sender, EventArgs e)
        {
            // Dispatches on the Name values set in AddCommandItems; a renamed button would
            // silently match no case.
            ToolStripButton btn = (ToolStripButton)sender;
            switch (btn.Name)
            {
                case "btnFirst":
                    {
                        // When the target page is already selected, setting SelectedIndex raises
                        // no change event, so the handler is called directly and the same page is
                        // still reloaded.
                        if (drpListPageIndexs.Items.Count > 0)
                        {
                            if (drpListPageIndexs.SelectedIndex != 0)
                                drpListPageIndexs.SelectedIndex = 0;
                            else
                                this.drpListPageIndexs_SelectedIndexChanged(drpListPageIndexs, EventArgs.Empty);
                        }
                        break;
                    }
                case "btnPrev":
                    {
                        if (drpListPageIndexs.Items.Count > 0)
                        {
                            // On the first page "previous" cannot move, so it just reloads the
                            // current page.
                            if (drpListPageIndexs.SelectedIndex > 0)
                                drpListPageIndexs.SelectedIndex -= 1;
                            else
                                this.drpListPageIndexs_SelectedIndexChanged(drpListPageIndexs, EventArgs.Empty);
                        }
                        break;
                    }
                case "btnNext":
                    {
                        if (drpListPageIndexs.Items.Count > 0)
                        {
                            // On the last item "next" cannot move, so it just reloads the current
                            // page.
                            if (drpListPageIndexs.SelectedIndex < drpListPageIndexs.Items.Count - 1)
                                drpListPageIndexs.SelectedIndex += 1;
                            else
                                this.drpListPageIndexs_SelectedIndexChanged(drpListPageIndexs, EventArgs.Empty);
                        }
                        break;
                    }
                    
                case "btnLast":
                    {
                        if (drpListPageIndexs.Items.Count > 0)
                        {
                            // Jumps straight to the last generated page, whose index is the item
                            // count minus one.
                            if (drpListPageIndexs.SelectedIndex != drpListPageIndexs.Items.Count - 1)
                                drpListPageIndexs.SelectedIndex = drpListPageIndexs.Items.Count - 1;
                            else
                                this.drpListPageIndexs_SelectedIndexChanged(drpListPageIndexs, EventArgs.Empty);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 重被分页信息为原始状态
        /// </summary>
        protected virtual void ResetPagedInfo()
        {

            this.txtPageInfo.Text = PageInfoFormat;

            // The size list is filled only once; later calls leave it as it is, so the user's
            // chosen page size survives a reset.
            if (drpListPageSizes.Items.Count <= 0)
            {
                this.drpListPageSizes.Items.Clear();

                int[] i = new int[] { 5, 10, 20, 30, 50, 60, 100, 200, 500, 800, 900 };

                foreach (int d in i)
                {
                    // Each key is the bare number that DataBind converts to the page size. The
                    // label is padded to four characters, for example " 5  " or " 500", followed
                    // by the per-page suffix.
                    this.drpListPageSizes.Items.Add(new KeyValueEntity(d.ToString(), d.ToString().PadRight(3, ' ').PadLeft(4, ' ') + " 条/页"));
                }
                // Index 1 is the entry for 10, the same default the constructor gives pageSize.
                drpListPageSizes.SelectedIndex = 1;
            }

            if (drpListPageIndexs.Items.Count > 0)
            {
                drpListPageIndexs.SelectedIndex = 0;
            }

            // All navigation stays disabled until a DataBind turns it back on according to the
            // page position.
            this.btnFirst.Enabled = false;
            this.btnPrev.Enabled = false;
            this.btnNext.Enabled = false;
            this.btnLast.Enabled = false;
            this.drpListPageIndexs.Enabled = false;
            this.drpListPageSizes.Enabled = false;
        }

        protected IEnumerator GetEnumerator()
        {
            // With no source the result is null; DataBind skips Reset in that case and returns
            // null.
            if (dataSource == null)
            {
                return null;
            }

            int startIndex = this.FirstIndexInPage;
            int count = this.PageSize;

            // IList is tested first so that lists and arrays are read by index without being
            // walked. Other collections use their Count, and any other sequence is walked item by
            // item.
            if (dataSource is IList)
            {
                return new EnumeratorOnIList((IList)dataSource, startIndex, count);
            }

            if (dataSource is Array)
            {
                return new EnumeratorOnArray((object[])dataSource, startIndex, count);
            }
            if (dataSource is ICollection)
            {
                return new EnumeratorOnICollection((ICollection)dataSource, startIndex, count);
            }
            if (dataSource is IEnumerable)
            {
                return new EnumeratorOnIEnumerable(dataSource, startIndex, count);
            }
            if (dataSource is IEnumerator)
            {
                return new EnumeratorOnIEnumerator((IEnumerator)dataSource, startIndex, count);
            }
            return dataSource.GetEnumerator();
        }


        #region PagedInfo

        /// <summary>
        /// Zero-based; it is changed only through the protected setter, which DataBind uses after
        /// clamping the index into range.
        /// </summary>
        int currentPageIndex;
        /// <summary>
        /// 当前索引
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return currentPageIndex;
            }
            protected set
            {
                currentPageIndex = value;
            }
        }

        /// <summary>
        /// 数据源数量
        /// </summary>
        public int DataSourceCount
        {
            get
            {
                if (this.dataSource == null)
                {
                    return 0;
                }

                // ICollection gives the count directly. Any other sequence is walked to the end,
                // so each call costs a full pass over it.
                if (this.dataSource is ICollection)
                {
                    return ((ICollection)dataSource).Count;
                }

                IEnumerator enumerator = this.dataSource.GetEnumerator();
                int count = 0;
                while (enumerator.MoveNext())
                {
                    count = count + 1;
                }
                // A query or iterator cannot be rewound; its next walk gets a new enumerator.
                try
                {
                    enumerator.Reset();
                }
                catch (NotSupportedException)
                {
                }

                return count;
            }
        }

        /// <summary>
        /// 当前页的起始索引
        /// </summary>
        public int FirstIndexInPage
        {
            get
            {
                // Returns 0 when paging is off, so the whole source counts as a single page that
                // starts at the first item.
                if (dataSource == null || !IsPagingEnabled)
                {
                    return 0;
                }
                else
                {
                    // For example page index 2 with 10 per page starts at item 20.
                    return currentPageIndex * pageSize;
                }
            }
        }

        /// <summary>
        /// 是否第一页
        /// </summary>
        public bool IsFirstPage
        {
            get
            {
                // Also true whenever paging is off, since everything is then on a single page.
                return (!IsPagingEnabled || CurrentPageIndex == 0);
            }
        }

        /// <summary>
        /// 是否最后一页
        /// </summary>
        public bool IsLastPage
        {
            get
            {
                if (IsPagingEnabled)
                {
                    // PageCount is 0 only when there is no data source; that case counts as the
                    // last page, so the forward buttons are disabled.
                    if (PageCount == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return CurrentPageIndex == PageCount - 1;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 是否启用分页
        /// </summary>
        public bool IsPagingEnabled
        {
            get
            {
                // A page size of zero turns paging off, and PageCount then reports a single page.
                return (pageSize != 0);
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get
            {
                if (dataSource == null)
                {
                    return 0;
                }
                int totalItemCount = DataSourceCount;
                if (IsPagingEnabled && totalItemCount > 0)
                {
                    // Ceiling division by adding pageSize minus one: 23 items at 10 per page gives
                    // (23 + 10 - 1) / 10 = 3. A sum that wraps negative returns 1.
                    int pages = ((totalItemCount + pageSize) - 1);
                    if (pages < 0)
                        return 1;
                    else
                        return pages / pageSize;
                }
                else
                {
                    // An empty source, or paging turned off, still reports one page so that the
                    // drop-down has one entry.
                    return 1;
                }
            }
        }

        int pageSize;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            protected set
            {
                pageSize = value;
            }
        }

        #endregion





        #region "实现IEnumerator和IEnumerable的内部类，供给上层返回IEnumerator或IEnumerable"
        /// <summary>
        /// Adapts a single page enumerator to IEnumerable for DataBindingEventArgs; it creates
        /// nothing new per call.
        /// </summary>
        public class EnumerableImpl : IEnumerable
        {
            private IEnumerator ienumerator;

            public EnumerableImpl(IEnumerator ienumerator)
            {
                this.ienumerator = ienumerator;
            }

            public IEnumerator GetEnumerator()
            {
                return ienumerator;
            }
        }

        #region EnumeratorOnIEnumerator
        private sealed class EnumeratorOnIEnumerator : IEnumerator
        {
            //realEnum:真正的枚举器
            private IEnumerator realEnum;

            //index:当前位置
            private int index;
            private int indexBounds;
            private int startIndex;

            /// <summary>
            /// Walks the whole underlying enumerator once to count it and clips the end bound to
            /// that count. It resets the enumerator before and after, so the enumerator it is given
            /// must support Reset.
            /// </summary>
            public EnumeratorOnIEnumerator(IEnumerator realEnum, int startIndex, int count)
            {
                this.realEnum = realEnum;
                this.startIndex = startIndex;
                index = -1;
                indexBounds = startIndex + count;

                int totalCount = 0;
                realEnum.Reset();
                while (realEnum.MoveNext())
                {
                    totalCount += 1;
                }

                if (indexBounds > totalCount)
                {
                    indexBounds = totalCount;
                }

                realEnum.Reset();
            }

            #region IEnumerator Members
            public object Current
            {
                get
                {
                    return realEnum.Current;
                }
            }

            public bool MoveNext()
            {
                // On the first MoveNext after construction or Reset, the items before the page are
                // skipped.
                if (index == -1)
                {
                    for (int i = 0; i < startIndex; i++)
                    {
                        realEnum.MoveNext();
                    }
                }

                bool b = realEnum.MoveNext();
                index = index + 1;
                return b && index < indexBounds;
            }

            public void Reset()
            {
                realEnum.Reset();
                index = -1;
            }
            #endregion
        }
        #endregion

        #region EnumeratorOnICollection
        private sealed class EnumeratorOnICollection : IEnumerator
        {
            private ICollection collection;
            private IEnumerator collectionEnum;
            private int startIndex;
            private int index;
            private int indexBounds;

            /// <summary>
            /// The end bound is clipped to the collection's Count, so the last page stops at the
            /// real end of the data.
            /// </summary>
            public EnumeratorOnICollection(ICollection collection, int startIndex, int count)
            {
                this.collection = collection;
                this.startIndex = startIndex;
                index = -1;
                indexBounds = startIndex + count;
                if (indexBounds > collection.Count)
                {
                    indexBounds = collection.Count;
                }
            }

            #region IEnumerator Members
            public object Current
            {
                get
                {
                    return collectionEnum.Current;
                }
            }

            public bool MoveNext()
            {
                // The inner enumerator is created lazily on the first MoveNext, skipping
                // startIndex items. Reset drops it, so the next pass starts fresh and never calls
                // Reset on it.
                if (collectionEnum == null)
                {
                    collectionEnum = collection.GetEnumerator();

                    for (int i = 0; i < startIndex; i++)
                    {
                        collectionEnum.MoveNext();
                    }
                }
                collectionEnum.MoveNext();
                index = index + 1;
                // The result depends only on the position, startIndex plus index, compared with
                // the clipped bound; the inner MoveNext result is not used.
                return startIndex + index < indexBounds;
            }

            public void Reset()
            {
                collectionEnum = null;
                index = -1;
            }
            #endregion
        }
        #endregion

        #region EnumeratorOnIEnumerable
        private sealed class EnumeratorOnIEnumerable : IEnumerator
        {
            private IEnumerable collection;
            private IEnumerator collectionEnum;
            private int startIndex;
            private int index;
            private int indexBounds;

            /// <summary>
            /// Counts the source once with foreach to clip the end bound, so building this walks
            /// the whole sequence before any paging happens.
            /// </summary>
            public EnumeratorOnIEnumerable(IEnumerable collection, int startIndex, int count)
            {
                this.collection = collection;
                this.startIndex = startIndex;
                index = -1;
                indexBounds = startIndex + count;

                int totalCount = 0;
                foreach (object tmp in collection)
                {
                    totalCount += 1;
                }
                if (indexBounds > totalCount)
                {
                    indexBounds = totalCount;
                }
            }

            #region IEnumerator Members
            public object Current
            {
                get
                {
                    return collectionEnum.Current;
                }
            }

            public bool MoveNext()
            {
                if (collectionEnum == null)
                {
                    // As with the collection version, a fresh enumerator is taken on the first
                    // MoveNext and the items before the page are skipped.
                    collectionEnum = collection.GetEnumerator();

                    for (int i = 0; i < startIndex; i++)
                    {
                        collectionEnum.MoveNext();
                    }
                }
                collectionEnum.MoveNext();
                index = index + 1;
                return startIndex + index < indexBounds;
            }

            public void Reset()
            {
                collectionEnum = null;
                index = -1;
            }
            #endregion
        }

        #endregion

        #region EnumeratorOnIList
        private sealed class EnumeratorOnIList : IEnumerator
        {
            private IList collection;
            private int startIndex;
            private int index;
            private int indexBounds;

            /// <summary>
            /// Reads the list by index only. For example, 23 items with start 20 and count 10 clip
            /// the bound from 30 to 23, so MoveNext returns true for items 20, 21 and 22 and false
            /// after them.
            /// </summary>
            public EnumeratorOnIList(IList collection, int startIndex, int count)
            {
                this.collection = collection;
                this.startIndex = startIndex;
                index = -1;
                indexBounds = startIndex + count;

                if (indexBounds > collection.Count)
                {
                    indexBounds = collection.Count;
                }
            }

            #region IEnumerator Members
            public object Current
            {
                get
                {
                    // Reading Current before the first MoveNext throws, as the IEnumerator
                    // contract requires.
                    if (index < 0)
                    {
                        throw new InvalidOperationException();
                    }
                    return collection[startIndex + index];
                }
            }

            public bool MoveNext()
            {
                index = index + 1;
                // Reset only moves index back to -1, since indexed access needs no inner
                // enumerator.
                return startIndex + index < indexBounds;
            }

            public void Reset()
            {
                index = -1;
            }
            #endregion
        }

        #endregion

        #region EnumeratorOnArray
        private sealed class EnumeratorOnArray : IEnumerator
        {
            private object[] array;
            private int startIndex;
            private int index;
            private int indexBounds;

            /// <summary>
            /// Same slicing as the list version, but over an object array, with the bound clipped
            /// to Length.
            /// </summary>
            public EnumeratorOnArray(object[] array, int startIndex, int count)
            {
                this.array = array;
                this.startIndex = startIndex;
                index = -1;
                indexBounds = startIndex + count;

                if (indexBounds > array.Length)
                {
                    indexBounds = array.Length;
                }
            }

            #region IEnumerator Members
            public object Current
            {
                get
                {
                    if (index < 0)
                    {
                        throw new InvalidOperationException();
                    }
                    // The offset into the array is the page start plus the position within the
                    // page.
                    return array[startIndex + index];
                }
            }

            public bool MoveNext()
            {
                index = index + 1;
                return startIndex + index < indexBounds;
            }

            public void Reset()
            {
                index = -1;
            }
            #endregion
        }
        #endregion
        #endregion


        #region InitializeComponent

        /// <summary>
        /// Loads the six navigation images from the form's resources. AddCommandItems depends on
        /// their order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentanorPageable));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "BindingNavigatorMoveFirstItem.Image.png");
            this.imageList1.Images.SetKeyName(1, "BindingNavigatorMovePreviousItem.Image.png");
            this.imageList1.Images.SetKeyName(2, "BindingNavigatorMoveNextItem.Image.png");
            this.imageList1.Images.SetKeyName(3, "BindingNavigatorMoveLastItem.Image.png");
            this.imageList1.Images.SetKeyName(4, "go.gif");
            this.imageList1.Images.SetKeyName(5, "vistaRefresh.bmp");
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Toolbar items, all created and wired in AddCommandItems; the constructor runs that
        /// before anything else uses them.
        /// </summary>
        ToolStripButton btnFirst;
        ToolStripButton btnPrev;
        ToolStripSeparator separator1;

        ToolStripComboBox drpListPageIndexs;
        ToolStripLabel txtPageCount;
        ToolStripSeparator separator2;
        ToolStripButton btnNext;

        ToolStripButton btnLast;
        ToolStripSeparator separator3;
        ToolStripButton btnRefrensh;
        ToolStripLabel txtPageInfo;
        ToolStripComboBox drpListPageSizes;
        /// <summary>
        /// Filled in InitializeComponent and read by position when the buttons are built.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// Owns imageList1 so that both are disposed together.
        /// </summary>
        private IContainer components;
        #endregion
    }
}

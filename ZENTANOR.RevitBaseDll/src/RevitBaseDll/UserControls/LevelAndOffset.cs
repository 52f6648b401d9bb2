/*
 * Combines a level picker and a numeric offset box into one control that exposes both values,
 * forwards their change notifications, and saves or restores them as a two-string array. A level
 * change or an offset text change raises SelectChanged first and then its own specific event. When
 * the picked level becomes null, the offset is set to 0 and its box is disabled, so a missing
 * level never carries an offset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public partial class LevelAndOffset : UserControl, IAllowSendCmd, IControlDataAdapter
    {
        public LevelAndOffset()
        {
            InitializeComponent();
            // The handlers are attached only after InitializeComponent, because the child controls
            // are created there.
            levelDataSet1.LevelChanged += new EventHandler(levelDataSet1_LevelChanged);
            ntbOffset.TextChanged += new EventHandler(ntbOffset_TextChanged);
        }

        void ntbOffset_TextChanged(object sender, EventArgs e)
        {
            OnOffsetChanged(e);
        }

        void levelDataSet1_LevelChanged(object sender, EventArgs e)
        {
            // Subscribers are notified before the offset is reset, so a LevelChanged handler that
            // runs on a cleared level still sees the old offset.
            OnLevelChanged(e);
            if (this.LevelValue == null)
            {
                // With no level, the offset is forced to 0 and locked; choosing a level again
                // re-enables the box but does not restore the earlier value.
                this.OffsetValue = 0;
                this.ntbOffset.Enabled=false;
            }
            else
            {
                this.ntbOffset.Enabled=true;
            }
        }

        /// <summary>
        /// 标高发生改变
        /// </summary>
        public event EventHandler LevelChanged;
        private void OnLevelChanged(EventArgs e)
        {
            // SelectChanged is raised ahead of LevelChanged, so a parent listening to both sees
            // the generic notice first.
            OnSelectChanged(e);
            if (LevelChanged != null)
                LevelChanged(this, e);
        }

        /// <summary>
        /// 偏移量发生改变
        /// </summary>
        public event EventHandler OffsetChanged;
        private void OnOffsetChanged(EventArgs e)
        {
            // Same order as for a level change: SelectChanged comes first, then OffsetChanged.
            OnSelectChanged(e);
            if (OffsetChanged != null)
                OffsetChanged(this, e);
        }

        /// <summary>
        /// 标高后面的标签的Text
        /// </summary>
        public string LevelText
        {
            set { this.levelDataSet1.LevelText = value; }
        }

        /// <summary>
        /// 偏移量前面的标签的Text
        /// </summary>
        public string OffsetText
        {
            set { this.lblOffset.Text = value; }
        }

        /// <summary>
        /// 选中的标高值
        /// </summary>
        public object LevelValue
        {
            get { return this.levelDataSet1.LevelValue; }
            set { this.levelDataSet1.LevelValue = value; }
        }

        /// <summary>
        /// 选中的标高名
        /// </summary>
        public string LevelName
        {
            get
            {
                return this.levelDataSet1.LevelName;
            }
            set
            {
                this.levelDataSet1.LevelName = value;
            }
        }

        /// <summary>
        /// 标高偏移值
        /// </summary>
        public double OffsetValue
        {
            // An empty box (null Value) reads as 0, so callers never get a null offset.
            get { return this.ntbOffset.Value == null ? 0 : (double)this.ntbOffset.Value; }
            set { this.ntbOffset.Value = value; }
        }

        /// <summary>
        /// 加载标高数据
        /// </summary>
        /// <param name="levelInfos">标高集合</param>
        /// <param name="isWall">是否为墙体标高</param>
        public void LoadLevel(Extends.LevelInfos levelInfos, bool isWall = false)
        {
            this.levelDataSet1.LoadLevel(levelInfos, isWall);
        }

        /// <summary>
        /// 绑定标高数据
        /// </summary>
        /// <param name="items">绑定的标高集合</param>
        /// <param name="isWall">是否为墙体标高</param>
        public void BindLevel(IEnumerable<Autodesk.Revit.DB.Level> items, bool isWall = false)
        {
            this.levelDataSet1.BindLevel(items, isWall);
        }

        /// <summary>
        /// 当前选中的标高项索引
        /// </summary>
        public int SelectedIndex
        {
            get { return this.levelDataSet1.SelectedIndex; }
            set { this.levelDataSet1.SelectedIndex = value; }
        }

        //----------------------------------
        // IAllowSendCmd的实现
        //----------------------------------
        public Type ControlType
        {
            // This returns the declared type rather than GetType(), so a subclass would still
            // report LevelAndOffset.
            get { return typeof(LevelAndOffset); }
        }

        public object GetCtrlData(Control control)
        {
            return new string[] { this.levelDataSet1.LevelName, this.OffsetValue.ToString() };
        }

        /// <summary>
        /// The level name in element 0 is restored first, then the offset in element 1. A
        /// wrong shape or a non-numeric offset leaves the current offset unchanged, and the method
        /// still returns true.
        /// </summary>
        public bool SetCtrlData(Control control, object value)
        {
            try
            {
                string[] str = value as string[];
                if (str != null && str.Length == 2)
                {
                    this.LevelName = str[0];
                    // The empty catch below also swallows a failure from the LevelName assignment,
                    // which then skips this line.
                    this.OffsetValue = Convert.ToDouble(str[1]);
                }
            }
            catch
            { }
            return true;
        }

        /// <summary>
        /// 向父窗口传送控件数据修改的动作
        /// </summary>
        public event EventHandler SelectChanged;
        protected virtual void OnSelectChanged(EventArgs e)
        {
            // The event is copied to no local before the null check, so it is read twice.
            if (SelectChanged != null)
                SelectChanged(this, e);
        }
    }
}

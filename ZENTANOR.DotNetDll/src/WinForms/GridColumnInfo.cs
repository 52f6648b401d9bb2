/*
 * Plain data and event argument types for feeding rows to a grid. GridColumnInfo describes one
 * column, DataBindRow carries one row's values with an optional tag and height, and the EventArgs
 * classes carry rows, a DataTable, or old and new values between grid code and its handlers.
 * EnumeratorOnDataTable walks a window of a DataTable's rows and acts as its own enumerable,
 * collection and enumerator at once. Constructors store the arrays they are given by reference
 * without copying, so callers and handlers share the same object[] instances.
 */
using System;
using System.Collections.Generic ;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
	/// <summary>
	/// 自定义数据列表信息,如固定数据表格信息
	/// </summary>
	public class GridColumnInfo
	{
		public string ColName { get; set; }
		public string HeaderText { get; set; }
		public ColumnTypes ColumnType { get; set; }
		public int Width { get; set; }
		public bool ReadOnly { get; set; }
		public string MapColName { get; set; }
		public KeyValueEntity[] ListValues { get; set; }
		/// <summary>
		/// 设置列的类型为连接样式
		/// </summary>
		public string LinkText { get; set; }
	}

    /// <summary>
    /// 数据绑定信息
    /// </summary>
    public class DataBindingInfo
    {
        public DataBindingInfo(object[] values, object tag)
        {
            // The array is kept by reference, so later changes to its elements by the caller show
            // through Values.
            Values = values;
            Tag = tag;
        }
        /// <summary>
        /// 值数组
        /// </summary>
        public object[] Values { get; private set; }
        /// <summary>
        /// 标记
        /// </summary>
        public object Tag { get; set; }
    }

    /// <summary>
    /// 该类是为支援DataGridView.VirtualMode=true,是关键类
    /// </summary>
    public class DataBindRow : ICloneable
    {
        /// <summary>
        /// 指定数据值
        /// </summary>
        /// <param name="values">数据数组</param>
        public DataBindRow(object[] values)
        {
            // A null Height means the row has no height of its own; Clone relies on this to pick
            // which constructor to call.
            Values = values;
            Tag = null;
            Height = null;
        }
        /// <summary>
        /// 指定数据值和标记信息
        /// </summary>
        /// <param name="values">数据数组</param>
        /// <param name="tag">标记信息(用户自定义)</param>
        public DataBindRow(object[] values, object tag)
        {
            Values = values;
            Tag = tag;
            Height = null;
        }
        /// <summary>
        /// 指定数据值和标记信息
        /// </summary>
        /// <param name="values">数据数组</param>
        /// <param name="tag">标记信息(用户自定义)</param>
        /// <param name="height">行高度</param>
        public DataBindRow(object[] values, object tag, int height)
        {
            Values = values;
            Tag = tag;
            Height = height;
        }
        /// <summary>
        /// 数据项
        /// </summary>
        public object[] Values { get; set; }
        /// <summary>
        /// 增加数据到最前面
        /// </summary>
        public void AddFirst(object value)
        {
            // A row with no values becomes a one-element array holding just the new value.
            if (this.Values == null) this.Values = new object[] { value };
            else
            {
                // Example: Values [a, b] gives a new array of length 3 holding [value, a, b]. The
                // new array replaces the old one, so clones still holding the old array do not see
                // the added value.
                object[] Is_objs = new object[this.Values.Length + 1];
                Is_objs[0] = value;
                Array.Copy(this.Values, 0, Is_objs, 1, this.Values.Length);
                this.Values = Is_objs;
            }
        }
        /// <summary>
        /// 标记(用于储存该行对象数据等信息)
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// 行高度
        /// </summary>
        public int? Height { get; set; }

        public object Clone()
        {
            // The clone is shallow: the Values array and Tag object are shared with the original,
            // and only Height is carried over as a value.
            if (this.Height == null)
                return new DataBindRow(this.Values, this.Tag);
            else
                return new DataBindRow(this.Values, this.Tag, (int)this.Height);
        }
    }
    /// <summary>
    /// 通信得列表数据源
    /// </summary>
    public class NeedDataSourceEventArgs : EventArgs
    {
        private System.Collections.Generic.List<DataBindRow> listDataBindRows = null;
        /// <summary>
        /// 标记特别内容
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// 一个列表的序列化的数据项集合
        /// </summary>
        public System.Collections.Generic.List<DataBindRow> DataBindRows
        {
            get
            {
                // The list is created on first access and the same instance is returned
                // afterwards, so handlers add rows directly into the collection the event raiser
                // reads.
                if (this.listDataBindRows == null) this.listDataBindRows = new System.Collections.Generic.List<DataBindRow>();
                return this.listDataBindRows;
            }
        }
        /// <summary>
        /// 数据表格列表数据源
        /// </summary>
        public System.Data.DataTable DataSource { get; set; }
    }

    /// <summary>
    /// 通信得列表数据源
    /// </summary>
    public class DataBindingEventArgs : EventArgs
    {
        public DataBindingEventArgs(DataBindingInfo infomation)
        {
            Infomation = infomation;
        }
        /// <summary>
        /// 数据项
        /// </summary>
        public DataBindingInfo Infomation { get; private set; }
    }
    /// <summary>
    /// 该类是为支援DataGridView.VirtualMode=true,是关键类
    /// 该类枚举数据表中指定范围的行
    /// </summary>
    public class EnumeratorOnDataTable : System.Collections.IEnumerator, System.Collections.ICollection, System.Collections.IEnumerable
    {
        private System.Data.DataTable table;
        private int startIndex;
        private int index;
        private int indexBounds;
        /// <summary>
        /// Throws NullReferenceException if table is null, because Rows is read before the chaining
        /// call.
        /// </summary>
        public EnumeratorOnDataTable(System.Data.DataTable table)
            : this(table, 0, table.Rows.Count)
        {
        }
        /// <summary>
        /// Enumerates rows from startIndex up to startIndex + count, cut off at the table's row
        /// count. Example: with 10 rows, start 8 and count 5, the bound 13 is clamped to 10 and
        /// rows 8 and 9 are yielded.
        /// </summary>
        public EnumeratorOnDataTable(System.Data.DataTable table, int startIndex, int count)
        {
            this.table = table;
            this.startIndex = startIndex;
            // -1 marks the state before the first MoveNext; Current throws
            // InvalidOperationException while it holds.
            this.index = -1;
            this.indexBounds = startIndex + count;
            if (this.indexBounds > table.Rows.Count)
                this.indexBounds = table.Rows.Count;
        }

        #region IEnumerator 成员

        public object Current
        {
            get
            {
                if (this.index < 0) throw new InvalidOperationException();
                // Row positions are relative to the window: index 0 is table row startIndex.
                return this.table.Rows[this.startIndex + this.index];
            }
        }

        /// <summary>
        /// The index is incremented even when the window is already exhausted, and the result says
        /// whether the new position is still below the bound.
        /// </summary>
        public bool MoveNext() { this.index++; return this.startIndex + this.index < this.indexBounds; }
        public void Reset() { this.index = -1; }

        #endregion

        #region ICollection 成员

        /// <summary>
        /// CopyTo and Count work on the whole table rather than the window. In the example above,
        /// only 2 rows are enumerated but Count reports 10.
        /// </summary>
        public void CopyTo(System.Array array, int index) { this.table.Rows.CopyTo(array, index); }
        public int Count { get { return this.table.Rows.Count; } }
        public bool IsSynchronized { get { return false; } }
        /// <summary>
        /// The enumerator itself is the lock object it reports for synchronization.
        /// </summary>
        public object SyncRoot { get { return this; } }

        #endregion

        #region IEnumerable 成员

        /// <summary>
        /// The same object is reset and returned each time, so every foreach restarts it and two
        /// loops over one instance share one position.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { this.Reset(); return this; }

        #endregion
    }
    /// <summary>
    /// DataGridView1_CellValueChanged事件参数
    /// </summary>
    public class AllowChangeDataEventArgs : EventArgs
    {
        /// <summary>
        /// A public field backing Values, so writing _Values changes what Values returns. NewValues
        /// stays null until a handler sets it.
        /// </summary>
        public object[] _Values;
        public AllowChangeDataEventArgs(object[] values)
        {
            this._Values = values;
        }
        /// <summary>
        /// 其修改前的值数据项
        /// </summary>
        public object[] Values { get { return this._Values; } }
        /// <summary>
        /// 要新增的值数据项
        /// </summary>
        public object[] NewValues { get; set; }
    }
}

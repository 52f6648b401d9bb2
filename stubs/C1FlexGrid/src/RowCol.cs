// Small working replacement of the commercial grid, written from the project's callers: the
// grid's rows and columns. Row and Column are the DataGridView's own rows and columns, so the
// fixed (header) rows and columns are ordinary cells at the top and left.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class Row : DataGridViewRow
    {
        private CellStyle style;

        internal C1FlexGrid Grid
        {
            get { return (C1FlexGrid)DataGridView; }
        }

        /// <summary>The value in the given column of this row.</summary>
        public object this[int col]
        {
            get { return Grid[Index, col]; }
            set { Grid[Index, col] = value; }
        }

        /// <summary>The value in the column of that name (see Column.Name).</summary>
        public object this[string colName]
        {
            get { return Grid[Index, Grid.Cols.IndexOf(colName)]; }
            set { Grid[Index, Grid.Cols.IndexOf(colName)] = value; }
        }

        /// <summary>The DataRowView of the table row this row shows (see C1FlexGrid.DataSource), or null.</summary>
        public object DataSource
        {
            get
            {
                DataRow dataRow = Tag as DataRow;
                return dataRow == null ? null : dataRow.Table.DefaultView.Cast<DataRowView>().FirstOrDefault(v => v.Row == dataRow);
            }
        }

        /// <summary>Lets equal neighbouring cells of this row join (see C1FlexGrid.AllowMerging).</summary>
        public bool AllowMerging { get; set; }

        public bool AllowEditing { get; set; } = true;

        /// <summary>Any object the caller keeps with the row.</summary>
        public object UserData { get; set; }

        /// <summary>The row's own style, made on first use.</summary>
        public CellStyle StyleNew
        {
            get { return style ?? (style = new CellStyle()); }
        }

        internal CellStyle Style
        {
            get { return style; }
        }

        public TextAlignEnum TextAlign
        {
            get { return StyleNew.TextAlign; }
            set { StyleNew.TextAlign = value; }
        }

        /// <summary>DataGridView copies a row it had kept shared; the copy keeps these settings.</summary>
        public override object Clone()
        {
            Row row = (Row)base.Clone();
            row.AllowMerging = AllowMerging;
            row.AllowEditing = AllowEditing;
            row.UserData = UserData;
            row.style = style;
            return row;
        }
    }

    public class Column : DataGridViewTextBoxColumn
    {
        private CellStyle styleNew;

        public Column()
        {
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal C1FlexGrid Grid
        {
            get { return (C1FlexGrid)DataGridView; }
        }

        /// <summary>The text of the column in the top fixed row.</summary>
        public string Caption
        {
            get { return Convert.ToString(Grid[0, Index]); }
            set { Grid[0, Index] = value; }
        }

        /// <summary>Type of the values the user types into this column.</summary>
        public Type DataType
        {
            get { return ValueType; }
            set { ValueType = value; }
        }

        /// <summary>.NET format string of the values shown, e.g. "0.00".</summary>
        public string Format
        {
            get { return DefaultCellStyle.Format; }
            set { DefaultCellStyle.Format = value; }
        }

        /// <summary>Lets equal cells of this column join down the column (see C1FlexGrid.AllowMerging).</summary>
        public bool AllowMerging { get; set; }

        public bool AllowEditing { get; set; } = true;

        /// <summary>Whether a click on this column's header sorts by it.</summary>
        public bool AllowSorting { get; set; } = true;

        /// <summary>The order the grid was last sorted by this column.</summary>
        public SortFlags Sort { get; set; }

        /// <summary>Cells of this column show as buttons: a click raises C1FlexGrid.CellButtonClick.</summary>
        internal bool CellButton { get; set; }

        /// <summary>A shared style given to the column (null for none).</summary>
        public CellStyle Style { get; set; }

        /// <summary>The column's own style, made on first use.</summary>
        public CellStyle StyleNew
        {
            get { return styleNew ?? (styleNew = new CellStyle()); }
        }

        internal CellStyle OwnStyle
        {
            get { return styleNew; }
        }

        public TextAlignEnum TextAlign
        {
            get { return StyleNew.TextAlign; }
            set { StyleNew.TextAlign = value; }
        }
    }

    /// <summary>The grid's rows; the first Fixed of them are the header rows.</summary>
    public class RowCollection
    {
        private readonly C1FlexGrid grid;
        private int fixedCount = 1;
        private int defaultSize = 18;
        private int minSize;

        internal RowCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        private DataGridViewRowCollection Inner
        {
            get { return grid.BaseRows; }
        }

        public Row this[int index]
        {
            get { return (Row)Inner[index]; }
        }

        public int Count
        {
            get { return Inner.Count; }
            set
            {
                while (Inner.Count > value)
                {
                    Inner.RemoveAt(Inner.Count - 1);
                }
                while (Inner.Count < value)
                {
                    Inner.Add(NewRow());
                }
                grid.ApplyFixed();
            }
        }

        /// <summary>Number of header rows at the top; the grid grows to hold them.</summary>
        public int Fixed
        {
            get { return fixedCount; }
            set
            {
                fixedCount = value;
                if (Count < value)
                {
                    Count = value;
                }
                grid.ApplyFixed();
            }
        }

        /// <summary>Height of new rows.</summary>
        public int DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; }
        }

        /// <summary>Least height of every row.</summary>
        public int MinSize
        {
            get { return minSize; }
            set
            {
                minSize = value;
                foreach (DataGridViewRow row in Inner)
                {
                    row.MinimumHeight = Math.Max(value, 2);
                }
            }
        }

        /// <summary>Adds an empty row at the bottom.</summary>
        public Row Add()
        {
            return this[Inner.Add(NewRow())];
        }

        /// <summary>Inserts an empty row at the index; the rows from there move down.</summary>
        public Row Insert(int index)
        {
            Inner.Insert(index, NewRow());
            grid.ApplyFixed();
            return this[index];
        }

        public void Remove(int index)
        {
            Inner.RemoveAt(index);
            grid.ApplyFixed();
        }

        public void Remove(Row row)
        {
            Remove(row.Index);
        }

        /// <summary>Moves a row to another index; a selected row stays selected.</summary>
        public void Move(int from, int to)
        {
            DataGridViewCell current = grid.CurrentCell;
            bool selected = current != null && current.RowIndex == from;
            int col = selected ? current.ColumnIndex : 0;
            Row row = this[from];
            Inner.RemoveAt(from);
            Inner.Insert(to, row);
            grid.ApplyFixed();
            if (selected)
            {
                grid.CurrentCell = this[to].Cells[col];
            }
        }

        private Row NewRow()
        {
            Row row = new Row();
            row.CreateCells(grid);
            row.MinimumHeight = Math.Max(minSize, 2);
            row.Height = Math.Max(defaultSize, row.MinimumHeight);
            return row;
        }
    }

    /// <summary>The grid's columns; the first Fixed of them are the header columns.</summary>
    public class ColumnCollection
    {
        private readonly C1FlexGrid grid;
        private int fixedCount = 1;
        internal int DefaultWidth = 75;

        internal ColumnCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        private DataGridViewColumnCollection Inner
        {
            get { return grid.Columns; }
        }

        public Column this[int index]
        {
            get { return (Column)Inner[index]; }
        }

        /// <summary>The column of that name, or null.</summary>
        public Column this[string name]
        {
            get
            {
                int index = IndexOf(name);
                return index < 0 ? null : this[index];
            }
        }

        public int Count
        {
            get { return Inner.Count; }
            set
            {
                while (Inner.Count > value)
                {
                    Inner.RemoveAt(Inner.Count - 1);
                }
                while (Inner.Count < value)
                {
                    Inner.Add(new Column { Width = DefaultWidth });
                }
                grid.ApplyFixed();
            }
        }

        /// <summary>Number of header columns at the left; the grid grows to hold them.</summary>
        public int Fixed
        {
            get { return fixedCount; }
            set
            {
                fixedCount = value;
                if (Count < value)
                {
                    Count = value;
                }
                grid.ApplyFixed();
            }
        }

        public void Remove(int index)
        {
            Inner.RemoveAt(index);
            grid.ApplyFixed();
        }

        internal int IndexOf(string name)
        {
            for (int i = 0; i < Inner.Count; i++)
            {
                if (Inner[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}

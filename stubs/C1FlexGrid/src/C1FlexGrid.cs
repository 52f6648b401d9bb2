// Small working replacement of the commercial grid, written from the project's callers and
// built on DataGridView. Every cell, the fixed (header) rows at the top and the fixed columns at
// the left included, is a DataGridView cell addressed as [row, col]; the grid draws the cells
// itself so that styles and merged cells show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : DataGridView
    {
        private bool settingValue;
        private string columnInfo;
        private DataTable dataSource;
        private bool extendLastCol;
        private AllowResizingEnum allowResizing;
        private Util.BaseControls.BorderStyleEnum borderStyle = Util.BaseControls.BorderStyleEnum.Fixed3D;

        public C1FlexGrid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            base.SelectionMode = DataGridViewSelectionMode.CellSelect;
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection();
            Cols.Count = 1;
            Rows.Count = 1;
        }

        /// <summary>Raised after a cell's value changed, by the user or by code.</summary>
        public event RowColEventHandler CellChanged;

        /// <summary>Raised after the user changed a column's width.</summary>
        public event RowColEventHandler AfterResizeColumn;

        /// <summary>Raised when the user clicks a cell of a button column (see ColumnInfo).</summary>
        public event RowColEventHandler CellButtonClick;

        /// <summary>Raised when the current cell moves to another cell.</summary>
        public event EventHandler SelChange;

        /// <summary>Raised when a click on a header cell is about to sort by its column.</summary>
        public event SortColEventHandler BeforeSort;

        public new RowCollection Rows { get; }

        public ColumnCollection Cols { get; }

        public CellStyleCollection Styles { get; }

        internal DataGridViewRowCollection BaseRows
        {
            get { return base.Rows; }
        }

        /// <summary>The value of a cell; setting it raises CellChanged.</summary>
        public new object this[int row, int col]
        {
            get { return base.Rows[row].Cells[col].Value; }
            set
            {
                settingValue = true;
                try
                {
                    base.Rows[row].Cells[col].Value = value;
                }
                finally
                {
                    settingValue = false;
                }
                OnCellChanged(row, col);
            }
        }

        /// <summary>Row of the current cell, -1 when there is none.</summary>
        public int RowSel
        {
            get { return CurrentCell == null ? -1 : CurrentCell.RowIndex; }
        }

        public bool AllowEditing { get; set; } = true;

        public AllowMergingEnum AllowMerging { get; set; }

        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;

        public AllowResizingEnum AllowResizing
        {
            get { return allowResizing; }
            set
            {
                allowResizing = value;
                AllowUserToResizeColumns = AllowUserToResizeRows = value != AllowResizingEnum.None;
            }
        }

        /// <summary>The last column fills the width left over.</summary>
        public bool ExtendLastCol
        {
            get { return extendLastCol; }
            set
            {
                extendLastCol = value;
                ApplyFixed();
            }
        }

        public new Util.BaseControls.BorderStyleEnum BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == Util.BaseControls.BorderStyleEnum.Light3D ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        // Kept as set; DataGridView has no counterpart that would use them.
        public AllowFreezingEnum AllowFreezing { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public HighLightEnum HighLight { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool AutoResize { get; set; }
        public new SelectionModeEnum SelectionMode { get; set; }
        public string StyleInfo { get; set; }

        /// <summary>
        /// Sets up the columns from text of the form "count,fixed,0,0,0,width,Columns:..."; a
        /// width of 0 keeps 75. After "Columns:" may follow the captions of the columns from
        /// column 0 on, separated by '|'; a caption ending in "..." makes its column a button
        /// column, whose cell clicks raise CellButtonClick.
        /// </summary>
        public string ColumnInfo
        {
            get { return columnInfo; }
            set
            {
                columnInfo = value;
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                int split = value.IndexOf("Columns:", StringComparison.Ordinal);
                string[] head = (split < 0 ? value : value.Substring(0, split)).Split(',');
                int width;
                if (head.Length > 5 && int.TryParse(head[5], out width) && width > 0)
                {
                    Cols.DefaultWidth = width;
                }
                Cols.Count = int.Parse(head[0]);
                Cols.Fixed = int.Parse(head[1]);
                string[] captions = split < 0 ? new string[0] : value.Substring(split + "Columns:".Length).Split('|');
                for (int i = 0; i < captions.Length && i < Cols.Count; i++)
                {
                    string caption = captions[i];
                    Cols[i].CellButton = caption.EndsWith("...", StringComparison.Ordinal);
                    if (Cols[i].CellButton)
                    {
                        caption = caption.Substring(0, caption.Length - 3);
                    }
                    if (caption.Length > 0)
                    {
                        Cols[i].Caption = caption;
                    }
                }
            }
        }

        /// <summary>
        /// A DataTable to show: its columns follow the fixed columns, with their names as column
        /// names and their captions in the top row, and its rows follow the fixed rows. Values the
        /// user changes are written back to the table.
        /// </summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value as DataTable;
                if (dataSource == null)
                {
                    return;
                }
                int fixedCols = Cols.Fixed;
                Rows.Count = Rows.Fixed;
                Cols.Count = fixedCols + dataSource.Columns.Count;
                for (int j = 0; j < dataSource.Columns.Count; j++)
                {
                    Cols[fixedCols + j].Name = dataSource.Columns[j].ColumnName;
                    if (Rows.Fixed > 0)
                    {
                        this[0, fixedCols + j] = dataSource.Columns[j].Caption;
                    }
                }
                foreach (DataRow dataRow in dataSource.Rows)
                {
                    Row row = Rows.Add();
                    row.Tag = dataRow;
                    for (int j = 0; j < dataSource.Columns.Count; j++)
                    {
                        object item = dataRow[j];
                        this[row.Index, fixedCols + j] = item is DBNull ? null : item;
                    }
                }
            }
        }

        /// <summary>Empties every cell and drops the styles given to cells; rows and columns stay.</summary>
        public void Clear()
        {
            foreach (DataGridViewRow row in base.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = null;
                    cell.Tag = null;
                }
            }
            Invalidate();
        }

        public CellRange GetCellRange(int r1, int c1, int r2, int c2)
        {
            return new CellRange(this, r1, c1, r2, c2);
        }

        internal CellStyle GetCellStyle(int row, int col)
        {
            return base.Rows[row].Cells[col].Tag as CellStyle;
        }

        internal void SetCellStyle(int row, int col, CellStyle style)
        {
            base.Rows[row].Cells[col].Tag = style;
        }

        public void AutoSizeRows()
        {
            DefaultCellStyle.WrapMode = Styles.Normal.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
        }

        public void AutoSizeCols()
        {
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>Sorts rows r1 to r2 with a comparer that is given the Row objects.</summary>
        public void Sort(int r1, int r2, IComparer comparer)
        {
            SortRows(r1, r2, (x, y) => comparer.Compare(x, y));
        }

        /// <summary>Sorts the rows of the range by the values in its columns, left one first.</summary>
        public void Sort(SortFlags order, CellRange range)
        {
            SortRows(range.r1, range.r2, (x, y) =>
            {
                for (int c = range.c1; c <= range.c2; c++)
                {
                    int result = CompareValues(x.Cells[c].Value, y.Cells[c].Value);
                    if (result != 0)
                    {
                        return order == SortFlags.Descending ? -result : result;
                    }
                }
                return 0;
            });
        }

        private void SortRows(int r1, int r2, Comparison<Row> comparison)
        {
            List<Row> sorted = Enumerable.Range(r1, r2 - r1 + 1).Select(i => Rows[i])
                .OrderBy(row => row, Comparer<Row>.Create(comparison)).ToList();
            for (int i = r2; i >= r1; i--)
            {
                base.Rows.RemoveAt(i);
            }
            for (int i = 0; i < sorted.Count; i++)
            {
                base.Rows.Insert(r1 + i, sorted[i]);
            }
            Invalidate();
        }

        private static int CompareValues(object x, object y)
        {
            if (x == null || y == null)
            {
                return (x == null ? 0 : 1) - (y == null ? 0 : 1);
            }
            if (x.GetType() == y.GetType() && x is IComparable)
            {
                return ((IComparable)x).CompareTo(y);
            }
            double a, b;
            if (double.TryParse(x.ToString(), out a) && double.TryParse(y.ToString(), out b))
            {
                return a.CompareTo(b);
            }
            return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
        }

        public void SaveExcel(string fileName, FileFlags flags)
        {
            SaveExcel(fileName, Path.GetFileNameWithoutExtension(fileName), flags);
        }

        /// <summary>
        /// Writes the visible cells to an Excel 97-2003 workbook, numbers as numbers and merged
        /// cells merged; the fixed rows and columns only with IncludeFixedCells.
        /// </summary>
        public void SaveExcel(string fileName, string sheetName, FileFlags flags)
        {
            bool withFixed = (flags & FileFlags.IncludeFixedCells) != 0;
            int[] rowAt = Enumerable.Range(0, Rows.Count).Where(r => base.Rows[r].Visible && (withFixed || r >= Rows.Fixed)).ToArray();
            int[] colAt = Enumerable.Range(0, Cols.Count).Where(c => Columns[c].Visible && (withFixed || c >= Cols.Fixed)).ToArray();
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(WorkbookUtil.CreateSafeSheetName(sheetName));
            for (int i = 0; i < rowAt.Length; i++)
            {
                IRow sheetRow = sheet.CreateRow(i);
                for (int j = 0; j < colAt.Length; j++)
                {
                    object value = this[rowAt[i], colAt[j]];
                    if (value is double || value is float || value is decimal || value is int || value is long || value is short)
                    {
                        sheetRow.CreateCell(j).SetCellValue(Convert.ToDouble(value));
                    }
                    else if (value != null)
                    {
                        sheetRow.CreateCell(j).SetCellValue(GetText(rowAt[i], colAt[j]));
                    }
                    CellRange range = GetMergedRange(rowAt[i], colAt[j]);
                    int lastRow = Array.IndexOf(rowAt, range.r2), lastCol = Array.IndexOf(colAt, range.c2);
                    if (range.r1 == rowAt[i] && range.c1 == colAt[j] && (lastRow > i || lastCol > j) && lastRow >= i && lastCol >= j)
                    {
                        sheet.AddMergedRegion(new CellRangeAddress(i, lastRow, j, lastCol));
                    }
                }
            }
            using (FileStream stream = File.Create(fileName))
            {
                book.Write(stream);
            }
        }

        /// <summary>The text a cell shows: its value in its column's Format.</summary>
        private string GetText(int row, int col)
        {
            object value = this[row, col];
            string format = Cols[col].Format;
            return value is IFormattable && !string.IsNullOrEmpty(format) ? ((IFormattable)value).ToString(format, null) : Convert.ToString(value);
        }

        private void OnCellChanged(int row, int col)
        {
            DataRow dataRow = dataSource == null ? null : base.Rows[row].Tag as DataRow;
            if (dataRow != null && col >= Cols.Fixed && col - Cols.Fixed < dataSource.Columns.Count)
            {
                object value = this[row, col] ?? DBNull.Value;
                if (!Equals(dataRow[col - Cols.Fixed], value))
                {
                    dataRow[col - Cols.Fixed] = value;
                }
            }
            Invalidate();
            CellChanged?.Invoke(this, new RowColEventArgs(row, col));
        }

        /// <summary>Freezes the fixed rows and columns and lets the last column fill the width.</summary>
        internal void ApplyFixed()
        {
            for (int i = 0; i <= Rows.Fixed && i < base.Rows.Count; i++)
            {
                base.Rows[i].Frozen = i < Rows.Fixed;
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                bool fill = extendLastCol && i == Columns.Count - 1 && i >= Cols.Fixed;
                Columns[i].AutoSizeMode = fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
                if (i <= Cols.Fixed)
                {
                    Columns[i].Frozen = i < Cols.Fixed;
                }
            }
        }

        /// <summary>
        /// The block of equal cells that the cell is merged into (see AllowMergingEnum): first
        /// along its row, where the row allows merging, else down its column, where the column
        /// allows merging. Empty cells are never merged.
        /// </summary>
        internal CellRange GetMergedRange(int row, int col)
        {
            int c1 = col, c2 = col, r1 = row, r2 = row;
            while (c1 > 0 && JoinsRight(row, c1 - 1))
            {
                c1--;
            }
            while (c2 < Cols.Count - 1 && JoinsRight(row, c2))
            {
                c2++;
            }
            if (c1 == c2)
            {
                while (r1 > 0 && JoinsDown(r1 - 1, col))
                {
                    r1--;
                }
                while (r2 < Rows.Count - 1 && JoinsDown(r2, col))
                {
                    r2++;
                }
            }
            return new CellRange(this, r1, c1, r2, c2);
        }

        private bool CanMerge(int row, int col)
        {
            switch (AllowMerging)
            {
                case AllowMergingEnum.None:
                    return false;
                case AllowMergingEnum.FixedOnly:
                    return row < Rows.Fixed || col < Cols.Fixed;
                default:
                    return true;
            }
        }

        private bool SameText(int r1, int c1, int r2, int c2)
        {
            string text = GetText(r1, c1);
            return text.Length > 0 && text == GetText(r2, c2);
        }

        /// <summary>Whether cell (row, col) merges with the cell right of it.</summary>
        private bool JoinsRight(int row, int col)
        {
            return (Rows[row].AllowMerging || AllowMerging == AllowMergingEnum.RestrictRows)
                && CanMerge(row, col) && CanMerge(row, col + 1) && SameText(row, col, row, col + 1)
                && (AllowMerging != AllowMergingEnum.RestrictRows || row == 0 || JoinsRight(row - 1, col));
        }

        /// <summary>Whether cell (row, col) merges with the cell below it; cells merged along a row don't.</summary>
        private bool JoinsDown(int row, int col)
        {
            return (Cols[col].AllowMerging || AllowMerging == AllowMergingEnum.RestrictCols)
                && CanMerge(row, col) && CanMerge(row + 1, col) && SameText(row, col, row + 1, col)
                && (AllowMerging != AllowMergingEnum.RestrictCols || col == 0 || JoinsDown(row, col - 1))
                && !JoinsSideways(row, col) && !JoinsSideways(row + 1, col);
        }

        private bool JoinsSideways(int row, int col)
        {
            return (col > 0 && JoinsRight(row, col - 1)) || (col < Cols.Count - 1 && JoinsRight(row, col));
        }

        private static T? First<T>(IEnumerable<CellStyle> styles, Func<CellStyle, T?> get) where T : struct
        {
            return styles.Where(s => s != null).Select(get).FirstOrDefault(v => v.HasValue);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            int row = e.RowIndex, col = e.ColumnIndex;
            bool isFixed = row < Rows.Fixed || col < Cols.Fixed;
            bool selected = !isFixed && (e.State & DataGridViewElementStates.Selected) != 0;
            CellStyle[] styles = { GetCellStyle(row, col), Rows[row].Style, Cols[col].OwnStyle, Cols[col].Style, Styles.Normal };
            Color back = selected ? SystemColors.Highlight : First(styles, s => s.backColor) ?? (isFixed ? SystemColors.Control : e.CellStyle.BackColor);
            Color fore = selected ? SystemColors.HighlightText : e.CellStyle.ForeColor;
            Font font = styles.Where(s => s != null).Select(s => s.font).FirstOrDefault(f => f != null) ?? e.CellStyle.Font;
            System.Drawing.Printing.Margins margins = styles.Where(s => s != null).Select(s => s.margins).FirstOrDefault(m => m != null) ?? new System.Drawing.Printing.Margins(2, 2, 1, 1);
            TextAlignEnum align = First(styles, s => s.textAlign) ?? TextAlignEnum.LeftCenter;
            Color border = First(styles, s => s.Border.color) ?? GridColor;

            Rectangle cell = e.CellBounds;
            using (Brush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, cell);
            }

            // A merged block is drawn as one cell: each of its cells draws its part of the
            // block's text and only the block's outer border.
            CellRange range = GetMergedRange(row, col);
            Rectangle area = cell;
            for (int c = range.c1; c <= range.c2; c++)
            {
                int width = Columns[c].Visible ? Columns[c].Width : 0;
                area.X -= c < col ? width : 0;
                area.Width += c != col ? width : 0;
            }
            for (int r = range.r1; r <= range.r2; r++)
            {
                int height = base.Rows[r].Visible ? base.Rows[r].Height : 0;
                area.Y -= r < row ? height : 0;
                area.Height += r != row ? height : 0;
            }
            System.Drawing.Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(cell, System.Drawing.Drawing2D.CombineMode.Intersect);
            Image image = this[range.r1, range.c1] as Image;
            if (image != null)
            {
                e.Graphics.DrawImage(image, area.X + 1, area.Y + 1, image.Width, image.Height);
            }
            else
            {
                Rectangle textArea = Rectangle.FromLTRB(area.Left + margins.Left, area.Top + margins.Top, area.Right - margins.Right, area.Bottom - margins.Bottom);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPrefix
                    | (align == TextAlignEnum.CenterCenter ? TextFormatFlags.HorizontalCenter : align == TextAlignEnum.RightCenter ? TextFormatFlags.Right : TextFormatFlags.Left)
                    | (First(styles, s => s.wordWrap) ?? false ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(e.Graphics, GetText(range.r1, range.c1), font, textArea, fore, flags);
            }
            e.Graphics.Clip = clip;
            using (Pen pen = new Pen(border))
            {
                if (col == range.c2)
                {
                    e.Graphics.DrawLine(pen, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                }
                if (row == range.r2)
                {
                    e.Graphics.DrawLine(pen, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
                }
            }
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color empty = Styles.EmptyArea.backColor ?? SystemColors.AppWorkspace;
            if (BackgroundColor != empty)
            {
                BackgroundColor = empty;
            }
            base.OnPaint(e);
        }

        /// <summary>Fixed cells, locked rows and columns and button columns are not edited.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            Column column = Cols[e.ColumnIndex];
            if (!AllowEditing || e.RowIndex < Rows.Fixed || e.ColumnIndex < Cols.Fixed || !column.AllowEditing
                || column.CellButton || !Rows[e.RowIndex].AllowEditing)
            {
                e.Cancel = true;
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (!settingValue && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                OnCellChanged(e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>Text the user typed that the column's DataType can't take is refused, without a message.</summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            Type type = IsCurrentCellInEditMode && e.ColumnIndex >= 0 ? Cols[e.ColumnIndex].DataType : null;
            string text = e.FormattedValue as string;
            if (type != null && !string.IsNullOrEmpty(text))
            {
                try
                {
                    TypeDescriptor.GetConverter(type).ConvertFromString(text);
                }
                catch (Exception)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(false, e);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentCell != null)
            {
                SelChange?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            Invalidate();
            if (MouseButtons == MouseButtons.Left)
            {
                AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, e.Column.Index));
            }
        }

        /// <summary>
        /// A click on a fixed row sorts the rows below by that column, ascending and descending in
        /// turn, unless a BeforeSort handler cancels; a click on a button column's cell raises
        /// CellButtonClick.
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            Column column = Cols[e.ColumnIndex];
            if (e.RowIndex < Rows.Fixed)
            {
                if (AllowSorting != AllowSortingEnum.None && column.AllowSorting && Rows.Count > Rows.Fixed)
                {
                    SortColEventArgs args = new SortColEventArgs(e.ColumnIndex, column.Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending);
                    BeforeSort?.Invoke(this, args);
                    if (!args.Cancel)
                    {
                        Sort(args.Order, GetCellRange(Rows.Fixed, e.ColumnIndex, Rows.Count - 1, e.ColumnIndex));
                        column.Sort = args.Order;
                    }
                }
            }
            else if (column.CellButton)
            {
                CellButtonClick?.Invoke(this, new RowColEventArgs(e.RowIndex, e.ColumnIndex));
            }
        }
    }
}

// Replacement of the Excel interop Range (stubs/ExcelInterop): a rectangle of cells on a sheet,
// reading and changing the values, merges, borders, alignment and column widths kept there.
using System;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeKind
    {
        Cells,
        Rows,
        Columns
    }

    public class Range
    {
        private readonly _Worksheet sheet;
        private readonly Area area;
        private readonly RangeKind kind;

        internal Range(_Worksheet sheet, Area area, RangeKind kind)
        {
            this.sheet = sheet;
            this.area = area;
            this.kind = kind;
        }

        /// <summary>
        /// Item access, 1-based and relative to the range: on Cells the cell [row, column], on
        /// Columns the whole column given first, on Rows the whole row. Setting stores the value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return At(RowIndex, ColumnIndex); }
            set { At(RowIndex, ColumnIndex).set_Value(Type.Missing, value); }
        }

        public int Count
        {
            get
            {
                switch (kind)
                {
                    case RangeKind.Rows: return area.Row2 - area.Row1 + 1;
                    case RangeKind.Columns: return area.Column2 - area.Column1 + 1;
                    default: return (area.Row2 - area.Row1 + 1) * (area.Column2 - area.Column1 + 1);
                }
            }
        }

        public Range Rows
        {
            get { return new Range(sheet, area, RangeKind.Rows); }
        }

        public Range Columns
        {
            get { return new Range(sheet, area, RangeKind.Columns); }
        }

        /// <summary>
        /// The displayed text of the first cell; a cell inside a merged area shows the area's value.
        /// </summary>
        public object Text
        {
            get { return Convert.ToString(FirstValue(), CultureInfo.CurrentCulture) ?? string.Empty; }
        }

        public object get_Value(object RangeValueDataType)
        {
            return FirstValue();
        }

        /// <summary>
        /// Every cell of the range gets the value; DBNull is kept as an empty cell.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            if (value is Range)
            {
                value = ((Range)value).FirstValue();
            }
            ForEachCell((r, c) => sheet.Cell(r, c, true).Value = value is DBNull ? null : value);
        }

        public void ClearContents()
        {
            ForEachCell((r, c) =>
            {
                CellData cell = sheet.Cell(r, c, false);
                if (cell != null)
                {
                    cell.Value = null;
                }
            });
        }

        /// <summary>
        /// True when the first cell lies in a merged area. Setting true merges the range (replacing
        /// merges it overlaps); false removes the merges it overlaps.
        /// </summary>
        public bool MergeCells
        {
            get { return sheet.Merges.Any(m => m.Contains(area.Row1, area.Column1)); }
            set
            {
                sheet.Merges.RemoveAll(m => m.Overlaps(area));
                if (value)
                {
                    sheet.Merges.Add(area);
                }
            }
        }

        /// <summary>
        /// Any alignment value centres the cells; the project only sets centre.
        /// </summary>
        public object HorizontalAlignment
        {
            get { CellData cell = sheet.Cell(area.Row1, area.Column1, false); return cell != null && cell.Center ? (object)XlVAlign.xlVAlignCenter : null; }
            set { ForEachCell((r, c) => sheet.Cell(r, c, true).Center = value != null); }
        }

        /// <summary>
        /// Width of the range's columns in characters.
        /// </summary>
        public object ColumnWidth
        {
            get
            {
                double width;
                return sheet.ColumnWidths.TryGetValue(area.Column1, out width) ? (object)width : null;
            }
            set
            {
                for (int c = area.Column1; c <= area.Column2; c++)
                {
                    sheet.ColumnWidths[c] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Draws a border along the outer edges of the range.
        /// </summary>
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            ForEachCell((r, c) =>
            {
                CellData cell = sheet.Cell(r, c, true);
                cell.Top |= r == area.Row1;
                cell.Bottom |= r == area.Row2;
                cell.Left |= c == area.Column1;
                cell.Right |= c == area.Column2;
            });
            return true;
        }

        private Range At(object rowIndex, object columnIndex)
        {
            int first = Convert.ToInt32(rowIndex, CultureInfo.InvariantCulture);
            switch (kind)
            {
                case RangeKind.Columns:
                    int column = area.Column1 + first - 1;
                    return new Range(sheet, new Area(area.Row1, column, area.Row2, column), RangeKind.Cells);
                case RangeKind.Rows:
                    int row = area.Row1 + first - 1;
                    return new Range(sheet, new Area(row, area.Column1, row, area.Column2), RangeKind.Cells);
                default:
                    int r = area.Row1 + first - 1;
                    int c = area.Column1 + Convert.ToInt32(columnIndex, CultureInfo.InvariantCulture) - 1;
                    return new Range(sheet, new Area(r, c, r, c), RangeKind.Cells);
            }
        }

        private object FirstValue()
        {
            int row = area.Row1, column = area.Column1;
            foreach (Area merge in sheet.Merges)
            {
                if (merge.Contains(row, column))
                {
                    row = merge.Row1;
                    column = merge.Column1;
                    break;
                }
            }
            CellData cell = sheet.Cell(row, column, false);
            return cell == null ? null : cell.Value;
        }

        private void ForEachCell(Action<int, int> action)
        {
            for (int r = area.Row1; r <= area.Row2; r++)
            {
                for (int c = area.Column1; c <= area.Column2; c++)
                {
                    action(r, c);
                }
            }
        }
    }
}

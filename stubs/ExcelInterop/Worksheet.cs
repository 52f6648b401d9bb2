// Replacement of the Excel interop worksheet (stubs/ExcelInterop): the cells, merged areas and
// column widths of one sheet, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        internal readonly Dictionary<(int Row, int Column), CellData> CellMap = new Dictionary<(int Row, int Column), CellData>();
        internal readonly List<Area> Merges = new List<Area>();
        internal readonly SortedDictionary<int, double> ColumnWidths = new SortedDictionary<int, double>();

        internal _Worksheet(Workbook book, string name)
        {
            Book = book;
            Name = name;
        }

        internal Workbook Book { get; private set; }

        public string Name { get; set; }

        public Range Cells
        {
            get { return new Range(this, new Area(1, 1, MaxRows, MaxColumns), RangeKind.Cells); }
        }

        public Range Columns
        {
            get { return new Range(this, new Area(1, 1, MaxRows, MaxColumns), RangeKind.Columns); }
        }

        public Range Rows
        {
            get { return new Range(this, new Area(1, 1, MaxRows, MaxColumns), RangeKind.Rows); }
        }

        /// <summary>
        /// The rectangle from the first to the last cell that holds a value, or A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                var used = CellMap.Where(c => c.Value.Value != null).Select(c => c.Key).ToList();
                if (used.Count == 0)
                {
                    return new Range(this, new Area(1, 1, 1, 1), RangeKind.Cells);
                }
                return new Range(this, new Area(used.Min(k => k.Row), used.Min(k => k.Column), used.Max(k => k.Row), used.Max(k => k.Column)), RangeKind.Cells);
            }
        }

        /// <summary>
        /// The range between two cell addresses such as "A1" and "C3"; a missing second address
        /// gives the first cell alone.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Area first = Area.Parse(Cell1.ToString());
            Area second = Cell2 is string ? Area.Parse((string)Cell2) : first;
            return new Range(this, Area.Span(first, second), RangeKind.Cells);
        }

        /// <summary>
        /// Saves the whole workbook as an XML spreadsheet under the given name; the further Excel
        /// options are not used.
        /// </summary>
        public void SaveAs(string Filename, params object[] options)
        {
            Book.Save(Filename);
        }

        internal CellData Cell(int row, int column, bool create)
        {
            CellData cell;
            if (!CellMap.TryGetValue((row, column), out cell) && create)
            {
                cell = new CellData();
                CellMap[(row, column)] = cell;
            }
            return cell;
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, string name)
            : base(book, name)
        {
        }
    }

    /// <summary>
    /// One cell: its value, the edges that carry a border and whether it is centred.
    /// </summary>
    internal class CellData
    {
        public object Value;
        public bool Top, Bottom, Left, Right, Center;

        public string StyleKey
        {
            get
            {
                return (Top ? "T" : "") + (Bottom ? "B" : "") + (Left ? "L" : "") + (Right ? "R" : "") + (Center ? "C" : "");
            }
        }
    }

    /// <summary>
    /// A rectangle of cells, 1-based and inclusive.
    /// </summary>
    internal struct Area
    {
        public readonly int Row1, Column1, Row2, Column2;

        public Area(int row1, int column1, int row2, int column2)
        {
            Row1 = row1;
            Column1 = column1;
            Row2 = row2;
            Column2 = column2;
        }

        public bool Contains(int row, int column)
        {
            return row >= Row1 && row <= Row2 && column >= Column1 && column <= Column2;
        }

        public bool Overlaps(Area other)
        {
            return other.Row1 <= Row2 && other.Row2 >= Row1 && other.Column1 <= Column2 && other.Column2 >= Column1;
        }

        public static Area Span(Area a, Area b)
        {
            return new Area(Math.Min(a.Row1, b.Row1), Math.Min(a.Column1, b.Column1), Math.Max(a.Row2, b.Row2), Math.Max(a.Column2, b.Column2));
        }

        /// <summary>
        /// "B3" gives row 3, column 2; "AB10" gives row 10, column 28.
        /// </summary>
        public static Area Parse(string address)
        {
            int column = 0;
            int i = 0;
            string text = address.Replace("$", "").Trim().ToUpperInvariant();
            while (i < text.Length && char.IsLetter(text[i]))
            {
                column = column * 26 + (text[i] - 'A' + 1);
                i++;
            }
            int row;
            if (column == 0 || !int.TryParse(text.Substring(i), out row) || row <= 0)
            {
                throw new ArgumentException("Invalid cell address: " + address);
            }
            return new Area(row, column, row, column);
        }
    }
}

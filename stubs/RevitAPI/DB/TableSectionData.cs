// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The cells of one section of a table, row by row.</summary>
    public class TableSectionData
    {
        private readonly List<List<string>> rows = new List<List<string>>();
        private readonly List<double> columnWidths = new List<double>();

        internal TableSectionData()
        {
        }

        internal TableSectionData(IEnumerable<string[]> texts)
        {
            foreach (string[] row in texts) { rows.Add(row.ToList()); }
            int columns = rows.Count == 0 ? 0 : rows.Max(r => r.Count);
            for (int i = 0; i < columns; i++) { columnWidths.Add(1); }
        }

        public int NumberOfRows { get { return rows.Count; } }
        public int NumberOfColumns { get { return columnWidths.Count; } }

        /// <summary>A new empty column at the index, as wide as the column it takes the place of (1 for the first).</summary>
        public void InsertColumn(int index, bool copyStyle)
        {
            columnWidths.Insert(index, index < columnWidths.Count ? columnWidths[index] : 1);
            foreach (List<string> row in rows) { row.Insert(index, string.Empty); }
        }

        public void InsertRow(int index)
        {
            rows.Insert(index, Enumerable.Repeat(string.Empty, NumberOfColumns).ToList());
        }

        public void SetColumnWidth(int index, double width) { columnWidths[index] = width; }

        public double GetColumnWidth(int index) { return columnWidths[index]; }

        public void SetCellText(int row, int column, string text) { rows[row][column] = text; }

        public string GetCellText(int row, int column) { return rows[row][column]; }

        private readonly Dictionary<KeyValuePair<int, int>, TableCellStyle> cellStyles = new Dictionary<KeyValuePair<int, int>, TableCellStyle>();

        public void SetCellStyle(int row, int column, TableCellStyle style) { cellStyles[new KeyValuePair<int, int>(row, column)] = style; }
    }
}

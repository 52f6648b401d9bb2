// Replacement of the Excel interop Workbook (stubs/ExcelInterop): its sheets, saved to and read
// from an XML spreadsheet file (SpreadsheetML) holding values, merged areas, column widths,
// borders and centring.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Column widths are kept in characters and written in points, 7 points a character.
        /// </summary>
        private const double PointsPerCharacter = 7.0;

        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Workbook()
        {
            sheets.Add(new Worksheet(this, "Sheet1"));
        }

        public object ActiveSheet
        {
            get { return sheets[0]; }
        }

        internal void Save(string fileName)
        {
            var styles = new Dictionary<string, string>();
            var workbook = new XElement(Ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", Ss.NamespaceName));
            var styleList = new XElement(Ss + "Styles");
            workbook.Add(styleList);
            foreach (Worksheet sheet in sheets)
            {
                var table = new XElement(Ss + "Table");
                foreach (var width in sheet.ColumnWidths)
                {
                    table.Add(new XElement(Ss + "Column", new XAttribute(Ss + "Index", width.Key),
                        new XAttribute(Ss + "Width", (width.Value * PointsPerCharacter).ToString(CultureInfo.InvariantCulture))));
                }
                foreach (var row in sheet.CellMap.GroupBy(c => c.Key.Row).OrderBy(g => g.Key))
                {
                    var rowElement = new XElement(Ss + "Row", new XAttribute(Ss + "Index", row.Key));
                    foreach (var cell in row.OrderBy(c => c.Key.Column))
                    {
                        int r = cell.Key.Row, c = cell.Key.Column;
                        // Cells covered by a merged area are written once, by the area's first cell.
                        if (sheet.Merges.Any(m => m.Contains(r, c) && (m.Row1 != r || m.Column1 != c)))
                        {
                            continue;
                        }
                        var cellElement = new XElement(Ss + "Cell", new XAttribute(Ss + "Index", c));
                        foreach (Area merge in sheet.Merges.Where(m => m.Row1 == r && m.Column1 == c))
                        {
                            cellElement.Add(new XAttribute(Ss + "MergeAcross", merge.Column2 - merge.Column1),
                                new XAttribute(Ss + "MergeDown", merge.Row2 - merge.Row1));
                        }
                        string key = cell.Value.StyleKey;
                        if (key.Length > 0)
                        {
                            cellElement.Add(new XAttribute(Ss + "StyleID", StyleId(styles, styleList, key)));
                        }
                        if (cell.Value.Value != null)
                        {
                            cellElement.Add(DataElement(cell.Value.Value));
                        }
                        rowElement.Add(cellElement);
                    }
                    table.Add(rowElement);
                }
                workbook.Add(new XElement(Ss + "Worksheet", new XAttribute(Ss + "Name", sheet.Name ?? string.Empty), table));
            }
            new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), workbook).Save(fileName);
        }

        internal static Workbook Load(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            if (root == null || root.Name != Ss + "Workbook")
            {
                throw new FormatException("Not an XML spreadsheet: " + fileName);
            }
            var book = new Workbook();
            book.sheets.Clear();
            foreach (XElement sheetElement in root.Elements(Ss + "Worksheet"))
            {
                var sheet = new Worksheet(book, (string)sheetElement.Attribute(Ss + "Name"));
                int row = 0;
                foreach (XElement rowElement in sheetElement.Elements(Ss + "Table").Elements(Ss + "Row"))
                {
                    row = (int?)rowElement.Attribute(Ss + "Index") ?? row + 1;
                    int column = 0;
                    foreach (XElement cellElement in rowElement.Elements(Ss + "Cell"))
                    {
                        column = (int?)cellElement.Attribute(Ss + "Index") ?? column + 1;
                        int across = (int?)cellElement.Attribute(Ss + "MergeAcross") ?? 0;
                        int down = (int?)cellElement.Attribute(Ss + "MergeDown") ?? 0;
                        if (across > 0 || down > 0)
                        {
                            sheet.Merges.Add(new Area(row, column, row + down, column + across));
                        }
                        XElement data = cellElement.Element(Ss + "Data");
                        if (data != null)
                        {
                            sheet.Cell(row, column, true).Value = DataValue(data);
                        }
                        column += across;
                    }
                }
                book.sheets.Add(sheet);
            }
            if (book.sheets.Count == 0)
            {
                book.sheets.Add(new Worksheet(book, "Sheet1"));
            }
            return book;
        }

        private static string StyleId(Dictionary<string, string> styles, XElement styleList, string key)
        {
            string id;
            if (!styles.TryGetValue(key, out id))
            {
                id = "s" + (styles.Count + 1);
                styles[key] = id;
                var style = new XElement(Ss + "Style", new XAttribute(Ss + "ID", id));
                if (key.Contains("C"))
                {
                    style.Add(new XElement(Ss + "Alignment", new XAttribute(Ss + "Horizontal", "Center")));
                }
                var borders = new XElement(Ss + "Borders");
                foreach (var edge in new[] { "T:Top", "B:Bottom", "L:Left", "R:Right" })
                {
                    if (key.Contains(edge.Substring(0, 1)))
                    {
                        borders.Add(new XElement(Ss + "Border", new XAttribute(Ss + "Position", edge.Substring(2)),
                            new XAttribute(Ss + "LineStyle", "Continuous"), new XAttribute(Ss + "Weight", 1)));
                    }
                }
                if (borders.HasElements)
                {
                    style.Add(borders);
                }
                styleList.Add(style);
            }
            return id;
        }

        private static XElement DataElement(object value)
        {
            string type = "String";
            string text;
            if (value is bool)
            {
                type = "Boolean";
                text = (bool)value ? "1" : "0";
            }
            else if (value is DateTime)
            {
                type = "DateTime";
                text = ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                type = "Number";
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return new XElement(Ss + "Data", new XAttribute(Ss + "Type", type), text);
        }

        private static object DataValue(XElement data)
        {
            string text = data.Value;
            switch ((string)data.Attribute(Ss + "Type"))
            {
                case "Number": return double.Parse(text, CultureInfo.InvariantCulture);
                case "Boolean": return text == "1";
                case "DateTime": return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }
    }
}

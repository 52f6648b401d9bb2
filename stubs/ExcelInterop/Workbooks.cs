// Replacement of the Excel interop Workbooks collection (stubs/ExcelInterop).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        internal Workbook Active { get; private set; }

        public int Count
        {
            get { return books.Count; }
        }

        /// <summary>
        /// A new workbook with one empty sheet; the template argument is not used.
        /// </summary>
        public Workbook Add(object Template)
        {
            return Keep(new Workbook());
        }

        /// <summary>
        /// Reads a workbook written by Worksheet.SaveAs; the further Excel options are not used.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            return Keep(Workbook.Load(Filename));
        }

        public void Close()
        {
            books.Clear();
            Active = null;
        }

        private Workbook Keep(Workbook book)
        {
            books.Add(book);
            Active = book;
            return book;
        }
    }
}

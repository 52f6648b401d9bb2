// Replacement of the Excel interop Application (stubs/ExcelInterop): holds the open workbooks in
// memory; nothing is shown, Visible and DisplayAlerts are only kept.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// The active sheet of the workbook added or opened last, or null when none is open.
        /// </summary>
        public object ActiveSheet
        {
            get { return Workbooks.Active == null ? null : Workbooks.Active.ActiveSheet; }
        }

        public void Quit()
        {
            Workbooks.Close();
        }
    }

    public class ApplicationClass : Application
    {
    }
}

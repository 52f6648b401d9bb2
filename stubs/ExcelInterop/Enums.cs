// Replacement of the Excel interop enumerations the project uses (stubs/ExcelInterop).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlBorderWeight
    {
        xlThin
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic
    }

    public enum XlVAlign
    {
        xlVAlignCenter
    }
}

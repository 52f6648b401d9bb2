// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB
{
    /// <summary>The look of a table cell: alignment, and which settings override the table's.</summary>
    public class TableCellStyle
    {
        private TableCellStyleOverrideOptions overrideOptions = new TableCellStyleOverrideOptions();

        public VerticalAlignmentStyle FontVerticalAlignment { get; set; }
        public HorizontalAlignmentStyle FontHorizontalAlignment { get; set; }

        public TableCellStyleOverrideOptions GetCellStyleOverrideOptions() { return overrideOptions; }

        public void SetCellStyleOverrideOptions(TableCellStyleOverrideOptions options) { overrideOptions = options; }
    }
}

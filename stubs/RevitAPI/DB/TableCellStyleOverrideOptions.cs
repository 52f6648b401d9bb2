// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB
{
    /// <summary>Which settings of a cell style override the table's.</summary>
    public class TableCellStyleOverrideOptions
    {
        public bool HorizontalAlignment { get; set; }
        public bool VerticalAlignment { get; set; }

        public void SetAllOverrides(bool overrideAll)
        {
            HorizontalAlignment = overrideAll;
            VerticalAlignment = overrideAll;
        }
    }
}

// Small working replacement of the commercial grid, written from the project's callers: the
// option values that the forms set on the grid and read from its events.
namespace C1.Win.C1FlexGrid
{
    /// <summary>Which cells join equal neighbours into one cell (see C1FlexGrid.GetMergedRange).</summary>
    public enum AllowMergingEnum
    {
        None,
        /// <summary>Equal neighbouring cells of rows and columns that allow merging join.</summary>
        Spill,
        /// <summary>As Spill, for the fixed (header) cells only.</summary>
        FixedOnly,
        /// <summary>Same as FixedOnly ("merging is limited to the fixed header row").</summary>
        Fixed = FixedOnly,
        /// <summary>Cells join down a column only where the column to their left joins too.</summary>
        RestrictCols,
        /// <summary>Cells join along a row only where the row above joins too.</summary>
        RestrictRows,
        Nodes
    }

    public enum AllowSortingEnum { None, SingleColumn }

    public enum SortFlags { None, Ascending, Descending }

    [System.Flags]
    public enum FileFlags
    {
        None = 0,
        /// <summary>The fixed (header) rows and columns are saved with the data.</summary>
        IncludeFixedCells = 1,
        IncludeFixed = IncludeFixedCells
    }

    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }

    /// <summary>Style of a cell border; kept on the style, the grid draws single lines.</summary>
    public enum BorderStyleEnum { Flat }

    public enum AllowResizingEnum { Both, None }

    // Options that are kept on the grid but change nothing here: the fixed rows and columns are
    // always frozen, columns are never dragged, the selection always shows, and there is one look.
    [System.Flags]
    public enum AllowFreezingEnum { Columns = 1, Rows = 2, Both = 3 }

    public enum AllowDraggingEnum { None }

    public enum SelectionModeEnum { Default }

    public enum HighLightEnum { Always }

    public enum VisualStyle { Office2007Blue }
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    /// <summary>Border around the whole grid control: Light3D is a thin line, the others sunken.</summary>
    public enum BorderStyleEnum { Fixed3D, Light3D, Inset }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The kind of a view.</summary>
    public enum ViewType
    {
        Undefined,
        FloorPlan,
        CeilingPlan,
        Elevation,
        ThreeD,
        Schedule,
        DrawingSheet,
        DraftingView,
        Legend,
        EngineeringPlan,
        AreaPlan,
        Section,
        Detail,
        CostReport,
        LoadsReport,
        PresureLossReport,
        ColumnSchedule,
        PanelSchedule,
        Walkthrough,
        Rendering,
        Internal,
    }
}

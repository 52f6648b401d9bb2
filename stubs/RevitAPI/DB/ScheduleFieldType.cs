// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Where a schedule field takes its value from.</summary>
    public enum ScheduleFieldType
    {
        Instance,
        ElementType,
        Count,
        ViewBased,
        Room,
        FromRoom,
        ToRoom,
        ProjectInfo,
        Material,
        MaterialQuantity,
        RevitLinkInstance,
        RevitLinkType,
        StructuralMaterial,
        Space,
        Analytical,
        Formula,
        Percentage,
    }
}

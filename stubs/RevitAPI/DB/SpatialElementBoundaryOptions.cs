// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How boundaries are reported (the stand-in reports the location lines).</summary>
    public class SpatialElementBoundaryOptions
    {
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The marker in a plan from which elevation views look.</summary>
    public class ElevationMarker : Element
    {
    }
}

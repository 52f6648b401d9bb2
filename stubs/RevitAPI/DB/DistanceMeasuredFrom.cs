// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Where a wall sweep's distance is measured from.</summary>
    public enum DistanceMeasuredFrom
    {
        Base,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>Where a railing sits on the stairs.</summary>
    public enum RailingPlacementPosition
    {
        Treads,
        Stringer,
    }
}

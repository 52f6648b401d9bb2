// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The kind of a wall type.</summary>
    public enum WallKind
    {
        Unknown,
        Basic,
        Curtain,
        Stacked,
    }
}

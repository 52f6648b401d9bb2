// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The kind of one piece of a line pattern.</summary>
    public enum LinePatternSegmentType
    {
        Dash,
        Space,
        Dot,
    }
}

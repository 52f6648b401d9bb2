// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The group a parameter is shown under; the project passes its own numbers.</summary>
    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_GEOMETRY = -5000101,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The element holding the project's own data; every document has one.</summary>
    public class ProjectInfo : Element
    {
    }
}

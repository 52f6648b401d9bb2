// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An element that can host others (walls, floors, roofs).</summary>
    public class HostObject : Element
    {
    }
}

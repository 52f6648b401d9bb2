// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How a view draws its model.</summary>
    public enum DisplayStyle
    {
        Wireframe,
        Realistic,
    }
}

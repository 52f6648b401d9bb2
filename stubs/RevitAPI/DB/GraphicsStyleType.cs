// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Whether a style draws lines seen in projection or cut.</summary>
    public enum GraphicsStyleType
    {
        Projection,
        Cut,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI.Selection
{
    /// <summary>What a pick asks for: a whole element, a point on one, an edge or a face.</summary>
    public enum ObjectType
    {
        Nothing,
        Element,
        PointOnElement,
        Edge,
        Face,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI.Selection
{
    /// <summary>How a picked box is drawn.</summary>
    public enum PickBoxStyle
    {
        Crossing,
        Directional,
    }
}

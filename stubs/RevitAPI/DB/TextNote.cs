// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Text placed in a view.</summary>
    public class TextNote : Element
    {
        public string Text { get; set; }
        public XYZ Coord { get; internal set; }
    }
}

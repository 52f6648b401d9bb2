// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An element that shows text (a text note).</summary>
    public class TextElement : Element
    {
        public string Text { get; set; }
    }
}

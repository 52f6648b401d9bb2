// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A type of lines with text (e.g. the head style of a section view type), its settings as parameters.</summary>
    public class LineAndTextAttrSymbol : ElementType
    {
    }
}

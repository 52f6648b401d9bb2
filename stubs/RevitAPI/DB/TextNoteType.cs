// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a text note: font, size and width factor as its parameters.</summary>
    public class TextNoteType : ElementType
    {
    }
}

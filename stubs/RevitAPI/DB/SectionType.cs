// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A part of a table: the title and header rows above, the body of headings and rows.</summary>
    public enum SectionType
    {
        None = -1,
        Header,
        Body,
        Summary,
        Footer,
    }
}

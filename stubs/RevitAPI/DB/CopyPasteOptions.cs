// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Options of a copy between views (the stand-in has none to set).</summary>
    public class CopyPasteOptions
    {
    }
}

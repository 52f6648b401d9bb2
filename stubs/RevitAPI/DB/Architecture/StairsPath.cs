// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>The walk path annotation of a stairs element.</summary>
    public class StairsPath : Element
    {
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>A hook a bar may end in; known by its name.</summary>
    public class RebarHookType : ElementType
    {
    }
}

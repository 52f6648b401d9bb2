// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A handrail of a railing.</summary>
    public class HandRail : Element
    {
    }
}

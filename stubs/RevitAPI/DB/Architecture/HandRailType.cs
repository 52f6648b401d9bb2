// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A type of handrail, named by a railing type.</summary>
    public class HandRailType : ElementType
    {
    }
}

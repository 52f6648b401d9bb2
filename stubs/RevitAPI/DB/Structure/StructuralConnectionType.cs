// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB.Structure
{
    /// <summary>A type of structural connection (how members meet: moment frame, pinned...).</summary>
    public class StructuralConnectionType : ElementType
    {
    }
}

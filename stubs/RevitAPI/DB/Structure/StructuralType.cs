// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB.Structure
{
    /// <summary>The structural role of a family instance.</summary>
    public enum StructuralType
    {
        NonStructural,
        Beam,
        Brace,
        Column,
        Footing,
        UnknownFraming,
    }
}

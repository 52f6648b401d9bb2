// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>Who may read or write a schema's entities.</summary>
    public enum AccessLevel
    {
        Public,
    }
}

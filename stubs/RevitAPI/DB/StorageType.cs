// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How a parameter keeps its value.</summary>
    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId,
    }
}

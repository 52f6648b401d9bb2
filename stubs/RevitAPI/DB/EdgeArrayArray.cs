// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The edge loops of a face, outer loop first.</summary>
    public class EdgeArrayArray : ItemArray<EdgeArray>
    {
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A set of views.</summary>
    public class ViewSet : ItemArray<View>
    {
    }
}

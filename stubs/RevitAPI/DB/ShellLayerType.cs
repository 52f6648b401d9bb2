// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The side of a compound structure's shell layers.</summary>
    public enum ShellLayerType
    {
        Exterior,
        Interior,
    }
}

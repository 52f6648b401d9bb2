// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The face of a wall a sweep runs along.</summary>
    public enum WallSide
    {
        Exterior,
        Interior,
    }
}

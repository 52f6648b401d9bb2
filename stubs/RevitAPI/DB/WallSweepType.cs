// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>What a wall sweep is: a profile swept along the wall.</summary>
    public enum WallSweepType
    {
        Sweep,
    }
}

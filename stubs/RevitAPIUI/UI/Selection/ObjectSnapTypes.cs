// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The snaps a point pick may use.</summary>
    [System.Flags]
    public enum ObjectSnapTypes
    {
        None = 0,
        Endpoints = 1,
        Midpoints = 2,
        Nearest = 4,
        WorkPlaneGrid = 8,
        Intersections = 16,
        Centers = 32,
        Perpendicular = 64,
        Tangents = 128,
        Quadrants = 256,
        Points = 512,
    }
}

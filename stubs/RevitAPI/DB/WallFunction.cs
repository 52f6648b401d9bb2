// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The function of a wall type (its FUNCTION_PARAM value).</summary>
    public enum WallFunction
    {
        Interior = 0,
        Exterior = 1,
    }
}

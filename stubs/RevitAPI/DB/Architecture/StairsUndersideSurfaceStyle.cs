// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>The underside of a monolithic run: following the steps, or one smooth slope.</summary>
    public enum StairsUndersideSurfaceStyle
    {
        Stepped,
        Smooth,
    }
}

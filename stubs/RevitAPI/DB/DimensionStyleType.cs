// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>What a dimension type measures.</summary>
    public enum DimensionStyleType
    {
        Linear,
        Angular,
        Radial,
        ArcLength,
        SpotElevation,
        SpotCoordinate,
        LinearFixed,
        Diameter,
    }
}

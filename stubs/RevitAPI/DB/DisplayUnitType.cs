// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A unit values are shown in.</summary>
    public enum DisplayUnitType
    {
        DUT_CUSTOM,
        DUT_MILLIMETERS,
        DUT_METERS,
        DUT_SQUARE_METERS,
        DUT_CUBIC_METERS,
        DUT_CANDELAS_PER_SQUARE_METER = 80,
    }
}

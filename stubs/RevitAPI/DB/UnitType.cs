// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The kind of quantity a value is.</summary>
    public enum UnitType
    {
        UT_Undefined,
        UT_Custom,
        UT_Length,
        UT_Area,
        UT_Volume,
    }
}

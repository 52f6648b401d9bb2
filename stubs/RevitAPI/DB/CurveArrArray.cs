// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An array of curve arrays (the loops of a profile).</summary>
    public class CurveArrArray : ItemArray<CurveArray>
    {
    }
}

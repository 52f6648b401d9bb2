// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A roof made from a footprint.</summary>
    public class FootPrintRoof : RoofBase
    {
        internal CurveArray Footprint { get; set; }
    }
}

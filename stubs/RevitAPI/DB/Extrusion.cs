// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A solid (or void) extruded from profile loops on a sketch plane.</summary>
    public class Extrusion : Element
    {
        internal Extrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end)
        {
            IsSolid = isSolid;
            Sketch = profile;
            SketchPlane = sketchPlane;
            EndOffset = end;
        }

        public bool IsSolid { get; private set; }
        public CurveArrArray Sketch { get; private set; }
        public SketchPlane SketchPlane { get; private set; }
        public double StartOffset { get { return 0; } }
        public double EndOffset { get; private set; }
    }
}

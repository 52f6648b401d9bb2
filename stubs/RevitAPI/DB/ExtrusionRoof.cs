// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A roof made by extruding a profile drawn on a reference plane.</summary>
    public class ExtrusionRoof : RoofBase
    {
        internal CurveArray Profile { get; set; }

        /// <summary>The plane the profile is drawn on.</summary>
        public ReferencePlane ReferencePlane { get; internal set; }

        /// <summary>The profile as model curves.</summary>
        public ModelCurveArray GetProfile()
        {
            var curves = new ModelCurveArray();
            foreach (Curve curve in Profile)
            {
                ModelCurve line = curve is Line ? new ModelLine() : new ModelCurve();
                line.GeometryCurve = curve;
                curves.Append(line);
            }
            return curves;
        }
    }
}

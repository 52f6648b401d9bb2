// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A location by a curve (walls, beams, grids ...).</summary>
    public class LocationCurve : Location
    {
        private Curve curve;

        public LocationCurve(Curve curve)
        {
            this.curve = curve;
        }

        public Curve Curve
        {
            get { return curve; }
            set
            {
                Curve old = curve;
                Record(() => curve = old);
                curve = value;
            }
        }

        public override bool Move(XYZ translation)
        {
            Curve = curve.CreateTransformed(Transform.CreateTranslation(translation));
            return true;
        }

        public override bool Rotate(Line axis, double angle)
        {
            Curve = curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
            return true;
        }

        internal override Location Copy(Element owner)
        {
            return new LocationCurve(curve) { Owner = owner };
        }
    }
}

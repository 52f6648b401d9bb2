// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A location by one point and a rotation (radians about Z).</summary>
    public class LocationPoint : Location
    {
        private XYZ point;
        private double rotation;

        public LocationPoint(XYZ point, double rotation)
        {
            this.point = point;
            this.rotation = rotation;
        }

        public LocationPoint(XYZ point) : this(point, 0)
        {
        }

        public XYZ Point
        {
            get { return point; }
            set
            {
                XYZ old = point;
                Record(() => point = old);
                point = value;
            }
        }

        public double Rotation { get { return rotation; } }

        public override bool Move(XYZ translation)
        {
            Point = point + translation;
            return true;
        }

        /// <summary>Turns the point around the axis; a turn about a vertical axis adds to the rotation.</summary>
        public override bool Rotate(Line axis, double angle)
        {
            double old = rotation;
            Record(() => rotation = old);
            if (axis.Direction.CrossProduct(XYZ.BasisZ).GetLength() < 1e-9) { rotation += axis.Direction.Z > 0 ? angle : -angle; }
            Point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(point);
            return true;
        }

        internal override Location Copy(Element owner)
        {
            return new LocationPoint(point, rotation) { Owner = owner };
        }
    }
}

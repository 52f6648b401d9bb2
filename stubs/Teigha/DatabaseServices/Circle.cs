// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a full circle in the XY plane; it starts and ends at its
// point on the X axis side.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class Circle : Curve
    {
        internal Circle(Point3d center, double radius)
        {
            Center = center;
            Radius = radius;
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbCircle"; } }

        public Point3d Center { get; private set; }

        public double Radius { get; private set; }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }

        public override Point3d StartPoint { get { return Arc.PointAt(Center, Radius, 0); } }

        public override Point3d EndPoint { get { return StartPoint; } }

        public override bool Closed { get { return true; } }

        public override bool IsPeriodic { get { return true; } }

        public override double Area { get { return Math.PI * Radius * Radius; } }

        public override Extents3d GeometricExtents
        {
            get
            {
                return new Extents3d(new Point3d(Center.X - Radius, Center.Y - Radius, Center.Z),
                    new Point3d(Center.X + Radius, Center.Y + Radius, Center.Z));
            }
        }
    }
}

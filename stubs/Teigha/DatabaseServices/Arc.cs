// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a circular arc, counter-clockwise from StartAngle to
// EndAngle (radians from the X axis) about Center, in the XY plane.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class Arc : Curve
    {
        internal Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbArc"; } }

        public Point3d Center { get; private set; }

        public double Radius { get; private set; }

        public double StartAngle { get; private set; }

        public double EndAngle { get; private set; }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }

        public override Point3d StartPoint { get { return PointAt(Center, Radius, StartAngle); } }

        public override Point3d EndPoint { get { return PointAt(Center, Radius, EndAngle); } }

        public override Extents3d GeometricExtents
        {
            get { return Extents3d.Of(Points(Center, Radius, StartAngle, EndAngle)); }
        }

        internal static Point3d PointAt(Point3d center, double radius, double angle)
        {
            return new Point3d(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle), center.Z);
        }

        /// <summary>The end points of the arc and its points at the quarter turns it passes.</summary>
        internal static IEnumerable<Point3d> Points(Point3d center, double radius, double start, double end)
        {
            double sweep = end - start;
            while (sweep <= 0) sweep += 2 * Math.PI;
            yield return PointAt(center, radius, start);
            yield return PointAt(center, radius, start + sweep);
            for (int quarter = 0; quarter < 4; quarter++)
            {
                double angle = quarter * Math.PI / 2;
                double from = angle - start;
                while (from < 0) from += 2 * Math.PI;
                if (from <= sweep) yield return PointAt(center, radius, angle);
            }
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A circular arc: the points Center + Radius (cos t XDirection + sin t YDirection) for t in
    /// [start, end] radians, counterclockwise around Normal. An unbound arc is the full circle.
    /// </summary>
    public class Arc : Curve
    {
        private Arc(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            Center = center;
            Radius = radius;
            XDirection = xAxis.Normalize();
            YDirection = yAxis.Normalize();
            start = startAngle;
            end = endAngle;
            IsBound = true;
        }

        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
        public XYZ XDirection { get; private set; }
        public XYZ YDirection { get; private set; }
        public XYZ Normal { get { return XDirection.CrossProduct(YDirection).Normalize(); } }

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            return new Arc(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle)
        {
            return new Arc(plane.Origin, radius, startAngle, endAngle, plane.XVec, plane.YVec);
        }

        /// <summary>The arc from end0 to end1 through pointOnArc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            XYZ ab = end1 - end0, ac = pointOnArc - end0, u = ab.CrossProduct(ac);
            if (u.GetLength() < Tolerance) { throw new ArgumentException("The three points lie on one line."); }
            XYZ center = end0 + (u.CrossProduct(ab) * ac.DotProduct(ac) + ac.CrossProduct(u) * ab.DotProduct(ab)) / (2 * u.DotProduct(u));
            double radius = center.DistanceTo(end0);
            XYZ x = (end0 - center).Normalize();
            XYZ normal = u.Normalize();
            XYZ y = normal.CrossProduct(x);
            if (AngleOf(pointOnArc - center, x, y) > AngleOf(end1 - center, x, y)) { y = -y; }
            return new Arc(center, radius, 0, AngleOf(end1 - center, x, y), x, y);
        }

        private static double AngleOf(XYZ v, XYZ x, XYZ y)
        {
            double angle = Math.Atan2(v.DotProduct(y), v.DotProduct(x));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        public override double Length { get { return Radius * (end - start); } }

        internal override XYZ PointAt(double parameter)
        {
            return Center + (XDirection * Math.Cos(parameter) + YDirection * Math.Sin(parameter)) * Radius;
        }

        internal override double NearestParameter(XYZ point)
        {
            double angle = AngleOf(point - Center, XDirection, YDirection);
            while (angle < start) { angle += 2 * Math.PI; }
            while (angle >= start + 2 * Math.PI) { angle -= 2 * Math.PI; }
            return angle;
        }

        internal override double ClampParameter(double t, XYZ point)
        {
            if (!IsBound || t <= end) { return t; }
            return PointAt(start).DistanceTo(point) <= PointAt(end).DistanceTo(point) ? start : end;
        }

        public override void MakeUnbound()
        {
            IsBound = false;
            start = 0;
            end = 2 * Math.PI;
        }

        public override Curve CreateTransformed(Transform transform)
        {
            return new Arc(transform.OfPoint(Center), Radius, start, end, transform.OfVector(XDirection), transform.OfVector(YDirection)) { IsBound = IsBound };
        }

        public override IList<XYZ> Tessellate()
        {
            int segments = Math.Max(2, (int)Math.Ceiling((end - start) / (Math.PI / 18)));
            var points = new List<XYZ>();
            for (int i = 0; i <= segments; i++) { points.Add(PointAt(start + (end - start) * i / segments)); }
            return points;
        }

        internal override bool SharesCarrierWith(Curve curve)
        {
            var arc = curve as Arc;
            return arc != null && arc.Center.DistanceTo(Center) < Tolerance && Math.Abs(arc.Radius - Radius) < Tolerance
                && Normal.CrossProduct(arc.Normal).GetLength() < 1e-9;
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A straight line: Origin plus a unit Direction; a bound line runs from Origin (parameter 0) over its length.</summary>
    public class Line : Curve
    {
        private Line(XYZ origin, XYZ direction)
        {
            Origin = origin;
            Direction = direction.Normalize();
        }

        public XYZ Origin { get; private set; }
        public XYZ Direction { get; private set; }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            double length = endpoint1.DistanceTo(endpoint2);
            if (length < Tolerance) { throw new ArgumentException("The end points are too close to make a line."); }
            return new Line(endpoint1, endpoint2 - endpoint1) { IsBound = true, start = 0, end = length };
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction)
        {
            return new Line(origin, direction);
        }

        public override double Length { get { return IsBound ? end - start : double.PositiveInfinity; } }

        internal override XYZ PointAt(double parameter) { return Origin + Direction * parameter; }

        internal override double NearestParameter(XYZ point) { return (point - Origin).DotProduct(Direction); }

        public override void MakeUnbound() { IsBound = false; }

        public override Curve CreateTransformed(Transform transform)
        {
            return new Line(transform.OfPoint(Origin), transform.OfVector(Direction)) { IsBound = IsBound, start = start, end = end };
        }

        public override IList<XYZ> Tessellate()
        {
            return new List<XYZ> { GetEndPoint(0), GetEndPoint(1) };
        }

        internal override bool SharesCarrierWith(Curve curve)
        {
            var line = curve as Line;
            return line != null && Direction.CrossProduct(line.Direction).GetLength() < 1e-9
                && (line.Origin - Origin).CrossProduct(Direction).GetLength() < Tolerance;
        }
    }
}

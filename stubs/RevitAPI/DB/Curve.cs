// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A line or arc given by a parameter range [start, end] (a length for a line, an angle for an
    /// arc). An unbound curve has no end points: an infinite line or a full circle.
    /// </summary>
    public abstract class Curve : GeometryObject
    {
        /// <summary>Distance under which two points count as one.</summary>
        internal const double Tolerance = 1.0e-7;

        internal double start;
        internal double end;

        public bool IsBound { get; internal set; }

        /// <summary>The length; infinite for an unbound line.</summary>
        public abstract double Length { get; }

        /// <summary>The point at a raw parameter.</summary>
        internal abstract XYZ PointAt(double parameter);

        /// <summary>The raw parameter of the nearest point of the unbound curve.</summary>
        internal abstract double NearestParameter(XYZ point);

        public abstract Curve CreateTransformed(Transform transform);

        public abstract IList<XYZ> Tessellate();

        public XYZ GetEndPoint(int index)
        {
            if (!IsBound) { throw new InvalidOperationException("An unbound curve has no end points."); }
            return PointAt(GetEndParameter(index));
        }

        /// <summary>The end point, under the older indexed-property name.</summary>
        public XYZ get_EndPoint(int index) { return GetEndPoint(index); }

        public double GetEndParameter(int index)
        {
            if (index != 0 && index != 1) { throw new ArgumentOutOfRangeException("index"); }
            return index == 0 ? start : end;
        }

        /// <summary>The point at the parameter; normalized parameters run 0..1 over the bound range.</summary>
        public XYZ Evaluate(double parameter, bool normalized)
        {
            return PointAt(normalized ? start + parameter * (end - start) : parameter);
        }

        /// <summary>The nearest point of the curve (within its bounds) to the point.</summary>
        public IntersectionResult Project(XYZ point)
        {
            double t = ClampParameter(NearestParameter(point), point);
            XYZ nearest = PointAt(t);
            return new IntersectionResult(nearest, t, nearest.DistanceTo(point));
        }

        public double Distance(XYZ point)
        {
            return Project(point).Distance;
        }

        /// <summary>Keeps a raw parameter within the bounds (or takes the nearer end).</summary>
        internal virtual double ClampParameter(double t, XYZ point)
        {
            return IsBound ? Math.Max(start, Math.Min(end, t)) : t;
        }

        public Curve Clone()
        {
            return (Curve)MemberwiseClone();
        }

        public abstract void MakeUnbound();

        internal override IEnumerable<XYZ> GetPoints()
        {
            return IsBound ? Tessellate() : Enumerable.Empty<XYZ>();
        }

        internal override GeometryObject Transformed(Transform transform)
        {
            return CreateTransformed(transform);
        }

        public SetComparisonResult Intersect(Curve curve)
        {
            IntersectionResultArray results;
            return Intersect(curve, out results);
        }

        /// <summary>
        /// How the curves relate. Curves on the same carrier (collinear lines, arcs of one circle)
        /// give Equal, Subset (this lies within the other), Superset, or Overlap with their shared
        /// end points; others give Overlap with the crossing points, or Disjoint.
        /// </summary>
        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = null;
            var points = new List<XYZ>();
            if (SharesCarrierWith(curve))
            {
                if (!IsBound || !curve.IsBound)
                {
                    return IsBound == curve.IsBound ? SetComparisonResult.Equal : (IsBound ? SetComparisonResult.Subset : SetComparisonResult.Superset);
                }
                int mineOnOther = EndPoints().Count(p => curve.Distance(p) < Tolerance);
                int otherOnMine = curve.EndPoints().Count(p => Distance(p) < Tolerance);
                if (mineOnOther == 2 && otherOnMine == 2) { return SetComparisonResult.Equal; }
                if (mineOnOther == 2) { return SetComparisonResult.Subset; }
                if (otherOnMine == 2) { return SetComparisonResult.Superset; }
                points.AddRange(EndPoints().Where(p => curve.Distance(p) < Tolerance));
                points.AddRange(curve.EndPoints().Where(p => Distance(p) < Tolerance));
            }
            else
            {
                points.AddRange(CrossingCandidates(curve).Where(p => Distance(p) < Tolerance && curve.Distance(p) < Tolerance));
            }
            var distinct = new List<XYZ>();
            foreach (XYZ p in points)
            {
                if (!distinct.Any(q => q.DistanceTo(p) < Tolerance)) { distinct.Add(p); }
            }
            if (distinct.Count == 0) { return SetComparisonResult.Disjoint; }
            resultArray = new IntersectionResultArray();
            foreach (XYZ p in distinct) { resultArray.Append(new IntersectionResult(p, Project(p).Parameter, 0)); }
            return SetComparisonResult.Overlap;
        }

        private IEnumerable<XYZ> EndPoints()
        {
            yield return GetEndPoint(0);
            yield return GetEndPoint(1);
        }

        /// <summary>Whether both curves lie on one line or one circle.</summary>
        internal abstract bool SharesCarrierWith(Curve curve);

        /// <summary>Points where the unbound carriers cross; the caller keeps those on both curves.</summary>
        private IEnumerable<XYZ> CrossingCandidates(Curve curve)
        {
            if (this is Line && curve is Line) { return LineLine((Line)this, (Line)curve); }
            if (this is Line && curve is Arc) { return LineArc((Line)this, (Arc)curve); }
            if (this is Arc && curve is Line) { return LineArc((Line)curve, (Arc)this); }
            if (this is Arc && curve is Arc) { return ArcArc((Arc)this, (Arc)curve); }
            return Enumerable.Empty<XYZ>();
        }

        private static IEnumerable<XYZ> LineLine(Line a, Line b)
        {
            XYZ d1 = a.Direction, d2 = b.Direction, w = a.Origin - b.Origin;
            double dd = d1.DotProduct(d2);
            double denominator = 1 - dd * dd;
            if (Math.Abs(denominator) < 1e-12) { yield break; }
            double s = (dd * d2.DotProduct(w) - d1.DotProduct(w)) / denominator;
            yield return a.Origin + d1 * s;
        }

        private static IEnumerable<XYZ> LineArc(Line line, Arc arc)
        {
            XYZ n = arc.Normal, o = line.Origin, d = line.Direction, c = arc.Center;
            double along = n.DotProduct(d);
            if (Math.Abs(along) > 1e-12)
            {
                yield return o + d * (n.DotProduct(c - o) / along);
                yield break;
            }
            if (Math.Abs(n.DotProduct(o - c)) > Tolerance) { yield break; }
            XYZ w = o - c;
            double b = d.DotProduct(w);
            double discriminant = b * b - (w.DotProduct(w) - arc.Radius * arc.Radius);
            if (discriminant < -Tolerance) { yield break; }
            double root = Math.Sqrt(Math.Max(0, discriminant));
            yield return o + d * (-b - root);
            yield return o + d * (-b + root);
        }

        private static IEnumerable<XYZ> ArcArc(Arc a, Arc b)
        {
            XYZ n1 = a.Normal, n2 = b.Normal;
            bool coplanar = n1.CrossProduct(n2).GetLength() < 1e-9 && Math.Abs(n1.DotProduct(b.Center - a.Center)) < Tolerance;
            if (coplanar)
            {
                XYZ between = b.Center - a.Center;
                double distance = between.GetLength();
                if (distance < Tolerance || distance > a.Radius + b.Radius + Tolerance || distance < Math.Abs(a.Radius - b.Radius) - Tolerance) { yield break; }
                XYZ toB = between / distance;
                double along = (a.Radius * a.Radius - b.Radius * b.Radius + distance * distance) / (2 * distance);
                double height = Math.Sqrt(Math.Max(0, a.Radius * a.Radius - along * along));
                XYZ across = n1.CrossProduct(toB);
                yield return a.Center + toB * along + across * height;
                yield return a.Center + toB * along - across * height;
                yield break;
            }
            // Points of circle a in the plane of b: A cos t + B sin t + C = 0.
            double ca = a.Radius * n2.DotProduct(a.XDirection), cb = a.Radius * n2.DotProduct(a.YDirection), cc = n2.DotProduct(a.Center - b.Center);
            double r = Math.Sqrt(ca * ca + cb * cb);
            if (r < 1e-12 || Math.Abs(cc) > r) { yield break; }
            double phi = Math.Atan2(cb, ca), delta = Math.Acos(-cc / r);
            yield return a.PointAt(phi + delta);
            yield return a.PointAt(phi - delta);
        }

        /// <summary>Whether the curve is periodic: true for an arc (part of a circle), false for a line.</summary>
        public bool IsCyclic { get { return this is Arc; } }
    }
}

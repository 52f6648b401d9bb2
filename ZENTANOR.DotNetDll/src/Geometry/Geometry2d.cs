using System;
using System.Drawing;

namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// Plane geometry on points and segments: distances, angles, feet of perpendiculars,
    /// circles through three points and polygon tests. Polygons are given as a vertex count and
    /// an array of vertices, the last joined back to the first.
    /// </summary>
    public static class Geometry2d
    {
        /// <summary>
        /// Tolerance used for "on the segment" and "collinear".
        /// </summary>
        private const double EP = 1e-6;

        /// <summary>
        /// A point in the plane. Two points are equal when both coordinates are equal.
        /// </summary>
        public class PointD
        {
            public PointD()
            {
            }

            public PointD(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; set; }

            public double Y { get; set; }

            /// <summary>
            /// Angle at this point from the direction to s to the direction to e; see Geometry2d.Angle.
            /// </summary>
            public double Angle(PointD s, PointD e)
            {
                return Geometry2d.Angle(this, s, e);
            }

            /// <summary>
            /// True when both coordinates agree within the tolerance EP (1e-6).
            /// </summary>
            public bool IsEquals(PointD p)
            {
                return p != null && Math.Abs(p.X - X) < EP && Math.Abs(p.Y - Y) < EP;
            }

            public override bool Equals(object obj)
            {
                PointD p = obj as PointD;
                return p != null && p.X == X && p.Y == Y;
            }

            public override int GetHashCode()
            {
                return X.GetHashCode() ^ (Y.GetHashCode() * 31);
            }
        }

        /// <summary>
        /// The segment from Start to End.
        /// </summary>
        public class LineSeg
        {
            public LineSeg(PointD start, PointD end)
            {
                Start = start;
                End = end;
            }

            public PointD Start { get; private set; }

            public PointD End { get; private set; }

            /// <summary>
            /// True when p lies on this segment, ends included.
            /// </summary>
            public bool Online(PointD p)
            {
                return Geometry2d.Online(this, p);
            }
        }

        public static PointD ToPointD(this PointF point)
        {
            return new PointD(point.X, point.Y);
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        public static double Dist(PointD p1, PointD p2)
        {
            return Dist(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static double Dist(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Cross product of (s - o) and (e - o): positive when o→s→e turns counterclockwise.
        /// </summary>
        private static double Multiply(PointD s, PointD e, PointD o)
        {
            return (s.X - o.X) * (e.Y - o.Y) - (e.X - o.X) * (s.Y - o.Y);
        }

        /// <summary>
        /// Signed angle in radians at o, from the direction o→s to the direction o→e, in (-π, π];
        /// counterclockwise is positive. For o (0,0), s (1,0) and e (0,1) it is π/2.
        /// </summary>
        public static double Angle(PointD o, PointD s, PointD e)
        {
            double sx = s.X - o.X, sy = s.Y - o.Y;
            double ex = e.X - o.X, ey = e.Y - o.Y;
            return Math.Atan2(sx * ey - sy * ex, sx * ex + sy * ey);
        }

        /// <summary>
        /// True when p lies on the segment l, within the tolerance, ends included.
        /// </summary>
        public static bool Online(LineSeg l, PointD p)
        {
            double len = Dist(l.Start, l.End);
            if (len < EP)
            {
                return Dist(l.Start, p) < EP;
            }
            if (Math.Abs(Multiply(l.End, p, l.Start)) / len > EP)
            {
                return false;
            }
            return p.X >= Math.Min(l.Start.X, l.End.X) - EP && p.X <= Math.Max(l.Start.X, l.End.X) + EP
                && p.Y >= Math.Min(l.Start.Y, l.End.Y) - EP && p.Y <= Math.Max(l.Start.Y, l.End.Y) + EP;
        }

        /// <summary>
        /// Foot of the perpendicular from p to the line through l (which may lie beyond the ends).
        /// </summary>
        public static PointD PerpenDicular(PointD p, LineSeg l)
        {
            double dx = l.End.X - l.Start.X;
            double dy = l.End.Y - l.Start.Y;
            double len2 = dx * dx + dy * dy;
            if (len2 == 0)
            {
                return new PointD(l.Start.X, l.Start.Y);
            }
            double t = ((p.X - l.Start.X) * dx + (p.Y - l.Start.Y) * dy) / len2;
            return new PointD(l.Start.X + t * dx, l.Start.Y + t * dy);
        }

        /// <summary>
        /// The circle through three points. False, leaving center and r unchanged, when the points
        /// are collinear.
        /// </summary>
        public static bool GetCircle(PointD p1, PointD p2, PointD p3, ref PointD center, ref double r)
        {
            double a1 = p2.X - p1.X, b1 = p2.Y - p1.Y, c1 = (a1 * a1 + b1 * b1) / 2;
            double a2 = p3.X - p1.X, b2 = p3.Y - p1.Y, c2 = (a2 * a2 + b2 * b2) / 2;
            double d = a1 * b2 - a2 * b1;
            if (Math.Abs(d) < EP)
            {
                return false;
            }
            center = new PointD(p1.X + (c1 * b2 - c2 * b1) / d, p1.Y + (a1 * c2 - a2 * c1) / d);
            r = Dist(center, p1);
            return true;
        }

        /// <summary>
        /// Signed area of the polygon: positive when its vertices run counterclockwise.
        /// </summary>
        public static double AreaOfPolygon(int vcount, PointD[] polygon)
        {
            double s = 0;
            for (int i = 0; i < vcount; i++)
            {
                PointD a = polygon[i];
                PointD b = polygon[(i + 1) % vcount];
                s += a.X * b.Y - b.X * a.Y;
            }
            return s / 2;
        }

        public static bool IsConterClock(int vcount, PointD[] polygon)
        {
            return AreaOfPolygon(vcount, polygon) > 0;
        }

        /// <summary>
        /// True when no two edges of the polygon meet except neighbours at their shared vertex.
        /// </summary>
        public static bool IsSimple(int vcount, PointD[] polygon)
        {
            for (int i = 0; i < vcount; i++)
            {
                LineSeg a = new LineSeg(polygon[i], polygon[(i + 1) % vcount]);
                for (int j = i + 2; j < vcount; j++)
                {
                    // The first and last edges are neighbours through vertex 0.
                    if (i == 0 && j == vcount - 1)
                    {
                        continue;
                    }
                    LineSeg b = new LineSeg(polygon[j], polygon[(j + 1) % vcount]);
                    if (Intersect(a, b))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when every vertex turns the same way (collinear vertices allowed).
        /// </summary>
        public static bool IsConvex(int vcount, PointD[] polygon)
        {
            bool hasLeft = false, hasRight = false;
            for (int i = 0; i < vcount; i++)
            {
                double m = Multiply(polygon[(i + 1) % vcount], polygon[(i + 2) % vcount], polygon[i]);
                if (m > EP) hasLeft = true;
                if (m < -EP) hasRight = true;
            }
            return !(hasLeft && hasRight);
        }

        /// <summary>
        /// Area centre of the polygon. False, leaving p unchanged, when the polygon has no area.
        /// </summary>
        public static bool CoreExist(int vcount, PointD[] polygon, ref PointD p)
        {
            double area = AreaOfPolygon(vcount, polygon);
            if (Math.Abs(area) < EP * EP)
            {
                return false;
            }
            double cx = 0, cy = 0;
            for (int i = 0; i < vcount; i++)
            {
                PointD a = polygon[i];
                PointD b = polygon[(i + 1) % vcount];
                double f = a.X * b.Y - b.X * a.Y;
                cx += (a.X + b.X) * f;
                cy += (a.Y + b.Y) * f;
            }
            p = new PointD(cx / (6 * area), cy / (6 * area));
            return true;
        }

        /// <summary>
        /// True when the two segments share at least one point.
        /// </summary>
        private static bool Intersect(LineSeg u, LineSeg v)
        {
            double d1 = Multiply(v.Start, u.End, u.Start);
            double d2 = Multiply(v.End, u.End, u.Start);
            double d3 = Multiply(u.Start, v.End, v.Start);
            double d4 = Multiply(u.End, v.End, v.Start);
            if (((d1 > EP && d2 < -EP) || (d1 < -EP && d2 > EP))
                && ((d3 > EP && d4 < -EP) || (d3 < -EP && d4 > EP)))
            {
                return true;
            }
            return Online(u, v.Start) || Online(u, v.End) || Online(v, u.Start) || Online(v, u.End);
        }
    }

    /// <summary>
    /// Horizontal relation of `other` to `fix` in Graphics coordinates, the counterpart of
    /// VTwoPointRelation.
    /// </summary>
    public class HTwoPointRelation
    {
        private PointF fix;
        private PointF other;

        public HTwoPointRelation(PointF fix, PointF other)
        {
            this.fix = fix;
            this.other = other;
        }

        /// <summary>
        /// Right when other lies right of fix, Left when left, Override when the points coincide.
        /// </summary>
        public RelationOptions RelationGraphics
        {
            get
            {
                if (fix == other)
                {
                    return RelationOptions.Override;
                }
                return other.X > fix.X ? RelationOptions.Right : RelationOptions.Left;
            }
        }

        /// <summary>
        /// The point level with fix and under or over other: (other.X, fix.Y).
        /// </summary>
        public PointF HOther
        {
            get { return new PointF(other.X, fix.Y); }
        }

        /// <summary>
        /// Horizontal distance between the points; below 0.000001 it counts as 0.
        /// </summary>
        public double HDistance
        {
            get
            {
                double val = Math.Abs(other.X - fix.X);
                return val < 1e-06 ? 0 : val;
            }
        }
    }
}

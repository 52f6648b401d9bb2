/*
 * Tests whether a point, a line segment or a whole polygon lies inside a TopologyPolygon, working
 * in the XY plane. The point test fills the arc-broken vertices into a GDI+ Region and, on a miss,
 * accepts points within 0.1 of an arc-broken curve. The segment test rejects a proper crossing
 * with any edge, collects touch points, orders them along the segment and checks each consecutive
 * midpoint with the point test. The polygon test requires every edge of the inner polygon to pass
 * the segment test, and Multiply's cross product drives the collinearity and crossing checks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System;
using System.Linq;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class GeometryPolygon
    {
        #region 点面
        /// <summary>
        /// Coordinates are cast to float and Z is dropped, so only the XY footprint is tested.
        /// </summary>
        public static bool Contains(TopologyPolygon polygon, XYZ p)
        {
            var arrayPoints = polygon.VertexsBreakArc;
            var path = new GraphicsPath();
            var r = new Region();
            path.Reset();
            var list = new List<PointF>();
            foreach (var item in arrayPoints)
                list.Add(new PointF((float)item.X, (float)item.Y));
            path.AddPolygon(list.ToArray());
            r.MakeEmpty();
            r.Union(path);
            var b = r.IsVisible(new PointF((float) p.X, (float) p.Y));
            //判断点在弧形外边
            if (!b)
            {
                // The filled polygon uses straight vertices only, so points near the boundary may
                // miss the region; a curve distance below 0.1 counts them as inside, so boundary
                // points return true.
                var crvs = polygon.CurvesBreakArc;
                foreach (var crv in crvs)
                {
                    if (crv.Distance(p).IsLess(0.1))
                        return true;
                }
            }
            return b;
        }
        #endregion
        #region 线面
        /// <summary>
        /// 判断线是否在面内
        /// </summary>
        public static bool Contains(TopologyPolygon polygon, LineSegment pQ)
        {
            // Only one endpoint must be inside to continue; both outside returns false at once.
            if (!Contains(polygon, pQ.Start) && !Contains(polygon, pQ.End))
                return false;
            var points = new List<XYZ>();
            // The first touch found for an edge adds one point and skips that edge's crossing
            // test, so a shared vertex can be collected twice.
            foreach (var edge in polygon.ArcEdges)
            {
                var p1 = edge.Start.Vertex;
                var p2 = edge.End.Vertex;
                //判断两点是否在直线上
                if (OnLineSegment(p1, p2, pQ.Start))
                {
                    points.Add(pQ.Start);
                    continue;
                }
                if (OnLineSegment(p1, p2, pQ.End))
                {
                    points.Add(pQ.End);
                    continue;
                }
                p1 = pQ.Start;
                p2 = pQ.End;
                //判断对方的点在线上
                if (OnLineSegment(p1, p2, edge.Start.Vertex))
                {
                    points.Add(edge.Start.Vertex);
                    continue;
                }
                if (OnLineSegment(p1, p2, edge.End.Vertex))
                {
                    points.Add(edge.End.Vertex);
                    continue;
                }
                // Reached only when nothing touches, so any intersection here is a true crossing
                // of the boundary.
                if (Intersect(new LineSegment(edge.Start.Vertex, edge.End.Vertex), pQ))
                    return false;
            }
            // Collected touch points are ordered by their projection onto the segment direction.
            // Each consecutive pair is then tested by its midpoint.
            Func<XYZ, double> along = p => (p.X - pQ.Start.X) * (pQ.End.X - pQ.Start.X) + (p.Y - pQ.Start.Y) * (pQ.End.Y - pQ.Start.Y);
            // Sorting by the dot product orders points along the segment: for (0,0)-(10,0), the
            // points (7,0) and (2,0) give 70 and 20, so (2,0) comes first.
            points.Sort((a, b) =>
            {
                double aV = along(a);
                double bV = along(b);
                if (aV.IsThan(bV))
                    return 1;
                if (aV.IsEqual(bV))
                    return 0;
                return -1;
            });
            var count = points.Count;
            // The index wraps, so the last point pairs with the first; with one point the midpoint
            // is that point, and with no points the loop is skipped and the method returns true.
            for (var i = 0; i < points.Count; i++)
            {
                //起点
                var first = points[i];
                //终点
                var second = points[(i + 1)%count];
                var mid = GetMiddlePoint(first, second);
                if (!Contains(polygon, mid))
                    return false;
            }
            return true;
        }
        #endregion
        #region 面面
        /// <summary>
        /// 判断内部拓扑圆（或其他面）是否在外部面内
        /// </summary>
        public static bool Contains(TopologyPolygon main, TopologyPolygon polygon)
        {
            // An inner polygon with no edges passes, because All is true on an empty sequence.
            return polygon.ArcEdges.All(edge => Contains(main, new LineSegment(edge.Start.Vertex, edge.End.Vertex)));
        }
        #endregion
        #region 坐标操作
        /// <summary>
        /// Immutable after construction; the coordinate constructor puts both ends at Z = 0.
        /// </summary>
        public class LineSegment
        {
            public XYZ Start { get; private set; }
            public XYZ End { get; private set; }

            public LineSegment(XYZ a, XYZ b)
            {
                Start = a;
                End = b;
            }
            public LineSegment(double x1, double y1, double x2, double y2)
            {
                Start = new XYZ(x1,y1,0);
                End = new XYZ(x2, y2, 0);
            }

        }

        /// <summary>
        /// Line in the form Ax + By + C = 0; X(y) divides by A and Y(x) by B, so a zero there
        /// yields infinity or NaN.
        /// </summary>
        public class LineAbc
        {
            public double A;
            public double B;
            public double C;

            public LineAbc()
            {
                
            }
            /// <summary>
            /// new LineAbc() binds to the parameterless constructor, leaving all zero; these
            /// defaults only apply when some argument is passed.
            /// </summary>
            public LineAbc( double d1 = 1, double d2 = -1, double d3 = 0)
            {
                A = d1;
                B = d2;
                C = d3;
            }

            public double X(double y)
            {
                return (-C - B * y) / A;
            }

            public double Y(double x)
            {
                return (-C - A * x) / B;
            }

        }
        /// <summary>
        /// True whenever pk is collinear with pi and pj and falls inside or on the axis-aligned box
        /// spanned by them. Z is ignored.
        /// </summary>
        public static bool OnLineSegment(XYZ pi, XYZ pj, XYZ pk)
        {
            double ix = pi.X; double iy = pi.Y;
            double jx = pj.X; double jy = pj.Y;
            double kx = pk.X; double ky = pk.Y;
            // A zero cross product means collinear; the inclusive box checks keep pk between the
            // ends, endpoints included.
            if (Multiply(pi, pj, pk).IsEqual(0.0) &&
                Math.Min(ix, jx).IsLessEq(kx) && kx.IsLessEq(Math.Max(ix, jx)) &&
                Math.Min(iy, jy).IsLessEq(ky) && ky.IsLessEq(Math.Max(iy, jy)))
            {
                return true;
            }
            return false;
        }

        public static XYZ GetMiddlePoint(XYZ first, XYZ second)
        {
            var x = (first.X + second.X)/2.0;
            var y = (first.Y + second.Y)/2.0;
            var z = (first.Z + second.Z)/2.0;
            return new XYZ(x, y, z);
        }


        /// <summary>
        /// Planar distance; Z is ignored.
        /// </summary>
        public static double Distanct(XYZ p1, XYZ p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        public static double Distance(double p1X, double p1Y, double p2X, double p2Y)
        {
            var x = p1X - p2X;
            var y = p1Y - p2Y;
            return Math.Sqrt(x*x + y*y);
        }

        /// <summary>
        /// A bounding-box overlap test is followed by a straddle test; because &gt;= is used,
        /// touching ends and collinear overlaps count. For u (0,0)-(2,2) and v (0,2)-(2,0), both
        /// products are 16, so they intersect.
        /// </summary>
        public static bool Intersect(LineSegment u, LineSegment v)
        {
            return ((Math.Max(u.Start.X, u.End.X) >= Math.Min(v.Start.X, v.End.X)) &&
                    (Math.Max(v.Start.X, v.End.X) >= Math.Min(u.Start.X, u.End.X)) &&
                    (Math.Max(u.Start.Y, u.End.Y) >= Math.Min(v.Start.Y, v.End.Y)) &&
                    (Math.Max(v.Start.Y, v.End.Y) >= Math.Min(u.Start.Y, u.End.Y)) &&
                    (Multiply(v.Start, u.End, u.Start)*Multiply(u.End, v.End, u.Start) >= 0) &&
                    (Multiply(u.Start, v.End, v.Start)*Multiply(v.End, u.End, v.Start) >= 0));
        }

        /// <summary>
        /// Cross product of (sp - op) and (ep - op); positive when ep lies counterclockwise of sp
        /// around op, and values IsEqual to zero snap to exactly 0.
        /// </summary>
        public static double Multiply(XYZ sp, XYZ ep, XYZ op)
        {
            var multiply = ((sp.X - op.X)*(ep.Y - op.Y) - (ep.X - op.X)*(sp.Y - op.Y));
            if (multiply.IsEqual(0.0))
                return 0.0;
            return multiply;
        }
        #endregion
    }
}

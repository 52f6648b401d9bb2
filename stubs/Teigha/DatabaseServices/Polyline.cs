// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a flat polyline: vertices at height Elevation, each
// with a start and end width and a bulge for the segment to the next vertex (the tangent of a
// quarter of the arc's included angle, positive counter-clockwise; 0 a straight segment).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class Polyline : Curve
    {
        private readonly List<Point3d> m_points = new List<Point3d>();
        private readonly List<double> m_startWidths = new List<double>();
        private readonly List<double> m_endWidths = new List<double>();
        private readonly List<double> m_bulges = new List<double>();
        private bool m_closed;

        internal Polyline()
        {
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbPolyline"; } }

        internal void AddVertex(double x, double y, double startWidth, double endWidth, double bulge)
        {
            m_points.Add(new Point3d(x, y, 0));
            m_startWidths.Add(startWidth);
            m_endWidths.Add(endWidth);
            m_bulges.Add(bulge);
        }

        internal void SetClosed(bool closed)
        {
            m_closed = closed;
        }

        internal void SetLastVertex(double? y, double? startWidth, double? endWidth, double? bulge)
        {
            int i = m_points.Count - 1;
            if (y.HasValue) m_points[i] = new Point3d(m_points[i].X, y.Value, 0);
            if (startWidth.HasValue) m_startWidths[i] = startWidth.Value;
            if (endWidth.HasValue) m_endWidths[i] = endWidth.Value;
            if (bulge.HasValue) m_bulges[i] = bulge.Value;
        }

        public double ConstantWidth { get; internal set; }

        public double Elevation { get; internal set; }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }

        public int NumberOfVertices { get { return m_points.Count; } }

        public override bool Closed { get { return m_closed; } }

        public bool HasWidth
        {
            get { return m_startWidths.Exists(w => w != 0) || m_endWidths.Exists(w => w != 0); }
        }

        public bool HasBulges
        {
            get { return m_bulges.Exists(b => b != 0); }
        }

        public Point3d GetPoint3dAt(int index)
        {
            return new Point3d(m_points[index].X, m_points[index].Y, Elevation);
        }

        public double GetStartWidthAt(int index)
        {
            return m_startWidths[index];
        }

        public double GetEndWidthAt(int index)
        {
            return m_endWidths[index];
        }

        public double GetBulgeAt(int index)
        {
            return m_bulges[index];
        }

        /// <summary>
        /// The segment from vertex index to the next: Point for a lone vertex, Empty after the last
        /// vertex of an open polyline, Coincident when both ends are one point, else Arc or Line.
        /// </summary>
        public SegmentType GetSegmentType(int index)
        {
            if (index < 0 || index >= m_points.Count)
                throw new ArgumentOutOfRangeException("index");
            if (m_points.Count == 1) return SegmentType.Point;
            if (index == m_points.Count - 1 && !m_closed) return SegmentType.Empty;
            if (GetPoint3dAt(index) == GetPoint3dAt(Next(index))) return SegmentType.Coincident;
            return m_bulges[index] != 0 ? SegmentType.Arc : SegmentType.Line;
        }

        public override Point3d StartPoint { get { return GetPoint3dAt(0); } }

        public override Point3d EndPoint
        {
            get { return m_closed ? GetPoint3dAt(0) : GetPoint3dAt(m_points.Count - 1); }
        }

        /// <summary>The area inside the outline, closed by its first vertex, arcs included.</summary>
        public override double Area
        {
            get
            {
                double area = 0;
                for (int i = 0; i < m_points.Count; i++)
                {
                    Point3d a = m_points[i], b = m_points[Next(i)];
                    area += (a.X * b.Y - b.X * a.Y) / 2;
                    if (m_bulges[i] != 0 && (i < m_points.Count - 1 || m_closed))
                    {
                        double chord = Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
                        double angle = 4 * Math.Atan(m_bulges[i]);
                        double r = chord / (2 * Math.Sin(angle / 2));
                        area += r * r * (angle - Math.Sin(angle)) / 2;
                    }
                }
                return Math.Abs(area);
            }
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                List<Point3d> points = new List<Point3d>();
                for (int i = 0; i < m_points.Count; i++)
                {
                    points.Add(GetPoint3dAt(i));
                    if (GetSegmentType(i) == SegmentType.Arc)
                    {
                        Arc arc = SegmentArc(i);
                        points.AddRange(Arc.Points(arc.Center, arc.Radius, arc.StartAngle, arc.EndAngle));
                    }
                }
                return Extents3d.Of(points);
            }
        }

        /// <summary>Adds a Line or an Arc for each segment that has a length.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            for (int i = 0; i < m_points.Count; i++)
            {
                SegmentType type = GetSegmentType(i);
                Curve part;
                if (type == SegmentType.Line)
                    part = new Line(GetPoint3dAt(i), GetPoint3dAt(Next(i)));
                else if (type == SegmentType.Arc)
                    part = SegmentArc(i);
                else
                    continue;
                part.Layer = Layer;
                part.Linetype = Linetype;
                part.LinetypeScale = LinetypeScale;
                part.ColorIndex = ColorIndex;
                part.LineWeight = LineWeight;
                part.Visible = Visible;
                entitySet.Add(part);
            }
        }

        private int Next(int index)
        {
            return (index + 1) % m_points.Count;
        }

        /// <summary>The arc of a bulged segment; a clockwise segment gives the arc from its end.</summary>
        private Arc SegmentArc(int index)
        {
            Point3d a = GetPoint3dAt(index), b = GetPoint3dAt(Next(index));
            double bulge = m_bulges[index];
            double dx = b.X - a.X, dy = b.Y - a.Y;
            // From the chord's midpoint to the centre, along the chord's left normal.
            double offset = (1 - bulge * bulge) / (4 * bulge);
            Point3d center = new Point3d((a.X + b.X) / 2 - dy * offset, (a.Y + b.Y) / 2 + dx * offset, Elevation);
            double radius = Math.Sqrt((a.X - center.X) * (a.X - center.X) + (a.Y - center.Y) * (a.Y - center.Y));
            double angleA = Math.Atan2(a.Y - center.Y, a.X - center.X);
            double angleB = Math.Atan2(b.Y - center.Y, b.X - center.X);
            return bulge > 0 ? new Arc(center, radius, angleA, angleB) : new Arc(center, radius, angleB, angleA);
        }
    }
}

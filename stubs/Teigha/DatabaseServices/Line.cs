// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a straight line between two points.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class Line : Curve
    {
        private Point3d m_start;
        private Point3d m_end;

        internal Line(Point3d start, Point3d end)
        {
            m_start = start;
            m_end = end;
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbLine"; } }

        public override Point3d StartPoint { get { return m_start; } }

        public override Point3d EndPoint { get { return m_end; } }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }

        public override Extents3d GeometricExtents
        {
            get { return Extents3d.Of(new[] { m_start, m_end }); }
        }
    }
}

// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a point in space. Points compare equal when every coordinate
// is equal; TransformBy applies a Matrix3d.
namespace Teigha.Geometry
{
    public struct Point3d
    {
        private readonly double m_x;
        private readonly double m_y;
        private readonly double m_z;

        public Point3d(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public double X { get { return m_x; } }

        public double Y { get { return m_y; } }

        public double Z { get { return m_z; } }

        public Point3d TransformBy(Matrix3d matrix)
        {
            return matrix.Apply(this);
        }

        public static bool operator ==(Point3d a, Point3d b)
        {
            return a.m_x == b.m_x && a.m_y == b.m_y && a.m_z == b.m_z;
        }

        public static bool operator !=(Point3d a, Point3d b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Point3d && this == (Point3d)obj;
        }

        public override int GetHashCode()
        {
            return m_x.GetHashCode() ^ (m_y.GetHashCode() * 397) ^ (m_z.GetHashCode() * 17);
        }

        public override string ToString()
        {
            return "(" + m_x + "," + m_y + "," + m_z + ")";
        }
    }
}

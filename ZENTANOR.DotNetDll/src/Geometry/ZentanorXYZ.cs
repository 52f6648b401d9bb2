namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// A 3D point (x, y, z). It shares the coordinates, comparisons and distances of
    /// ZentanorVector; the arithmetic here returns points again.
    /// </summary>
    public class ZentanorXYZ : ZentanorVector
    {
        public ZentanorXYZ()
        {
        }

        /// <summary>
        /// Defines the point (X, Y, 0).
        /// </summary>
        public ZentanorXYZ(double X, double Y)
            : base(X, Y)
        {
        }

        public ZentanorXYZ(double X, double Y, double Z)
            : base(X, Y, Z)
        {
        }

        public static ZentanorXYZ operator +(ZentanorXYZ p, ZentanorXYZ pt)
        {
            return new ZentanorXYZ(p.x + pt.x, p.y + pt.y, p.z + pt.z);
        }

        public static ZentanorXYZ operator -(ZentanorXYZ p, ZentanorXYZ pt)
        {
            return new ZentanorXYZ(p.x - pt.x, p.y - pt.y, p.z - pt.z);
        }

        public static ZentanorXYZ operator *(ZentanorXYZ p, double value)
        {
            return new ZentanorXYZ(p.x * value, p.y * value, p.z * value);
        }

        public static ZentanorXYZ operator *(double value, ZentanorXYZ p)
        {
            return p * value;
        }

        public static ZentanorXYZ operator /(ZentanorXYZ p, double value)
        {
            return new ZentanorXYZ(p.x / value, p.y / value, p.z / value);
        }

        /// <summary>
        /// The unit vector of this point taken as a vector, by the rules of ZentanorVector.Normalize.
        /// </summary>
        public new ZentanorXYZ Normalize()
        {
            ZentanorVector unit = base.Normalize();
            return new ZentanorXYZ(unit.x, unit.y, unit.z);
        }
    }
}

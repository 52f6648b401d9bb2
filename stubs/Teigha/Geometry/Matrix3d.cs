// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a transformation of space as a 4x4 matrix that acts on a
// point taken as a column (x, y, z, 1). a * b applies b first, then a.
using System;

namespace Teigha.Geometry
{
    public struct Matrix3d
    {
        // Row-major: m[row * 4 + column]; a default Matrix3d (no values) acts as the identity.
        private readonly double[] m;

        private Matrix3d(double[] values)
        {
            m = values;
        }

        private static double[] Identity()
        {
            return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        }

        /// <summary>Moves every point by the vector.</summary>
        public static Matrix3d Displacement(Vector3d vector)
        {
            double[] v = Identity();
            v[3] = vector.X;
            v[7] = vector.Y;
            v[11] = vector.Z;
            return new Matrix3d(v);
        }

        /// <summary>
        /// Turns every point by the angle (radians, counter-clockwise looking down the axis)
        /// about the line through center along axis.
        /// </summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            double len = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            double x = axis.X / len, y = axis.Y / len, z = axis.Z / len;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double[] v = Identity();
            v[0] = t * x * x + c; v[1] = t * x * y - s * z; v[2] = t * x * z + s * y;
            v[4] = t * x * y + s * z; v[5] = t * y * y + c; v[6] = t * y * z - s * x;
            v[8] = t * x * z - s * y; v[9] = t * y * z + s * x; v[10] = t * z * z + c;
            Matrix3d toOrigin = Displacement(new Vector3d(-center.X, -center.Y, -center.Z));
            Matrix3d back = Displacement(new Vector3d(center.X, center.Y, center.Z));
            return back * new Matrix3d(v) * toOrigin;
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.m ?? Identity(), y = b.m ?? Identity();
            double[] v = new double[16];
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    for (int k = 0; k < 4; k++)
                        v[r * 4 + c] += x[r * 4 + k] * y[k * 4 + c];
            return new Matrix3d(v);
        }

        internal Point3d Apply(Point3d p)
        {
            double[] v = m ?? Identity();
            return new Point3d(
                v[0] * p.X + v[1] * p.Y + v[2] * p.Z + v[3],
                v[4] * p.X + v[5] * p.Y + v[6] * p.Z + v[7],
                v[8] * p.X + v[9] * p.Y + v[10] * p.Z + v[11]);
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>An immutable point or vector in model space (internal units, feet).</summary>
    public class XYZ
    {
        /// <summary>Tolerance used by IsAlmostEqualTo when none is given.</summary>
        internal const double Tolerance = 1.0e-9;

        public XYZ()
        {
        }

        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public static XYZ Zero { get { return new XYZ(0, 0, 0); } }
        public static XYZ BasisX { get { return new XYZ(1, 0, 0); } }
        public static XYZ BasisY { get { return new XYZ(0, 1, 0); } }
        public static XYZ BasisZ { get { return new XYZ(0, 0, 1); } }

        public XYZ Add(XYZ source) { return new XYZ(X + source.X, Y + source.Y, Z + source.Z); }
        public XYZ Subtract(XYZ source) { return new XYZ(X - source.X, Y - source.Y, Z - source.Z); }
        public XYZ Multiply(double value) { return new XYZ(X * value, Y * value, Z * value); }
        public XYZ Negate() { return new XYZ(-X, -Y, -Z); }
        public double DotProduct(XYZ source) { return X * source.X + Y * source.Y + Z * source.Z; }

        public XYZ CrossProduct(XYZ source)
        {
            return new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        }

        public double GetLength() { return Math.Sqrt(X * X + Y * Y + Z * Z); }

        /// <summary>The unit vector of the same direction; a zero vector stays zero.</summary>
        public XYZ Normalize()
        {
            double length = GetLength();
            return length < Tolerance ? new XYZ(0, 0, 0) : new XYZ(X / length, Y / length, Z / length);
        }

        public double DistanceTo(XYZ source) { return Subtract(source).GetLength(); }

        public bool IsAlmostEqualTo(XYZ source) { return IsAlmostEqualTo(source, Tolerance); }

        public bool IsAlmostEqualTo(XYZ source, double tolerance)
        {
            return Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance && Math.Abs(Z - source.Z) <= tolerance;
        }

        /// <summary>The angle between the two vectors, 0 to PI.</summary>
        public double AngleTo(XYZ source)
        {
            double lengths = GetLength() * source.GetLength();
            if (lengths < Tolerance) { return 0; }
            double cos = Math.Max(-1, Math.Min(1, DotProduct(source) / lengths));
            return Math.Acos(cos);
        }

        /// <summary>
        /// The angle from this vector to <paramref name="right"/>, counterclockwise around
        /// <paramref name="normal"/>, 0 to 2PI; both are first projected onto the plane of normal.
        /// </summary>
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            XYZ n = normal.Normalize();
            XYZ a = Subtract(n * DotProduct(n));
            XYZ b = right.Subtract(n * right.DotProduct(n));
            double angle = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
            if (angle < 0) { angle += 2 * Math.PI; }
            return angle;
        }

        public static XYZ operator +(XYZ left, XYZ right) { return left.Add(right); }
        public static XYZ operator -(XYZ left, XYZ right) { return left.Subtract(right); }
        public static XYZ operator -(XYZ source) { return new XYZ(-source.X, -source.Y, -source.Z); }
        public static XYZ operator *(XYZ left, double value) { return left.Multiply(value); }
        public static XYZ operator *(double value, XYZ right) { return right.Multiply(value); }
        public static XYZ operator /(XYZ left, double value) { return new XYZ(left.X / value, left.Y / value, left.Z / value); }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }
}

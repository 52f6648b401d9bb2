/*
 * Static helpers for doubles. They parse a string to a nullable double, convert between arc
 * length, degrees and radians on a circle, compare values within a fixed absolute tolerance,
 * compute 2D and 3D distances, round, and scale between millimetres and metres. The comparison
 * methods build on each other. IsBetween combines IsEqual, IsThanEq and IsLessEq, NearValue relies
 * on IsLessEq, and IsZero is IsEqual against 0.
 */
using System;

namespace ZENTANOR.DotNetDll
{
    public static class DoubleExt
    {
        /// <summary>
        /// Absolute tolerance used by every comparison overload that takes no tolerance argument.
        /// Because it is absolute rather than relative, it is coarse for values near 0.01 in scale
        /// and negligible for large magnitudes.
        /// </summary>
        private const double PRECISION = 0.01;

        public static double? GetValue(string strValue)
        {
            double x;
            // Parses with the current culture. Null, empty or unparsable input gives null instead
            // of throwing.
            if (double.TryParse(strValue, out x))
            {
                return x;
            }
            return null;
        }

        #region 与弧度相关的方法
        public static double GetAnotherArcLength(this double arcLength, double radius)
        {
            // Remainder of the full circumference. With radius 1 and an arc of π, the result is 2π
            // − π = π. An arc longer than the circumference gives a negative result.
            return Math.PI * 2 * radius - arcLength;
        }
        public static double GetAngle(this double arcLength, double radius)
        {
            // Divides by the arc length of one degree, πr/180. With radius 1 and an arc of π/2,
            // this gives (π/2)/(π/180) = 90 degrees.
            return arcLength / (Math.PI * radius / 180);
        }
        public static double GetRadian(this double arcLength, double radius)
        {
            // Goes through degrees and back, so the result equals arcLength / radius.
            return GetAngle(arcLength, radius).ToRadian();
        }
        #endregion

        


        #region 精度控制（浮点数的比较）

        public static double ToAngle(this double v)
        {
            return v * (180 / Math.PI);
        }
        public static double ToRadian(this double v)
        {
            return v * (Math.PI / 180);
        }

        public static bool IsEqual(this double d1, double d2)
        {
            // Uses a strict comparison: a difference of 0.005 counts as equal, while 0.02 does
            // not.
            double k = Math.Abs(d1 - d2);
            return (k < PRECISION);
        }
        public static bool IsEqual(this double d1, double d2, double d3)
        {
            // The test is chained pairwise, so the ends may drift almost twice the tolerance
            // apart. For 0, 0.009 and 0.018, both neighbouring pairs pass and the result is true,
            // although 0 and 0.018 differ by 0.018.
            return (IsEqual(d1, d2) && IsEqual(d2, d3));
        }
        /// <summary>
        /// 近似相等（算式自定义）
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public static bool IsAlmostEqual(this double d1, double d2, double tolerance)
        {
            // Inclusive (<=) with the caller's tolerance, unlike IsEqual's strict < against
            // PRECISION.
            double k = Math.Abs(d1 - d2);
            return (k <= tolerance);
        }
        /// <summary>
        /// d2 must exceed d1 by more than PRECISION. So 1.0 is not "less" than 1.005.
        /// </summary>
        public static bool IsLess(this double d1, double d2)
        { double k = d2 - d1; return (k > PRECISION); }
        /// <summary>
        /// True when d1 is clearly smaller or when the two are within tolerance. For 1.005 against
        /// 1.0 the difference is −0.005, which is within tolerance, so the result is true.
        /// </summary>
        public static bool IsLessEq(this double d1, double d2)
        { double k = d2 - d1; return (k > PRECISION || Math.Abs(k) < PRECISION); }
        /// <summary>
        /// 是否大于（d1大于d2则True）
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static bool IsThan(this double d1, double d2)
        { double k = d1 - d2; return (k > PRECISION); }
        /// <summary>
        /// Same as IsThan, but with the margin given by the caller. The comparison stays strict.
        /// </summary>
        public static bool IsThan(this double d1, double d2, double precision)
        { double k = d1 - d2; return (k > precision); }

        /// <summary>
        /// Mirror of IsLessEq: true when d1 is clearly larger or within tolerance of d2.
        /// </summary>
        public static bool IsThanEq(this double d1, double d2)
        { double k = d1 - d2; return (k > PRECISION || Math.Abs(k) < PRECISION); }
        public static bool IsBetween(this double d, double d1, double d2)
        {
            // An endpoint within tolerance counts as inside. With bounds 0 and 5, the value 5.005
            // returns true here.
            if (IsEqual(d, d1) || IsEqual(d, d2))
                return true;

            // The bounds may be passed in either order. Min and Max normalise them before the
            // tolerant range check.
            double min = Math.Min(d1, d2);
            double max = Math.Max(d1, d2);

            if (IsThanEq(d, min) && IsLessEq(d, max))
            {
                return true;
            }

            return false;
        }
        public static double NearValue(this double d, double d1, double d2)
        {
            // Compares the two absolute distances. Ties within tolerance go to d1: for d = 5 with
            // 4 and 6, both distances are 1 and the result is 4.
            double k1 = Math.Abs(d - d1);
            double k2 = Math.Abs(d - d2);
            if (IsLessEq(k1, k2)) return d1;
            else return d2;
        }
        /// <summary>
        /// 求两点之间的距离
        /// </summary>
        /// <param name="p1X"></param>
        /// <param name="p1Y"></param>
        /// <param name="p2X"></param>
        /// <param name="p2Y"></param>
        /// <returns></returns>
        public static double FindDistance(double p1X, double p1Y, double p2X, double p2Y)
        {
            double x = p1X - p2X;
            double y = p1Y - p2Y;
            // Euclidean distance in the plane, for example (0,0) to (3,4) gives 5.
            return Math.Sqrt(x * x + y * y);
        }
        /// <summary>
        /// 求两点之间的距离
        /// </summary>
        /// <param name="p1X"></param>
        /// <param name="p1Y"></param>
        /// <param name="p1Z"></param>
        /// <param name="p2X"></param>
        /// <param name="p2Y"></param>
        /// <param name="p2Z"></param>
        /// <returns></returns>
        public static double FindDistance(double p1X, double p1Y, double p1Z, double p2X, double p2Y, double p2Z)
        {
            double x = p1X - p2X;
            double y = p1Y - p2Y;
            double z = p1Z - p2Z;
            // Euclidean distance in space, for example (0,0,0) to (1,2,2) gives 3.
            return Math.Sqrt(x * x + y * y + z * z);
        }
        public static double Round(this double value)
        {
            // Math.Round without a mode rounds midpoints to the even neighbour, so 2.5 becomes 2
            // and 3.5 becomes 4.
            return System.Math.Round(value);
        }
        public static double Round(this double value, int digits)
        {
            return System.Math.Round(value, digits);
        }
        /// <summary>
        /// 毫米转换到米
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double MmToM(this double value)
        {
            // 2500 mm becomes 2.5 m.
            return value / 1000;
        }
        /// <summary>
        /// 米转换到毫米
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double MToMm(this double value)
        {
            // 2.5 m becomes 2500 mm.
            return value * 1000;
        }
        public static bool IsZero(this double value)
        {
            // True for any value strictly within 0.01 of zero, for example 0.009 or −0.009.
            return value.IsEqual(0);
        }
        #endregion
    }
}

/*
 * Static checks for numeric input. CheckDouble and CheckInteger return null when the value passes;
 * otherwise they return one of the message constants, filled in with the value and the bound it
 * broke. A null min or max skips that bound. IsDouble and IsInteger only report whether a string
 * parses, and their out overloads also return the parsed number.
 */
using System;

namespace ZENTANOR.DotNetDll.Validate
{
    public class Validater
    {
        const string ValueNullErr = "给定值为空";
        const string MinValueErr = "给定值{0}小于要求的最小值{1}";
        const string MaxValueErr = "给定值{0}大于要求的最大值{1}";
        /// <summary>
        /// The minimum is checked before the maximum, so if min is greater than max only the
        /// minimum message can come back. The comparisons are left to DoubleExt.IsLess and
        /// DoubleExt.IsThan.
        /// </summary>
        public static string CheckDouble(double? v, double? min, double? max)
        {
            if (v == null)
            {
                return ValueNullErr;
            }
            if (min != null)
            {
                if (DoubleExt.IsLess(v.Value, min.Value))
                {
                    return string.Format(MinValueErr, v, min.Value);
                }
            }
            if (max != null)
            {
                if (DoubleExt.IsThan(v.Value, max.Value))
                {
                    return string.Format(MaxValueErr, v, max.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// 是否能转化为实数
        /// </summary>
        /// <param name="s">给定字符串</param>
        public static bool IsDouble(string s)
        {
            // Null, empty and whitespace-only strings return false before any parsing is tried.
            if (s == null || s.Trim().Length <= 0)
            {
                return false;
            }
            double v;
            if (double.TryParse(s, out v))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike IsDouble(string), this overload does no blank check. On failure, TryParse returns
        /// false and sets value to 0.
        /// </summary>
        public static bool IsDouble(string s, out double value)
        {
            return double.TryParse(s, out value);
        }

        public static string CheckInteger(int? v, int? min, int? max)
        {
            if (v == null)
            {
                return ValueNullErr;
            }
            if (min != null)
            {
                // Strict comparisons make the bounds inclusive. CheckInteger(10, 10, 20) returns
                // null, while CheckInteger(5, 10, null) returns the minimum message with 5 and 10.
                if (v.Value < min.Value)
                {
                    return string.Format(MinValueErr, v, min.Value);
                }
            }
            if (max != null)
            {
                if (v.Value > max.Value)
                {
                    return string.Format(MaxValueErr, v, max.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// 是否能转化为整数
        /// </summary>
        /// <param name="s">给定字符串</param>
        public static bool IsInteger(string s)
        {
            if (s == null || s.Trim().Length <= 0)
            {
                return false;
            }
            int v;
            if (int.TryParse(s, out v))
            {
                return true;
            }
            return false;
        }
        public static bool IsInteger(string s, out int value)
        {
            return int.TryParse(s, out value);
        }
    }
}

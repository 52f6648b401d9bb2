using System.Linq;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// Number conversions of text, as DoubleExt has for numbers.
    /// </summary>
    public static class StringExt
    {
        /// <summary>
        /// The text as a double in the current culture; 0 when it is no number.
        /// </summary>
        public static double ToDouble(this string value)
        {
            double d;
            return double.TryParse(value, out d) ? d : 0;
        }

        /// <summary>
        /// Whether the text is a number in the current culture, with the number in result (0 when not).
        /// </summary>
        public static bool ToDouble(this string value, out double result)
        {
            return double.TryParse(value, out result);
        }

        /// <summary>
        /// The text as a double; null when it is no number (an empty box).
        /// </summary>
        public static double? GetValue(this string value)
        {
            double d;
            return double.TryParse(value, out d) ? d : (double?)null;
        }

        /// <summary>
        /// The text as an int; 0 when it is no whole number.
        /// </summary>
        public static int ToInt(this string value)
        {
            int i;
            return int.TryParse(value, out i) ? i : 0;
        }

        /// <summary>
        /// The runs of digits in the text, in order: "KL512" gives { "512" }, "3F-2" { "3", "2" }.
        /// </summary>
        public static string[] GetNumberItem(this string value)
        {
            return System.Text.RegularExpressions.Regex.Matches(value ?? "", @"\d+").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToArray();
        }

        /// <summary>
        /// The text as a flag: "True"/"False" by name, otherwise a whole number other than 0 is true.
        /// </summary>
        public static bool ToBool(this string value)
        {
            bool b;
            return bool.TryParse(value, out b) ? b : value.ToInt() != 0;
        }

        /// <summary>
        /// The text as a hexadecimal number: "0000001F" gives 31.
        /// </summary>
        public static long HexStrToLong(string value)
        {
            return System.Convert.ToInt64(value, 16);
        }
    }
}

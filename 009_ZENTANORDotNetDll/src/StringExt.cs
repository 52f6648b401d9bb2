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
        /// The text as an int; 0 when it is no whole number.
        /// </summary>
        public static int ToInt(this string value)
        {
            int i;
            return int.TryParse(value, out i) ? i : 0;
        }
    }
}

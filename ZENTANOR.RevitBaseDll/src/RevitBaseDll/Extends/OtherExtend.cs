/*
 * Provides an int extension that turns a value from 0 to 10 into one Chinese numeral character by
 * indexing a fixed string.
 */
using System;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class OtherExtend
    {
        /// <summary>
        /// 用于返应数字以得到对应中文数字如：0 对应 零，1 对应 一，2 对应 二...
        /// </summary>
        public static string GetNumberString(this int value)
        {
            // Only 0 through 10 can index the eleven-character table below, so any other value
            // throws.
            if(value<0 || value >10)
            {
                throw new NotSupportedException();
            }
            char[] numbers = "零一二三四五六七八九十".ToCharArray();

            return numbers[value].ToString();
        }
    }
}

/*
 * Static Revit helpers: convert between a packed integer color and a Revit Color, pick an
 * installed font name by preference, and produce the next letter-based grid name; the methods
 * share no state.
 */
using System;
using System.Text.RegularExpressions;    //使用正则表达式

using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// Revit所用到的方法类
    /// </summary>
    public static class RevitUtils
    {
        #region R14没有自带的方法实现
        /// <summary>
        /// 将整数型的颜色值转化为颜色
        /// </summary>
        /// <param name="intColor"></param>
        /// <returns></returns>
        public static Color GetColor(int intColor)
        {
            // Splits the value into high, middle and low bytes; for example 255 gives r=0, g=0,
            // b=255.
            byte r = (byte)(intColor / (256 * 256));
            byte g = (byte)((intColor - r * 256 * 256) / 256);
            byte b = (byte)(intColor - r * 256 * 256 - g * 256);

            // Arguments are reversed so the low byte becomes Red, which makes 255 pure red and
            // matches the inverse overload below.
            return new Color(b, g, r);
        }

        /// <summary>
        /// 将颜色转化为整数类型
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetColor(Color color)
        {
            int red = (int)color.Red;
            int green = (int)color.Green;
            int blue = (int)color.Blue;
            // Packs red into the low byte and blue into the high byte, so red (255,0,0) gives 255.
            return red + green * 256 + blue * 256 * 256;
        }
        #endregion

        /// <summary>
        /// 获取可用的字体
        /// </summary>
        public static string GetZENTANORFontName()
        {
            string[] fontNameArray = ZENTANOR.DotNetDll.PubMethod.GetFontFamilyNames();
            string fontName = "tszrevit";
            // Preference order is "tszrevit", then "仿宋", then the first installed font, else an
            // empty string.
            if (fontNameArray.Contains(fontName))
            {
                return fontName;
            }
            fontName = "仿宋";
            if (fontNameArray.Contains(fontName))
            {
                return fontName;
            }
            if (fontNameArray.Length > 0)
            {
                fontName = fontNameArray[0];
                return fontName;
            }
            return "";
        }

        /// <summary>
        /// 获取下一个轴网名
        /// </summary>
        /// <param name="strGridName"></param>
        /// <returns></returns>
        public static string NextGridName(string strGridName)
        {
            // Requires a non-empty name; "Z" becomes "AA", while "CC" becomes "DD".
            if (strGridName[0] == 'Z')
            {
                strGridName = "".PadRight(strGridName.Length + 1, 'A');
            }
            else
            {
                strGridName = "".PadRight(strGridName.Length, (char)(strGridName[0] + 1));
            }

            // Only single-letter I, O and Z are skipped by recursing, so "H" gives "J" and "Y"
            // gives "AA".
            if (strGridName == "I" || strGridName == "O" || strGridName == "Z")
            {
                strGridName = NextGridName(strGridName);
            }
            return strGridName;
        }



    }
}

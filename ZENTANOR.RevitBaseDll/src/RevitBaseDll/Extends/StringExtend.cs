/*
 * String extensions that forward message display to MessageShow and parse a bracketed,
 * comma-separated coordinate string into a Revit XYZ.
 */
using System;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class StringExtend
    {
        /// <summary>
        /// 显示提示信息
        /// </summary>
        public static Autodesk.Revit.UI.TaskDialogResult Show(this string strMessage)
        {
            return MessageShow.Show(strMessage);
        }

        /// <summary>
        /// 显示一般消息框
        /// </summary>
        public static void Infomation(this string strMessage)
        {
            MessageShow.Infomation(strMessage);
        }

        /// <summary>
        /// 把{x,y,z}转为point
        /// </summary>
        /// <param name="strPtStr"></param>
        /// <returns></returns>
        public static XYZ ToXYZ(this string strPtStr,double dScale=1.0d,bool toApi=false)
        {
            // Null input gives the origin point.
            if (strPtStr == null)
            {
                return new XYZ();
            }
            // Strips any mix of leading and trailing braces, brackets and parentheses. For
            // example, "(1,2,3)" with the default arguments becomes XYZ(1,2,3).
            strPtStr = strPtStr.Trim("{}[]()".ToCharArray());
            string[] arrxyz = strPtStr.Split(',');

            // Fewer than three comma-separated parts throw IndexOutOfRangeException; any extra
            // parts are ignored.
            XYZ pt = new XYZ(arrxyz[0].ToDouble()*dScale, arrxyz[1].ToDouble()*dScale, arrxyz[2].ToDouble());
            if (toApi)
            {
                // When requested, the parsed point is passed through XYZExtend.ConvertToAPI.
                pt = XYZExtend.ConvertToAPI(pt);
            }
            return pt;
        }

    }
}

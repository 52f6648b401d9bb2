/*
 * Converts a System.Drawing color into a Revit color through an extension method.
 */
using Autodesk.Revit.DB;
using ColorR = System.Drawing.Color;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ColorExtend
    {
        /// <summary>
        /// 将系统颜色转化成Revit颜色
        /// </summary>
        /// <param name="color"></param>
        /// <param name="c">系统颜色</param>
        /// <returns></returns>
        public static Color FromSytemColor(this Color color, ColorR c)
        {
            // Only the R, G and B channels are copied, so the alpha channel of c is dropped.
            return new Color(c.R, c.G, c.B);
        }
    }
}

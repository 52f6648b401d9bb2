using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 钢筋算量用到的通用方法(配筋字符判断、图片字节、弧长)
    /// </summary>
    public static partial class ComMethod
    {
        /// <summary>
        /// 是否为有效配筋：根数、级别符号和直径，如 4C25、6C25 4/2、2C25+2C22
        /// </summary>
        public static bool ValidRebarChar(string strRebar)
        {
            return Regex.IsMatch((strRebar ?? "").Trim(), @"^\d+\s*[^\d\s.@/+()]+\s*\d");
        }

        /// <summary>
        /// 图片存为PNG字节，用于数据表中的图片列；无图片时为null
        /// </summary>
        public static byte[] ImageToByte(Image image)
        {
            if (image == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 弧长：圆心角(度)与半径
        /// </summary>
        public static double GetArcLength(double dAngle, double dRadius)
        {
            return Math.PI * dRadius * dAngle / 180.0;
        }
    }
}

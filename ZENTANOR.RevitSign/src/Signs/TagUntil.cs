/*
 * Estimates the extent of tag text from a font name and a size in millimetres, using ComMethod
 * measurements. The first pair of methods returns the raw measurement. The second group converts
 * it with InchToMM and then ConvertToAPI, and adds padding. Methods that take a single string
 * return 0 for null or empty text.
 */
using System;
using System.Drawing;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign.Signs
{
    public class TagUntil
    {
        #region 方法1
        public static double GetHeight(string txt, string fontType, double fontSize)
        {
            double maxHeight = 0;
            if (!string.IsNullOrEmpty(txt))
            {
                Font font = new Font(fontType, Convert.ToSingle(fontSize), System.Drawing.GraphicsUnit.Millimeter);
                double mmMaxH = ComMethod.GetMaxHeight(font, txt);
                maxHeight = mmMaxH;
            }
            return maxHeight;
        }

        public static double GetWidth(string txt, string fontType, double fontSize, double wHScale = 0.7)
        {
            double width = 0;
            if (!string.IsNullOrEmpty(txt))
            {
                // The width is measured with a font scaled by wHScale; for example, fontSize 3.5
                // with the default 0.7 gives a 2.45 mm font.
                Font font = new Font(fontType, Convert.ToSingle(fontSize * wHScale), System.Drawing.GraphicsUnit.Millimeter);
                double mmMaxWidth = ComMethod.GetMaxWidth(font, txt);
                width = mmMaxWidth;
            }
            return width;
        }
        #endregion

        #region 方法2
        /// <summary>
        /// 获取字符最大高度
        /// </summary>
        public static double GetMaxHeight(string txt, string fontType, double fontSize)
        {
            double maxHeight = 0;
            if (!string.IsNullOrEmpty(txt))
            {
                Font font = new Font(fontType, Convert.ToSingle(fontSize), System.Drawing.GraphicsUnit.Millimeter);
                double mmMaxH = ComMethod.GetMaxHeight(font, txt);
                // The converted value then gets half of the unconverted measurement added to it.
                maxHeight = UnitConverter.InchToMM(mmMaxH).ConvertToAPI();
                maxHeight += mmMaxH / 2;
            }
            return maxHeight;
        }

        /// <summary>
        /// 获取字符最大宽度
        /// </summary>
        public static double GetMaxWidth(string txt, string fontType, double fontSize)
        {
            double width = 0;
            if (!string.IsNullOrEmpty(txt))
            {
                Font font = new Font(fontType, Convert.ToSingle(fontSize), System.Drawing.GraphicsUnit.Millimeter);
                double mmMaxWidth = ComMethod.GetMaxWidth(font, txt);
                width = UnitConverter.InchToMM(mmMaxWidth).ConvertToAPI();
                // Padding is 1 plus one average character width; for example, a converted width of
                // 10 over 5 characters gives 10 + 1 + 2 = 13.
                width = width + 1 + (width / txt.Length);
            }
            return width;
        }

        /// <summary>
        /// 获取文字最大的宽度
        /// </summary>
        public static double GetMaxWidth(string top,string down, string fontType, double fontSize)
        {
            double width = 0;
         
                Font font = new Font(fontType, Convert.ToSingle(fontSize), System.Drawing.GraphicsUnit.Millimeter);

                double mmMaxWidthTop = ComMethod.GetMaxWidth(font, top);
                 width = UnitConverter.InchToMM(mmMaxWidthTop).ConvertToAPI();


                double mmMaxWidthDwon = ComMethod.GetMaxWidth(font, down);
                double widthDwon= UnitConverter.InchToMM(mmMaxWidthDwon).ConvertToAPI();
                // The wider line wins and is padded by its own average character width; on a tie,
                // the down line is used.
                if (width > widthDwon)
                {
                    width = width + 1 + (width / top.Length);
                }
                else
                {
                    width = widthDwon + 1 + (widthDwon / down.Length);
                }

            
            return width;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 通用方法(系统位数、字符、数据表定义、文字尺寸)
    /// </summary>
    public static partial class ComMethod
    {
        /// <summary>
        /// 操作系统位数：64或32
        /// </summary>
        public static int GetOSBit()
        {
            return Environment.Is64BitOperatingSystem ? 64 : 32;
        }

        /// <summary>
        /// 编码对应的字符，如 0xB0 得 "°"
        /// </summary>
        public static string GetUnicodeString(int intCode)
        {
            return char.ConvertFromUtf32(intCode);
        }

        /// <summary>
        /// 按列定义生成空数据表，每项为 "列名;标题;类型"，类型为System下的类型名，如 "Elevation;标高;Double"
        /// </summary>
        public static DataTable MakeDataTable(string strTableName, List<string> listColumns)
        {
            DataTable table = new DataTable(strTableName);
            foreach (string item in listColumns)
            {
                string[] parts = item.Split(';');
                DataColumn column = table.Columns.Add(parts[0], Type.GetType("System." + parts[2], true));
                column.Caption = parts[1];
            }
            return table;
        }

        /// <summary>
        /// 文字按字体显示的宽度(磅)
        /// </summary>
        public static float GetMaxWidth(Font font, string strText)
        {
            return Measure(font, strText, GraphicsUnit.Point).Width;
        }

        /// <summary>
        /// 文字按字体显示的高度(英寸)
        /// </summary>
        public static float GetMaxHeight(Font font, string strText)
        {
            return Measure(font, strText, GraphicsUnit.Inch).Height;
        }

        private static SizeF Measure(Font font, string strText, GraphicsUnit unit)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.PageUnit = unit;
                return graphics.MeasureString(strText ?? string.Empty, font);
            }
        }
    }
}

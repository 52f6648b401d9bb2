/*
 * Builds, for one architectural column style, a small table of editable family parameters and
 * reports which family file under the application run path carries that style. The caller passes
 * an ArcColumnStyle and gets the family path back through the out parameter. It also gets a
 * DataTable whose rows name each parameter, give its default and hold the values it may take. The
 * table and its arrays are built fresh on every call, so callers may change them without affecting
 * later calls.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitColumn.Columns
{
    /// <summary>
    /// Holds no state; its single member is a pure lookup from style to a family path and parameter
    /// rows.
    /// </summary>
    public static class ArcColumnStandardData
    {
        /// <summary>
        /// Returns a three-column table; filePath is always assigned, even when the style matches
        /// no case.
        /// </summary>
        public static DataTable GetColumnStyle(ArcColumnStyle style, out string filePath)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("ParamName", typeof(string));
            dataTable.Columns.Add("DefaultValue", typeof(string));
            // ParamValue is typed object because each row stores a whole int array of allowed
            // choices there, not a single number.
            dataTable.Columns.Add("ParamValue", typeof(object));

            // Stays empty for any style value not listed in the switch below, and the table then
            // has its columns but no rows.
            filePath = "";

            // Choice lists rising in steps of 50, the last in steps of 100; each default below
            // appears in the list it is paired with, e.g. 300 is the third baseHeightValues entry.
            int[] radiusValues = new int[] { 200, 250, 300, 350, 400, 450, 500 };
            int[] baseHeightValues = new int[] { 200, 250, 300, 350, 400, 450, 500, 550, 600 };
            int[] sideValues = new int[] { 350, 400, 450, 500, 550, 600, 650, 700, 750, 800 };
            int[] diameterValues = new int[] { 400, 500, 600, 700, 800, 900, 1000 };

            switch (style)
            {
                case ArcColumnStyle.ChCycle1:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\中式-斗拱圆柱1.rfa");
                    // Each row is ParamName, DefaultValue, ParamValue; the integer default is
                    // converted to the string type of DefaultValue when the row is added.
                    dataTable.Rows.Add(new object[] { "柱 半 径", 200, (int[])radiusValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱基高度", 300, (int[])baseHeightValues.Clone() });
                    break;
                case ArcColumnStyle.ChCycle2:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\中式-斗拱圆柱2.rfa");
                    dataTable.Rows.Add(new object[] { "柱 半 径", 200, (int[])radiusValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱基高度", 300, (int[])baseHeightValues.Clone() });
                    break;
                case ArcColumnStyle.ChSquare1:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\中式-斗拱方柱1.rfa");
                    dataTable.Rows.Add(new object[] { "柱 边 长", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱基高度", 300, (int[])baseHeightValues.Clone() });
                    break;
                case ArcColumnStyle.ChSquare2:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\中式-斗拱方柱2.rfa");
                    dataTable.Rows.Add(new object[] { "柱 边 长", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱基高度", 300, (int[])baseHeightValues.Clone() });
                    break;
                case ArcColumnStyle.EuTlkStandard:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\欧式-陶立克标准柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱 直 径", 400, (int[])diameterValues.Clone() });
                    // Cloning matters here: both rows draw on diameterValues, and without a copy
                    // they would hold the same array, so changing one row's choices would change
                    // the other's.
                    dataTable.Rows.Add(new object[] { "柱颈直径", 400, (int[])diameterValues.Clone() });
                    break;
                case ArcColumnStyle.EuTlkGZ:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\欧式-陶立克光锥柱.rfa");
                    dataTable.Rows.Add(new object[] { "宽度", 400, (int[])diameterValues.Clone() });
                    break;
                case ArcColumnStyle.UsRectangle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-方柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱截面宽", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱截面高", 400, (int[])sideValues.Clone() });
                    break;
                case ArcColumnStyle.UsCycle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-圆柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱 半 径", 200, (int[])radiusValues.Clone() });
                    break;
                case ArcColumnStyle.UsAtRectangle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-凸饰条方柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱截面宽", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱截面高", 400, (int[])sideValues.Clone() });
                    // This row's list is built inline rather than cloned: 12 counts from 4 to 15,
                    // with 6 as the default.
                    dataTable.Rows.Add(new object[] { "饰条数量", 6, new int[] { 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 } });
                    break;
                case ArcColumnStyle.UsVtRectangle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-凹饰条方柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱截面宽", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱截面高", 400, (int[])sideValues.Clone() });
                    break;
                case ArcColumnStyle.UsVtCycle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-凹饰条圆柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱半径", 200, (int[])radiusValues.Clone() });
                    break;
                case ArcColumnStyle.UsMetalCycle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-金属铠装圆柱.rfa");
                    // Defaults to 500, unlike the other diameterValues rows, which use 400; both
                    // values lie in the 400 to 1000 list.
                    dataTable.Rows.Add(new object[] { "柱 直 径", 500, (int[])diameterValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱基高度", 300, (int[])baseHeightValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱帽高度", 300, (int[])baseHeightValues.Clone() });
                    break;
                case ArcColumnStyle.UsAaRectangle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-包角方柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱截面宽", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱截面高", 400, (int[])sideValues.Clone() });
                    break;
                case ArcColumnStyle.UsVaRectangle:
                    filePath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\柱\建筑柱\常用-倒角方柱.rfa");
                    dataTable.Rows.Add(new object[] { "柱截面宽", 400, (int[])sideValues.Clone() });
                    dataTable.Rows.Add(new object[] { "柱截面高", 400, (int[])sideValues.Clone() });
                    break;
            }
            // The table is returned even when no case matched, so an empty filePath or zero rows
            // is the only sign that an unlisted style was passed.
            return dataTable;
        }
    }
}

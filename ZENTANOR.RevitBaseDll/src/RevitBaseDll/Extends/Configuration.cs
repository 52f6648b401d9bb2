using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 文档设置
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// 将文档的长度单位设为毫米（插件的数值均按毫米换算）
        /// </summary>
        public static void SetUintType(this Document doc)
        {
            Units units = doc.GetUnits();
            FormatOptions length = units.GetFormatOptions(UnitType.UT_Length);
            if (length.DisplayUnits == DisplayUnitType.DUT_MILLIMETERS)
            {
                return;
            }
            units.SetFormatOptions(UnitType.UT_Length, new FormatOptions(DisplayUnitType.DUT_MILLIMETERS, 1));
            using (Transaction trans = new Transaction(doc, "SetUintType"))
            {
                trans.Start();
                doc.SetUnits(units);
                trans.Commit();
            }
        }
    }
}

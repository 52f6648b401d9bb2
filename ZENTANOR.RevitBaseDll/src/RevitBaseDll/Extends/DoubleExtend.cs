using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 数值与Revit内部单位（英尺）之间的换算，默认显示单位为毫米
    /// </summary>
    public static class DoubleExtend
    {
        /// <summary>
        /// 一个显示单位等于多少内部单位
        /// </summary>
        private static double Factor(DisplayUnitType unit)
        {
            switch (unit)
            {
                case DisplayUnitType.DUT_MILLIMETERS:
                    return 1 / 304.8;
                case DisplayUnitType.DUT_METERS:
                    return 1 / 0.3048;
                case DisplayUnitType.DUT_SQUARE_METERS:
                    return 1 / (0.3048 * 0.3048);
                case DisplayUnitType.DUT_CUBIC_METERS:
                    return 1 / (0.3048 * 0.3048 * 0.3048);
                case DisplayUnitType.DUT_CANDELAS_PER_SQUARE_METER:
                    return 0.3048 * 0.3048;
                default:
                    return 1;
            }
        }

        /// <summary> 转换为Revit内部单位 </summary>
        public static double ConvertToAPI(this double value, DisplayUnitType unit = DisplayUnitType.DUT_MILLIMETERS)
        {
            return value * Factor(unit);
        }

        /// <summary> 转换为Revit内部单位 </summary>
        public static double ConvertToAPI(this int value, DisplayUnitType unit = DisplayUnitType.DUT_MILLIMETERS)
        {
            return ConvertToAPI((double)value, unit);
        }

        /// <summary> 由Revit内部单位转换为显示单位 </summary>
        public static double ConvertFromAPI(this double value, DisplayUnitType unit = DisplayUnitType.DUT_MILLIMETERS)
        {
            return value / Factor(unit);
        }

        /// <summary> 由Revit内部单位转换为显示单位 </summary>
        public static double ConvertFromAPI(this int value, DisplayUnitType unit = DisplayUnitType.DUT_MILLIMETERS)
        {
            return ConvertFromAPI((double)value, unit);
        }

        /// <summary> 毫米转换为Revit内部单位 </summary>
        public static double ToAPI(this double value)
        {
            return value.ConvertToAPI();
        }

        /// <summary> Revit内部单位转换为毫米 </summary>
        public static double FromAPI(this double value)
        {
            return value.ConvertFromAPI();
        }
    }
}

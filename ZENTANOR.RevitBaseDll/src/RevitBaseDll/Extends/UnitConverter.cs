namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 长度单位换算（英寸、磅与毫米）
    /// </summary>
    public static class UnitConverter
    {
        /// <summary> 英寸转毫米 </summary>
        public static double InchToMM(double inch)
        {
            return inch * 25.4;
        }

        /// <summary> 磅（1/72 英寸）转毫米 </summary>
        public static double PointToMM(this double point)
        {
            return InchToMM(point / 72.0);
        }

        /// <summary> 毫米转磅 </summary>
        public static double MMToPoint(this double mm)
        {
            return mm / 25.4 * 72.0;
        }
    }
}

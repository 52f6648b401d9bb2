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
        public static double PointToMM(double point)
        {
            return InchToMM(point / 72.0);
        }
    }
}

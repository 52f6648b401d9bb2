namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    /// <summary>
    /// 计算书中的一根杆件：端点、截面与转角
    /// </summary>
    public class FrameData
    {
        /// <summary>
        /// 0为梁，1为柱
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// 起点，"x,y,z"
        /// </summary>
        public string StartPt { get; set; }

        /// <summary>
        /// 终点，"x,y,z"
        /// </summary>
        public string EndPt { get; set; }

        /// <summary>
        /// 截面
        /// </summary>
        public string Section { get; set; }

        /// <summary>
        /// 转角
        /// </summary>
        public double Angle { get; set; }
    }
}

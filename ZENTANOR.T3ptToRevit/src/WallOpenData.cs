using Autodesk.Revit.DB;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 洞口数据
    /// </summary>
    public class WallOpenData
    {
        public WallOpenData()
        {
            // The ID starts as an empty string rather than null, so string operations on a fresh
            // opening do not throw.
            ID = "";
        }
        public string ID { get; set; }
        /// <summary>
        /// 中心点
        /// </summary>
        public XYZ Point { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public double Width { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public double Height { get; set; }
    }
}

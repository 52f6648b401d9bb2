using Autodesk.Revit.DB;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
#pragma warning disable 1591

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 标注数据
    /// </summary>
    public class DimensionData : EntityData
    {
        public DimensionData()
        {
            // Fixes the type tag so this data is handled as a dimension.
            m_TypeId = EntityType.DIMENSION;
        }
        /// <summary>
        /// 开始位置
        /// </summary>
        public XYZ StartPoint { get; set; }
        /// <summary>
        /// 结束位置
        /// </summary>
        public XYZ EndPoint { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public XYZ Position { get; set; }
        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 比例
        /// </summary>
        public double Scale { get; set; }
    }
}

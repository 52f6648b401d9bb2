
namespace ZENTANOR.EvlaTo
{
    /**@brief 柱数据
     **/
    public class ColumnData : BasicData
    {
        /// <summary>
        /// Defaults to SectRect, since the enum has no member for 0 to fall back on.
        /// </summary>
        private ZentanorSectionType m_SectType = ZentanorSectionType.SectRect;//截面类型

        /**@brief 截面类型
        */
        public ZentanorSectionType SectType
        {
            get { return m_SectType; }
            set { m_SectType = value; }
        }

        /**@brief 楼层ID
        */
        public int PerFloorId { get; set; }

        /**@brief 柱子顶高程坐标
        */
        public string UpPoint { get; set; }

        /**@brief 柱子底高程坐标
        */
        public string DownPoint { get; set; }

        /**@brief 截面尺寸（类型和参数）
        */
        public string SectionStr { get; set; }
    }
}

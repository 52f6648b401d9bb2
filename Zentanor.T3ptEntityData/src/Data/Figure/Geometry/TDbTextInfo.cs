namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    /// <summary>
    /// 文字信息：高度、系数、样式与名称。
    /// </summary>
    public class TDbTextInfo
    {
        /// <summary>
        /// 设置默认值
        /// </summary>
        public void Initialize()
        {
            // Initialize zeroes every numeric setting and sets Name to empty. Without this call
            // Name stays null on a new instance.
            dHeight = 0;
            dFactor = 0;
            idStyle = 0;
            Name = "";
        }       

        /// <summary>
        ///  文字高度
        /// </summary>
        public double dHeight { get; set; }
        /// <summary>
        /// 文字系数
        /// </summary>
        public double dFactor { get; set; }
        /// <summary>
        /// 文字样式索引
        /// </summary>
        public int idStyle { get; set; }
        public string Name { get; set; }
    }
}

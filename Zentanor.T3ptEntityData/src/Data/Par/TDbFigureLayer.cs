/*
 * Describes one drawing layer by its number, name, color string and line type, plus plot, frozen,
 * locked and off flags.
 */
namespace Zentanor.T3ptEntityData.Data.Par
{
    public class TDbFigureLayer
    {
        public TDbFigureLayer()
        {
            Initialize();
        }

        /// <summary>
        /// Only the three strings are reset, to empty. The number and the flags keep their values,
        /// and a new instance starts them at 0 and false.
        /// </summary>
        public void Initialize()
        {
            mLayerName = "";
            mLayerColor = "";
            mLineType = "";
        }

        public int midLayer { get; set; }
        // 图层名称
        public string mLayerName { get; set; }
        // 图层颜色(如:255;255;0)
        public string mLayerColor { get; set; }
        // 图层线型(如:HIDDEN/DASHED/CONTINUOUS)
        public string mLineType { get; set; }
        // 是否可打印
        public bool mbPlot { get; set; }
        // 是否冻结
        public bool mbFrozen { get; set; }
        // 是否锁定
        public bool mbLocked { get; set; }
        // 是否关闭
        public bool mbOff { get; set; }
    };
}

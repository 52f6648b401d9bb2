/*
 * Stores a straight line figure with a layer, two endpoints, an optional width and a masking
 * color. The constructor calls Initialize, so both endpoints exist on a new instance.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    /// <summary>
    /// 直线型图元。
    /// </summary>
    public class TDbLine
    {

        public TDbLine()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize recreates both endpoints and zeroes the width and masking color but leaves
        /// midLayer as it is, so reuse keeps the old layer.
        /// </summary>
        public void Initialize()
        {
            ptStart = new TDbPoint();
            ptEnd = new TDbPoint();
            dWidth = 0;
            mClearColor = 0;
        }

        //线图层
        public int midLayer { get; set; }
        /// <summary>
        /// 直线起点坐标。
        /// </summary>
        public TDbPoint ptStart { get; set; }

        /// <summary>
        /// 直线终点坐标。
        /// </summary>
        public TDbPoint ptEnd { get; set; }

        /// <summary>
        /// 非0时，表示绘制此折线型图元时是以当前折点为中心两彼此平行的直线来表征此图元的边线，其相距的宽度既为此参数。
        /// </summary>
        public double dWidth { get; set; }

        //遮挡的颜色，不参加导出
        public int mClearColor { get; set; }
    };
}

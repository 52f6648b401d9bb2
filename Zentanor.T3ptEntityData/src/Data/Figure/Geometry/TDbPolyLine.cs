/*
 * Stores a polyline figure as an ordered point list with a closed flag, per-segment bulge values,
 * per-segment start and end widths, an overall width and a layer number. The constructor calls
 * Initialize, so every list starts empty and non-null.
 */
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    /// <summary>
    /// 多段线（用于表示墙、窗等复杂图元的二维投影）。
    /// </summary>
    public class TDbPolyLine
    {
        public TDbPolyLine()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize replaces every list with a new empty one and zeroes dWidth, but leaves bClose
        /// and midLayer unchanged. Nothing here ties the lengths of the bulge and width lists to
        /// the point count.
        /// </summary>
        public void Initialize()
        {
            mPolyLine = new List<TDbPoint>();
            arBulgs = new List<Double>();
            dWidth = 0;
            arstartWidths = new List<Double>();
            arEndWidths = new List<Double>();
        }

        //图层
        public int midLayer { get; set; }
        /// <summary>
        /// 折点序列
        /// </summary>
        public List<TDbPoint> mPolyLine { get; set; }

        /// <summary>
        /// 是否闭合
        /// </summary>
        public bool bClose { get; set; }

        /// <summary>
        /// 多段线各线段凸度的形象表示（即圆弧线段对应的圆心角的正切值。逆时针为正，最大为1）。
        /// 该几何指仅在"Geometry=JGEO_PolyLine"时有效。
        /// 但对于折多段线（PolyLine-WallMode=JWM_WMPolyLine），请使用"hWndParent+InUsed.PolyLineX、PolyLineY、Bulge.LineType"来描述。
        /// </summary>
        public List<double> arBulgs { get; set; }

        /// <summary>
        /// 非0时，表示绘制出的多段线外包矩形对角点（外框线）构成的宽度和高度
        /// </summary>
        public double dWidth { get; set; }

        //多段线宽线起始段宽
        public List<double> arstartWidths { get; set; }
        //多段线宽线结束段宽
        public List<double> arEndWidths { get; set; }
    }
}

/*
 * Pairs a Revit arc with a point and lazily computes the angle of the point relative to the arc's
 * start, caching it after the first read.
 */
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 表示圆弧和点的相关信息
    /// </summary>
    public class ArcPointInfo
    {
        /// <summary>
        /// Null means the angle has not been computed or set yet.
        /// </summary>
        private double? m_Angle;

        /// <summary>
        /// 圆弧和点的相关信息
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="pt"></param>
        public ArcPointInfo(Arc arc, XYZ pt)
        {
            this.ArcT = arc;
            this.Point = pt;
        }
        /// <summary>
        /// 圆弧
        /// </summary>
        public Arc ArcT { get; set; }
        /// <summary>
        /// 点
        /// </summary>
        public XYZ Point { get; set; }

        /// <summary>
        /// 点到起始点的夹角
        /// </summary>
        public double StartAngle
        {
            get
            {
                if (m_Angle == null)
                {
                    // The value is computed only on the first read. It stays cached even if ArcT
                    // or Point are reassigned later. The internal setter lets code in this
                    // assembly supply the value directly.
                    m_Angle = ArcT.GetStartAngle(Point).ToAngle();
                }
                return m_Angle.Value;
            }
            internal set { m_Angle = value; }
        }
    }
}

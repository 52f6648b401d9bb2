using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 两点及其距离（内部单位）
    /// </summary>
    public class PointDistanceInfo
    {
        public PointDistanceInfo(XYZ p1, XYZ p2)
        {
            P1 = p1;
            P2 = p2;
            Distance = p1.DistanceTo(p2);
        }

        public XYZ P1 { get; private set; }

        public XYZ P2 { get; private set; }

        /// <summary>
        /// 两点间距离
        /// </summary>
        public double Distance { get; private set; }

        /// <summary>
        /// 距离最大的一组
        /// </summary>
        public static PointDistanceInfo Max(params PointDistanceInfo[] infos)
        {
            PointDistanceInfo max = null;
            foreach (PointDistanceInfo info in infos)
            {
                if (max == null || info.Distance > max.Distance)
                {
                    max = info;
                }
            }
            return max;
        }

        /// <summary>
        /// 连接点集中相距最远两点的直线，不足两点或两点重合时为 null
        /// </summary>
        public static Curve CreateLongLine(XYZ[] points)
        {
            PointDistanceInfo max = null;
            for (int i = 0; i < points.Length; i++)
            {
                for (int j = i + 1; j < points.Length; j++)
                {
                    max = max == null ? new PointDistanceInfo(points[i], points[j]) : Max(max, new PointDistanceInfo(points[i], points[j]));
                }
            }
            return max == null ? null : PubMethodR.CreateBound(max.P1, max.P2);
        }
    }
}

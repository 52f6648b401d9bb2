using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 交点信息：交点及相交的两条曲线（与其构件）
    /// </summary>
    public class XPointInfo
    {
        /// <summary>
        /// 单独的点，没有相交曲线
        /// </summary>
        public XPointInfo(XYZ point)
        {
            Point = point;
        }

        /// <summary>
        /// 两条曲线在该点相交
        /// </summary>
        public XPointInfo(Curve curve1, Curve curve2, XYZ point)
        {
            Curve1 = curve1;
            Curve2 = curve2;
            Point = point;
        }

        /// <summary> 交点 </summary>
        public XYZ Point { get; private set; }

        public Curve Curve1 { get; private set; }

        public Curve Curve2 { get; private set; }

        /// <summary> 第一条曲线所属构件 </summary>
        public Element Element1 { get; private set; }

        /// <summary> 第二条曲线所属构件 </summary>
        public Element Element2 { get; private set; }

        /// <summary> 是否为两条曲线的交点 </summary>
        public bool IsIntersect
        {
            get { return Curve1 != null && Curve2 != null; }
        }

        /// <summary> 相交的曲线（单独的点没有） </summary>
        public Curve[] Curves
        {
            get { return new[] { Curve1, Curve2 }.Where(c => c != null).ToArray(); }
        }

        /// <summary> 相交曲线中是否有圆弧 </summary>
        public bool ExistsArc
        {
            get { return AanyArc != null; }
        }

        /// <summary> 相交曲线中的圆弧 </summary>
        public Arc AanyArc
        {
            get { return Curves.OfType<Arc>().FirstOrDefault(); }
        }

        /// <summary> 相交曲线中的直线 </summary>
        public Line AanyLine
        {
            get { return Curves.OfType<Line>().FirstOrDefault(); }
        }

        /// <summary>
        /// 两条曲线在平面上的交点
        /// </summary>
        public static XPointInfo[] Create(Curve curve1, Curve curve2)
        {
            List<XYZ> points = curve1.NewZ().GetIntersections(curve2.NewZ());
            if (points == null)
            {
                return new XPointInfo[0];
            }
            return points.Select(p => new XPointInfo(curve1, curve2, p)).ToArray();
        }

        /// <summary>
        /// 两个构件定位曲线在平面上的交点
        /// </summary>
        public static XPointInfo[] Create(Element element1, Element element2)
        {
            XPointInfo[] infos = Create(element1.GetCurve(), element2.GetCurve());
            foreach (XPointInfo info in infos)
            {
                info.Element1 = element1;
                info.Element2 = element2;
            }
            return infos;
        }
    }
}

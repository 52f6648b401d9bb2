using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件围成的封闭区域的线迹
    /// </summary>
    public static class ClosedArea
    {
        /// <summary>
        /// 构件的轮廓线迹（移到高度 0）：墙、梁取所选一侧的边线，两端各延长 tolerance 毫米，使相邻构件的线迹相交；
        /// 楼板取其边界；其余构件不取。由 TopologyPolyFinder 从中找出封闭区域
        /// </summary>
        public static List<Curve> GetRoofFootPrintCurveInfos(IEnumerable<Element> elements, double tolerance, SideTypes sideType)
        {
            List<Curve> curves = new List<Curve>();
            foreach (Element element in elements)
            {
                if (element is Wall)
                {
                    curves.Add(WallSideCurve((Wall)element, sideType).NewZ().ExtendLengthMm(tolerance));
                }
                else if (element is Floor)
                {
                    curves.AddRange(((Floor)element).GetBoundarys().Select(c => c.NewZ()));
                }
                else if (element is FamilyInstance && element.Location is LocationCurve)
                {
                    curves.Add(((FamilyInstance)element).GetBeamSideCurve(sideType).NewZ().ExtendLengthMm(tolerance));
                }
            }
            return curves;
        }

        /// <summary>
        /// 墙的定位线向外侧（Exterior）或内侧（Interior）偏移半个墙厚；中心线（Center）不偏移
        /// </summary>
        private static Curve WallSideCurve(Wall wall, SideTypes sideType)
        {
            Curve curve = wall.Location.GetCurve();
            if (sideType != SideTypes.Exterior && sideType != SideTypes.Interior)
            {
                return curve;
            }
            double offset = sideType == SideTypes.Exterior ? wall.Width / 2 : -wall.Width / 2;
            return curve.Offset(curve.Evaluate(0.5, true) + wall.Orientation, offset);
        }
    }
}

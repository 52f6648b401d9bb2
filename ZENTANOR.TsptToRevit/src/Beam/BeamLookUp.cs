/*
 * Finds beam family instances on one level that match a locating curve or a set of points on it.
 * The constructor reads the level's beams once into m_BeamList, and every lookup filters that list
 * without reloading it. GetBeamByPoints keeps beams that are parallel to a line, or that share an
 * arc's center, and whose DCP node points share a point with the given ones. GetBeamByCurve3 first
 * looks for a beam whose location curve contains the given curve. If none is found, it picks,
 * among the parallel beams, the one whose foot point from the curve's midpoint lies closest.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
namespace ZENTANOR.TsptToRevit.Beam
{
    using RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.BIMData;
    using ZENTANOR.DotNetDll;

    public class BeamLookUp
    {
        private int m_LevelNumber;
        private List<FamilyInstance> m_BeamList;

        public BeamLookUp(int levelNumber)
        {
            m_LevelNumber = levelNumber;
            m_BeamList = DcpDataWrap.GetFamilyInstance(Autodesk.Revit.DB.Structure.StructuralType.Beam, levelNumber);
        }

        /// <summary>
        /// 按定位线上的点，查找CAD转入的梁。
        /// </summary>
        /// <param name="curve">定位线</param>
        /// <param name="points">定位线上的点</param>
        /// <returns>符合条件的梁的列表</returns>
        public List<FamilyInstance> GetBeamByPoints(Curve curve, List<XYZ> points)
        {
            List<FamilyInstance> returns = new List<FamilyInstance>();
            List<FamilyInstance> beams = new List<FamilyInstance>();
            
            // Filtering works on a copy, so the RemoveAll calls below never shrink the shared
            // m_BeamList.
            beams.AddRange(m_BeamList);
            //去除没有定位线的梁
            beams.RemoveAll(p => !(p.Location is LocationCurve));
            //过滤条件
            if (curve is Line)
            {
                //删除和curve不平行的梁
                beams.RemoveAll(p => !(p.Location as LocationCurve).Curve.IsParallel(curve));
                
            }
            else
            {
                // Any curve that is not a Line is cast to Arc here; a beam survives only if its
                // location curve is an arc whose center is IsEqual2 to this arc's center.
                var arc = curve as Arc;
                //去除没有弧线定位线的梁
                beams.RemoveAll(p => p.GetLocationCurve() is Line || !((Arc)p.GetLocationCurve()).Center.IsEqual2(arc.Center));
            }
            //标注过滤
            foreach (FamilyInstance item in beams)
            {
                // Beams with no DCP id are skipped, so they can never be returned.
                string dcpId = DcpDataWrap.GetDcpElementId(item);
                if (!string.IsNullOrEmpty(dcpId))
                {
                    List<XYZ> pointList = DcpDataWrap.GetDcpElementNode(dcpId.ToInt());
                    // One shared point is enough: given points {A, B} and node points {B, C}, the
                    // beam matches through B.
                    if (points.Exists(p => pointList.Exists(d => p.IsEqual2(d))))
                    {
                        returns.Add(item);
                    }
                }
            }
            return returns;
        }
            /// <summary>
            /// 根据定位寻找梁
            /// </summary>
            /// <param name="curve"></param>
            /// <returns></returns>
        public FamilyInstance GetBeamByCurve3(Curve curve)
        {
            // The containment test runs first; the parallel/foot-point search is only the fallback
            // when it finds nothing.
            FamilyInstance item = GetBeamByCurve(curve);
            if (item == null)
            {
                item = GetBeamByCurve2(curve);
            }
            return item;
        }

        private FamilyInstance GetBeamByCurve(Curve curve)
        {
            FamilyInstance returns = null;
            if (m_BeamList != null&& m_BeamList.Count>0)
            {
                // The first beam in list order that passes CurveIsInFamilyInstance wins, even if
                // later beams would also pass.
                foreach (FamilyInstance item in m_BeamList )
                {
                    if (CurveIsInFamilyInstance(item, curve))
                    {
                        returns = item;
                        break;
                    }
                }
            }
            return returns;
        }

        private bool CurveIsInFamilyInstance(FamilyInstance fi, Curve cu)
        {
            if (fi != null && cu != null)
            {
                LocationCurve lc = fi.Location as LocationCurve;
                if (lc != null)
                {
                    // Both curves go through NewZ before they are compared; reassigning cu only
                    // changes the local copy of the reference.
                    Curve temp = lc.Curve.NewZ();
                    cu = cu.NewZ();
                    if (temp.IsArc() && cu.IsArc())
                    {
                        Arc arc = temp as Arc;
                        Arc cuarc = cu as Arc;
                        double distance = arc.MiddlePoint().DistanceTo(cuarc.MiddlePoint());
                        double curvedistance =(cuarc.Distance(arc.MiddlePoint()));
                        // For two arcs, the given arc must pass through the beam arc's midpoint,
                        // and both the centers and the radii must agree within 0.055.
                        if (curvedistance.IsEqual(0) &&
                            arc.Center.IsAlmostEqualTo(cuarc.Center, 0.055) &&
                            arc.Radius.IsAlmostEqual(cuarc.Radius, 0.055))
                        {
                            return true;
                        }
                    }
                    else if (temp.IsOnCurve(cu))
                    {
                        // The given curve is accepted in three cases: both of its ends lie on the
                        // beam; its start lies on the beam and its end is within 0.1 of the beam's
                        // end; or its end lies on the beam and its start is within 0.1 of the
                        // beam's start.
                        if (temp.IsOnCurve(cu.StartPoint()) && temp.IsOnCurve(cu.EndPoint()))
                        {
                            return true;
                        }
                        else if (temp.IsOnCurve(cu.StartPoint()) && cu.EndPoint().DistanceTo(temp.EndPoint()).IsAlmostEqual(0, 0.1))
                        {
                            return true;
                        }
                        else if (temp.IsOnCurve(cu.EndPoint()) && cu.StartPoint().DistanceTo(temp.StartPoint()).IsAlmostEqual(0, 0.1))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public FamilyInstance GetBeamByCurve2(Curve curve)
        {
            // This narrows to parallel beams first, so the foot-point search never considers
            // crossing beams.
            List<FamilyInstance> items = GetParallelBeamByCurve(curve);
            return FilterBeamByFootPointOnCurve(curve, items);
        }

        private List<FamilyInstance> GetParallelBeamByCurve(Curve curve)
        {
            List<FamilyInstance> returns = new List<FamilyInstance>();
            if (m_BeamList != null&&m_BeamList.Count>0)
            {
                foreach (FamilyInstance item in m_BeamList )
                {
                    if (IsParallelBeamByCurve(curve, item))
                    {
                        returns.Add(item);
                    }
                }
            }
            return returns;
        }

        private FamilyInstance FilterBeamByFootPointOnCurve(Curve curve, List<FamilyInstance> list)
        {
            // -1 is never compared on its own, because the returns == null test lets the first
            // qualifying beam in unconditionally.
            double distanceCurve = -1;
            FamilyInstance returns = null;
            if (list != null && list.Count > 0)
            {
                XYZ midPoint = curve.MiddlePoint();
                foreach (FamilyInstance item in list)
                {
                    LocationCurve lc = item.Location as LocationCurve;
                    if (lc != null && lc.Curve != null)
                    {
                        // This drops a perpendicular from the given curve's midpoint onto the
                        // beam's curve; a beam counts only if that foot point also lies on the
                        // given curve.
                        XYZ perpendicularPoint = lc.Curve.VerticalPoint(midPoint);
                        // The foot point must lie on the curve within the default tolerance of
                        // IsEqual, or the beam is ignored.
                        if (perpendicularPoint != null && curve.Distance(perpendicularPoint).IsEqual(0))
                        {
                            double distance = midPoint.FindDistance2(perpendicularPoint);
                            // The strictly smaller distance wins, so on a tie the earlier beam in
                            // the list is kept.
                            if (returns == null || distance < distanceCurve)
                            {
                                returns = item;
                                distanceCurve = distance;
                            }
                        }
                    }
                }
            }
            return returns;
        }

        private bool IsParallelBeamByCurve(Curve cu, FamilyInstance item)
        {
            LocationCurve lc = item.Location as LocationCurve;
            // A beam without a LocationCurve is never treated as parallel.
            return lc != null && lc.Curve.IsParallel(cu);
        }
    }
}

/*
 * Aligns a picked wall to a picked reference element in a Revit document. The reference can be a
 * structural beam, a column, another wall, a grid or a reference plane. WallAndBeam is the entry
 * point. GetReferenceCurve turns the reference pick into a plan curve, handing columns to
 * GetColumnCurve, and GetSelectCurve finds the wall edge or location line under the wall pick.
 * Straight walls are then either moved perpendicular onto the reference line
 * (MoveElementByPointAndLine) or rotated about the intersection of the two lines (MoveBeeLine),
 * while curved walls get a new location arc from MoveArcLine. Containment tests are done in plan
 * through isOnLine, and the edits change the document held by the wrapper, so the caller must have
 * a Revit transaction open.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitWall.Walls
{
    /// <summary>
    /// 墙体延伸类
    /// </summary>
    public class WallTrim
    {
        /// <summary>
        /// Supplies the document and active view that every lookup and edit in this class uses.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public WallTrim(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        /// <summary>
        /// 判断选择的墙体是否平行于选择梁，如果平行，则使墙体绕着梁的较近端点于梁延长后的交点延伸
        /// 如果不平行则移动墙体向梁的中心线方向移动
        /// </summary>
        /// <param name="beamReference"></param>
        /// <param name="reference"></param>
        public void WallAndBeam(Reference beamReference, Reference reference)
        {
            // The working level is matched by name to the active view's generating level; its
            // Elevation is the height at which beam, column and wall edges are filtered below.
            List<Level> allLevels = wrapper.Doc.GetLevels();
            Level nowLevel = allLevels.Find(p => p.Name.Equals(wrapper.ActiveView.GenLevel.Name));
            try
            {
                Wall wall = null;
                // A non-wall element leaves wall null.
                Element eleTemp = wrapper.Doc.GetElement(reference);
                if (eleTemp != null)
                    wall = eleTemp as Wall;
                if (beamReference != null && reference != null)
                {
                    #region 墙体与梁
                    try
                    {
                        List<Curve> referenceEdge = null;
                        // referenceEdge is only filled when the reference is a column; for every
                        // other element it stays an empty list.
                        Curve beamCurve = GetReferenceCurve(nowLevel, beamReference, out referenceEdge);
                        LocationCurve wallLine = wall.Location as LocationCurve;
                        if (wall != null)
                        {
                            List<Edge> edgeArray = wall.GetEdges();
                            if (beamCurve != null)
                            {
                                // Only matching pairs are handled, line with line or arc with arc;
                                // a straight wall against a curved reference, or the reverse,
                                // changes nothing.
                                if (beamCurve.IsLine() && wallLine.Curve.IsLine())
                                {
                                    // selectCurve is the wall edge or location line that the wall
                                    // pick lies on in plan, so the face the user clicked is the
                                    // one aligned.
                                    Curve selectCurve = GetSelectCurve(reference, wallLine, edgeArray);
                                    if (selectCurve != null)
                                    {
                                        if (referenceEdge != null && referenceEdge.Count > 0)
                                        {
                                            // Among a column's candidate lines, the first one
                                            // parallel to the picked wall line is preferred, which
                                            // sends MoveBeeLine down its move branch instead of
                                            // rotating.
                                            List<Curve> findCurve = referenceEdge.FindAll(p => p.IsParallel(selectCurve));
                                            if (findCurve.Count > 0)
                                            {
                                                beamCurve = findCurve[0];
                                            }
                                        }
                                        MoveBeeLine(reference, beamCurve, selectCurve);
                                    }
                                }
                                else if (beamCurve.IsArc() && wallLine.Curve.IsArc())
                                {
                                    LocationCurve selectLocationCurve = wallLine;
                                    if (selectLocationCurve != null && selectLocationCurve.Curve.IsArc())
                                    {
                                        Arc beamArc = beamCurve as Arc;
                                        Arc wallRefArc = selectLocationCurve.Curve as Arc;
                                        // The new arc keeps the beam arc's centre, so the wall
                                        // becomes concentric with the beam.
                                        if (wallRefArc != null && beamArc != null)
                                        {
                                            //这里将墙进行处理，
                                            Arc newArc = MoveArcLine(reference, beamArc, wallRefArc);
                                            // The existing wall's location arc is replaced, so
                                            // its type, height, offsets and hosted openings stay.
                                            wallLine.Curve = newArc;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures during the geometry and edit steps are shown to the user; the
                        // outer catch silently drops anything else.
                        MessageShow.Show(ex);
                    }
                    #endregion

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 取得图元线,
        /// 绘制图元和图元relevelCurve垂直线
        /// </summary>
        /// <param name="nowLevel"></param>
        /// <param name="beamReference"></param>
        /// <param name="instance"></param>
        /// <param name="refCurve"></param>
        /// <param name="selCurve"></param>
        /// <returns></returns>
        private Curve GetColumnCurve(Level nowLevel, Reference beamReference, FamilyInstance instance, Curve refCurve, out List<Curve> selCurve)
        {
            // selCurve receives the whole candidate list only when no refCurve is given; otherwise
            // it stays empty.
            selCurve = new List<Curve>();
            Curve circle = null;
            //在选择的标高上取得图元的轮廓
            List<Curve> sectionEdge = new List<Curve>();
            List<Edge> edgeArray = instance.GetEdges();
            if (edgeArray != null)
            {
                foreach (Edge edge in edgeArray)
                {
                    Curve curve = edge.AsCurve();
                    // Only edges with both ends at the level elevation are kept, giving the column
                    // outline in the level's plane.
                    if (DoubleExt.IsEqual(curve.StartPoint().Z, nowLevel.Elevation) && DoubleExt.IsEqual(curve.EndPoint().Z, nowLevel.Elevation))
                    {
                        sectionEdge.Add(edge.AsCurve());
                    }
                }
            }
            // 取点
            List<XYZ> P_center = new List<XYZ>();
            //取点
            List<XYZ> xyzlist = new List<XYZ>();
            List<Curve> allCurve = new List<Curve>();
            {
                //取选择图元的中项点
                LocationPoint lp = instance.Location as LocationPoint;
                // Each outline edge adds its midpoint plus any start or end point not yet listed;
                // these points later seed candidate lines.
                foreach (Curve c in sectionEdge)
                {
                    XYZ start = c.StartPoint();
                    XYZ end = c.EndPoint();
                    XYZ middle = c.MiddlePoint();
                    P_center.Add(middle);
                    List<XYZ> findStart = P_center.FindAll(p => p.IsEqual(start));
                    if (findStart == null || findStart.Count == 0)
                    {
                        P_center.Add(start);
                    }
                    List<XYZ> findEnd = P_center.FindAll(p => p.IsEqual(end));
                    if (findEnd == null || findEnd.Count == 0)
                    {
                        P_center.Add(end);
                    }
                    #region 梁在轮廓上
                    if (c.IsLine())
                    {
                        Line line = c as Line;
                        // A straight outline edge that contains the reference pick in plan becomes
                        // a candidate directly.
                        if (isOnLine(start, end, beamReference.GlobalPoint))
                        {
                            allCurve.Add(line);
                        }
                        XYZ vertical = null;
                        try
                        {
                            // The foot of the perpendicular from the column's location point onto
                            // this edge is collected; if VerticalPoint throws, the edge just adds
                            // no foot point.
                            vertical = line.VerticalPoint(lp.Point);
                            xyzlist.Add(vertical);
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                    else//arc
                    {
                        Arc arc = c as Arc;
                        // An arc edge through the pick point is taken as the result. Otherwise a
                        // horizontal, then a vertical, 200-unit line centred on the column's
                        // location point is tried, so a pick on either plan axis of a round column
                        // yields that axis.
                        if (arc.IsOnCurve(beamReference.GlobalPoint))
                        {
                            circle = arc;
                        }
                        if (circle == null)
                        {
                            XYZ pLeft = new XYZ(lp.Point.X - 100, lp.Point.Y, lp.Point.Z);
                            XYZ pRight = new XYZ(lp.Point.X + 100, lp.Point.Y, lp.Point.Z);
                            if (isOnLine(pLeft, pRight, beamReference.GlobalPoint))
                            {
                                circle = PubMethodR.CreateBound(pLeft, pRight);
                            }

                        }
                        if (circle == null)
                        {
                            XYZ pTop = new XYZ(lp.Point.X, lp.Point.Y - 100, lp.Point.Z);
                            XYZ pBottom = new XYZ(lp.Point.X, lp.Point.Y + 100, lp.Point.Z);
                            if (isOnLine(pTop, pBottom, beamReference.GlobalPoint))
                            {
                                circle = PubMethodR.CreateBound(pTop, pBottom);
                            }

                        }
                    }
                }

                // With no arc result, every ordered pair of distinct foot points forms a segment,
                // and it is kept if it passes in plan through both the column's location point and
                // the pick. Both orders are tested, so each kept segment appears twice with
                // opposite directions.
                if (circle == null)
                {
                    for (int iP = 0; iP < xyzlist.Count; iP++)
                    {
                        for (int jP = 0; jP < xyzlist.Count; jP++)
                        {
                            if (!xyzlist[iP].IsEqual(xyzlist[jP]))
                            {
                                Line allLine = PubMethodR.CreateBound(xyzlist[iP], xyzlist[jP]);
                                //计算xyzlist的线是否在图元轮廓线上
                                XYZ start = xyzlist[iP]; XYZ end = xyzlist[jP];
                                if (isOnLine(start, end, lp.Point) && isOnLine(start, end, beamReference.GlobalPoint))
                                {
                                    allCurve.Add(allLine);
                                }
                            }
                        }
                    }
                }

                // The same pairing runs over outline vertices and midpoints, adding lines through
                // the column centre such as diagonals and centre lines.
                if (circle == null)
                {
                    //从点中取线
                    if (P_center.Count > 0)
                    {
                        for (int iP = 0; iP < P_center.Count; iP++)
                        {
                            for (int jP = 0; jP < P_center.Count; jP++)
                            {
                                if (!P_center[iP].IsEqual(P_center[jP]))
                                {
                                    //全线
                                    Line allLine = PubMethodR.CreateBound(P_center[iP], P_center[jP]);
                                    //计算xyzlist的线是否在图元轮廓线上
                                    XYZ start = P_center[iP]; XYZ end = P_center[jP];
                                    if (isOnLine(start, end, lp.Point) && isOnLine(start, end, beamReference.GlobalPoint))
                                    {
                                        allCurve.Add(allLine);
                                    }
                                }
                            }
                        }
                    }
                }

                {
                    //和relevel方向线进行比较,平行
                    if (refCurve != null && allCurve.Count > 0)
                    {
                        // This final choice replaces any arc-stage result whenever allCurve is
                        // non-empty. Given refCurve, the first parallel candidate wins, else the
                        // first. Without refCurve, the first candidate is returned and the full
                        // list goes to the caller. With no candidates, the arc-stage line or null
                        // is returned.
                        List<Curve> findCurve = allCurve.FindAll(p => p.IsParallel(refCurve));
                        if (findCurve != null && findCurve.Count > 0)
                        {
                            circle = findCurve[0];
                        }
                        else
                        {
                            circle = allCurve[0];
                        }
                    }
                    else if (allCurve.Count > 0)
                    {
                        circle = allCurve[0];
                        selCurve = allCurve;
                    }

                    return circle;
                }

            }
        }

        /// <summary>
        /// Drops Z from all three points, so the test is whether the point lies on the segment in
        /// plan view, with the tolerance of Geometry2d.Online.
        /// </summary>
        private bool isOnLine(XYZ start, XYZ end, XYZ GlobalPoint)
        {
            PointD p1 = new PointD(start.X, start.Y);
            PointD p2 = new PointD(end.X, end.Y);
            LineSeg seg = new LineSeg(p1, p2);
            PointD pintTemp = new PointD(GlobalPoint.X, GlobalPoint.Y);
            return Geometry2d.Online(seg, pintTemp);
        }

        private Curve GetColumnCurve(Level nowLevel, Reference beamReference, FamilyInstance instance, Curve refCurve)
        {
            List<Curve> selCurve = new List<Curve>();
            // Convenience overload that discards the candidate list.
            return GetColumnCurve(nowLevel, beamReference, instance, refCurve, out selCurve);
        }
        /// <summary>
        /// 修改墙
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="referArc"></param>
        /// <param name="arc"></param>
        private Arc MoveArcLine(Reference reference, Arc referArc, Arc arc)
        {
            // d is the plan distance from the wall arc's centre to the picked point minus the
            // wall's location radius, the offset of the picked face from the location arc. For
            // example, wall radius 10 and a pick at 10.5 give d = 0.5.
            XYZ p1 = reference.GlobalPoint.NewZ();
            XYZ c2 = arc.Center.NewZ();
            PointDistanceInfo info = p1.DistanceInfoTo(c2);
            double d = info.Distance - arc.Radius;
            double radian = 0; double angle = 0;
            arc.GetArcAngle(out radian, out angle);
            // Subtracting d from the beam radius puts the picked face on the beam arc: beam radius
            // 20 with d = 0.5 gives a location radius of 19.5, whose outer face lies at 20. The
            // angular values come from the wall arc via GetArcAngle.
            return PubMethodR.NewArc(referArc.Center, referArc.Radius - d, radian, angle, XYZ.BasisX, XYZ.BasisY);
        }

        /// <summary>
        /// 移动直线
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="curve"></param>
        /// <param name="selectCurve"></param>
        private void MoveBeeLine(Reference reference, Curve curve, Curve selectCurve)
        {
            // The picked point is the wall face the user clicked; it drives the move distance in
            // MoveElementByPointAndLine.
            XYZ xyz = reference.GlobalPoint;
            // Where NewZ gives no curve, the original curve is used, so later tests always have a
            // curve.
            Curve selectCurve_Z = selectCurve.NewZ();
            if (selectCurve_Z == null)
            {
                selectCurve_Z = selectCurve;
            }
            Curve curve_Z = curve.NewZ();
            if (curve_Z == null)
            {
                curve_Z = curve;
            }

            Line line = curve as Line;
            if (line != null)
            {
                // Two axis-aligned parallel lines need only a translation, so the wall is moved
                // onto the reference line and the method ends.
                if (isBeeline(curve) && isBeeline(selectCurve) && curve_Z.IsParallel(selectCurve_Z))
                {
                    MoveElementByPointAndLine(reference, xyz, line);
                    return;
                }
                if (selectCurve != null)
                {
                    Line selectRef = selectCurve as Line;
                    Line refCurve = curve as Line;
                    //是否平行，增加平行解决方法
                    if (selectRef.IsParallel(refCurve, false))
                    {
                        // Parallel lines that are not axis-aligned are handled the same way, by
                        // translation.
                        MoveElementByPointAndLine(reference, xyz, line);
                        return;
                    }
                    //计算交点
                    XYZ intersection = null;
                    // Non-parallel lines need a rotation about their intersection.
                    if (selectCurve_Z.IsIntersection(curve_Z))
                    {
                        intersection = selectCurve_Z.GetIntersection(curve_Z);
                    }
                    else
                    {
                        //当线平移过大时，无法找出交点
                        selectCurve_Z = selectCurve_Z.ExtendLengthMm(900000);
                        // If the segments do not meet, both are extended by a large length and the
                        // test is repeated; if they still do not meet, intersection stays null and
                        // nothing changes.
                        curve_Z = curve_Z.ExtendLengthMm(900000);
                        if (selectCurve_Z.IsIntersection(curve_Z))
                        {
                            intersection = selectCurve_Z.GetIntersection(curve_Z);
                        }
                    }
                    if (intersection != null)
                    {
                        //绕交点旋转
                        PointD p = new PointD(intersection.X, intersection.Y);
                        PointD p1 = new PointD(selectRef.StartPoint().X, selectRef.StartPoint().Y);
                        PointD p2 = new PointD(refCurve.StartPoint().X, refCurve.StartPoint().Y);
                        // The rotation angle is measured at the intersection between the start
                        // points of the wall line and the reference line.
                        double angle = Geometry2d.Angle(p, p1, p2);
                        // A segment rising 100 units from the intersection serves as the vertical
                        // rotation axis, so the wall turns in plan.
                        Line line2 = PubMethodR.CreateBound(intersection, intersection.NewZ(intersection.Z + 100));
                        // The whole wall element is rotated, not just its location line.
                        ElementTransformUtils.RotateElement(wrapper.Doc, reference.ElementId, line2, angle);
                    }
                }
            }
        }

        /// <summary>
        /// 根据点和线移动图元到点的线上
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="pickPoint"></param>
        /// <param name="line"></param>
        private void MoveElementByPointAndLine(Reference reference, XYZ pickPoint, Line line)
        {
            //获的投影点
            XYZ vertical = line.VerticalPoint(pickPoint);
            // The offset is the plan vector from the pick point to its foot on the line. For
            // example, a pick at (0,0) against the line y = 2 gives a foot at (0,2), a direction
            // (0,1) and a distance of 2, so the wall moves by (0,2). The Z component is zeroed, so
            // the move is always horizontal.
            if (vertical != null)
            {
                // The unit vector times the distance equals the plan perpendicular offset from the
                // pick point to the line. The picked face therefore ends up on the line.
                XYZ vector = new XYZ(vertical.X - pickPoint.X, vertical.Y - pickPoint.Y, 0).Normalize();
                //计算距离
                PointDistanceInfo info = pickPoint.NewZ().DistanceInfoTo(vertical.NewZ());
                // The distance is taken after NewZ on both points, so height differences between
                // the pick and the line do not count.
                double dist = info.Distance;
                //移动图元
                ElementTransformUtils.MoveElement(wrapper.Doc, reference.ElementId, vector * dist);
            }
        }

        /// <summary>
        /// 取得图元线
        /// </summary>
        /// <param name="nowLevel"></param>
        /// <param name="beamReference"></param>
        /// <returns></returns>
        private Curve GetReferenceCurve(Level nowLevel, Reference beamReference, out List<Curve> selCurve)
        {
            // selCurve is only replaced when the element is a column; for every other element the
            // caller gets this empty list.
            selCurve = new List<Curve>();
            Curve circle = null;
            // Candidates are tried in a fixed order, each only while no curve has been found: beam
            // or column, then wall, grid and reference plane.
            Element eleMent = wrapper.Doc.GetElement(beamReference);
            FamilyInstance beam = eleMent as FamilyInstance;
            //如果选择的是结构梁则从梁上取得图元线
            if (beam != null)
            {
                // For a structural beam, bottom edges at the level elevation that lie under the
                // pick are used, and then the beam's location curve is used.
                if (beam.StructuralType == StructuralType.Beam)
                {
                    LocationCurve lc = beam.Location as LocationCurve;
                    List<Edge> edegeArray = beam.GetEdges();
                    if (edegeArray != null)
                    {
                        XYZ midPointTemp = lc.Curve.MiddlePoint();
                        //获得下表面轮廓与选择点投影点所在的线
                        foreach (Edge edege in edegeArray)
                        {
                            // Two tessellation points means a straight edge; only such edges are
                            // examined here.
                            IList<XYZ> edgePoints = edege.Tessellate();
                            if (edgePoints.Count == 2)
                            {
                                if (lc.Curve.IsLine())
                                {
                                    // Edges not at the level elevation, and degenerate edges whose
                                    // two points coincide, are skipped.
                                    if (!DoubleExt.IsEqual(edgePoints[0].Z, nowLevel.Elevation) || !DoubleExt.IsEqual(edgePoints[1].Z, nowLevel.Elevation))
                                    {
                                        continue;
                                    }
                                    if (edgePoints[0].IsEqual2(edgePoints[1]))
                                    {
                                        continue;
                                    }
                                    // The edge is lifted to the height of the location curve's
                                    // midpoint before the plan containment test.
                                    XYZ start = edgePoints[0].NewZ(midPointTemp.Z); XYZ end = edgePoints[1].NewZ(midPointTemp.Z);
                                    if (!isOnLine(start, end, beamReference.GlobalPoint))
                                    {
                                        continue;
                                    }
                                    Curve edgeItem = edege.AsCurve();
                                    if (edgeItem.IsArc())
                                    {
                                        Arc arc = edgeItem as Arc;
                                        // For an arc edge, a new arc is built through the lifted
                                        // end points around a centre offset by the location
                                        // midpoint.
                                        XYZ centerTempNew = new XYZ(arc.Center.X + midPointTemp.X, arc.Center.Y + midPointTemp.Y, midPointTemp.Z);
                                        circle = PubMethodR.NewArc(start, end, centerTempNew);
                                    }
                                    else
                                    {
                                        circle = PubMethodR.CreateBound(start, end);
                                    }
                                    break;
                                }
                                else
                                {
                                    if (edgePoints.Count >= 3)
                                    {
                                        XYZ start = edgePoints[0];
                                        XYZ end = edgePoints[edgePoints.Count - 1];
                                        XYZ middle = edgePoints[edgePoints.Count / 2];
                                        Arc newArc = PubMethodR.NewArc(start, end, middle);
                                        PointDistanceInfo info = beamReference.GlobalPoint.DistanceInfoTo(newArc.Center);
                                        if (info.Distance.IsEqual(newArc.Radius))
                                        {
                                            circle = newArc;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // For a straight beam, its location line replaces any edge found whenever
                        // the pick lies on it in plan. For a curved beam, the location arc is
                        // always the result.
                        if (lc.Curve.IsLine())
                        {
                            XYZ start = lc.Curve.StartPoint();
                            XYZ end = lc.Curve.EndPoint();
                            if (isOnLine(start, end, beamReference.GlobalPoint))
                            {
                                circle = lc.Curve;
                            }
                        }
                        else
                        {
                            circle = lc.Curve;
                        }
                    }
                }
                else  //如果选择的图元是柱，则从标高标准面上所在的轮廓线上取得梁的中点做垂直线的线
                {
                    if (beam.StructuralType == StructuralType.Column)
                    {
                        // A column has no location line, so a line through its centre is derived
                        // from its outline at the level.
                        circle = GetColumnCurve(nowLevel, beamReference, beam, null, out selCurve);
                    }
                }
            }

            Wall wall = eleMent as Wall;
            if (circle == null)
            {
                if (wall != null)
                {
                    LocationCurve lc = wall.Location as LocationCurve;
                    List<Edge> edegeArray = wall.GetEdges();
                    if (edegeArray != null)
                    {
                        //获得墙的对象
                        foreach (Edge edege in edegeArray)
                        {
                            // For a straight wall, the first edge whose first two tessellated
                            // points sit at the level elevation and contain the pick in plan is
                            // used.
                            IList<XYZ> edgePoints = edege.Tessellate();
                            if (edgePoints.Count >= 2)
                            {
                                if (lc.Curve.IsLine())
                                {
                                    XYZ start = edgePoints[0];
                                    XYZ end = edgePoints[1];
                                    if (!DoubleExt.IsEqual(start.Z, nowLevel.Elevation) || !DoubleExt.IsEqual(end.Z, nowLevel.Elevation))
                                    {
                                        continue;
                                    }
                                    if (!isOnLine(start, end, beamReference.GlobalPoint))
                                    {
                                        continue;
                                    }
                                    circle = edege.AsCurve();
                                    break;
                                }
                                else
                                {
                                    if (edgePoints.Count >= 3)
                                    {
                                        // For a curved wall, an arc is fitted through the first,
                                        // middle and last tessellated points. It is used when the
                                        // pick's distance from that arc's centre matches its
                                        // radius, meaning the pick lies on that arc.
                                        XYZ start = edgePoints[0];
                                        XYZ end = edgePoints[edgePoints.Count - 1];
                                        XYZ middle = edgePoints[edgePoints.Count / 2];
                                        Arc newArc = PubMethodR.NewArc(start, end, middle);
                                        PointDistanceInfo info = beamReference.GlobalPoint.DistanceInfoTo(newArc.Center);
                                        if (info.Distance.IsEqual(newArc.Radius))
                                        {
                                            circle = newArc;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // With no matching edge, the wall's location line is used if the pick lies on
                    // it, and a location arc is always used.
                    if (circle == null)
                    {
                        if (lc.Curve.IsLine())
                        {
                            XYZ start = lc.Curve.StartPoint();
                            XYZ end = lc.Curve.EndPoint();
                            if (isOnLine(start, end, beamReference.GlobalPoint))
                            {
                                circle = lc.Curve;
                            }
                        }
                        else
                        {
                            circle = lc.Curve;
                        }
                    }
                }
            }

            if (circle == null)
            {
                Grid grid = eleMent as Grid;
                if (grid != null)
                {
                    // A grid contributes its own curve.
                    circle = grid.Curve;
                }
            }

            if (circle == null)
            {
                ReferencePlane refPlane = eleMent as ReferencePlane;
                if (refPlane != null)
                {
                    // A reference plane becomes a bound line from its bubble end to its free end.
                    // Any other element type returns null.
                    circle = PubMethodR.CreateBound(refPlane.BubbleEnd, refPlane.FreeEnd);
                }
            }
            return circle;
        }

        /// <summary>
        /// 取得图元线
        /// </summary>
        /// <param name="nowLevel"></param>
        /// <param name="beamReference"></param>
        /// <returns></returns>
        private Curve GetReferenceCurve(Level nowLevel, Reference beamReference)
        {
            List<Curve> selCurve = null;
            // Convenience overload that discards the column candidate list.
            return GetReferenceCurve(nowLevel, beamReference, out selCurve);
        }
        /// <summary>
        /// 取得墙体的判断线
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="wallLine"></param>
        /// <param name="edgeArray"></param>
        /// <returns></returns>
        private Curve GetSelectCurve(Reference reference, LocationCurve wallLine, List<Edge> edgeArray)
        {
            Curve selectCurve = null;
            List<Curve> lineList = new List<Curve>();
            if (edgeArray != null)
            {
                foreach (Edge edge in edgeArray)
                {
                    // Each edge is reduced to a straight line through its first two tessellated
                    // points; for curved edges that is only a chord of the first segment.
                    IList<XYZ> xyzlist = edge.Tessellate();
                    if (xyzlist.Count >= 2)
                    {
                        Line l = PubMethodR.CreateBound(xyzlist[0], xyzlist[1]);
                        lineList.Add(l);
                    }
                }
            }
            if (lineList != null && lineList.Count > 0)
            {
                // The wall's location curve is tried last, after every edge. It is only added when
                // at least one edge was collected.
                lineList.Add(wallLine.Curve);//将墙的中心线添加进去
                foreach (Curve l in lineList)
                {
                    XYZ start = l.StartPoint(); XYZ end = l.EndPoint();
                    // The first candidate whose end-to-end segment contains the pick in plan wins,
                    // so edge order decides ties. The result is null if none matches.
                    if (isOnLine(start, end, reference.GlobalPoint))
                    {
                        selectCurve = l;
                        break;
                    }
                }
            }
            return selectCurve;
        }

        private bool isBeeline(Curve curve)
        {
            bool isBeeline = false;
            if (curve != null && curve.IsLine())
            {
                XYZ end1 = curve.StartPoint();
                XYZ end2 = curve.EndPoint();
                // A line counts as axis-aligned when its X or its Y extent is at most 0.000009.
                // For example, (0,0)–(0,5) has an X extent of 0 and passes, while (0,0)–(3,4)
                // fails. Any non-line or null curve also fails.
                double abx = Math.Abs(end1.X - end2.X);
                double aby = Math.Abs(end1.Y - end2.Y);
                if (abx == 0 || aby == 0 || abx <= 0.000009 || aby <= 0.000009)
                {
                    isBeeline = true;
                }
            }
            return isBeeline;
        }
    }
}

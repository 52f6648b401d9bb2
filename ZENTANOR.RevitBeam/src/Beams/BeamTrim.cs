/*
 * Snaps one picked beam against a picked reference element on the active view's level. Straight
 * beams are moved or rotated; arc beams are replaced by a new beam. BeamSnap resolves a target
 * curve from the reference, which may be a beam, column, wall, grid or reference plane, through
 * GetReferenceCurve and GetColumnCurve. It finds the edge of the moved beam under its pick point
 * with GetSelectCurve. It then hands both to MoveBeeLine for lines or MoveArcLine for arcs. Every
 * point-on-segment test goes through isOnLine, which works in plan only, and all edge filtering
 * keys on the level elevation.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll.Geometry;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBeam.Beams
{
    /// <summary>
    /// 端部相互连接
    /// </summary>
    public class BeamTrim
    {
        /// <summary>
        /// Supplies the document, active view and creation object used by every method. Element
        /// moves, creation and deletion run against it, so the caller must already have a Revit
        /// transaction open.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public BeamTrim(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// BeamSnap
        /// </summary>
        /// <param name="beamReference"></param>
        /// <param name="reference"></param>
        public void BeamSnap(Reference beamReference, Reference reference)
        {
            // Levels are fetched outside the try, so a failure here reaches the caller instead of
            // being swallowed.
            List<Level> levelList = wrapper.Doc.GetLevels();

            // Errors outside the inner block are discarded without notice. An example is a failing
            // level lookup, such as an active view with no generating level.
            try
            {
                // The working level is matched by name against the active view's generating level.
                // If none matches, nowLevel is null and the first use of its Elevation throws
                // inside the inner try.
                Level nowLevel = levelList.Find(p => p.Name.Equals(wrapper.ActiveView.GenLevel.Name));

                FamilyInstance beamColumn = null;
                // The element under `reference` is the one that gets moved. `beamReference` names
                // the element it snaps to.
                Element beam = wrapper.Doc.GetElement(reference);
                if (null != beam)
                {
                    beamColumn = beam as FamilyInstance;
                }

                if (beamReference != null && reference != null)
                {
                    try
                    {
                        List<Curve> selectList = null;
                        // For a column target, selectList receives every candidate line through
                        // the pick point. For other targets it comes back empty.
                        Curve pickCurve = GetReferenceCurve(nowLevel, beamReference, out selectList);
                        LocationCurve beamLine = beamColumn != null ? beamColumn.Location as LocationCurve : null;

                        if (beamColumn != null)
                        {
                            // The moved beam's edges are passed to GetSelectCurve, so the moved
                            // beam's face under the pick point can be matched, not just its axis.
                            List<Edge> listEdge = beamColumn.GetEdges();
                            if (pickCurve != null)
                            {
                                // Only line-to-line and arc-to-arc pairs are handled. A line
                                // paired with an arc falls through and nothing changes.
                                if (pickCurve.IsLine() && beamLine.Curve.IsLine())
                                {
                                    // Null means the pick point lies on none of the beam's level
                                    // edges or its axis, and then nothing is moved.
                                    Curve selectCurve = GetSelectCurve(reference, beamLine, listEdge, nowLevel);
                                    if (selectCurve != null)
                                    {
                                        // When a column gave several candidate lines, the first
                                        // one parallel to the moved face is preferred. This lets
                                        // MoveBeeLine translate rather than rotate. Without a
                                        // parallel candidate, the column's first line stays.
                                        if (selectList != null && selectList.Count > 0)
                                        {
                                            List<Curve> newList = selectList.FindAll(p => p.IsParallel(selectCurve));
                                            if (newList.Count > 0) pickCurve = newList[0];
                                        }

                                        // `pickCurve` is the target and `selectCurve` is the moved
                                        // beam's face. The argument order matters because
                                        // MoveBeeLine only handles a Line target.
                                        MoveBeeLine(reference, pickCurve, selectCurve);
                                    }
                                }
                                else if (pickCurve.IsArc() && beamLine.Curve.IsArc())
                                {
                                    if (beamLine != null && beamLine.Curve.IsArc())
                                    {
                                        Arc referArc = pickCurve as Arc;
                                        Arc arc = beamLine.Curve as Arc;
                                        if (arc != null && referArc != null)
                                        {
                                            // Builds the replacement arc concentric with the
                                            // reference arc, offset so the picked face of the beam
                                            // lands on it.
                                            Arc newArc = MoveArcLine(reference, referArc, arc);

                                            // The arc is dropped to the level elevation. If NewZ
                                            // returns null, the unflattened arc is used.
                                            Curve newCurve = newArc.NewZ(nowLevel.Elevation);
                                            if (newCurve == null) newCurve = newArc;

                                            // Arc beams are not moved in place. A new beam with
                                            // the same type is created on the working level, and
                                            // the original is then deleted.
                                            wrapper.DocCreater.NewFamilyInstance(newCurve, beamColumn.Symbol, nowLevel, StructuralType.Beam);
                                            wrapper.Doc.DeleteVer(beamColumn);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ee) { ee.Show(); }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 判断点是否在直线上
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="GlobalPoint"></param>
        /// <returns></returns>
        private bool isOnLine(XYZ start, XYZ end, XYZ GlobalPoint)
        {
            // The Z coordinates are dropped, so a point counts as on the segment when its plan
            // projection lies on the plan projection of start–end.
            PointD pd1 = new PointD(start.X, start.Y);
            PointD pd2 = new PointD(end.X, end.Y);
            LineSeg ls = new LineSeg(pd1, pd2);
            PointD pds = new PointD(GlobalPoint.X, GlobalPoint.Y);
            return ls.Online(pds);
        }
        /// <summary>
        /// 在柱子上获取曲线
        /// </summary>
        /// <param name="beamReference"></param>
        /// <param name="nowLevel"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        private Curve GetColumnCurve(Level nowLevel, Reference beamReference, FamilyInstance instance, Curve refCurve, out List<Curve> selCurve)
        {
            // Collects candidate lines for a column. These are its level edges under the pick
            // point, then lines through the column's location point and the pick point. A non-null
            // refCurve picks the first candidate parallel to it. Otherwise all candidates are
            // returned in selCurve.
            selCurve = new List<Curve>();
            Curve pickCurve = null;
            List<Curve> columnCurve = new List<Curve>();

            List<Edge> listEdge = instance.GetEdges();
            // Only edges whose both ends sit at the level elevation are kept, which limits the
            // search to the column's outline on this level.
            foreach (var edge in listEdge)
            {
                Curve curve = edge.AsCurve();
                if (curve.StartPoint().Z.IsEqual(nowLevel.Elevation) && curve.EndPoint().Z.IsEqual(nowLevel.Elevation))
                    columnCurve.Add(edge.AsCurve());
            }

            List<XYZ> listXYZ = new List<XYZ>();
            List<XYZ> listPoint = new List<XYZ>();
            List<Curve> listLine = new List<Curve>();
            LocationPoint lp = instance.Location as LocationPoint;
            foreach (Curve curve in columnCurve)
            {
                XYZ point1 = curve.StartPoint();
                XYZ point2 = curve.EndPoint();
                XYZ point0 = curve.MiddlePoint();
                // Every edge midpoint is stored. Endpoints are stored only if not already present,
                // so shared corners appear once. These points feed the last fallback search.
                listXYZ.Add(point0);
                var temp = listXYZ.FindAll(p => p.IsEqual(point1));
                if (temp == null || temp.Count == 0) listXYZ.Add(point1);
                temp = listXYZ.FindAll(p => p.IsEqual(point2));
                if (temp == null || temp.Count == 0) listXYZ.Add(point2);


                if (curve.IsLine())
                {
                    Line cl = curve as Line;

                    // Edges whose plan segment contains the pick point are the first entries in
                    // listLine, so they win over any line built later.
                    if (isOnLine(point1, point2, beamReference.GlobalPoint))
                    {
                        listLine.Add(cl);
                    }

                    XYZ vertical = null;
                    try
                    {
                        // Stores the foot of the perpendicular from the column location point to
                        // this edge. For a square column centred at the origin, these are the four
                        // edge midpoints. The continue skips the axis probes below, so those run
                        // only for non-line edges. A failing projection just skips the edge.
                        vertical = cl.VerticalPoint(lp.Point);
                        listPoint.Add(vertical);
                        continue;
                    }
                    catch { continue; }
                }
                else
                {
                    // A curved edge is taken directly when the pick point lies on it.
                    Arc ar = curve as Arc;
                    if (ar.IsOnCurve(beamReference.GlobalPoint))
                        pickCurve = ar;
                }
                XYZ p1;
                XYZ p2;
                // A probe segment spanning 200 units in X through the column location point is
                // tried first, then one in Y. Either is accepted only if the pick point lies on it
                // in plan.
                if (pickCurve == null)
                {
                    p1 = new XYZ(lp.Point.X - 100, lp.Point.Y, lp.Point.Z);
                    p2 = new XYZ(lp.Point.X + 100, lp.Point.Y, lp.Point.Z);
                    if (isOnLine(p1, p2, beamReference.GlobalPoint))
                        pickCurve = PubMethodR.CreateBound(p1, p2);
                }


                if (pickCurve == null)
                {
                    p1 = new XYZ(lp.Point.X, lp.Point.Y - 100, lp.Point.Z);
                    p2 = new XYZ(lp.Point.X, lp.Point.Y + 100, lp.Point.Z);
                    if (isOnLine(p1, p2, beamReference.GlobalPoint))
                        pickCurve = PubMethodR.CreateBound(p1, p2);
                }
            }

            // Each ordered pair of distinct perpendicular feet forms a line, kept only if it
            // passes through both the column location and the pick point. With the square column,
            // (a,0)–(-a,0) is kept for a pick at (0.5a,0), once in each direction.
            if (pickCurve == null)
            {
                for (int i = 0; i < listPoint.Count; i++)
                {
                    for (int j = 0; j < listPoint.Count; j++)
                    {
                        if (!listPoint[i].IsEqual(listPoint[j]))
                        {
                            Line line = PubMethodR.CreateBound(listPoint[i], listPoint[j]);

                            if (isOnLine(listPoint[i], listPoint[j], lp.Point) && isOnLine(listPoint[i], listPoint[j], beamReference.GlobalPoint))
                                listLine.Add(line);
                        }
                    }
                }
            }

            // This runs in the same cases as the previous pass, with corners and midpoints instead
            // of feet, and can add further lines to listLine.
            if (pickCurve == null)
            {
                if (listXYZ.Count > 0)
                {
                    for (int i = 0; i < listXYZ.Count; i++)
                    {
                        for (int j = 0; j < listXYZ.Count; j++)
                        {
                            if (!listXYZ[i].IsEqual(listXYZ[j]))
                            {
                                Line line = PubMethodR.CreateBound(listXYZ[i], listXYZ[j]);

                                if (isOnLine(listXYZ[i], listXYZ[j], lp.Point) && isOnLine(listXYZ[i], listXYZ[j], beamReference.GlobalPoint))
                                    listLine.Add(line);
                            }
                        }
                    }
                }
            }


            // Any entry in listLine overrides a curve found earlier, such as an arc edge or an
            // axis probe. The refCurve branch leaves selCurve empty.
            if (refCurve != null && listLine.Count > 0)
            {
                List<Curve> newList = listLine.FindAll(p => p.IsParallel(refCurve));
                if (newList != null && newList.Count > 0)
                    pickCurve = newList[0];
                else
                    pickCurve = listLine[0];
            }
            else if (listLine.Count > 0)
            {
                pickCurve = listLine[0];
                selCurve = listLine;
            }
            return pickCurve;
        }
        /// <summary>
        /// 在柱子上获取曲线
        /// </summary>
        /// <param name="beamReference"></param>
        /// <param name="nowLevel"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        private Curve GetColumnCurve(Level nowLevel, Reference beamReference, FamilyInstance instance, Curve refCurve)
        {
            // Runs the same search and drops the candidate list.
            List<Curve> selCurve = new List<Curve>();
            return GetColumnCurve(nowLevel, beamReference, instance, refCurve, out selCurve);
        }

        /// <summary>
        /// 获取圆弧框架修改后的线型
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="referArc"></param>
        /// <param name="arc"></param>
        /// <returns></returns>
        private Arc MoveArcLine(Reference reference, Arc referArc, Arc arc)
        {
            //到圆心的距离
            XYZ basePoint = reference.GlobalPoint.NewZ();
            // The pick point and the moved arc's center both pass through NewZ before measuring,
            // so the offset is taken between the two points as flattened.
            XYZ originPoint = arc.Center.NewZ();
            PointDistanceInfo info = basePoint.DistanceInfoTo(originPoint);

            //两个中心点之间的距离
            double xy = info.Distance;

            // Signed offset of the pick point from the moved beam's axis arc, positive outside.
            // Example: radius 10 and a pick 10.5 from the center give 0.5.
            double radius = xy - arc.Radius;

            double start = 0;
            double end = 0;
            arc.GetArcAngle(out start, out end);
            // The new radius subtracts that offset from the reference arc. With reference radius
            // 20 and offset 0.5 this gives 19.5, which puts the picked outer face on the reference
            // arc. The start and end angles come from the moved arc.
            Arc reArc = PubMethodR.NewArc(referArc.Center, referArc.Radius - radius, start, end, XYZ.BasisX, XYZ.BasisY);
            return reArc;
        }
        /// <summary>
        /// 直线框架平移后重新定位
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="curve"></param>
        /// <param name="selectCurve"></param>
        private void MoveBeeLine(Reference reference, Curve curve, Curve selectCurve)
        {
            // `curve` is the target and `selectCurve` is the moved face. Both are flattened
            // through NewZ for the parallel and intersection tests, falling back to the originals
            // when NewZ returns null.
            XYZ pickPoint = reference.GlobalPoint;
            Curve pcCurve = selectCurve.NewZ();

            //如果是平面情况
            if (pcCurve == null)
            {
                pcCurve = selectCurve;
            }

            Curve sCurve = curve.NewZ();

            //如果是平面情况
            if (sCurve == null)
            {
                sCurve = curve;
            }

            // A non-line target leaves the element unchanged.
            Line pcLine = curve as Line;
            if (pcLine != null)
            {
                // When both lines are axis-aligned in plan and parallel, the beam is simply
                // translated onto the target.
                if (isBeeline(curve) && isBeeline(selectCurve) && sCurve.IsParallel(pcCurve))
                {
                    MoveElementByPointAndLine(reference, pickPoint, pcLine);
                    return;
                }
                if (selectCurve != null)
                {
                    Line referlin = selectCurve as Line;

                    Line borderline = curve as Line;

                    // Passing false makes the check ignore direction, so lines running in
                    // opposite directions are translated as well.
                    if (referlin.IsParallel(borderline, false/*false就是考虑方向*/))
                    {
                        MoveElementByPointAndLine(reference, pickPoint, pcLine);
                        return;
                    }
                    XYZ crossPoint = null;

                    // Non-parallel lines are rotated about their plan intersection. If the
                    // segments do not meet, both are extended by 900000 mm and intersected again.
                    // Without an intersection nothing moves.
                    if (pcCurve.IsIntersection(sCurve))
                    {
                        crossPoint = pcCurve.GetIntersection(sCurve);
                    }
                    else if (selectCurve.ExtendLengthMm(900000).NewZ().IsIntersection(curve.ExtendLengthMm(900000).NewZ()))
                    {
                        crossPoint = selectCurve.ExtendLengthMm(900000).NewZ().GetIntersection(curve.ExtendLengthMm(900000).NewZ());
                    }

                    if (crossPoint != null)
                    {
                        // The rotation angle is measured at the crossing point, between the moved
                        // face's start point and the target's start point.
                        PointD cross = new PointD(crossPoint.X, crossPoint.Y);
                        PointD pickPointD = new PointD(referlin.StartPoint().X, referlin.StartPoint().Y);
                        PointD borderPointD = new PointD(borderline.StartPoint().X, borderline.StartPoint().Y);
                        Double ang = Geometry2d.Angle(cross, pickPointD, borderPointD);

                        // The rotation axis is vertical through the crossing point, so the beam
                        // turns in plan only.
                        Line rotationLine = PubMethodR.CreateBound(crossPoint, crossPoint.NewZ(crossPoint.Z + 100));
                        ElementTransformUtils.RotateElement(wrapper.Doc, reference.ElementId, rotationLine, ang);
                    }
                }
            }
        }
        /// <summary>
        /// 获取点在线上的垂直点，平移到到该垂直点距离
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="pickPoint"></param>
        /// <param name="line"></param>
        private void MoveElementByPointAndLine(Reference reference, XYZ pickPoint, Line line)
        {
            //渲染点的垂直点
            XYZ verticalPoint = line.VerticalPoint(pickPoint);

            // The perpendicular foot of the pick point on the target line is computed. The element
            // is then shifted by the vector from the pick point to that foot.
            if (verticalPoint != null)
            {
                //渲染点和垂直点的直线的方向
                XYZ direction = verticalPoint.Subtract(pickPoint).Normalize();
                //渲染点和垂直点的直线的距离
                PointDistanceInfo pdi = pickPoint.DistanceInfoTo(verticalPoint);
                double distance = pdi.Distance;
                // The vector passes through NewZ before moving. Example: a pick at (2,5) against
                // the X axis gives a foot at (2,0) and a move of (0,−5).
                ElementTransformUtils.MoveElement(wrapper.Doc, reference.ElementId, (direction * distance).NewZ());
            }
        }
        /// <summary>
        /// 获取参照框架的参照线型
        /// </summary>
        /// <param name="nowLevel"></param>
        /// <param name="beamReference"></param>
        /// <returns></returns>
        private Curve GetReferenceCurve(Level nowLevel, Reference beamReference, out List<Curve> selCurve)
        {
            // Tries the element types in a fixed order: beam or column, then wall, then grid, then
            // reference plane. Each later case runs only if pickCurve is still null. selCurve is
            // filled only for columns.
            selCurve = new List<Curve>();
            Curve pickCurve = null;
            Element refer = wrapper.Doc.GetElement(beamReference);
            //被鼠标拾取的框架图元
            FamilyInstance beam = refer as FamilyInstance;

            if (beam != null)
            {
                //如果是框架图元
                if (beam.StructuralType == StructuralType.Beam)
                {
                    //框架的定位线
                    LocationCurve beelLocationCurve = beam.Location as LocationCurve;

                    //所有边
                    List<Edge> listEdge = beam.GetEdges();

                    //遍历边，因为需要取的是当前面的点
                    XYZ locationMiddlePoint = beelLocationCurve.Curve.MiddlePoint();
                    // For a straight beam, the first level edge whose plan segment contains the
                    // pick point is taken. Its points are raised to the axis midpoint height.
                    foreach (Edge e in listEdge)
                    {
                        var xyz = e.Tessellate();

                        if (xyz.Count == 2)
                        {
                            //是直线
                            if (beelLocationCurve.Curve.IsLine())
                            {
                                // Edges off the level, or with coincident tessellation points, are
                                // skipped.
                                if (!xyz[0].Z.IsEqual(nowLevel.Elevation) || !xyz[1].Z.IsEqual(nowLevel.Elevation) || xyz[0].IsEqual2(xyz[1]))
                                    continue;

                                XYZ p1 = xyz[0].NewZ(locationMiddlePoint.Z);
                                XYZ p2 = xyz[1].NewZ(locationMiddlePoint.Z);

                                if (!isOnLine(p1, p2, beamReference.GlobalPoint))
                                    continue;

                                Curve curve = e.AsCurve();
                                if (curve.IsArc())
                                {
                                    Arc arc = curve as Arc;
                                    XYZ center1 = new XYZ(arc.Center.X + locationMiddlePoint.X, arc.Center.Y + locationMiddlePoint.Y, locationMiddlePoint.Z);

                                    pickCurve = PubMethodR.NewArc(p1, p2, center1);
                                    break;
                                }
                                pickCurve = PubMethodR.CreateBound(p1, p2);
                                break;
                            }
                            else//是圆弧
                            {
                                if (xyz.Count >= 3)
                                {
                                    XYZ start = xyz[0];
                                    XYZ end = xyz[xyz.Count - 1];
                                    XYZ middle = xyz[xyz.Count / 2];

                                    var arc = PubMethodR.NewArc(start, end, middle);

                                    var pd = beamReference.GlobalPoint.DistanceInfoTo(arc.Center);
                                    var r = pd.Distance;
                                    if (r.IsEqual(arc.Radius))
                                    {
                                        pickCurve = arc;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A pick on the straight beam's axis replaces the edge result with the axis
                    // itself. For curved beams, the axis curve is always returned.
                    if (beelLocationCurve.Curve.IsLine())
                    {
                        if (isOnLine(beelLocationCurve.Curve.StartPoint(), beelLocationCurve.Curve.EndPoint(), beamReference.GlobalPoint))
                            pickCurve = beelLocationCurve.Curve;
                    }
                    else
                        pickCurve = beelLocationCurve.Curve;
                }
                else if (beam.StructuralType == StructuralType.Column)
                {
                    // Columns take the candidate search with no preferred direction, so every
                    // candidate line is returned through selCurve.
                    pickCurve = GetColumnCurve(nowLevel, beamReference, beam, null, out selCurve);
                }
            }



            // Walls follow the same scheme as beams. A level edge under the pick point is taken
            // first, with the location curve as the fallback.
            if (pickCurve == null)
            {
                //如果是墙
                Wall wall = refer as Wall;
                if (wall != null)
                {
                    //墙定位线
                    LocationCurve bwallLocationCurve = wall.Location as LocationCurve;

                    //墙的边
                    List<Edge> listEdge = wall.GetEdges();
                    foreach (Edge e in listEdge)
                    {
                        var xyz = e.Tessellate();

                        // For a straight wall, only the first two tessellation points of each edge
                        // are tested, at the level and against the pick point.
                        if (xyz.Count >= 2)
                        {
                            //是直线
                            if (bwallLocationCurve.Curve.IsLine())
                            {
                                XYZ p1 = xyz[0];
                                XYZ p2 = xyz[1];
                                if (!p1.Z.IsEqual(nowLevel.Elevation) || !p2.Z.IsEqual(nowLevel.Elevation) || !isOnLine(p1, p2, beamReference.GlobalPoint))
                                    continue;
                                pickCurve = e.AsCurve();
                                break;
                            }
                            else//是圆弧
                            {
                                // For a curved wall, an arc is fitted through the first, last and
                                // middle tessellation points. It is accepted when the pick point
                                // lies at the arc's radius from its center, within the IsEqual
                                // tolerance.
                                if (xyz.Count >= 3)
                                {
                                    XYZ start = xyz[0];
                                    XYZ end = xyz[xyz.Count - 1];
                                    XYZ middle = xyz[xyz.Count / 2];

                                    var arc = PubMethodR.NewArc(start, end, middle);

                                    var pd = beamReference.GlobalPoint.DistanceInfoTo(arc.Center);
                                    var r = pd.Distance;
                                    if (r.IsEqual(arc.Radius))
                                    {
                                        pickCurve = arc;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The wall's location curve is used only when no edge matched. A straight wall
                    // also needs the pick point on its axis.
                    if (pickCurve == null)
                    {
                        if (bwallLocationCurve.Curve.IsLine())
                        {
                            if (isOnLine(bwallLocationCurve.Curve.StartPoint(), bwallLocationCurve.Curve.EndPoint(), beamReference.GlobalPoint))
                                pickCurve = bwallLocationCurve.Curve;
                        }
                        else
                            pickCurve = bwallLocationCurve.Curve;
                    }
                }
            }

            // A grid is used through its own curve, with no pick-point check.
            if (pickCurve == null)
            {
                Grid pickgrid = refer as Grid;
                if (pickgrid != null)
                {
                    pickCurve = pickgrid.Curve;
                }
            }
            // A reference plane becomes the bound line from its bubble end to its free end.
            if (pickCurve == null)
            {
                ReferencePlane rp = refer as ReferencePlane;
                if (rp != null)
                {
                    pickCurve = PubMethodR.CreateBound(rp.BubbleEnd, rp.FreeEnd);
                }
            }

            return pickCurve;
        }
        /// <summary>
        /// 获取参照框架的参照线型
        /// </summary>
        /// <param name="nowLevel"></param>
        /// <param name="beamReference"></param>
        /// <returns></returns>
        private Curve GetReferenceCurve(Level nowLevel, Reference beamReference)
        {
            // Same search, with the candidate list discarded.
            List<Curve> selCurve = null;
            return GetReferenceCurve(nowLevel, beamReference, out selCurve);
        }

        /// <summary>
        /// 获取附近梁的坐标快于被选定图元海合适的坐标
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="wallLine"></param>
        /// <param name="listEdge"></param>
        /// <param name="nowLevel"></param>
        /// <returns></returns>
        private Curve GetSelectCurve(Reference reference, LocationCurve wallLine, List<Edge> listEdge, Level nowLevel)
        {
            // Returns the moved beam's face or axis under its pick point. Each level edge becomes
            // a line through its first two tessellation points, and the beam's location curve is
            // appended last so faces take priority. If no edge lies at the level, null is returned
            // even when the pick point is on the axis.
            Curve selectCurve = null;
            List<Curve> listborderCurve = new List<Curve>();
            //循环边，以边为循环，防止出错
            //edge是梁
            foreach (Edge edge in listEdge)
            {
                var xyz = edge.Tessellate();

                //控制两个点以上，在同一个标高之下，两个点的坐标不同
                if (xyz.Count >= 2 && xyz[0].Z.IsEqual(nowLevel.Elevation) && xyz[1].Z.IsEqual(nowLevel.Elevation) && !xyz[0].IsEqual2(xyz[1]))
                {
                    //求边曲线
                    Line bordeline = PubMethodR.CreateBound(xyz[0], xyz[1]);
                    listborderCurve.Add(bordeline);
                }
            }
            // The axis is appended only when at least one level edge was found.
            if (listborderCurve != null && listborderCurve.Count > 0)
            {
                listborderCurve.Add(wallLine.Curve);

                // The first curve whose plan start–end segment contains the pick point wins. For
                // an arc this tests the chord, not the arc itself.
                foreach (Curve c in listborderCurve)
                {
                    //如果这个曲线上没有参照点，就继续执行
                    //如果这个曲线上有参照点，就推出
                    if (isOnLine(c.StartPoint(), c.EndPoint(), reference.GlobalPoint))
                    {
                        selectCurve = c;
                        break;
                    }
                }
            }
            return selectCurve;
        }

        /// <summary>
        /// 是否是直线型
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private bool isBeeline(Curve curve)
        {
            // True only for a line that is horizontal or vertical in plan, that is when dx or dy
            // is at most 0.000009. Example: (0,0) to (10,0.000005) has dy 0.000005 and returns
            // true.
            bool bRet = false;
            if (curve != null && curve.IsLine())
            {
                XYZ start = curve.StartPoint();
                XYZ end = curve.EndPoint();

                double dx = System.Math.Abs(start.X - end.X);
                double dy = System.Math.Abs(start.Y - end.Y);
                if (dx == 0 || dy == 0 || dx <= 0.000009 || dy <= 0.000009)
                {
                    bRet = true;
                }
            }
            return bRet;
        }
    }
}

/*
 * Moves or rotates a picked column so that one of its edges or axis lines lines up in plan with a
 * picked target: a beam, another column, a wall, a grid or a reference plane. ColumnSnap first
 * asks GetReferenceCurve for the target's curve and then asks GetColumnCurve for the column's
 * matching curve, passing the target curve so that a parallel edge is preferred. For two straight
 * curves, MoveBeeLine either translates the column onto the target line or rotates it about the
 * lines' intersection. For an arc target, the column is moved to the arc's midpoint. Every method
 * reads the document and the active view through the shared wrapper, and the moves go through
 * ElementTransformUtils, which Revit allows only inside an open transaction; none is started here.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;

namespace ZENTANOR.RevitColumn.Columns
{
    public class ColumnTrim
    {
        /// <summary>
        /// Holds the wrapper passed to the constructor; its Doc and ActiveView are read by every
        /// lookup and transform below.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public ColumnTrim(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Snaps the column hit by reference to the element hit by beamReference, using the pick
        /// points (GlobalPoint) of both references to decide which edge or line is meant.
        /// </summary>
        public void ColumnSnap(Reference beamReference, Reference reference)
        {
            List<Autodesk.Revit.DB.Level> levels = wrapper.Doc.GetLevels();
            // The current level is matched by name against the active view's generating level.
            // This happens before any try, so a failure here leaves the method. When no name
            // matches, nowLevel is null and the later elevation checks throw into the inner catch.
            Autodesk.Revit.DB.Level nowLevel = levels.Find(p => p.Name.Equals(wrapper.ActiveView.GenLevel.Name));
            try
            {
                FamilyInstance instance = null;
                Element element = wrapper.Doc.GetElement(reference);

                if (element != null)
                {
                    instance = element as FamilyInstance;
                }
                if (beamReference != null && reference != null)
                {
                    try
                    {
                        List<Autodesk.Revit.DB.Curve> selectCurves = null;
                        // selectCurves is filled only when the target is a column, with every
                        // candidate line of that column; for other targets it comes back empty.
                        var curve = GetReferenceCurve(nowLevel, beamReference, out selectCurves);
                        if (instance != null)
                        {
                            instance.GetEdges();
                            // The target curve is passed in so that GetColumnCurve can prefer a
                            // column edge parallel to it.
                            Curve selectCurve = GetColumnCurve(nowLevel, reference, instance, curve);

                            if (curve != null && selectCurve != null)
                            {
                                if (curve.IsLine() && selectCurve.IsLine())
                                {

                                    List<Autodesk.Revit.DB.Curve> curveLines;
                                    //用于判断 选择两个正交轴方向一致
                                    if (selectCurves != null && selectCurves.Count > 0)
                                    {
                                        // With a column as the target, the target line is switched
                                        // to the first of its candidate lines that is parallel to
                                        // the snapped column's line. Both columns' lines then
                                        // share one direction, and MoveBeeLine translates instead
                                        // of rotating.
                                        curveLines = selectCurves.FindAll(p => p.IsParallel(selectCurve));
                                        if (curveLines.Count > 0)
                                        {
                                            curve = curveLines[0];
                                        }
                                    }
                                    // When the target is straight but the column curve is not,
                                    // neither this branch nor the arc branch runs, and nothing
                                    // moves.
                                    MoveBeeLine(reference, curve, selectCurve);
                                }
                                else if (curve.IsArc())
                                {
                                    Autodesk.Revit.DB.Arc arc = curve as Arc;
                                    if (arc != null)
                                    {
                                        // For an arc target, the column's insertion point is moved
                                        // in plan onto the arc midpoint between its ends. When no midpoint
                                        // is found, the picked point is used instead.
                                        XYZ midPoint = arc.MiddlePoint(arc.StartPoint(), arc.EndPoint());

                                        if (midPoint == null)
                                        {
                                            midPoint = beamReference.GlobalPoint.NewZ();
                                        }
                                        if (midPoint != null)
                                        {
                                            var fl = instance.Location as LocationPoint;
                                            if (fl != null)
                                            {
                                                // The unit direction is multiplied by the Distance
                                                // value to rebuild the displacement. For example,
                                                // from (0,0) to (3,4) the direction is (0.6,0.8) and
                                                // the distance is 5, which gives a move of (3,4).
                                                XYZ p1 = midPoint.Subtract(fl.Point).Normalize();
                                                var puff = fl.Point.DistanceInfoTo(midPoint);
                                                var q1 = puff.Distance;
                                                ElementTransformUtils.MoveElement(wrapper.Doc, instance.Id, (p1 * q1).NewZ());
                                            }
                                        }
                                    }


                                }

                            }

                        }
                    }
                    catch (Exception e)
                    {
                        // Failures while finding curves or moving the column are reported through
                        // Show. The outer empty catch only swallows failures from looking up the
                        // picked element.
                        e.Show();
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Tests, in plan only, whether GlobalPoint lies on the segment from start to end. Z values
        /// are dropped before the Geometry2d LineSeg.Online test.
        /// </summary>
        private bool isOnLine(XYZ start, XYZ end, XYZ GlobalPoint)
        {
            PointD pointD = new PointD(start.X, start.Y);
            PointD pointD1 = new PointD(end.X, end.Y);
            LineSeg lineSeg = new LineSeg(pointD, pointD1);
            PointD pointD2 = new PointD(GlobalPoint.X, GlobalPoint.Y);
            return lineSeg.Online(pointD2);
        }

        /// <summary>
        /// Builds an arc with referArc's center whose radius is cut by the pick point's offset from
        /// arc. The start and end angles are taken from arc.
        /// </summary>
        private Autodesk.Revit.DB.Arc MoveArcLine(Reference reference, Autodesk.Revit.DB.Arc referArc, Autodesk.Revit.DB.Arc arc)
        {
            XYZ p = reference.GlobalPoint.NewZ();
            XYZ q = arc.Center.NewZ();
            var puff = p.DistanceInfoTo(q);
            // The offset is the pick's distance from arc's center minus arc's radius. A pick 5
            // from the center of a radius-4 arc gives an offset of 1, so a referArc of radius 10
            // yields a new arc of radius 9.
            double q1 = puff.Distance - arc.Radius;

            double startAngel, endAngel;
            arc.GetArcAngle(out startAngel, out endAngel);

            Arc arc1 = PubMethodR.NewArc(referArc.Center, referArc.Radius - q1, startAngel, endAngel, XYZ.BasisX, XYZ.BasisY);

            return arc1;

        }

        /// <summary>
        /// Aligns the column with curve, the target line, using selectCurve, the column's own line,
        /// and the pick point on the column. Parallel lines lead to a translation; otherwise the
        /// column is rotated about the lines' intersection and is not translated.
        /// </summary>
        private void MoveBeeLine(Reference reference, Curve curve, Curve selectCurve)
        {
            XYZ p0 = reference.GlobalPoint;

            // The NewZ copies are used for the parallel and intersection tests; when NewZ yields
            // null, the original curve is used.
            Curve curve1 = selectCurve.NewZ();
            if (curve1 == null)
            {
                curve1 = selectCurve;
            }

            Curve curve2 = curve.NewZ();
            if (curve2 == null)
            {
                curve2 = curve;
            }

            Autodesk.Revit.DB.Line line2 = curve as Line;
            if (line2 != null)
            {
                // When both lines run along the X or Y axis in plan and are parallel, the column
                // slides sideways onto the target line and the method returns.
                if (isBeeline(curve) && isBeeline(selectCurve))
                {
                    if (curve2.IsParallel(curve1))
                    {
                        MoveElementByPointAndLine(reference, p0, line2);
                        return;
                    }
                }
                if (selectCurve != null)
                {
                    Autodesk.Revit.DB.Line lineDraw = selectCurve as Line;
                    Autodesk.Revit.DB.Line lineCheck = curve as Line;
                    // Any other parallel pair also leads to a plain translation, so that the
                    // rotation below only ever sees lines that are not parallel.
                    if (lineDraw.IsParallel(lineCheck, false))
                    {
                        MoveElementByPointAndLine(reference, p0, line2);
                        return;
                    }
                    XYZ intersection = null;


                    // The lines are first intersected as they are. If they do not cross, for
                    // example when one ends short of the other, both are extended by 900000 mm and
                    // tested again.
                    if (curve1.IsIntersection(curve2))
                    {
                        intersection = curve1.GetIntersection(curve2);
                    }
                    else if (selectCurve.ExtendLengthMm(900000).NewZ().IsIntersection(curve.ExtendLengthMm(900000).NewZ()))
                    {
                        //处理 传入的 两个camline不是十字相交的情况
                        intersection = selectCurve.ExtendLengthMm(900000).NewZ().GetIntersection(curve.ExtendLengthMm(900000).NewZ());

                    }



                    if (intersection != null)
                    {
                        PointD a = new PointD(intersection.X, intersection.Y);
                        PointD b = new PointD(lineDraw.StartPoint().X, lineDraw.StartPoint().Y);
                        PointD c = new PointD(lineCheck.StartPoint().X, lineCheck.StartPoint().Y);
                        // The rotation angle is measured at the intersection between the
                        // directions to the start points of the column line and of the target
                        // line.
                        double angle = a.Angle(b, c);
                        // The rotation axis is vertical: it runs from the intersection to a point
                        // 100 above it.
                        Autodesk.Revit.DB.Line line = PubMethodR.CreateBound(intersection, intersection.NewZ(intersection.Z + 100));
                        ElementTransformUtils.RotateElement(wrapper.Doc, reference.ElementId, line, angle);
                    }
                }
            }

        }



        /// <summary>
        /// The column moves by the plan vector from the pick point to its perpendicular foot on the
        /// line, which puts the picked edge on that line in plan. Nothing moves when there is no foot.
        /// </summary>
        private void MoveElementByPointAndLine(Reference reference, XYZ pickPoint, Line line)
        {
            XYZ point = line.VerticalPoint(pickPoint);
            if (point != null)
            {
                XYZ p1 = point.Subtract(pickPoint).Normalize();
                var puff = pickPoint.DistanceInfoTo(point);
                double q1 = puff.Distance;
                ElementTransformUtils.MoveElement(wrapper.Doc, reference.ElementId, (p1 * q1).NewZ());


            }
        }

        /// <summary>
        /// Derives the target curve from the element hit by beamReference, trying in order: a beam,
        /// a column, a wall, a grid and then a reference plane. A later kind is tried only while
        /// the curve is still null, so null is returned when nothing matches.
        /// </summary>
        private Autodesk.Revit.DB.Curve GetReferenceCurve(Autodesk.Revit.DB.Level nowLevel, Reference beamReference, out List<Autodesk.Revit.DB.Curve> selCurve)
        {
            // Starts empty and is replaced only by the candidate lines of a column target.
            selCurve = new List<Curve>();
            Autodesk.Revit.DB.Curve curve = null;
            var element = wrapper.Doc.GetElement(beamReference);


            FamilyInstance beam = element as FamilyInstance;
            if (beam != null)
            {
                if (beam.StructuralType == StructuralType.Beam)
                {
                    Autodesk.Revit.DB.LocationCurve wallLine = beam.Location as Autodesk.Revit.DB.LocationCurve;
                    var geometsegs = beam.GetEdges();
                    if (geometsegs != null)
                    {
                        XYZ midp = wallLine.Curve.MiddlePoint();
                        foreach (Edge item in geometsegs)
                        {
                            var vvs = item.Tessellate();
                            // Only edges that tessellate into exactly two points, which are
                            // straight edges, are considered for beams.
                            if (vvs.Count == 2)
                            {
                                if (wallLine.Curve.IsLine())
                                {
                                    // Edges that do not lie at the current level's elevation, or
                                    // that collapse to a single point, are skipped. This keeps
                                    // only the beam's edges at that level.
                                    if (!vvs[0].Z.IsEqual(nowLevel.Elevation)
                                        || !vvs[1].Z.IsEqual(nowLevel.Elevation) || vvs[0].IsEqual2(vvs[1]))
                                    {
                                        continue;
                                    }
                                    // Both end points are lifted to the height of the location
                                    // curve's midpoint before use.
                                    XYZ p1 = vvs[0].NewZ(midp.Z);
                                    XYZ p2 = vvs[1].NewZ(midp.Z);


                                    // The first edge that contains the pick point in plan becomes
                                    // the target, and the search stops.
                                    if (isOnLine(p1, p2, beamReference.GlobalPoint))
                                    {
                                        var geom = item.AsCurve();
                                        if (geom.IsArc())
                                        {
                                            Arc arc = geom as Arc;

                                            XYZ p3 = new XYZ(arc.Center.X + midp.X, arc.Center.Y + midp.Y, midp.Z);
                                            curve = PubMethodR.NewArc(p1, p2, p3);
                                        }
                                        else
                                        {

                                            curve = PubMethodR.CreateBound(p1, p2);
                                        }
                                        break;
                                    }




                                }
                                else if (vvs.Count >= 3)
                                {
                                    XYZ a1 = vvs[0];
                                    XYZ a2 = vvs[vvs.Count - 1];
                                    XYZ a3 = vvs[vvs.Count / 2];
                                    Arc geom = PubMethodR.NewArc(a1, a2, a3);
                                    var puff = beamReference.GlobalPoint.DistanceInfoTo(geom.Center);
                                    if (geom.Radius.IsEqual(puff.Distance))
                                    {
                                        curve = geom;
                                        break;
                                    }
                                }
                            }
                        }
                        // When the location curve is a line that contains the pick, it replaces
                        // the edge chosen above. A curved location curve is always used.
                        if (wallLine.Curve.IsLine())
                        {
                            XYZ p1 = beamReference.GlobalPoint;
                            if (p1.IsInLine(wallLine.Curve.StartPoint(), wallLine.Curve.EndPoint()))
                            {
                                curve = wallLine.Curve;
                            }
                        }
                        else
                        {
                            curve = wallLine.Curve;
                        }




                    }
                }
                else if (beam.StructuralType == StructuralType.Column)
                {
                    // For a column target, the column's own candidate lines are collected with no
                    // reference curve, which also fills selCurve.
                    curve = GetColumnCurve(nowLevel, beamReference, beam, null, out selCurve);
                }
            }
            // Walls are examined only when no beam or column curve was found.
            if (curve == null)
            {
                Wall wall1 = element as Wall;
                if (wall1 != null)
                {
                    Autodesk.Revit.DB.LocationCurve wallLine = wall1.Location as Autodesk.Revit.DB.LocationCurve;
                    var geometsegs = wall1.GetEdges();
                    if (geometsegs != null)
                    {
                        foreach (Edge item in geometsegs)
                        {
                            var vvs = item.Tessellate();
                            if (vvs.Count >= 2)
                            {
                                // For a straight wall, each edge is judged by its first two
                                // tessellated points, which must both lie at the level's
                                // elevation.
                                if (wallLine.Curve.IsLine())
                                {
                                    XYZ p1 = vvs[0];
                                    XYZ p2 = vvs[1];
                                    if (!p1.Z.IsEqual(nowLevel.Elevation) || !p2.Z.IsEqual(nowLevel.Elevation))
                                    {
                                        continue;
                                    }
                                    if (isOnLine(p1, p2, beamReference.GlobalPoint))
                                    {
                                        curve = item.AsCurve();
                                        break;

                                    }
                                }
                                else if (vvs.Count >= 3)
                                {
                                    // For a curved wall, an arc is fitted through the first,
                                    // middle and last tessellated points. The arc is taken when
                                    // the pick lies on its radius within the IsEqual tolerance.
                                    XYZ a1 = vvs[0];
                                    XYZ a2 = vvs[vvs.Count - 1];
                                    XYZ a3 = vvs[vvs.Count / 2];
                                    Arc geom = PubMethodR.NewArc(a1, a2, a3);
                                    var puff = beamReference.GlobalPoint.DistanceInfoTo(geom.Center);
                                    if (geom.Radius.IsEqual(puff.Distance))
                                    {
                                        curve = geom;
                                        break;
                                    }
                                }
                            }

                        }
                        // When no edge matched, the wall's location curve is used as a fallback,
                        // under the same rule as for beams.
                        if (curve == null)
                        {
                            if (wallLine.Curve.IsLine())
                            {
                                XYZ p1 = beamReference.GlobalPoint;
                                if (p1.IsInLine(wallLine.Curve.StartPoint(), wallLine.Curve.EndPoint()))
                                {
                                    curve = wallLine.Curve;
                                }
                            }
                            else
                            {
                                curve = wallLine.Curve;
                            }
                        }

                    }



                }
            }
            // A grid contributes its own curve.
            Autodesk.Revit.DB.Grid grid = element as Autodesk.Revit.DB.Grid;


            #region Grid
            if (curve == null)
            {
                if (grid != null)
                {
                    curve = grid.Curve;
                }
            }
            #endregion

            #region ReferencePlane



            // A reference plane contributes the line from its bubble end to its free end.
            if (curve == null)
            {
                ReferencePlane refplane2 = element as ReferencePlane;
                if (refplane2 != null)
                {

                    curve = PubMethodR.CreateBound(refplane2.BubbleEnd, refplane2.FreeEnd);


                }
            }
            #endregion


            return curve;
        }

        /// <summary>
        /// Finds the column's line or arc that the pick point refers to, working from the column's
        /// edges at the current level. With refCurve given, the candidate parallel to it wins.
        /// Without refCurve, every candidate line is also returned through selCurve.
        /// </summary>
        private Autodesk.Revit.DB.Curve GetColumnCurve(Autodesk.Revit.DB.Level nowLevel, Reference beamReference, FamilyInstance instance, Autodesk.Revit.DB.Curve refCurve, out List<Autodesk.Revit.DB.Curve> selCurve)
        {
            selCurve = new List<Curve>();
            Autodesk.Revit.DB.Curve curve = null;


            List<Autodesk.Revit.DB.Curve> curves = new List<Curve>();
            // Only edges whose two ends both lie at the level's elevation are kept, which gives
            // the column's outline at that level.
            var edges = instance.GetEdges();
            if (edges != null)
            {
                foreach (var item in edges)
                {
                    var c = item.AsCurve();
                    if (c.StartPoint().Z.IsEqual(nowLevel.Elevation) && c.EndPoint().Z.IsEqual(nowLevel.Elevation))
                    {
                        curves.Add(item.AsCurve());
                    }
                }

            }




            // tempSP gathers edge midpoints and distinct end points. dcX_OffXYZS gathers the feet
            // of the column's insertion point on each edge line. lines1 gathers the candidate
            // lines.
            List<XYZ> tempSP = new List<XYZ>();
            List<XYZ> dcX_OffXYZS = new List<XYZ>();
            List<Autodesk.Revit.DB.Curve> lines1 = new List<Curve>();
            var location = instance.Location as LocationPoint;

            foreach (var item in curves)
            {
                XYZ sp = item.StartPoint();
                XYZ ep = item.EndPoint();
                var midPoint = item.MiddlePoint();
                tempSP.Add(midPoint);


                // Each end point is added only when no equal point is already in tempSP. Midpoints
                // are added without this check.
                var p1s = tempSP.FindAll(p => p.IsEqual(sp));
                if (p1s == null || p1s.Count == 0)
                {
                    tempSP.Add(sp);
                }
                p1s = tempSP.FindAll(p => p.IsEqual(ep));
                if (p1s == null || p1s.Count == 0)
                {
                    tempSP.Add(ep);
                }


                if (item.IsLine())
                {
                    Autodesk.Revit.DB.Line line = item as Autodesk.Revit.DB.Line;
                    // A straight edge that contains the pick in plan is a candidate line in its
                    // own right.
                    if (isOnLine(sp, ep, beamReference.GlobalPoint))
                    {
                        lines1.Add(line);
                    }


                    XYZ point = null;
                    try
                    {
                        // The foot of the insertion point on each edge line is stored for building
                        // axis lines below. A failure here drops only that foot.
                        point = line.VerticalPoint(location.Point);
                        dcX_OffXYZS.Add(point);
                    }
                    catch
                    {

                    }
                    // Straight edges skip the fallbacks below, so those fallbacks are reached only
                    // after a curved edge.
                    continue;
                }
                else
                {
                    Arc geom = item as Arc;
                    if (geom.IsOnCurve(beamReference.GlobalPoint))
                    {
                        curve = geom;
                    }

                }

                if (curve == null)
                {
                    // The fallbacks try a segment through the insertion point along X and then
                    // along Y, each reaching 100 to either side, and keep whichever one contains
                    // the pick.
                    XYZ pLeft = new XYZ(location.Point.X - 100, location.Point.Y, location.Point.Z);
                    XYZ pRight = new XYZ(location.Point.X + 100, location.Point.Y, location.Point.Z);
                    if (isOnLine(pLeft, pRight, beamReference.GlobalPoint))
                    {
                        curve = PubMethodR.CreateBound(pLeft, pRight);
                    }
                }
                if (curve == null)
                {
                    XYZ pDown = new XYZ(location.Point.X, location.Point.Y - 100, location.Point.Z);
                    XYZ pUp = new XYZ(location.Point.X, location.Point.Y + 100, location.Point.Z);
                    if (isOnLine(pDown, pUp, beamReference.GlobalPoint))
                    {
                        curve = PubMethodR.CreateBound(pDown, pUp);
                    }
                }
            }

            if (curve == null)
            {
                // Pairs of feet whose segment passes through both the insertion point and the pick
                // become candidate lines. For an outline with sides x=±1 and y=±0.5 around (0,0),
                // the feet (1,0) and (-1,0) give the X axis line when the pick is at (0.5,0). Each
                // pair is tried in both orders, so a line can appear twice, once in each
                // direction.
                for (int i = 0; i < dcX_OffXYZS.Count; i++)
                {
                    for (int j = 0; j < dcX_OffXYZS.Count; j++)
                    {
                        if (!dcX_OffXYZS[i].IsEqual(dcX_OffXYZS[j]))
                        {
                            var line1 = PubMethodR.CreateBound(dcX_OffXYZS[i], dcX_OffXYZS[j]);
                            if (isOnLine(dcX_OffXYZS[i], dcX_OffXYZS[j], location.Point) && isOnLine(dcX_OffXYZS[i], dcX_OffXYZS[j], beamReference.GlobalPoint))
                            {
                                lines1.Add(line1);
                            }
                        }
                    }
                }
                if (curve == null)
                {
                    if (tempSP.Count > 0)
                    {
                        // Pairs of midpoints and corners are tried in the same way, which can add
                        // diagonals and centerlines through the insertion point.
                        for (int i = 0; i < tempSP.Count; i++)
                        {
                            for (int j = 0; j < tempSP.Count; j++)
                            {
                                if (!tempSP[i].IsEqual(tempSP[j]))
                                {
                                    var line1 = PubMethodR.CreateBound(tempSP[i], tempSP[j]);
                                    if (isOnLine(tempSP[i], tempSP[j], location.Point) && isOnLine(tempSP[i], tempSP[j], beamReference.GlobalPoint))
                                    {
                                        lines1.Add(line1);
                                    }

                                }
                            }
                        }
                    }

                }
            }




            #region


            // With a reference curve, the first parallel candidate is chosen, or otherwise the
            // first candidate. Either choice replaces an arc found above, and selCurve stays empty
            // in this case.
            if (refCurve != null)
            {
                if (lines1 != null && lines1.Count > 0)
                {
                    List<Autodesk.Revit.DB.Curve> lines = lines1.FindAll(p => p.IsParallel(refCurve));
                    if (lines != null && lines.Count > 0)
                    {
                        curve = lines[0];
                    }
                    else
                    {
                        curve = lines1[0];
                    }
                }
            }
            else
            {

                // When no candidate line exists, the arc or fallback segment found above (or null)
                // is returned.
                if (lines1.Count > 0)
                {
                    curve = lines1[0];
                    selCurve = lines1;
                }
            }
            #endregion
            return curve;
        }

        /// <summary>
        /// Same lookup with the candidate list discarded.
        /// </summary>
        private Autodesk.Revit.DB.Curve GetColumnCurve(Autodesk.Revit.DB.Level nowLevel, Reference beamReference, FamilyInstance instance, Autodesk.Revit.DB.Curve refCurve)
        {
            List<Autodesk.Revit.DB.Curve> selectCurve = new List<Curve>();
            return GetColumnCurve(nowLevel, beamReference, instance, refCurve, out selectCurve);

        }


        /// <summary>
        /// Returns the first line, built from each edge's first two tessellated points, that
        /// contains the pick point, or returns the wall's location curve if that contains it.
        /// Otherwise it returns null.
        /// </summary>
        private Autodesk.Revit.DB.Curve GetSelectCurve(Reference reference, Autodesk.Revit.DB.LocationCurve wallLine, EdgeArray edgeArray)
        {
            Autodesk.Revit.DB.Curve curveSel = null;
            List<Autodesk.Revit.DB.Curve> lines1 = new List<Curve>();
            if (edgeArray != null)
            {

                foreach (Edge edge in edgeArray)
                {
                    var vs = edge.Tessellate();
                    if (vs.Count >= 2)
                    {
                        Autodesk.Revit.DB.Line line1 = PubMethodR.CreateBound(vs[0], vs[1]);
                        lines1.Add(line1);
                    }
                }
            }
            // The location curve is appended and tested only when at least one edge produced a
            // line.
            if (lines1 != null && lines1.Count > 0)
            {
                lines1.Add(wallLine.Curve);
                foreach (Autodesk.Revit.DB.Curve curve in lines1)
                {
                    if (reference.GlobalPoint.IsInLine(curve.StartPoint(), curve.EndPoint()))
                    {
                        curveSel = curve;
                        break;

                    }
                }
            }

            return curveSel;
        }


        /// <summary>
        /// Reports whether a curve is a line that runs along the X or Y axis in plan. A null curve
        /// or a curve that is not a line gives false.
        /// </summary>
        private bool isBeeline(Autodesk.Revit.DB.Curve curve)
        {
            bool result = false;
            if (curve != null && curve.IsLine())
            {
                XYZ start = curve.StartPoint();
                XYZ end = curve.EndPoint();

                double QX = System.Math.Abs(start.X - end.X);
                double QY = System.Math.Abs(start.Y - end.Y);


                // A difference of at most 0.000009 in X or Y counts as aligned with that axis. For
                // example, a line from (0,0) to (5,0.000005) has a Y difference of 0.000005, so it
                // is true.
                if (QX == 0 || QY == 0 || QX <= 0.000009 || QY <= 0.000009)
                {
                    result = true;
                }

            }

            return result;



        }

    }
}

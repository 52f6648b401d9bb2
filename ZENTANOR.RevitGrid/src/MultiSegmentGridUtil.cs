/*
 * Builds Revit MultiSegmentGrid elements by joining grids. The batch CreateMSGrid pairs each line
 * grid with the arc grid that meets a reference grid's curve at the same point. The two-grid
 * overload trims both curves at their intersection and gathers the curves of both grids. The list
 * overload chains those curves from a free end through GetPoint and GetCurveLoop, creates the
 * element with the first grid's type on the active view's sketch plane, and then deletes both
 * source grids. The document and view are read from ExternalDataWrapper.Current on each access,
 * and the caller must provide an open transaction.
 */
#region NameSpaces

using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

#endregion

namespace ZENTANOR.RevitGrid
{
    public class MultiSegmentGridUtil
    {
        private static ExternalDataWrapper wrapper
        {
            get { return ExternalDataWrapper.Current; }
        }

        public static List<MultiSegmentGrid> CreateMSGrid(Grid refGrid, List<Grid> lineGrid, List<Grid> arcGrid)
        {
            List<MultiSegmentGrid> RVList = new List<MultiSegmentGrid>();
            // Unless both lists are non-empty, an empty result is returned.
            if (lineGrid != null && lineGrid.Count > 0 && arcGrid != null && arcGrid.Count > 0)
            {
                Curve refCurve = refGrid.Curve;
                // Removes from the list (not from the document) every line grid whose curve equals
                // one of the reference grid's curves.
                DeleteOther(lineGrid, refGrid);
                for (int i = 0; i < lineGrid.Count; i++)
                {
                    Grid line = lineGrid[i];
                    // isDelete reports true when reading Curve throws, and such grids are skipped.
                    if (!isDelete(line))
                    {
                        XYZ point = line.Curve.GetIntersection(refCurve);
                        if (point != null)
                        {
                            // An arc is matched when its intersection with the reference curve
                            // coincides with the line's intersection point.
                            Grid twoCurve =
                                arcGrid.Find(
                                    p =>
                                    p.Curve.IsIntersection(refCurve) &&
                                    p.Curve.GetIntersection(refCurve).IsEqual2(point));
                            if (twoCurve != null)
                            {
                                // The matched arc is removed from arcGrid so that no later line
                                // can pair with it.
                                arcGrid.RemoveAll(p => p.IsEqual(twoCurve));
                                if (twoCurve != null)
                                {
                                    // The name is captured before CreateMSGrid deletes the line
                                    // grid, then given to the new element.
                                    string gridName = line.Name;
                                    MultiSegmentGrid msg = CreateMSGrid(line, twoCurve);
                                    if (msg != null)
                                    {
                                        msg.Name = gridName;
                                        RVList.Add(msg);
                                    }

                                }
                            }
                        }
                    }
                }

            }
            return RVList;
        }
        private static void DeleteOther(List<Grid> grids, Grid refGrid)
        {
            List<Curve> curves = refGrid.GetGridCurves(wrapper.Doc);
            grids.RemoveAll(p => curves.Exists(d => p.Curve.IsEqual(d)));
        }
        private static bool isDelete(Grid grid)
        {
            try
            {
                Curve curve = grid.Curve;
                return false;
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Needs a free endpoint and at least two curves. Otherwise it returns null and deletes
        /// nothing.
        /// </summary>
        public static MultiSegmentGrid CreateMSGrid(List<Curve> loopCurves, Grid start, Grid end)
        {
            MultiSegmentGrid msg = null;
            XYZ point = GetPoint(loopCurves);
            if (point != null && loopCurves.Count > 1)
            {
                // Reorders and reorients the curves into a connected chain, which CurveLoop.Create
                // expects.
                loopCurves = GetCurveLoop(loopCurves, point);
                CurveLoop curveLoop = CurveLoop.Create(loopCurves);
                ElementId eid = MultiSegmentGrid.Create(wrapper.Doc, start.GridType.Id, curveLoop, wrapper.ActiveView.SketchPlane.Id);
                msg = wrapper.Doc.GetElement(eid) as MultiSegmentGrid;
                // The source grids are deleted only when an element was actually created.
                if (msg != null)
                {
                    start.DeleteGrid(wrapper.Doc);
                    end.DeleteGrid(wrapper.Doc);
                }
            }
            return msg;
        }
        public static MultiSegmentGrid CreateMSGrid(Grid start, Grid end)
        {
            MultiSegmentGrid RV = null;
            List<Curve> loopCurves = start.GetGridCurves(wrapper.Doc);
            List<Curve> endCurves = end.GetGridCurves(wrapper.Doc);
            Curve startCurve = start.Curve;
            Curve endCurve = end.Curve;
            // With no intersection, both grids' curves are joined untrimmed.
            XYZ point = startCurve.GetIntersection(endCurve);
            if (point != null)
            {
                loopCurves.RemoveAll(p => p.IsEqual2(startCurve));
                endCurves.RemoveAll(p => p.IsEqual2(endCurve));
                startCurve = TrimCurve(point, startCurve, endCurve);
                // Trimming the second curve uses the already trimmed first curve, so its midpoint
                // comes from the trimmed piece.
                endCurve = TrimCurve(point, endCurve, startCurve);
                loopCurves.Add(startCurve);
                endCurves.Add(endCurve);
            }

            loopCurves.AddRange(endCurves);
            RV = CreateMSGrid(loopCurves, start, end);
            return RV;
        }

        /// <summary>
        /// 裁剪曲线，相交后的曲线以点为界，裁剪到包含不是endCurve
        /// </summary>
        /// <param name="point"></param>
        /// <param name="startCurve"></param>
        /// <param name="endCurve"></param>
        /// <returns></returns>
        private static Curve TrimCurve(XYZ point, Curve startCurve, Curve endCurve)
        {
            // If the point already lies at one of the curve's ends, the curve is returned
            // unchanged.
            if (
                !(point.IsEqual2(startCurve.StartPoint()) ||
                  point.IsEqual2(startCurve.EndPoint())))
            {
                XYZ middlePoint = endCurve.MiddlePoint();
                List<Curve> curves = startCurve.SplitFrom(point);
                double startLength = startCurve.StartPoint().FindDistance2(middlePoint);
                double endLength = startCurve.EndPoint().FindDistance2(middlePoint);
                // Keeps the piece touching the end that lies farther from endCurve's midpoint.
                // Example: startCurve (0,0)-(10,0), a vertical endCurve with midpoint (8,0), and
                // point (8,0) give 8 > 2, so the piece from (0,0) to (8,0) is kept.
                if (startLength > endLength)
                {
                    startCurve =
                        curves.Find(
                            p =>
                            p.StartPoint().IsEqual2(startCurve.StartPoint()) ||
                            p.EndPoint().IsEqual2(startCurve.StartPoint()));
                }
                else
                {
                    startCurve =
                        curves.Find(
                            p =>
                            p.StartPoint().IsEqual2(startCurve.EndPoint()) ||
                            p.EndPoint().IsEqual2(startCurve.EndPoint()));
                }

            }
            return startCurve;
        }

        private static XYZ GetPoint(List<Curve> curves)
        {
            XYZ RV = null;
            foreach (Curve item in curves)
            {
                // The search includes item itself, so a count of at most 1 means no other curve
                // shares this endpoint. The first such point is returned, or null when every
                // endpoint is shared.
                List<Curve> temps = curves.FindAll(p => p.StartPoint().IsEqual2(item.StartPoint()) || p.EndPoint().IsEqual2(item.StartPoint()));
                if (temps.Count <= 1)
                {
                    RV = item.StartPoint();
                    break;
                }
                temps = curves.FindAll(p => p.StartPoint().IsEqual2(item.EndPoint()) || p.EndPoint().IsEqual2(item.EndPoint()));
                if (temps.Count <= 1)
                {
                    RV = item.EndPoint();
                    break;
                }
            }
            return RV;
        }

        public static List<Curve> GetCurveLoop(List<Curve> all, XYZ point)
        {
            List<Curve> RV = new List<Curve>();
            // Recursive. It takes the first curve touching point and removes it from all, which is
            // the caller's list, along with any other curve touching that point.
            List<Curve> temps = all.FindAll(p => p.StartPoint().IsEqual2(point) || p.EndPoint().IsEqual2(point));
            if (temps.Count > 0)
            {
                Curve cur = temps[0];
                XYZ startPoint = cur.StartPoint();
                XYZ endPoint = cur.EndPoint();
                all.RemoveAll(p => p.StartPoint().IsEqual2(point) || p.EndPoint().IsEqual2(point));
                // Example: A (0,0)-(5,0) and B (5,5)-(5,0) from (0,0). A is added, then B is
                // reversed to (5,0)-(5,5) so that each curve starts where the previous one ends.
                if (startPoint.IsEqual2(point))
                {
                    RV.Add(cur);
                    RV.AddRange(GetCurveLoop(all, endPoint));

                }
                else
                {
                    cur = cur.Reverse();
                    RV.Add(cur);
                    RV.AddRange(GetCurveLoop(all, startPoint));
                }
            }
            // The recursion stops when no remaining curve touches the point.
            return RV;
        }
    }
}

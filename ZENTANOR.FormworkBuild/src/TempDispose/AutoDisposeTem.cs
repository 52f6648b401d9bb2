/*
 * Offers helpers for working with walls and formwork instances, plus Test, which draws a merged
 * outline of the active view's walls. Test gathers intersection point info for every wall against
 * all walls, then visits each point. Where exactly two parallel, linked curves meet, it joins them
 * into one curve, reusing any curve already merged at an earlier joint. At other points it adds
 * each reference curve unless an equal or containing curve is already kept. The resulting curves
 * are drawn as detail curves inside one transaction. GetWallsByIns resolves wall ids stored on an
 * instance, and GetStartPoint finds a point on the instance's symbol lines that lines up with a
 * wall.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    public class AutoDisposeTem
    {
        /// <summary>
        /// Supplies the document, active view and creation API.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public AutoDisposeTem(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        public Autodesk.Revit.UI.Result Excute(List<Element> eleList)
        {
            foreach (FamilyInstance instance in eleList)
            {
                foreach (FamilyInstance instance1 in eleList)
                {
                    if (instance1.Id.IsEqual(instance.Id))
                    { }
                    else
                    { }
                }
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Element data holds wall ids as a comma-separated string; missing data returns an empty
        /// list, and an id whose element is not a Wall adds null.
        /// </summary>
        private List<Wall> GetWallsByIns(FamilyInstance instance)
        {
            List<Wall> walls = new List<Wall>();
            string wallids = instance.GetElementData<string>(DataEnum.墙集合ID);
            if (wallids != null)
            {
                string[] walllist = wallids.Split(',');
                foreach (string s in walllist)
                {
                    // Convert.ToInt32 throws on an id that is not a whole number.
                    Wall w = wrapper.Doc.GetElement(Convert.ToInt32(s)) as Wall;
                    walls.Add(w);
                }
            }
            return walls;
        }

        /// <summary>
        /// Returns the end point of the last symbol line that passes through the instance location
        /// and is parallel to the wall curve, or the origin (0,0,0) when none does.
        /// </summary>
        private XYZ GetStartPoint(Wall wall, FamilyInstance instance)
        {
            XYZ result = new XYZ();
            LocationPoint lp = instance.Location as LocationPoint;
            XYZ xyz = lp.Point;
            LocationCurve lc = wall.Location as LocationCurve;
            Curve wallc= lc.Curve;
            List<Line> fCurves = instance.Symbol.GetLines();
            foreach (Line l in fCurves)
            {
                if (xyz.IsOnCurve(l) && l.IsParallel(wallc))
                    result = l.EndPoint();
            }
            return result;
        }

        public void Test()
        {
            // The transaction is created here but started only after all curves are computed.
            Transaction trans = new Transaction(wrapper.Doc, "CreateFloor");
            XPointInfoArray points = new XPointInfoArray();
            List<Element> e = wrapper.Doc.GetElements(wrapper.ActiveView, ElementFilters.Wall);
            foreach (Element wall in e)
            {
                // Each wall's point info is computed against every wall in the view, so points
                // shared by walls appear with several reference curves.
                XPointInfoArray wpoints = wall.GetXPointInfos(e);
                points.AddRange(wpoints);
            }
            CurveArray result = new CurveArray();
            foreach (XYZ point in points.Points)
            {
                List<Curve> refcurves = points.GetRefenceCurves(point).ToList();
                // A point touched by fewer than two curves is a free end and adds nothing.
                if (refcurves.Count < 2)
                    continue;
                else if (refcurves.Count == 2)
                {
                    if (refcurves[0].IsParallel(refcurves[1]) && refcurves[0].IsLinked(refcurves[1]))
                    {
                        // A curve already merged at another joint of the run is merged again
                        // in place of the segment it holds; a joint already merged adds nothing.
                        List<Curve> merged = result.ToList();
                        // IsInside2 finds a curve that was already merged and now holds this
                        // segment; without a match the raw segment is used.
                        Curve first = merged.Find(p => p.Relation(refcurves[0]).IsInside2) ?? refcurves[0];
                        Curve second = merged.Find(p => p.Relation(refcurves[1]).IsInside2) ?? refcurves[1];
                        if (first == second)
                            continue;
                        // The two pieces are removed before their union is appended, so a run
                        // never appears twice.
                        CurveArray kept = new CurveArray();
                        foreach (Curve p in result)
                        {
                            if (p != first && p != second) kept.Append(p);
                        }
                        result = kept;
                        Curve rf = first.UniteCurve(second);
                        result.Append(rf);
                        continue;
                    }
                }
                // Corners, tees and non-parallel pairs keep each curve, unless a kept curve has
                // the same endpoints in either direction or contains it.
                foreach (Curve curve in refcurves)
                {
                    Curve c = result.ToList().Find(p =>
                        (p.StartPoint().IsEqual(curve.StartPoint()) && p.EndPoint().IsEqual(curve.EndPoint())) ||
                        (p.StartPoint().IsEqual(curve.EndPoint()) && p.EndPoint().IsEqual(curve.StartPoint())) ||
                        p.IsContain(curve));
                    if (c == null)
                        result.Append(curve);
                }
            }
            #region 测试代码块
            trans.Start();
            // All collected curves are drawn as detail curves in the active view in one commit.
            wrapper.DocCreater.NewDetailCurveArray(wrapper.Doc.ActiveView, result);
            trans.Commit();
            #endregion
        }
    }
}

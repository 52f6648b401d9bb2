/*
 * Finds, names, groups and deletes Revit grids through extension methods on Document, Grid, Curve,
 * GridType and ElementSet. Most lookups go through GetGrids(View, bool), which returns every grid
 * in a document or those GetElements returns for a view; the point, intersection and naming
 * queries then filter that list. Some overloads use ExternalDataWrapper.Current.Doc rather than a
 * passed document, so the grids involved should belong to that current document. Renaming, curve
 * listing and deletion first resolve a grid's parent MultiSegmentGrid and act on the whole chain
 * when one is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 轴网扩展方法类
    /// </summary>
    public static class GridExtend
    {
        /// <summary>
        /// 根据点位置,获取轴网
        /// </summary>
        /// <param name="pt">点</param>
        /// <returns></returns>
        public static Grid GetGrid(this Document doc, XYZ pt)
        {
            List<Grid> listAllGirds;

            // Delegates to the out overload and discards the full grid list it also produces; the
            // result is null when no grid passes the point test.
            return doc.GetGrid(pt, out listAllGirds);
        }
        /// <summary>
        /// 根据点位置,获取轴网
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="listAllGirds"></param>
        /// <returns></returns>
        public static Grid GetGrid(this Document doc, XYZ pt, out List<Grid> listAllGirds)
        {
            Grid grid = null;

            // GetGrids returns null, not an empty list, when no grid contains the point, hence the
            // null check; when several grids pass through pt, as at a crossing, the first in
            // collection order wins.
            List<Grid> grids = doc.GetGrids(pt, out listAllGirds);
            if (grids != null && grids.Count > 0)
            {
                grid = grids[0];
            }

            return grid;
        }

        /// <summary>
        /// 根据点位置,获取轴网
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static List<Grid> GetGrids(this Document doc, XYZ pt)
        {
            List<Grid> listAllGirds;

            return doc.GetGrids(pt, out listAllGirds);
        }
        /// <summary>
        /// 根据点位置,获取轴网
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pt"></param>
        /// <param name="listAllGirds"></param>
        /// <returns></returns>
        public static List<Grid> GetGrids(this Document doc, XYZ pt, out List<Grid> listAllGirds)
        {
            // The out list is filled with every grid in the document, lines and arcs alike, before
            // any test, so callers receive it even when the method returns null.
            listAllGirds = doc.GetGrids(null, false);

            List<Grid> grids = new List<Grid>();
            foreach (Grid grid in listAllGirds)
            {
                // Each grid is kept when its curve passes the IsOnCurve test with XYZOptions.Z;
                // grids are tested one by one, so a point at the crossing of two grids yields
                // both.
                if (grid.Curve.IsOnCurve(pt, XYZOptions.Z) && grids.IndexOf(grid) == -1)//如果点在当前轴网曲线上
                {
                    grids.Add(grid);
                }
            }
            // No match gives null rather than an empty list, which the single-grid overload and
            // other callers must check.
            if (grids.Count == 0)
            {
                return null;
            }
            else
            {
                return grids;
            }
        }
        /// <summary>
        /// 根据标高获取轴网图元集合
        /// </summary>
        /// <param name="doc">当前文档文档</param>
        /// <param name="view">指定视图对象</param>
        /// <param name="blnLine">是否只过滤直线轴网</param>
        /// <returns>轴网图元集合</returns>
        public static List<Grid> GetGrids(this Document doc, View view = null, bool blnLine = false)
        {
            List<Grid> grids = null;

            // A null view means every Grid in the document via FilterElements; otherwise the set
            // is whatever GetElements returns for that view with the grid filter.
            if (view == null)//获取所有轴网
            {
                grids =
                    doc.FilterElements<Grid>();
            }
            else
            {
                grids = doc.GetElements(view, ElementFilters.Grid).ToList<Grid>();
            }

            if (blnLine)
            {
                // With blnLine the list is narrowed to grids whose curve is a line, dropping arc
                // grids; FindAll builds a new list rather than editing the old one.
                grids = grids.FindAll(p => p.Curve.IsLine());
            }

            return grids;
        }
        /// <summary>
        /// 获取弧形轴网组
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<MultiSegmentGrid> GetLoopGrids(this Document doc)
        {
            return doc.FilterElements<MultiSegmentGrid>();
        }

        /// <summary>
        /// 获取轴网开始的名称
        /// </summary>
        /// <param name="doc">当前活动文档对象</param>
        /// <returns></returns>
        public static string GetGridStringStartName(this Document doc)
        {
            // Scans for the highest letter-first grid name, ranking longer names above shorter
            // ones and comparing equal lengths with CompareTo, then asks RevitUtils.NextGridName
            // for the name after it. Example: grids A, C and AA give AA, which is passed on; grids
            // named only 1 and 2 leave blnFind false and return A unchanged.
            IList<Grid> grids = doc.GetGrids();

            string strGridName = "A";
            Grid grid = null;
            bool blnFind = false;
            if (grids.Count > 0)
            {
                foreach (Autodesk.Revit.DB.Grid g in grids)
                {
                    grid = g;
                    // Only names whose first character is an uppercase A to Z take part; numeric
                    // names and names starting in lowercase are ignored.
                    if (grid.Name[0] >= 'A' && grid.Name[0] <= 'Z')
                    {
                        // The >= lets a grid named exactly A count as found, so a project whose
                        // only letter grid is A returns the name after A rather than A itself.
                        if (grid.Name.Length > strGridName.Length || (grid.Name.Length == strGridName.Length && grid.Name.CompareTo(strGridName) >= 0))
                        {
                            strGridName = grid.Name;
                            blnFind = true;
                        }
                    }
                }
                if (blnFind)
                {
                    strGridName = RevitUtils.NextGridName(strGridName);
                }
            }
            return strGridName;
        }
        /// <summary>
        /// 获取轴网开始的名称
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static int GetGridIntStartName(this Document doc)
        {
            IList<Grid> grids = doc.GetGrids();

            int result = 0;
            if (grids.Count > 0)
            {
                int nValue;
                foreach (Grid grid in grids)
                {
                    // Only names that int.TryParse accepts in full count, so names such as 1-A are
                    // skipped; since result starts at 0, negative numbers never raise it.
                    if (int.TryParse(grid.Name, out nValue))
                    {
                        if (nValue > result)
                        {
                            result = nValue;
                        }
                    }
                }
                // Gives one more than the highest numeric name, or 1 when none is numeric.
            }
            result++;
            return result;
        }
        /// <summary>
        /// 获取相交轴网
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="curGrid"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IList<Grid> GetIntersectGrids(this Document doc, Grid curGrid, View view = null)
        {
            return GetIntersectGrids(doc, curGrid.Curve, view);
        }
        /// <summary>
        /// 获取相交轴网
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="curve"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IList<Grid> GetIntersectGrids(this Document doc, Curve curve, View view = null)
        {
            // Uses GetGrids with the view, so a null view searches every grid in the document,
            // arcs included.
            IList<Grid> grids = doc.GetGrids(view);
            IList<Grid> interGrids = new List<Grid>();

            foreach (Grid grid in grids)
            {
                // Only SetComparisonResult.Overlap counts: the Revit API reports Equal, Subset or
                // Superset for a curve compared with itself or with a coincident one, and Disjoint
                // for curves that do not meet, and none of these are added.
                if (grid.Curve.Intersect(curve) == SetComparisonResult.Overlap)
                {
                    interGrids.Add(grid);
                }
            }

            return interGrids;
        }
        /// <summary>
        /// 获取所有分组轴线
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="grids"></param>
        /// <returns></returns>
        public static List<Grid> GetGroupGrid(this Grid grid, List<Grid> grids)
        {
            // Starts the group search from the grid's own curve; the passed list is consumed by
            // that search.
            return grid.Curve.GetGroupGrid(grids);
        }
        /// <summary>
        /// 获取所有分组轴线
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="grids"></param>
        /// <returns></returns>
        public static List<Grid> GetGroupGrid(this Curve curve, List<Grid> grids)
        {
            // Collects the grids whose curve passes IsIntersection against curve.NewZ(); this is
            // the first ring of the group around the starting curve.
            List<Grid> subGrids = grids.FindAll(p =>
                p.Curve.IsIntersection(curve.NewZ()));

            // The found grids are removed from the caller's list by integer id, so the list
            // shrinks as the search goes on and no grid is collected or recursed into twice;
            // afterwards the list holds only the grids outside the group.
            grids.RemoveAll(p =>
                subGrids.Exists(p1 =>
                    p1.Id.IntegerValue.Equals(p.Id.IntegerValue)));

            if (subGrids.Count > 0)
            {
                // The loop re-reads Count, so grids appended by the recursion are visited too;
                // their neighbours were already removed from grids by then, so these visits add
                // nothing. Example: A crosses B, B crosses C and C misses A; starting from A with
                // A not in the list yields B, the call for B yields C, and the result is B and C.
                for (int i = 0; i < subGrids.Count; i++)
                {
                    List<Grid> loopGrids = subGrids[i].Curve.GetGroupGrid(grids);

                    if (loopGrids.Count >= 1)
                    {
                        subGrids.AddRange(loopGrids);
                    }
                }
            }

            return subGrids;
        }
        /// <summary>
        /// 是否是X向轴
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool IsXAxis(this Grid grid)
        {
            // A grid counts as X-direction when its lowercased name contains any Latin letter a to
            // z anywhere; A, 1A and B-2 qualify, while 1, 12 or a null name give false.
            string strLetter = "abcdefghijklmnopqrstuvwxyz";

            foreach (var item in strLetter)
            {
                if (grid.Name != null)
                {
                    if (grid.Name.ToLower().ToString().IndexOf(item) > -1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// 是否是Y向轴
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool IsYAxis(this Grid grid)
        {
            // This is purely the negation of the name test, so a grid whose name has no letters,
            // including a null name, is a Y grid whatever its geometry.
            return !grid.IsXAxis();
        }
        /// <summary>
        /// 是否是内轴
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static RotateInfo HaveRotateInfo(this Grid grid, XYZ pt)
        {
            Curve curve = grid.Curve;

            // Only straight Y grids are turned a quarter turn, pi/2, about their start point
            // before the rotation test; arc Y grids and all X grids are measured as they are.
            if (grid.IsYAxis() && curve.IsLine())//如果是Y轴,首先把Line按开始点进行旋转变为X向
            {
                curve = curve.GetLine().RotateByStart(System.Math.PI / 2.0);
            }

            return curve.HaveRotateInfo(pt);
        }
        /// <summary>
        /// 是否是内轴
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static RotateInfo HaveRotateInfo(this Curve curve, XYZ pt)
        {
            RotateInfo rotateInfo = null;

            // Any curve that is not an arc is handed to GetLine, so the curve is expected to be
            // either an arc or a line.
            if (curve.IsArc())//如果是弧线
            {
                rotateInfo = curve.GetArc().GetRotateInfo(pt);
            }
            else//如果是直线
            {
                Line aanyLine = curve.GetLine();

                rotateInfo = aanyLine.GetRotateInfo(pt);
            }

            // A zero angle under the IsZero check turns the result into null, so null means no
            // rotation at pt, and callers test for null rather than for a zero angle.
            if (rotateInfo.Angle.IsZero())
            {
                rotateInfo = null;
            }

            return rotateInfo;
        }
        /// <summary>
        /// 是否是内轴
        /// </summary>
        /// <param name="grid1"></param>
        /// <param name="grid2"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static RotateInfo HaveRotateInfo(this Grid grid1, Grid grid2, XYZ pt)
        {
            // The grid that is X by name goes first to the curve overload; when grid1 is not an X
            // grid the order is swapped without checking grid2, so two Y grids are simply passed
            // in reverse.
            if (grid1.IsXAxis())
            {
                return grid1.Curve.HaveRotateInfo(grid2.Curve, pt);
            }
            else
            {
                return grid2.Curve.HaveRotateInfo(grid1.Curve, pt);
            }
        }
        /// <summary>
        /// 是否是内轴
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static RotateInfo HaveRotateInfo(this Curve curve1, Curve curve2, XYZ pt)
        {
            RotateInfo rotateInfo = null;

            // XPointInfo is built from both curves and the point; when it reports an arc, that arc
            // is measured, otherwise its line is.
            XPointInfo xPointInfo = new XPointInfo(curve1, curve2, pt);

            if (xPointInfo.ExistsArc)//如果是弧线
            {
                rotateInfo = xPointInfo.AanyArc.GetRotateInfo(pt);
            }
            else//如果是直线
            {
                rotateInfo = xPointInfo.AanyLine.GetRotateInfo(pt);
            }

            // As in the single-curve overload, a zero angle yields null.
            if (rotateInfo.Angle.IsZero())
            {
                rotateInfo = null;
            }

            return rotateInfo;
        }
        /// <summary>
        /// 获取相交轴网
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IList<Grid> GetIntersectGrids(this Grid grid, View view = null)
        {
            // Resolves grids in ExternalDataWrapper.Current.Doc rather than in grid.Document.
            return ExternalDataWrapper.Current.Doc.GetIntersectGrids(grid, view);
        }
        /// <summary>
        /// 获取相交轴网
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static IList<Grid> GetIntersectGrids(this Curve curve)
        {
            // Searches every grid of the wrapper's current document, since no view is passed.
            return ExternalDataWrapper.Current.Doc.GetIntersectGrids(curve);
        }
        /// <summary>
        /// 获取轴网
        /// </summary>
        /// <param name="fixGrid"></param>
        /// <returns></returns>
        public static List<GridXInfo> GetIntersectGridInfos(this Grid fixGrid)
        {
            // Every grid in the current wrapper document is tested, lines and arcs alike; the
            // fixed grid is skipped by id so it is never paired with itself.
            List<Grid> grids = ExternalDataWrapper.Current.Doc.GetGrids();
            List<GridXInfo> gridXInfos = new List<GridXInfo>();

            XYZ pt;
            XYZ endPt;
            foreach (Grid grid in grids)
            {
                if (fixGrid.Id == grid.Id)
                {
                    continue;
                }

                // GetIntersection gives the first point in pt and, when it reports one, a second
                // point in endPt; Points then holds one or two entries, while Point always holds
                // the first.
                if (fixGrid.Curve.GetIntersection(grid.Curve, out pt, out endPt))
                {
                    GridXInfo gridXInfo = new GridXInfo();
                    gridXInfo.FixGrid = fixGrid;
                    gridXInfo.XGrid = grid;
                    gridXInfo.Point = pt;

                    if (endPt != null)
                    {
                        gridXInfo.Points = new XYZ[] { pt, endPt };
                    }
                    else
                    {
                        gridXInfo.Points = new XYZ[] { pt };
                    }

                    gridXInfos.Add(gridXInfo);
                }
            }
            return gridXInfos;
        }
        /// <summary>
        /// 通过轴网获取与其相交的弧形轴网
        /// </summary>
        /// <param name="fixGrid"></param>
        /// <returns></returns>
        public static List<GridXInfo> GetLineGridIXArcGridInfos(this Grid fixGrid)
        {
            // A grid that is not a line returns null rather than an empty list.
            if (fixGrid.Curve.IsLine() == false)
            {
                return null;
            }

            List<GridXInfo> gridXInfos = fixGrid.GetIntersectGridInfos();
            List<GridXInfo> arcGridXInfos = new List<GridXInfo>();

            XYZ centerPt = null;

            foreach (var item in gridXInfos)
            {
                if (item.XGrid.Curve.IsArc())
                {
                    // The centre of the first arc met becomes the reference, and only arcs whose
                    // centre IsEqual to it are kept. Example: arcs centred at P, Q and P, in that
                    // order, keep the first and third, so the order from GetGrids decides which
                    // concentric family is returned.
                    if (centerPt == null)
                    {
                        centerPt = item.XGrid.Curve.GetArc().Center;
                    }
                    if (item.XGrid.Curve.GetArc().Center.IsEqual(centerPt))
                    {
                        arcGridXInfos.Add(item);
                    }
                }
            }


            return arcGridXInfos;
        }
        /// <summary>
        /// 获取去除重复点信息的交点
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="listGrid"></param>
        /// <returns></returns>
        public static XPointInfoArray GetXPointInfosNoRepeatPoint(this Grid grid, IList<Grid> listGrid)
        {
            // The grid list is widened to Elements for GetXPointInfos; a null from either step is
            // passed straight on, and otherwise the remaining points are wrapped in a new
            // XPointInfoArray.
            XPointInfoArray xPointInfoArray = grid.GetXPointInfos(listGrid.ToList<Element>());

            if (xPointInfoArray == null)
            {
                return null;
            }

            XPointInfo[] xPointInfos = xPointInfoArray.GetXPointInfosNoRepeatPoint();
            if (xPointInfos == null)
            {
                return null;
            }

            return new XPointInfoArray(xPointInfos);
        }
        /// <summary>
        /// 轴网标题类型
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static GridTitleType GetGridTitleType(this Grid grid)
        {
            // The value is read from the grid's type, so every grid sharing that GridType reports
            // the same value.
            GridType gridType = grid.GridType;

            return gridType.GetGridTitleType();
        }

        #region 选项栏

        /// <summary>
        /// 轴网选项栏控制类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static GridTitleType GetGridTitleType(this GridType type)
        {
            // Each type parameter is read as an integer where 1 means set and any other value
            // counts as unset; both set gives All and neither gives None.
            int nStart = type.GetParameterInteger(BuiltInParameter.START_BUBBLE_END_TOGGLE_RADIO);
            int nEnd = type.GetParameterInteger(BuiltInParameter.END_BUBBLE_END_TOGGLE_RADIO);

            if (nStart.Equals(1) && nEnd.Equals(1))
            {
                return GridTitleType.All;
            }
            else if (nStart.Equals(1))
            {
                return GridTitleType.End;
            }
            else if (nEnd.Equals(1))
            {
                return GridTitleType.Start;
            }
            else
            {
                return GridTitleType.None;
            }
        }

        #endregion

        /// <summary>
        /// 设置名字
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        public static void SetGridName(this Grid grid, Document doc, string name)
        {
            if (grid != null && string.IsNullOrEmpty(name) == false)
            {
                Element ele = grid;

                // A grid that is a segment of a multi-segment grid is renamed through its parent,
                // so the whole chain takes the name; a null grid or an empty name leaves
                // everything unchanged.
                ElementId eId = MultiSegmentGrid.GetMultiSegementGridId(grid);
                if (eId != null)
                {
                    ele = doc.GetElement(eId);
                }

                // If the parent lookup returns no element, ele falls back to the grid, so it is
                // never null when Name is assigned.
                if (ele == null)
                {
                    ele = grid;
                }

                // Setting Name changes the document, so it needs an open transaction.
                ele.Name = name;
            }
        }
        /// <summary>
        /// 获取轴网集合
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Curve> GetGridCurves(this Grid grid, Document doc)
        {
            List<Curve> curves = new List<Curve>();

            // For a segment of a multi-segment grid, the result holds the curve of each segment
            // listed by the parent's GetGridIds, in that collection's order; ids that do not
            // resolve to a Grid are skipped.
            ElementId eId = MultiSegmentGrid.GetMultiSegementGridId(grid);
            if (eId != null)
            {
                MultiSegmentGrid msGrid = doc.GetElement(eId) as MultiSegmentGrid;
                if (msGrid != null)
                {
                    ICollection<ElementId> ids = msGrid.GetGridIds();
                    if (ids != null)
                    {
                        Grid subGrid = null;

                        foreach (var item in ids)
                        {
                            subGrid = doc.GetElement(item) as Grid;
                            if (subGrid != null)
                            {
                                curves.Add(subGrid.Curve);
                            }
                        }
                    }
                }
            }

            // Falls back to the grid's own curve, so the returned list is never empty.
            if (curves.Count == 0)
            {
                curves.Add(grid.Curve);
            }

            return curves;
        }
        /// <summary>
        /// 删除轴网
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="doc"></param>
        public static void DeleteGrid(this Grid grid, Document doc)
        {
            if (grid != null)
            {
                List<Element> listEle = new List<Element>();

                // Deleting the parent multi-segment grid removes the whole chain; a plain grid, or
                // one whose parent is not found, is deleted alone, so exactly one element is
                // passed to Deletes.
                ElementId eId = MultiSegmentGrid.GetMultiSegementGridId(grid);
                if (eId != null)
                {
                    Element ele = doc.GetElement(eId);
                    if (ele != null)
                    {
                        listEle.Add(ele);
                    }
                }

                if (listEle.Count == 0)
                {
                    listEle.Add(grid);
                }

                doc.Deletes(listEle);
            }
        }
        /// <summary>
        /// 删除轴网
        /// </summary>
        /// <param name="eSet"></param>
        /// <param name="doc"></param>
        public static void DeleteGrid(this ElementSet eSet, Document doc)
        {
            if (eSet != null)
            {
                if (eSet.Size > 0)
                {
                    foreach (Element ele in eSet)
                    {
                        // Elements in the set that are not grids are ignored.
                        Grid grid = ele as Grid;
                        if (grid != null && grid.IsValidObject)
                        {
                            // Each grid is deleted through its own call; segments already removed
                            // with their parent are skipped.
                            DeleteGrid(grid, doc);
                        }
                    }
                }
            }
        }
    }
}

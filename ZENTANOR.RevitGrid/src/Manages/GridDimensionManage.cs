/*
 * Adds dimensions for the grids that cross a reference grid in the active view, and reshapes those
 * grids as needed. AddDimension first drops grids flagged by either element-data entry. It then
 * handles three cases. If the reference grid is an arc, it only switches head visibility on radial
 * lines. For straight grids, it takes the largest parallel group, extends their ends past a
 * transect grid and dimensions them. For arc grids that end on the reference line, it rebuilds
 * each as a multi-segment grid with a tangent tail and recreates the existing dimensions on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 轴网标注类
    /// </summary>
    public class GridDimensionManage : GridUtil
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GridDimensionManage(ExternalDataWrapper wrapper)
            : base(wrapper)
        {
        }


        /// <summary>
        /// 添加轴线标注
        /// </summary>
        public bool AddDimension(Grid refGrid)
        {

            // Nothing is created when no grid crosses the reference grid; the method falls through
            // and returns true.
            IList<Grid> grids = refGrid.GetIntersectGrids(Wrapper.ActiveView);
            if (grids.Count>0)
            {
                try
                {
                    // Any exception in this block, including indexing an empty list after
                    // filtering, is caught by the outer catch and turned into false.
                    var dimType = DocumentExtend.GetDimensionType(Wrapper.Doc);
                    //去除临时轴网
                    List<Grid> dimensionGrids = grids.ToList();
                    // grids is reassigned to this same filtered list, so grids and dimensionGrids
                    // are one object from here on.
                    dimensionGrids.RemoveAll(p => p.GetElementData<bool>(DataEnum.是否临时轴网) || p.GetElementData<bool>(DataEnum.是否轴网钢结构连接线));
                    grids = dimensionGrids;


                    // An arc reference grid only adjusts grid heads and returns true without
                    // creating any dimension.
                    if (refGrid.Curve.IsCyclic)
                    {
                        var center = (refGrid.Curve as Arc).Center;
                        // Only the first filtered grid is checked; if it is an arc, the whole head
                        // pass is skipped.
                        if (!grids[0].Curve.IsCyclic)
                        {
                            foreach (Grid grid in grids)
                            {
                                // A straight grid counts as radial when its line, extended by
                                // 1,000,000 mm, passes through the arc centre.
                                if (grid.Curve.ExtendLengthMm(1000000).IsOnCurve(center))
                                {
                                    if (!grid.Curve.IsCyclic)
                                    {
                                        var startPoint = grid.Curve.StartPoint();
                                        var endPoint = grid.Curve.EndPoint();
                                        XYZ intersectionPoint = grid.Curve.GetIntersection(refGrid.Curve);
                                        // The end nearer the crossing with the arc gets its head
                                        // shown, so heads sit on the arc side of radial grids.
                                        if (startPoint.FindDistance2(intersectionPoint) < endPoint.FindDistance2(intersectionPoint))
                                        {
                                            // A head already shown at the opposite end is kept by
                                            // switching to both ends. The else branch mirrors this
                                            // for the end point.
                                            if (grid.GetGridTitleType() != GridTitleType.End)
                                            {
                                                grid.ChangeGridType(GridTitleType.Start, true);
                                            }
                                            else
                                            {
                                                grid.ChangeGridType(GridTitleType.All, true);
                                            }
                                        }
                                        else
                                        {
                                            if (grid.GetGridTitleType() != GridTitleType.Start)
                                            {
                                                grid.ChangeGridType(GridTitleType.End, true);
                                            }
                                            else
                                            {
                                                grid.ChangeGridType(GridTitleType.All, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        return true;
                    }

                    // This test counts straight grids, but the grouping below takes grids, which
                    // is the same filtered list.
                    var lines = dimensionGrids.FindAll(p => p.Curve.IsLine());
                    if (lines.Count > 0)
                    {
                        var groups = GetGridGroup(grids);
                        // With tied group sizes, the first group found wins; see GetMaxCountGroup.
                        var refGrids = GetMaxCountGroup(groups);

                        List<int> locations = null;
                        // locations is filled only by this out parameter and is passed on
                        // unchanged to CreateDimensionByGrid.
                        var transectGrid = GetTransectGrid(refGrid, refGrids, out locations);

                        // Grids too close to the transect are replaced by extended copies, so
                        // refGrids must be reassigned before dimensioning.
                        refGrids = ChangeGridList(refGrids, transectGrid);

                        CreateDimensionByGrid(dimType, refGrids, locations, transectGrid);
                    }

                    // Grids that ChangeGridList replaced were deleted from the document but are
                    // still in dimensionGrids; IsValidObject drops them before the Curve is read.
                    var listArc1 = dimensionGrids.FindAll(p => p.IsValidObject && p.Curve.IsArc());
                    // The arc pass needs at least two arc grids; with one or none, the method
                    // returns true after the straight-grid pass.
                    if (listArc1.Count>1)
                    {

                        try
                        {
                            //相交内容
                            List<GridXInfo> infos1 = refGrid.GetLineGridIXArcGridInfos();
                            // A null result ends the method with false, but any work already done
                            // by the straight-grid pass stays in the document.
                            if (infos1 == null)
                            {
                                return false;
                            }

                            // Only crossings at an arc grid's start or end point are kept. i is
                            // stepped back after RemoveAt so the next item is not skipped.
                            for (int i = 0; i < infos1.Count; i++)
                            {
                                GridXInfo info = infos1[i];
                                if (!listArc1.Exists(p => p.Curve.StartPoint().IsEqual2(info.Point) || p.Curve.EndPoint().IsEqual2(info.Point)))
                                {
                                    infos1.RemoveAt(i);
                                    i--;
                                }
                            }

                            List<MultiSegmentGrid> msgList = new List<MultiSegmentGrid>();
                            List<Line> lList = new List<Line>();
                            // Existing dimensions are captured as line geometry before any arc
                            // grid is deleted, so they can be rebuilt on the replacement grids.
                            var dic = CreateDimension();

                            foreach (var gridXInfo in infos1)
                            {
                                XYZ iPoint = gridXInfo.Point;
                                Grid grid1 = gridXInfo.XGrid;

                                if (iPoint!=null && grid1!=null)
                                {
                                    if (grid1.Curve.IsArc())
                                    {
                                        Arc arc1 = grid1.Curve as Arc;
                                        if (arc1 != null)
                                        {
                                            // Each tangent starts at the crossing point. dic,
                                            // msgList and lList are filled in the same order, one
                                            // entry per rebuilt arc.
                                            Line tangentLine = arc1.GetTangentLine(iPoint);
                                            var sPoint = tangentLine.StartPoint();
                                            var ePoint = tangentLine.EndPoint();

                                            // The test segment runs from the midpoint of the arc's
                                            // chord to the tangent's far end.
                                            var lineFormPoints = PubMethodR.CreateBound(arc1.StartPoint(), arc1.EndPoint());
                                            var midlePoint = lineFormPoints.MiddlePoint();
                                            lineFormPoints = PubMethodR.CreateBound(midlePoint, ePoint);

                                            // If that segment crosses the arc, the tangent is
                                            // mirrored through its start point, and the arc is
                                            // reversed to match.
                                            if (lineFormPoints.IsIntersection(arc1))
                                            {
                                                //重新计算线
                                                ePoint = sPoint - tangentLine.UnitVector() * tangentLine.Length;
                                                tangentLine = PubMethodR.CreateBound(sPoint, ePoint);
                                                arc1 = arc1.Reverse();
                                            }

                                            string name1 = grid1.Name;
                                            // The tail is lengthened by 3000 mm past its free end
                                            // before it is joined to the arc.
                                            tangentLine = tangentLine.ExtendEnd(3000d.ConvertToAPI())as Line;
                                            var qLine = GetQLine(arc1, tangentLine);

                                            // The old grid, or its whole multi-segment grid, is
                                            // deleted before the new one takes its name, because
                                            // Revit grid names must be unique.
                                            DeleteOldGrid(grid1);

                                            qLine.Name = name1;
                                            lList.Add(tangentLine);
                                            msgList.Add(qLine);
                                        }
                                    }
                                }
                            }

                            // Regeneration lets the new multi-segment grids' segment geometry be
                            // read before dimensions reference them.
                            Wrapper.Doc.Regenerate();

                            // The earlier dimensions are rebuilt first; a new pair of dimensions
                            // is then placed along the tangent tails.
                            CreateDimension(dic, dimType, msgList);
                            //new dim
                            CreateDimension(refGrid.Curve, dimType, msgList, lList);
                        }
                        catch (Exception ex)
                        {
                            // Errors in the arc pass are shown to the user; the outer catch stays
                            // silent.
                            MessageShowBase.Error(ex.Message);
                            return false;
                        }
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            // true is also the result when the reference grid crosses nothing.
            return true;
        }

        /// <summary>
        /// new：修改已经生成的轴网数据。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="transectGrid"></param>
        public List<Grid> ChangeGridList(List<Grid> list, Grid transectGrid)
        {
            // Replaces each grid whose end lies within the configured length of the transect grid
            // with a longer copy, moves its dimensions across, and returns the list in the
            // original order.
            GridOptionEntity option = GridTypeExtend.GetOption();
            // Despite its name, grid holds the configured length converted to internal units.
            var grid = option.UnDimensionLength.ConvertToAPI();
            // This snapshot of existing dimensions is passed to the inherited CreateDimension and
            // CreateDim calls, which work on it before any old grid is deleted.
            var dic = GetDimension();
            List<Grid> result = new List<Grid>();
            Dictionary<string, KeyValuePair<Grid,Grid>> dicResult=new Dictionary<string, KeyValuePair<Grid, Grid>>();
            var curve1 = transectGrid.Curve;
            foreach (var grid0 in list)
            {
                // A null result means no crossing with the transect, or an end already at least
                // the configured length away; that grid is kept as it is.
                var curve = GetExtendCurve(grid0.Curve, curve1, grid);
                if (curve != null)
                {
                    string name=grid0.Name;
                    var girdType = grid0.GridType;
                    // The new grid is built from the extended curve and takes the old grid's type.
                    var grid1 = Wrapper.DocCreater.NewGrid(curve.GetLine());
                    grid1.ChangeGridType(girdType);
                    result.Add(grid1);
                    // dicResult is keyed by name, so a name appearing twice in list would throw on
                    // Add.
                    CreateDimension(grid0, grid1, dic);
                    dicResult.Add(name,new KeyValuePair<Grid, Grid>(grid0,grid1));
                }
                else
                {
                    result.Add(grid0);
                }
            }

            CreateDim(dic);

            // Old grids are deleted before the copies are renamed, since two grids cannot share a
            // name at the same time.
            foreach (var key in dicResult.Keys)
            {
                var value = dicResult[key];

                value.Key.DeleteGrid(Wrapper.Doc);
                value.Value.Name = key;
            }
            return result;

        }

        #region private


        /// <summary>
        /// Returns cu with its end nearer tranCurve pushed out to exactly dimLength past the
        /// crossing, or null if there is no crossing or that end is already far enough. Example:
        /// dimLength 10 and start 4 from the crossing gives ExtendStart(6).
        /// </summary>
        private Curve GetExtendCurve(Curve cu, Curve tranCurve, double dimLength)
        {
            Curve result = null;
            var interPoint = cu.GetIntersection(tranCurve);
            if (interPoint!=null)
            {
                var d1 = interPoint.FindDistance2(cu.StartPoint());
                var d2 = interPoint.FindDistance2(cu.EndPoint());

                // When both ends are equally far from the crossing, the end point is the one
                // tested.
                if (d1 < d2)
                {
                    if (d1 < dimLength)
                    {
                        result = cu.ExtendStart(dimLength - d1);
                    }
                }
                else if (d2 < dimLength)
                {
                    result = cu.ExtendEnd(dimLength - d2);
                }
            }

            return result;
        }

        /// <summary>
        /// 求最大的轴网集合
        /// </summary>
        /// <param name="parallels"></param>
        /// <returns></returns>
        private static List<Grid> GetMaxCountGroup(List<List<Grid>> parallels)
        {
            // Returns the first largest group; an empty input gives an empty list.
            List<Grid> resultGrid = new List<Grid>();
            foreach (List<Grid> grids in parallels)
            {
                if (grids.Count > resultGrid.Count)
                {
                    resultGrid = grids;
                }
            }
            return resultGrid;
        }



        /// <summary>
        /// 将平行轴线分组
        /// </summary>
        /// <param name="gridList"></param>
        /// <returns></returns>
        private static List<List<Grid>> GetGridGroup(IList<Grid> gridList)
        {
            List<List<Grid>> result = new List<List<Grid>>();

            List<Grid> groups = null;
            // Each non-cyclic grid joins the first group whose first member it is parallel to;
            // otherwise it starts a new group.
            foreach (Grid grid1 in gridList)
            {
                if (grid1.Curve.IsCyclic)
                {
                    continue;
                }
                groups = null;
                foreach (List<Grid> grids in result)
                {

                    Curve curve1 = grid1.Curve;
                    Curve curve2 = grids[0].Curve;

                    // Non-cyclic curves are cast to Line here, so grouping assumes straight grids.
                    if ((curve1 as Line).IsParallel(curve2 as Line, false))
                    {
                        grids.Add(grid1);
                        groups = grids;
                        break;
                    }
                }
                if (groups == null)
                {
                    groups = new List<Grid>();
                    groups.Add(grid1);
                    result.Add(groups);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each existing dimension that lies on a line to the lines of the grids it
        /// references; references that are not grids are skipped.
        /// </summary>
        private Dictionary<Line, List<Line>> CreateDimension()
        {
            Dictionary<Line, List<Line>> dic = new Dictionary<Line, List<Line>>();
            var dic2 = GetDimension();
            var dims = dic2.Keys.ToList();
            var refs = dic2.Values.ToList();
            for (int i = 0; i < dims.Count; i++)
            {
                var line = dims[i].Curve as Line;
                if (line != null)
                {
                    var refArray = refs[i];
                    List<Line> ll = new List<Line>();

                    foreach (Reference r in refArray)
                    {
                        var grid = Wrapper.Doc.GetElement(r.ElementId) as Grid;
                        if(grid!=null)
                        { 
                            ll.Add(grid.Curve as Line);
                        }
                    }
                    // The dimension's own line is the key and later becomes the placement line of
                    // the recreated dimension.
                    dic.Add(line, ll);
                }
            }
            return dic;
        }

        private void CreateDimension(Dictionary<Line, List<Line>> dic, DimensionType dimType, List<MultiSegmentGrid> msgList)
        {
            // Every segment of every new multi-segment grid is a candidate for matching stored
            // grid lines.
            List<Grid> gridList = new List<Grid>();
            foreach (MultiSegmentGrid msg in msgList)
            {
                var ids = msg.GetGridIds().ToList();
                foreach (ElementId id in ids)
                {
                    var grid = Wrapper.Doc.GetElement(id) as Grid;
                    if (grid!=null)
                    {
                        gridList.Add(grid);
                    }
                }
            }
            Dictionary<Line, ReferenceArray> dicNew = new Dictionary<Line, ReferenceArray>();
            var keys = dic.Keys.ToList();
            var lList = dic.Values.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                var line = keys[i];
                if (line!=null)
                {
                    ReferenceArray refArray = new ReferenceArray();
                    var refList = lList[i];
                    foreach (Line line1 in refList)
                    {
                        // A stored grid line is matched to a new segment by lying on it.
                        // Dimensions that match fewer than two segments are not recreated.
                        var grid = gridList.Find(p => p.Curve.IsOnLine(line1));
                        if (grid!=null)
                        {
                            refArray.Append(new Reference(grid));
                        }
                    }
                    if (refArray.Size > 1)
                    {
                        dicNew.Add(line, refArray);
                    }
                }
            }
            foreach (Line line in dicNew.Keys)
            {
                // Each surviving dimension is recreated in the active view on its original line
                // with the new references.
                Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, line, dicNew[line], dimType);
            }
        }

        /// <summary>
        /// 圆弧轴网
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dimType"></param>
        /// <param name="msgList"></param>
        /// <param name="lList"></param>
        private void CreateDimension(Curve curve, DimensionType dimType, List<MultiSegmentGrid> msgList, List<Line> lList)
        {
            // Puts one segment of each new multi-segment grid into ra1, namely the segment lying
            // on a tangent tail. It then dimensions them all on one line and only the first and
            // last on a second line.
            if (msgList.Count > 0)
            {
                ReferenceArray ra = new ReferenceArray();

                ReferenceArray ra1 = new ReferenceArray();

                foreach (MultiSegmentGrid msg in msgList)
                {
                    var ids = msg.GetGridIds().ToList();
                    foreach (ElementId id in ids)
                    {
                        var grid = Wrapper.Doc.GetElement(id) as Grid;
                        if (grid!=null)
                        {
                            if (lList.Exists(p => p.IsOnLine(grid.Curve)))
                            {
                                ra1.Append(new Reference(grid));
                                // The break keeps at most one reference per multi-segment grid.
                                break;
                            }
                        }
                    }

                }

                // ra gets the outermost pair, used for the overall dimension.
                if (ra1.Size >= 2)
                {
                    ra.Append(ra1[0]);
                    ra.Append(ra1[ra1.Size - 1]);
                }

                Line line2 = null;
                Line line1 = null;
                var unitVector = curve.UnitVector();
                // lList always has as many entries as msgList, because both are filled together,
                // so index 0 exists here.
                var point1 = lList[0].EndPoint();
                var unitVector2 = lList[0].UnitVector();
                // The first placement line starts 700 mm back from the free end of the first tail
                // and runs 600 mm along the reference grid's direction.
                point1 = point1 - unitVector2 * 700d.ConvertToAPI();

                var point2 = point1 + unitVector * 600d.ConvertToAPI();
                line1 = PubMethodR.CreateBound(point1, point2);

                // The second placement point lies a further 800 mm back along the tail.
                var tPoint = point1 - unitVector2 * 800d.ConvertToAPI();

                line2 = line1.OffsetPoint(tPoint);
                
                // Fewer than two matched segments means neither dimension is created.
                if (ra1.Size >= 2)
                {
                    Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, line2, ra1, dimType);
                    Wrapper.DocCreater.NewDimension(Wrapper.Doc.ActiveView, line1, ra, dimType);
                }
            }
        }

        /// <summary>
        /// Deletes the whole multi-segment grid a grid belongs to, or the grid itself when it
        /// belongs to none.
        /// </summary>
        private void DeleteOldGrid(Grid grid)
        {
            var id = MultiSegmentGrid.GetMultiSegementGridId(grid);
            // An IntegerValue of -1 is the invalid element id, meaning the grid is not part of a
            // multi-segment grid.
            if(id.IntegerValue.Equals(-1))
            {
                id = grid.Id;
            }
            Element element = Wrapper.Doc.GetElement(id);
            if (element!=null)
            {
                Wrapper.Doc.DeleteVer(element);
            }
        }


        /// <summary>
        /// Builds a multi-segment grid from the tangent line and either the arc alone or the whole
        /// existing multi-segment grid that contains the arc.
        /// </summary>
        private MultiSegmentGrid GetQLine(Arc arc, Line line)
        {
            var list = new List<Curve>();

            list = GetGridCurveByCurve(arc, list);

            // A returned list always has at least two curves, so one or fewer means no containing
            // multi-segment grid was found.
            if (list.Count <= 1)
            {
                list.Add(arc);
                list.Add(line);
            }
            // The returned loop starts with the tangent line, followed by the other curves chained
            // in order.
            list = GetCurveLoopList(line, list);

            var clp = CurveLoop.Create(list);

            // The type with this name shows a head at the end only for two curves, and at both
            // ends for three or more.
            GridType item = GridTypeExtend.GetGridType("两端标头", GridTitleType.End, true);
            if (list.Count >= 3)
            {
                item = GridTypeExtend.GetGridType("两端标头", GridTitleType.All, true);
            }

            // The grid is drawn on the active view's sketch plane.
            var gridId = MultiSegmentGrid.Create(Wrapper.Doc, item.Id, clp, Wrapper.ActiveView.SketchPlane.Id);

            return Wrapper.Doc.GetElement(gridId) as MultiSegmentGrid;
        }

        /// <summary>
        /// 获取线列表
        /// </summary>
        /// <param name="line"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private List<Curve> GetCurveLoopList(Line line, List<Curve> result)
        {
            // Removes the line from result, chains the remaining curves from the point where the
            // line meets them, and puts the line first.
            var startPoint = line.StartPoint();
            var endPoint = line.EndPoint();
            bool b = true;
            result.Remove(line);

            // Only the line's start point is tested for contact with another curve.
            var lines = result.FindAll(p => p.StartPoint().IsEqual2(startPoint) || p.EndPoint().IsEqual2(startPoint));
            if (lines.Count == 0)
            {
                b = false;
            }
            else
            {
                // The line is reversed so that it ends at the shared point, where the chain
                // begins, as a contiguous CurveLoop needs.
                line = line.Reverse() as Line;
            }

            // If nothing touches the start, the chain is assumed to begin at the end point.
            var point = b ? startPoint : endPoint;


            result = MultiSegmentGridUtil.GetCurveLoop(result, point);

            result.Insert(0, line);
            return result;
        }


        /// <summary>
        /// Returns the segment curves of the first multi-segment grid that has two or more segments
        /// and contains a segment equal to curve; otherwise result comes back unchanged.
        /// </summary>
        private List<Curve> GetGridCurveByCurve(Curve curve, List<Curve> result)
        {
            var lgrids = Wrapper.Doc.GetLoopGrids();
            foreach (MultiSegmentGrid msg in lgrids)
            {
                var idList = msg.GetGridIds().ToList();
                if (idList.Count >= 2)
                {
                    bool b = false;
                    List<Curve> list1 = new List<Curve>();
                    foreach (ElementId id in idList)
                    {
                        var grid = Wrapper.Doc.GetElement(id) as Grid;
                        list1.Add(grid.Curve);
                        // All segments are still collected after a match, so the full set is
                        // returned.
                        if (grid.Curve.IsEqual2(curve))
                        {
                            b = true;
                        }
                    }
                    if (b)
                    {
                        result = list1;
                        break;
                    }
                }

            }
            return result;
        }
        #endregion

    }
}

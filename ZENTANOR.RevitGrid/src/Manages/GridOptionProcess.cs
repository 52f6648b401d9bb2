/*
 * Rebuilds, dimensions and renames Revit grids, and hides helper reference planes. BeginCreate
 * passes the chosen end lengths to ChangeGridLength, which replaces each straight grid with one
 * built in CreateGrid. The new grid runs from its first to its last crossing, plus end extensions,
 * and the old grid is deleted before its name passes to the replacement. CreateDimension splits
 * grids into groups and hands each group's outermost grids to the GridDimensionManage held in
 * gdManage. ResetGridNumber renames grids inside one transaction, carrying running name counters
 * through ChangeGridName by reference. CreateReferencePlane adds a plane in the active view and
 * hides planes sharing its end points in the other plan views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// Wrapper comes from the base class, and every document read or change below goes through
    /// Wrapper.Doc.
    /// </summary>
    public class GridOptionProcess : GridUtil
    {
        /// <summary>
        /// Receives every dimension request from createArcDim and createDim. It is built once, over
        /// the same wrapper passed to the base class.
        /// </summary>
        private readonly GridDimensionManage gdManage;

        public GridOptionProcess(ExternalDataWrapper p_wrapper) : base(p_wrapper)
        {
            gdManage = new GridDimensionManage(p_wrapper);
        }

        /// <summary>
        ///     开始统一轴网
        /// </summary>
        /// <returns></returns>
        public List<Grid> BeginCreate(List<Grid> allGrid, GridOptionEntity option, bool isArc=false)
        {
            // A null list means the whole document's grids are used.
            if (allGrid == null)
            {
                allGrid = allGrid = Wrapper.Doc.GetGrids();
            }

            // An empty list or a null option returns the input untouched, so no grid is rebuilt.
            if (allGrid.Count>0 && option!=null)
            {
                double lenght = option.DimensionLength;
                double unDimesionLength = option.UnDimensionLength;

                // Arc layouts take their own pair of lengths from the option; the two values still
                // flow through the same straight-grid rebuild below.
                if (isArc)
                {
                    lenght = option.ArcDimensionLength;
                    unDimesionLength = option.ArcUnDimensionLength;
                }

                allGrid = ChangeGridLength(allGrid, lenght,unDimesionLength);

                // ChangeGridLength returns null after a caught exception, so the extension step is
                // skipped and null is returned to the caller.
                if (allGrid!=null)
                {
                    ChangeGridType(allGrid, option, isArc);
                }
            }

            return allGrid;
        }


        // 改变轴网类型
        private void ChangeGridType(List<Grid> allGrid, GridOptionEntity option, bool isArc)
        {
            // Extends each rebuilt grid to all levels; the option and arc flag are not read here.
            foreach (var grid in allGrid)
            {
                grid.ExtendToAllLevels();
            }
        }

        /// <summary>
        ///     创建轴网标注
        /// </summary>
        /// <returns></returns>
        public List<Grid> CreateDimension(List<Grid> allGrid)
        {
            // A null list falls back to every grid in the document, as in BeginCreate.
            if (allGrid == null)
            {
                allGrid = allGrid = Wrapper.Doc.GetGrids();
            }

            // Each group is dimensioned on its own, and the presence of even one arc grid sends
            // the whole group down the radial path.
            List<List<Grid>> grGrids = getGroupGrid(allGrid);

            foreach (var grids in grGrids)
            {
                if (grids.Exists(p => p.Curve.IsArc()))
                {
                    createArcDim(grids);
                }
                else
                {
                    createDim(grids);
                }
            }

            // Only the first group is returned, and null comes back when grouping produced none. A
            // single input grid is an example, because getGroupGrid needs at least two.
            if (grGrids.Count>0)
            {
                return grGrids[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        ///     创建弧形轴网
        /// </summary>
        /// <param name="allGrid"></param>
        private void createArcDim(List<Grid> allGrid)
        {
            if (allGrid != null && allGrid.Count > 0)
            {
                // The arc is only used to reject full circles; the dimensioned grids are the
                // straight radial grids of the group.
                Grid arcGrid = allGrid.Find(p => p.Curve.IsArc());

                if (arcGrid != null)
                {
                    // A full circle has its start point equal to its end point, so there is no
                    // sector edge to dimension and nothing is added.
                    if (arcGrid.Curve.StartPoint().IsEqual(arcGrid.Curve.EndPoint()))
                    {
                        //第一个和第二个点相符合 是一个圆
                        return;
                    }
                    else
                    {
                        List<Grid> grids = allGrid.FindAll(p => p.Curve.IsLine());
                        double maxAngle = -1;
                        double minAngle = -1;
                        Grid gMax = null;
                        Grid gMin = null;

                        // Finds the radial grids with the largest and smallest slope angle, the
                        // two edges of the sector. For angles 10, 30, 20: the first grid seeds
                        // both at 10, 30 becomes the max, and 20 changes neither, so the 30° and
                        // 10° grids are dimensioned. On a tie, the later grid takes the max slot.
                        foreach (var grid in grids)
                        {
                            Line line = grid.Curve as Line;
                            double ang = line.GetSlopeAngle();

                            // The first grid seeds both extremes so the comparisons below have a
                            // starting value.
                            if (gMax == null && gMin == null)
                            {
                                maxAngle = ang;
                                minAngle = ang;
                                gMax = grid;
                                gMin = grid;
                            }
                            gMax = maxAngle > ang ? gMax : grid;
                            maxAngle = maxAngle > ang ? maxAngle : ang;
                            gMin = minAngle > ang ? grid : gMin;
                            minAngle = minAngle > ang ? ang : minAngle;
                        }

                        // Both stay null when the group holds no straight grid, and then no
                        // dimension is created.
                        if (gMax != null && gMin != null)
                        {
                            gdManage.AddDimension(gMax);
                            gdManage.AddDimension(gMin);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     创建轴网标注
        /// </summary>
        /// <param name="allGrid"></param>
        private void createDim(List<Grid> allGrid)
        {
            if (allGrid != null && allGrid.Count > 0)
            {
                // Arc grids are dropped, so everything below works on straight grids only.
                allGrid = allGrid.FindAll(p => p.Curve.IsLine());
                Dictionary<Grid, List<Grid>> keyValues = new Dictionary<Grid, List<Grid>>();


                if (allGrid != null && allGrid.Count > 0)
                {
                    List<Grid> dimensionGrids = new List<Grid>();
                    // Exact coordinate equality sorts grids by direction. Constant Y goes to
                    // xGrids, constant X to yGrids, and all other lines to xyGrids. A line off by
                    // any tiny amount counts as slanted.
                    List<Grid> xGrids = allGrid.FindAll(p => p.Curve.StartPoint().Y == p.Curve.EndPoint().Y);
                    List<Grid> yGrids = allGrid.FindAll(p => p.Curve.StartPoint().X == p.Curve.EndPoint().X);
                    List<Grid> xyGrids = allGrid.FindAll(p => p.Curve.StartPoint().X != p.Curve.EndPoint().X && p.Curve.StartPoint().Y != p.Curve.EndPoint().Y);

                    // ComparerGrid sets the order, and the first and last entries after sorting
                    // are taken as the two outer grids of each direction.
                    xGrids.Sort(new ComparerGrid());
                    yGrids.Sort(new ComparerGrid());

                    if (xGrids != null && xGrids.Count > 0)
                    {
                        // With a single grid in the direction, index 0 and Count - 1 point at the
                        // same grid, so it is passed to AddDimension twice.
                        dimensionGrids.Add(xGrids[0]);
                        dimensionGrids.Add(xGrids[xGrids.Count - 1]);
                    }

                    if (yGrids != null && yGrids.Count > 0)
                    {
                        dimensionGrids.Add(yGrids[0]);
                        dimensionGrids.Add(yGrids[yGrids.Count - 1]);
                    }
                 
                   if (xyGrids != null && xyGrids.Count > 0)
                   {
                       // Builds one entry per family of parallel slanted grids. The key is the
                       // first family member met, and the value is the whole sorted family. Later
                       // members find an existing parallel key and are skipped.
                       foreach (Grid grid1 in xyGrids)
                       {
                           List<Grid> keys = keyValues.Keys.ToList();
                           List<Grid> group = keys.FindAll(p => p.Curve.GetLine().IsParallel(grid1.Curve.GetLine()));

                           if (group == null || group.Count <= 0)
                           {
                               // The family is searched in all straight grids, so it includes
                               // grid1 itself. A slanted grid with no parallel partner forms no
                               // family.
                               List<Grid> sameGroup = allGrid.FindAll(p => p.Curve.GetLine().IsParallel(grid1.Curve.GetLine()));
                               if (sameGroup != null && sameGroup.Count>1)
                               {
                                   sameGroup.Sort(new ComparerGrid());
                                   keyValues.Add(grid1, sameGroup);
                               }
                           }
                       }

                       // Only the first two families reached by enumerating the keys are used; any
                       // further family is ignored. A single slanted family adds no dimension.
                       if (keyValues.Count>1)
                       {
                            //a点
                            Grid a = null;
                            //b点
                            Grid b = null;
                            Grid c = null;
                            Grid d = null;

                            // In the first family, c tracks the grid reaching furthest in +X and d
                            // the one reaching furthest in -X. Each candidate is tested on its
                            // start point, then against the current pick's end point.
                            foreach (Grid grid1 in keyValues[keyValues.Keys.ToList()[0]])
                            {
                                if (c==null)
                                {
                                    c = grid1;
                                }
                                if (d==null)
                                {
                                    d = grid1;
                                }

                                c = grid1.Curve.StartPoint().X > c.Curve.StartPoint().X ? grid1 : c;
                                c = grid1.Curve.EndPoint().X > c.Curve.EndPoint().X ? grid1 : c;
                                d = grid1.Curve.StartPoint().X < d.Curve.StartPoint().X ? grid1 : d;
                                d = grid1.Curve.EndPoint().X < d.Curve.EndPoint().X ? grid1 : d;
                            }

                            // In the second family, a and b are chosen the same way on Y, a for
                            // the top and b for the bottom.
                            foreach (Grid grid1 in keyValues[keyValues.Keys.ToList()[1]])
                            {
                                if (a == null)
                                {
                                    a = grid1;
                                }
                                if (b == null)
                                {
                                    b = grid1;
                                }
                                a = grid1.Curve.StartPoint().Y > a.Curve.StartPoint().Y ? grid1 : a;
                                a = grid1.Curve.EndPoint().Y > a.Curve.EndPoint().Y ? grid1 : a;
                                b = grid1.Curve.StartPoint().Y < b.Curve.StartPoint().Y ? grid1 : b;
                                b = grid1.Curve.EndPoint().Y < b.Curve.EndPoint().Y ? grid1 : b;
                            }

                            // The picks are appended in the order a, c, b, d after the orthogonal
                            // outer grids.
                            if (a != null)
                            {
                                dimensionGrids.Add(a);
                            }
                            if (c != null)
                            {
                                dimensionGrids.Add(c);
                            }
                            if (b != null)
                            {
                                dimensionGrids.Add(b);
                            }
                            if (d != null)
                            {
                                dimensionGrids.Add(d);
                            }
                       }
                   }

                   // Every chosen grid, including repeats, is handed to the shared dimension
                   // manager.
                   foreach (var grid1 in dimensionGrids)
                   {
                       gdManage.AddDimension(grid1);
                   }
                }
            }
        }

        /// <summary>
        ///     获得轴网分组
        /// </summary>
        /// <param name="grids"></param>
        /// <returns></returns>
        private List<List<Grid>> getGroupGrid(List<Grid> grids)
        {
            // The loop ends only once grids holds at most one entry. Progress therefore depends on
            // GetGroupGrid removing entries from the list it receives, which is the caller's own
            // list.
            List<List<Grid>> groupGrids = new List<List<Grid>>();

            if (grids != null && grids.Count > 0)
            {
                while (grids.Count > 1)
                {
                    Grid gFirst = grids[0];

                    List<Grid> group = gFirst.GetGroupGrid(grids);

                    groupGrids.Add(group);
                }
            }

            return groupGrids;
        }

        /// <summary>
        ///     更改轴网长度
        /// </summary>
        /// <param name="grids">轴线列表</param>
        /// <param name="dimesionLength">标注方向长度</param>
        /// <param name="unDimesionLength">非标注方向长度</param>
        /// <returns></returns>
        public List<Grid> ChangeGridLength(List<Grid> grids, double dimesionLength, double unDimesionLength)
        {
            // Maps each new grid to the name of the grid it replaces, so the name can be moved
            // over after the old grids are gone.
            Dictionary<Grid, string> newGrids = new Dictionary<Grid, string>();
            List<Grid> resultGrid = new List<Grid>();
            ElementSet deleteSet = new ElementSet();

            try
            {
                // 在标注方向拉伸两个端点
                List<Grid> arcGrids = grids.FindAll(p => p.Curve.IsArc());
                // Only straight grids are rebuilt; arc grids are returned unchanged at the end.
                List<Grid> lineGrids = grids.FindAll(p => p.Curve.IsLine());

                //判断哪些线是引出线
                if (lineGrids!=null && lineGrids.Count>0)
                {
                    foreach (var grid in lineGrids)
                    {
                        Curve currLine = grid.Curve;
                        // Records every crossing of the current grid with any non-parallel grid,
                        // arcs included, keyed by its distance from the grid's start point.
                        List<XYZ> intersections = new List<XYZ>();

                        Dictionary<double, XYZ> dicDimision = new Dictionary<double, XYZ>();

                        Wrapper.Doc.Regenerate();

                        foreach (Grid curveLine in grids)
                        {
                            Curve dimensionLine = curveLine.Curve;

                            if (!currLine.IsParallel(dimensionLine))
                            {
                                XYZ point = currLine.GetIntersection(dimensionLine);

                                // The IsEqual check keeps a grid from being measured against
                                // itself. A missing intersection yields null and is skipped.
                                if (point != null && !currLine.IsEqual(dimensionLine))
                                {
                                    PointDistanceInfo dis = currLine.StartPoint().DistanceInfoTo(point);

                                    // Two crossings at exactly the same distance keep only the
                                    // first point, since the distance is the key.
                                    if (dis != null && !dicDimision.ContainsKey(dis.Distance))
                                    {
                                        dicDimision.Add(dis.Distance, point);
                                    }
                                }
                            }
                        }

                        List<double> demisionLineths = new List<double>();

                        foreach (double key in dicDimision.Keys)
                        {
                            double lenth = key;
                            demisionLineths.Add(lenth);
                        }

                        // After the ascending sort, entry 0 is the crossing nearest the start and
                        // the last entry is the farthest. CreateGrid extends beyond those two.
                        demisionLineths.Sort();
                        Grid newGrid = CreateGrid(lineGrids, grid, dimesionLength, unDimesionLength, demisionLineths, dicDimision);

                        // A grid that crosses nothing gets no replacement. It is neither deleted
                        // nor included in the returned list.
                        if (newGrid != null)
                        {
                            newGrids.Add(newGrid, grid.Name);
                            // Copies the beam XData from the old grid so the replacement carries
                            // the same attached data.
                            newGrid.SetBeamXData(grid.GetBeamXData());
                            resultGrid.Add(newGrid);
                            deleteSet.Insert(grid);
                        }
                    }
                }

                // Old grids are deleted before renaming because Revit rejects a grid name that
                // another grid still uses.
                GridExtend.DeleteGrid(deleteSet, Wrapper.Doc);
                Wrapper.Doc.Regenerate();

                foreach (var item in newGrids.Keys)
                {
                    item.Name = newGrids[item];
                }

                // Arc grids are appended after the rebuilt straight grids, so the result keeps
                // both kinds.
                resultGrid.AddRange(arcGrids);

                return resultGrid;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and reported as null, which BeginCreate checks
                // before continuing.
                ex.Show();
                return null;
            }
        }


        /// <summary>
        ///     创建轴网
        /// </summary>
        /// <param name="allGrids">可以延伸的线</param>
        /// <param name="grid">需要延伸的线</param>
        /// <param name="dimesionLength">延伸的标准</param>
        /// <param name="unDimesionLength">非标准</param>
        /// <param name="demisionLineths"></param>
        /// <param name="dicDimision"></param>
        /// <returns></returns>
        private Grid CreateGrid(List<Grid> allGrids, Grid grid, double dimesionLength, double unDimesionLength,
            List<double> demisionLineths, Dictionary<double, XYZ> dicDimision)
        {
            XYZ unitVector = grid.Curve.UnitVector();
            GridType type = grid.GridType;

            // Reads the type's bubble settings for end 1 and end 2 to decide which extension
            // length goes to which end of the new grid.
            Parameter para1 = type.GetParameter(BuiltInParameter.GRID_BUBBLE_END_1);
            Parameter paraend = type.GetParameter(BuiltInParameter.GRID_BUBBLE_END_2);

            if (para1 != null && paraend != null)
            {
                string paraValue1 = para1.GetParameterValue().ToString();
                string paraValueend = paraend.GetParameterValue().ToString();

                // Bubbles at both ends give both ends the dimension length. No bubble at either
                // end gives both the non-dimension length.
                if (paraValue1.Equals(paraValueend) && paraValue1.Equals("1"))
                {
                    unDimesionLength = dimesionLength;
                }
                else if (paraValue1.Equals(paraValueend) && paraValue1.Equals("0"))
                {
                    dimesionLength = unDimesionLength;
                }
                else if (paraValue1.Equals("0") && paraValueend.Equals("1"))
                {
                    dimesionLength = dimesionLength + unDimesionLength;
                    unDimesionLength = dimesionLength - unDimesionLength;
                    dimesionLength = dimesionLength - unDimesionLength;
                }
            }

            if (demisionLineths != null && demisionLineths.Count > 0)
            {
                XYZ originPoint = dicDimision[demisionLineths[0]];
                // The new start lies at the nearest crossing, moved back along the grid direction
                // by the non-dimension length. Both lengths pass through ConvertToAPI before
                // scaling the unit vector.
                XYZ p1 = originPoint - unitVector * (unDimesionLength).ConvertToAPI();

                // When a straight grid already starts or ends at that crossing, the new grid stops
                // there with no extension.
                if (IsExistsCurveByPoint(allGrids, originPoint))
                {
                    p1 = originPoint;
                }

                XYZ endPoint = dicDimision[demisionLineths[demisionLineths.Count - 1]];
                // The new end lies at the farthest crossing, moved forward by the dimension
                // length, under the same endpoint rule as the start.
                XYZ p2 = endPoint + unitVector * (dimesionLength).ConvertToAPI();

                if (IsExistsCurveByPoint(allGrids, endPoint))
                {
                    p2 = endPoint;
                }

                Line line = PubMethodR.CreateBound(p1, p2 );
                Grid gridNew = Wrapper.Doc.Create.NewGrid(line);
                // The new grid takes the old grid's type, so the bubble settings read above still
                // apply to it.
                gridNew.ChangeGridType(type);
                gridNew.ExtendToAllLevels();
                return gridNew;
            }

            return null;
        }

        /// <summary>
        ///     根据起点或端点结合是否存在便于
        /// </summary>
        /// <param name="allGrid"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private bool IsExistsCurveByPoint(List<Grid> allGrid, XYZ point)
        {
            // True when any grid in the list starts or ends at the point, as judged by IsEqual.
            if (allGrid.Exists(p => p.Curve.StartPoint().IsEqual(point) || p.Curve.EndPoint().IsEqual(point)))
            {
                return true;
            }

            return false;
        }

        #region  重置轴网名称

        /// <summary>
        ///     重置轴网名称
        /// </summary>
        /// <returns></returns>
        public bool ResetGridNumber(List<Grid> grids, int topNumber, string leftNumber, string wipeOffNumber, GridNameRule topRule, GridNameRule leftRule)
        {
            try
            {
                if (grids == null)
                {
                    grids = Wrapper.Doc.GetGrids();
                }

                // Arc grids are collected but not renamed; only the two straight lists below are
                // renumbered.
                List<Grid> lineGrids = grids.FindAll(p => p.Curve.IsLine());
                List<Grid> arcGrids = grids.FindAll(p => p.Curve.IsArc());

                // horizontals holds grids with constant X and verticals those with constant Y.
                List<Grid> horizontals = lineGrids.FindAll(p => p.Curve.StartPoint().X.IsEqual(p.Curve.EndPoint().X));
                List<Grid> verticals = lineGrids.FindAll(p => p.Curve.StartPoint().Y.IsEqual(p.Curve.EndPoint().Y));

                // Because && binds tighter than ||, the fallback runs when neither list found a
                // grid and at least one straight grid exists. FindAll never returns null.
                if (horizontals == null || verticals == null || (horizontals.Count <= 0 && verticals.Count <= 0) && lineGrids != null && lineGrids.Count>0)
                {
                    horizontals = new List<Grid>();
                    verticals = new List<Grid>();
                    // The fallback splits grids by their relation to the first straight grid.
                    // Grids crossing it go to horizontals, and grids that miss it go to verticals,
                    // along with the reference grid itself.
                    Grid c = lineGrids[0];

                    foreach (Grid grid in lineGrids)
                    {
                        if (!c.Curve.IsEqual(grid.Curve))
                        {
                            if (grid.Curve.IsIntersection(c.Curve))
                            {
                                horizontals.Add(grid);
                            }
                            else
                            {
                                verticals.Add(grid);
                            }
                        }
                        else
                        {
                            verticals.Add(grid);
                        }
                    }
                }

                horizontals.Sort(new ComparerGrid());
                verticals.Sort(new ComparerGrid());

                // 底下的指定符
                List<string> wipeOff = new List<string>();

                if (!string.IsNullOrEmpty(wipeOffNumber))
                {
                    // The comma-separated entries are name fragments to skip. Empty pieces such as
                    // those from "I,,O" are dropped.
                    wipeOff = wipeOffNumber.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                // 开启一个事务
                Transaction trans = new Transaction(Wrapper.Doc, "ZentanorGridRename");

                try
                {
                    // 获得所有轴网
                    List<Grid> allGrid = Wrapper.Doc.GetGrids();

                    trans.Start();

                    foreach (Grid grid in horizontals)
                    {
                        // Both passes share the same counters by reference. The rule decides
                        // whether topNumber (number rule) or leftNumber (any other rule) is used
                        // and advanced.
                        ChangeGridName(ref topNumber, ref leftNumber, topRule, allGrid, wipeOff, grid);
                    }

                    allGrid = Wrapper.Doc.GetGrids();

                    foreach (Grid grid in verticals)
                    {
                        ChangeGridName(ref topNumber, ref leftNumber, leftRule, allGrid, wipeOff, grid);
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // A failure during renaming undoes every rename in the transaction. The method
                    // still returns true, since the error is only shown here.
                    if (trans.GetStatus() == TransactionStatus.Started)
                    {
                        trans.RollBack();
                    }
                    ex.Show();
                }
                return true;
            }
            catch (Exception ex)
            {
                // False is returned only for errors outside the transaction block, such as while
                // splitting the grid lists.
                ex.Show();
                return false;
            }
        }

        /// <summary>
        ///     修改轴线名称
        /// </summary>
        private void ChangeGridName(ref int topNumber, ref string leftNumber, GridNameRule topRule, List<Grid> grids, List<string> wipeOff, Grid grid)
        {
            Parameter paraStart = grid.GridType.GetParameter(BuiltInParameter.GRID_BUBBLE_END_1);
            Parameter paraEnd = grid.GridType.GetParameter(BuiltInParameter.GRID_BUBBLE_END_2);
            if (paraStart != null && paraEnd != null)
            {
                string start = paraStart.GetParameterValue().ToString();
                string end = paraEnd.GetParameterValue().ToString();

                // Only grids whose type shows a bubble at one or both ends are renamed; other
                // grids leave both counters unchanged.
                if (start.Equals("1") || end.Equals("1"))
                {
                    // Both candidate names are freed first, so a grid already holding the number
                    // or letter is renamed with a trailing "/" before the new name is written.
                    CheckEditGridName(grids, topNumber.ToString());
                    CheckEditGridName(grids, leftNumber.ToString());

                    Parameter para = grid.GetParameter(BuiltInParameter.DATUM_TEXT);

                    if (para != null)
                    {
                        //如果是数字
                        if (topRule == GridNameRule.Number)
                        {
                            // The number rule writes the current number, then asks GridNameManage
                            // for the next name and parses it as an int. A non-numeric result
                            // throws and rolls back the transaction.
                            para.SetParameterValue(topNumber.ToString());

                            string val = GridNameManage.GetGridNameByRule(topRule, topNumber.ToString(), wipeOff);

                            topNumber = Convert.ToInt32(val);
                        }
                        else
                        {
                            // When the letter contains any skipped fragment, it is advanced once
                            // by the rule and that new name is freed as well. For example, "A"
                            // with the skip list ["I"] is kept, because IndexOf returns -1.
                            if (IsFilterNumber(leftNumber, wipeOff))
                            {
                                leftNumber = GridNameManage.GetGridNameByRule(topRule, leftNumber, wipeOff);
                                CheckEditGridName(grids, leftNumber);
                            }
                            para.SetParameterValue(leftNumber.ToString());
                            // The counter is advanced after writing, so the next grid in either
                            // pass receives the following name.
                            leftNumber = GridNameManage.GetGridNameByRule(topRule, leftNumber, wipeOff);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     如果字母也包含数字 要去掉字母
        /// </summary>
        /// <param name="name"></param>
        /// <param name="wipOff"></param>
        /// <returns></returns>
        private bool IsFilterNumber(string name, List<string> wipOff)
        {
            bool result = false;
            // Returns true as soon as any skip fragment occurs anywhere in the name. An empty skip
            // list always gives false.
            foreach (string s in wipOff)
            {
                if (name.IndexOf(s) != -1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        ///     这里判读有没有相同的轴
        /// </summary>
        /// <param name="grids"></param>
        /// <param name="gridName"></param>
        private static void CheckEditGridName(List<Grid> grids, string gridName)
        {
            // Only the first grid with an exactly matching name is changed. For example, a grid
            // named "3" becomes "3/", which frees "3" for the grid being renamed.
            Grid dGrid = grids.Find(p => p.Name.Equals(gridName));

            if (dGrid != null)
            {
                Parameter parameter = dGrid.GetParameter(BuiltInParameter.DATUM_TEXT);
                if (parameter!=null)
                {
                    parameter.SetParameterValue(parameter.AsString() + "/");
                }
            }
        }

        #endregion

        #region 隐藏工具，用于标注

        public ReferencePlane CreateReferencePlane(XYZ startPoint, XYZ endPoint)
        {
            ReferencePlane result = null;

            // A view without a sketch plane gets no reference plane, and null is returned.
            SketchPlane sketchPlane = Wrapper.Doc.ActiveView.SketchPlane;

            if (sketchPlane != null)
            {
                double z = sketchPlane.GetPlaneVer().Origin.Z;

                // Convert.ToInt32 rounds to the nearest integer, so any height from -0.5 to 0.5 is
                // replaced by 0.1. For example, 0.3 becomes 0.1 while 0.6 is kept. The vector
                // built from z below is therefore never zero.
                if (Convert.ToInt32(z).Equals(0))
                {
                    z = 0.1;
                }

                var p1 = new XYZ(startPoint.X, startPoint.Y, z);
                var p2 = new XYZ(endPoint.X, endPoint.Y, z);
                // The third argument of NewReferencePlane is the cut vector. It points straight up
                // or down depending on the sign of z.
                var normal1 = new XYZ(0, 0, z);

                ReferencePlane referencePlane = Wrapper.Doc.Create.NewReferencePlane(p1, p2, normal1, Wrapper.Doc.ActiveView);

                // The new plane shares its end points, so it is hidden along with any older
                // matching plane in every other plan view.
                HideOtherReferencePlane(z, p1, p2);

                result = referencePlane;
            }

            return result;
        }

        /// <summary>
        ///     对用标注作业的隐藏
        /// </summary>
        private void HideOtherReferencePlane(double z, XYZ bubbleEnd, XYZ freeEnd)
        {
            List<ReferencePlane> referencePlans = Wrapper.Doc.FilterElements<ReferencePlane>(null);

            if (referencePlans != null && referencePlans.Count > 0)
            {
                // Matches a plane when either of its ends equals either given point, in either
                // order, as judged by IsEqual2.
                referencePlans = referencePlans.FindAll(p => p.BubbleEnd.IsEqual2(bubbleEnd) || p.FreeEnd.IsEqual2(freeEnd)
                || p.BubbleEnd.IsEqual2(freeEnd) || p.FreeEnd.IsEqual2(bubbleEnd));

                if (referencePlans != null && referencePlans.Count > 0)
                {
                    ElementSet set = new ElementSet();

                    foreach (ReferencePlane item in referencePlans)
                    {
                        set.Insert(item);
                    }

                    HideElementSet(set);
                }
            }
        }

        /// <summary>
        ///     对用标注作业的隐藏
        /// </summary>
        private void HideOtherReferencePlane(List<Element> set)
        {
            // Elements that are not reference planes are skipped. Each plane hides every plane
            // sharing one of its own end points.
            foreach (Element element in set)
            {
                ReferencePlane item = element as ReferencePlane;

                if (item != null)
                {
                    HideOtherReferencePlane(item.BubbleEnd.Z, item.BubbleEnd, item.FreeEnd);
                }
            }
        }

        /// <summary>
        ///     都下的平面图对用的隐藏
        /// </summary>
        private void HideElementSet(ElementSet set)
        {
            if (set != null && set.Size > 0)
            {
                // 只下寻找所有的楼层视图
                List<View> view = Wrapper.Doc.FilterElements<View>(null);

                if (view != null)
                {
                    foreach (View view1 in view)
                    {
                        // 首先要是楼层视图且不能视同同一个名字
                        if (view1.IsPlan() && !view1.Id.Equals(Wrapper.Doc.ActiveView.Id))
                        {
                            view1.HideElementsVer(set);
                        }
                    }
                }
            }
        }

        #endregion
    }
}

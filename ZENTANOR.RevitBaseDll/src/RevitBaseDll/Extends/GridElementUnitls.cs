/*
 * Finds Revit elements that lie along a given grid and orders instances along it, reading columns,
 * walls, beams, reference planes and grids from the wrapper's Doc. Each lookup flattens the grid
 * and the element geometry with NewZ. It keeps an element when the plan distance, converted with
 * FromAPI, is under MINVALUE. The curve-based lookups also need a straight grid, a parallel
 * straight element, and both perpendicular feet on the grid line. SortInstancesOnGrid wraps the
 * instances in a private location set and lets the arc or line order their points. It then maps
 * the ordered points back to instances.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 对轴网相关的扩展包
    /// </summary>
    public class GridElementUnitls
    {
        /// <summary>
        /// 最小限度距离，即与轴网相交的构件距离轴网的最小距离。
        /// </summary>
        private const double MINVALUE = 50;
        /// <summary>
        /// Only its Doc is read. Apart from GetGridCrossInfosByColumns, the methods that take an
        /// instance array do not use it.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// 
        /// <remarks>
        /// 以为会取值单位“Grid”,所以工具需要在轴网取值时，包装启动对话框的方法即可。
        /// 根据选择的内容获取构造器参数对象。
        /// </remarks>
        /// </summary>
        public GridElementUnitls(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 获取交叉柱
        /// </summary>
        /// <returns></returns>
        public FamilyInstance[] GetCrossColumns(Grid fixGrid)
        {
            List<FamilyInstance> results = new List<FamilyInstance>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            // Every structural column from GetStructColumn is scanned; columns whose location is
            // not a point fail the cast below and are skipped.
            IList<FamilyInstance> columns = wrapper.Doc.GetStructColumn();
            foreach (FamilyInstance column in columns)
            {
                LocationPoint locationPoint = column.Location as LocationPoint;
                if (locationPoint != null && locationPoint.Point != null)
                {
                    //避免因抬高或降低标高使得柱子与轴网无法相交
                    //将柱子坐标变为0面，与轴网平面投影，计算投到柱子的距离
                    XYZ point = locationPoint.Point.NewZ();
                    double value = gridCurve.Distance2D(point);
                    // The comparison is strict, so a distance exactly equal to MINVALUE after
                    // FromAPI is excluded. GetGridCrossInfosByColumns instead uses IsLessEq with
                    // its own minValue.
                    if (value.FromAPI().IsLess(MINVALUE))
                        results.Add(column);
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取交叉柱
        /// </summary>
        /// <returns></returns>
        public FamilyInstance[] GetCrossInstancesByPointDriven(Grid fixGrid, FamilyInstance[] instances)
        {
            // Runs the same test as GetCrossColumns, but over the caller's instances, so any
            // point-located instance can be filtered, not only columns.
            List<FamilyInstance> results = new List<FamilyInstance>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            foreach (FamilyInstance column in instances)
            {
                LocationPoint locationPoint = column.Location as LocationPoint;
                if (locationPoint != null && locationPoint.Point != null)
                {
                    //避免因抬高或降低标高使得柱子与轴网无法相交
                    //将柱子坐标变为0面，与轴网平面投影，计算投到柱子的距离
                    XYZ point = locationPoint.Point.NewZ();
                    double value = gridCurve.Distance2D(point);
                    if (value.FromAPI().IsLess(MINVALUE))
                        results.Add(column);
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取相交构件
        /// </summary>
        /// <returns></returns>
        public FamilyInstance[] GetCrossInstancesByCurveDriven(Grid fixGrid, FamilyInstance[] instances)
        {
            List<FamilyInstance> results = new List<FamilyInstance>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            // When GetLine returns null, for example for an arc grid, the loop is skipped and an
            // empty array is returned.
            Line gridLine = gridCurve.GetLine();
            if (gridLine != null)
            {
                foreach (FamilyInstance instance in instances)
                {
                    if (instance.Location is LocationCurve)
                    {
                        LocationCurve location = instance.Location as LocationCurve;
                        // Curved instances are skipped, since parallelism and perpendicular feet
                        // are only computed for lines.
                        if (location.Curve.IsLine())
                        {
                            Line instanceLine = location.Curve.GetLine().NewZ();
                            if (instanceLine.IsParallel(gridLine,false))
                            {
                                //是平行的，计算垂直距离
                                //电磁或数学上非常准确，但实际需要堵盲人施工容错率，否则不好使用
                                //计算时要把z抽离，不然不能正常的计算
                                //但强制平面计算的结果肯定会扩大，但这是允许的。
                                //再进一步判定，垂足点在两条线上
                                //但这样做以后，会导致近的构件 一条边过大的构件误判。暂时接受了。

                                XYZ pointInstance = instanceLine.StartPoint().NewZ();
                                XYZ pointInstanceEnd = instanceLine.EndPoint().NewZ();
                                // Because the lines are parallel, the distance from the start
                                // point equals the distance from any other point of the instance,
                                // so one sample is enough.
                                double value = gridLine.Distance2D(pointInstance);

                                //垂足点
                                XYZ p = gridLine.VerticalPoint(pointInstance);
                                XYZ p1 = gridLine.VerticalPoint(pointInstanceEnd);
                                // All three checks must hold. The element must be close enough,
                                // and both of its end points must project onto the grid line as
                                // IsOnLine judges it, so an element whose end projects past the
                                // grid is rejected.
                                if (value.FromAPI().IsLess(MINVALUE) && p.IsOnLine(gridLine)
                                    && p1.IsOnLine(gridLine))
                                {
                                    results.Add(instance);
                                }
                            }
                        }
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取相交构件--实际相交！而不是缈缈相交
        /// </summary>
        /// <returns></returns>
        public FamilyInstance[] GetIntersectInstancesByCurveDriven(Grid fixGrid, FamilyInstance[] instances)
        {
            List<FamilyInstance> results = new List<FamilyInstance>();

            // Unlike the parallel tests, any curve shape is accepted here. Both curves are
            // flattened, and an instance is kept only if IsIntersection reports a crossing, with
            // no distance tolerance.
            Curve gridCurve = fixGrid.Curve.NewZ();
            foreach (FamilyInstance instance in instances)
            {
                if (instance.Location is LocationCurve)
                {
                    LocationCurve locationCurve = instance.Location as LocationCurve;
                    // Instances whose location curve is null are skipped.
                    if (locationCurve.Curve == null)
                        continue;
                    Curve instanceCurve = locationCurve.Curve.NewZ();
                    if (instanceCurve.IsIntersection(gridCurve))
                    {
                        results.Add(instance);
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取交叉墙
        /// </summary>
        /// <returns></returns>
        public Wall[] GetCrossWalls(Grid fixGrid)
        {
            // A null condition means every wall that passes the geometric tests is returned.
            return GetCrossWalls(fixGrid, null);
        }
        /// <summary>
        /// 获取交叉墙
        /// </summary>
        /// <returns></returns>
        public Wall[] GetCrossWalls(Grid fixGrid, Predicate<Wall> condition)
        {
            List<Wall> results = new List<Wall>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            View v = wrapper.Doc.ActiveView;
            //判断是否是平行的，电磁库的库无法区分相交和平行的关系，即不判断X，Y轴另一个值
            Line gridLine = gridCurve.GetLine();
            if (gridLine != null)
            {
                // Every wall that FilterElements returns is checked, not only those in the active
                // view.
                IList<Wall> walls = wrapper.Doc.FilterElements<Wall>();
                foreach (Wall wall in walls)
                {
                    if (wall.Location is LocationCurve)
                    {
                        LocationCurve location = wall.Location as LocationCurve;
                        if (location.Curve.IsLine())
                        {
                            Line wallLine = location.Curve.GetLine().NewZ();
                            if (wallLine.IsParallel(gridLine, false))
                            {
                                //是平行的，计算垂直距离
                                //电磁或数学上非常准确，但实际需要堵盲人施工容错率，否则不好使用
                                //计算时要把z抽离，不然不能正常的计算
                                //但强制平面计算的结果肯定会扩大，但这是允许的。
                                //再进一步判定，垂足点在两条线上
                                //但这样做以后，会导致近的构件 一条边过大的构件误判。暂时接受了。

                                XYZ pointWall = wallLine.StartPoint().NewZ();
                                XYZ pointWallEnd = wallLine.EndPoint().NewZ();
                                double value = gridLine.Distance2D(pointWall);

                                //垂足点
                                XYZ p = gridLine.VerticalPoint(pointWall);
                                XYZ p1 = gridLine.VerticalPoint(pointWallEnd);
                                if (value.FromAPI().IsLess(MINVALUE) && p.IsOnLine(gridLine)
                                    && p1.IsOnLine(gridLine))
                                {
                                    // The caller's condition runs last, only on walls that already
                                    // passed the geometric tests, and is called at most once per
                                    // wall.
                                    if (condition == null || condition(wall))
                                        results.Add(wall);
                                }
                            }
                        }
                    }
                }
            }
            return results.ToArray();
        }
        /// <summary>
        /// 获取交叉参照平面
        /// </summary>
        /// <returns></returns>
        public ReferencePlane[] GetCrossRefPlans(Grid fixGrid)
        {
            List<ReferencePlane> results = new List<ReferencePlane>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            View v = wrapper.Doc.ActiveView;
            //判断是否是平行的，电磁库的库无法区分相交和平行的关系，即不判断X，Y轴另一个值
            Line gridLine = gridCurve.GetLine();
            if (gridLine != null)
            {
                IList<ReferencePlane> refPlans = wrapper.Doc.FilterElements<ReferencePlane>();
                foreach (ReferencePlane refPlan in refPlans)
                {
                    // The line comes from GetReferencePlaneLine instead of a location curve, and
                    // no IsLine check is made before the parallel test.
                    Line planLine = refPlan.GetReferencePlaneLine();
                    planLine = planLine.NewZ();
                    if (planLine.IsParallel(gridLine, false))
                    {
                        XYZ pointWall = planLine.StartPoint().NewZ();
                        XYZ pointWallEnd = planLine.EndPoint().NewZ();
                        double value = gridLine.Distance2D(pointWall);

                        //垂足点
                        XYZ p = gridLine.VerticalPoint(pointWall);
                        XYZ p1 = gridLine.VerticalPoint(pointWallEnd);
                        if (value.FromAPI().IsLess(MINVALUE) && p.IsOnLine(gridLine)
                            && p1.IsOnLine(gridLine))
                        {
                            results.Add(refPlan);
                        }
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取交叉梁
        /// </summary>
        /// <returns></returns>
        public FamilyInstance[] GetCrossBeams(Grid fixGrid)
        {
            List<FamilyInstance> results = new List<FamilyInstance>();

            Curve gridCurve = fixGrid.Curve.NewZ();
            View v = wrapper.Doc.ActiveView;
            //判断是否是平行的，电磁库的库无法区分相交和平行的关系，即不判断X，Y轴另一个值
            Line gridLine = gridCurve.GetLine();
            if (gridLine != null)
            {
                // Beams from GetBeam get the same parallel, distance and foot tests as walls, but
                // with no condition callback.
                IList<FamilyInstance> beams = wrapper.Doc.GetBeam();
                foreach (FamilyInstance beam in beams)
                {
                    if (beam.Location is LocationCurve)
                    {
                        LocationCurve location = beam.Location as LocationCurve;
                        if (location.Curve.IsLine())
                        {
                            Line beamLine = location.Curve.GetLine().NewZ();
                            if (beamLine.IsParallel(gridLine, false))
                            {
                                XYZ pointWall = beamLine.StartPoint().NewZ();
                                XYZ pointWallEnd = beamLine.EndPoint().NewZ();
                                double value = gridLine.Distance2D(pointWall);

                                //垂足点
                                XYZ p = gridLine.VerticalPoint(pointWall);
                                XYZ p1 = gridLine.VerticalPoint(pointWallEnd);
                                if (value.FromAPI().IsLess(MINVALUE) && p.IsOnLine(gridLine)
                                    && p1.IsOnLine(gridLine))
                                {
                                    results.Add(beam);
                                }
                            }
                        }
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// 获取轴网交叉信息集合
        /// </summary>
        /// <param name="instances"></param>
        /// <returns></returns>
        public GridCrossInfoSet GetGridCrossInfosByColumns(FamilyInstance[] instances, double minValue)
        {
            // Grids are fetched once and each column point is compared with every grid, so a
            // column at the crossing of two grids is attached to both of their infos.
            List<Grid> grids = wrapper.Doc.GetGrids();
            GridCrossInfoSet results = new GridCrossInfoSet();
            foreach (FamilyInstance column in instances)
            {
                LocationPoint locationPoint = column.Location as LocationPoint;
                if (locationPoint != null && locationPoint.Point != null)
                {
                    //避免因抬高或降低标高使得柱子与轴网无法相交
                    //将柱子坐标变为0面，与轴网平面投影，计算投到柱子的距离
                    XYZ point = locationPoint.Point.NewZ();
                    foreach (Grid grid in grids)
                    {
                        Curve gridCurve = grid.Curve.NewZ();
                        double value = gridCurve.Distance2D(point);
                        // This test uses the caller's minValue, not MINVALUE, and is inclusive: a
                        // distance equal to minValue counts.
                        if (value.FromAPI().IsLessEq(minValue))
                        {
                            // An info is created the first time a column matches a grid, so grids
                            // with no nearby column never appear in the result.
                            GridCrossInfo info = results.GetInfo(grid);
                            if (info == null)
                            {
                                info = new GridCrossInfo(grid);
                                results.Add(info);
                            }
                            // AddUnRepeat keeps a column from being attached twice to the same
                            // grid when the input array repeats an instance.
                            info.Attachs.AddUnRepeat(column);
                        }
                    }
                }
            }
            return results;
        }
        /// <summary>
        /// Pairs an instance with the single point used to sort it.
        /// </summary>
        private class FamilyInstanceLocation
        {
            private FamilyInstance instance;
            private XYZ location;

            public FamilyInstanceLocation(FamilyInstance instance)
            {
                this.instance = instance;
                // The point comes from the location first. When that gives null, the start of the
                // analytical model curve is used, and if both fail, Location stays null.
                this.location = LocationExtend.GetPoint(instance.Location);
                if (location == null)
                {
                    AnalyticalModel analyticalModel = instance.GetAnalyticalModel();
                    Curve curve = analyticalModel != null ? analyticalModel.GetCurve() : null;
                    if (curve != null)
                    {
                        this.location = curve.StartPoint();
                    }
                }
            }
            public XYZ Location
            {
                get { return location; }
            }
            public FamilyInstance Instance
            {
                get { return instance; }
            }
        }
        /// <summary>
        /// The Add and AddRange overloads that take FamilyInstance build the entries, while calls
        /// passing FamilyInstanceLocation values bind to the List methods.
        /// </summary>
        private class FamilyInstanceLocationSet : List<FamilyInstanceLocation>
        {
            public FamilyInstanceLocationSet()
            { }
            public FamilyInstanceLocationSet(FamilyInstance[] instances)
            {
                // If any instance has no resolvable point, AddRange returns null and the
                // constructor throws ArgumentException, so a set never exists with some instances
                // left out.
                FamilyInstanceLocation[] ls=AddRange(instances);
                if (ls == null)
                    throw new ArgumentException();
            }
            public FamilyInstanceLocation Add(FamilyInstance instance)
            {
                FamilyInstanceLocation info = new FamilyInstanceLocation(instance);
                // An instance without a point is not stored, and the caller gets null.
                if (info.Location == null)
                    return null;
                // info is a FamilyInstanceLocation, so this binds to List.Add rather than to this
                // overload and does not recurse.
                this.Add(info);
                return info;
            }

            public FamilyInstanceLocation[] AddRange(FamilyInstance[] instances)
            {
                // Entries are staged in a separate set so that one failing instance leaves this
                // set unchanged; only a fully successful pass is appended.
                FamilyInstanceLocationSet tempP = new FamilyInstanceLocationSet();
                foreach (FamilyInstance p in instances)
                {
                    if (tempP.Add(p) == null)
                        return null;
                }
                // tempP is not a FamilyInstance array, so this binds to List.AddRange and appends
                // the staged entries.
                this.AddRange(tempP);
                return tempP.ToArray();
            }
            /// <summary>
            /// Points come out in list order, index for index with the entries.
            /// </summary>
            public XYZ[] Points
            {
                get
                {
                    List<XYZ> ls = new List<XYZ>();
                    foreach (FamilyInstanceLocation info in this)
                    {
                        ls.Add(info.Location);
                    }
                    return ls.ToArray();
                }
            }
            /// <summary>
            /// Each sorted point is matched to the first entry whose Location IsEqual to it, and a
            /// point with no match throws ArgumentException. Two instances at the same point both
            /// resolve to the first of them, so the result repeats it and leaves out the other.
            /// Matching is a nested scan over points and entries.
            /// </summary>
            public FamilyInstance[] GetSortInstances(XYZ[] sortedPoints)
            {
                List<FamilyInstance> results = new List<FamilyInstance>();
                foreach (XYZ p in sortedPoints)
                {
                    FamilyInstanceLocation info=null;
                    foreach (FamilyInstanceLocation it in this)
                    {
                        if (it.Location.IsEqual(p))
                        {
                            info = it;
                            break;
                        }
                    }
                    if (info == null)
                        throw new ArgumentException();
                    results.Add(info.Instance);
                }
                return results.ToArray();
            }
        }
        /// <summary>
        /// 对构件按从左向右，从上到下的顺序进行排序
        /// </summary>
        /// <remarks>
        /// 新的排序方法
        /// </remarks>
        /// <param name="fixGrid"></param>
        /// <param name="instances"></param>
        /// <returns></returns>
        public FamilyInstance[] SortInstancesOnGrid(Grid fixGrid, FamilyInstance[] instances)
        {
            //将构件集
            FamilyInstanceLocationSet sets = new FamilyInstanceLocationSet(instances);

            // Unlike the lookups above, the grid curve is used here without NewZ.
            Curve gridCurve = fixGrid.Curve;
            XYZ[] points=null;
            if (gridCurve.IsArc())
            {
                Arc arc = gridCurve.GetArc();
                XYZ[] pointsT = arc.SortPoints(sets.Points);
                // The arc's sorted points are copied into a new array of the same length before
                // they are mapped back.
                points = new XYZ[pointsT.Length];
                //给点排序
                for (int i = 0; i < pointsT.Length; i++ )
                {
                    points[i] = pointsT[i];
                }
            }
            else
            {
                Line line = gridCurve.GetLine();

                //点到起点的距离升序
                points = line.SortPoints(sets.Points);
            }
            // Each sorted point is turned back into its instance; instances with no point have
            // already made the constructor throw.
            return sets.GetSortInstances(points);
        }
    }
}

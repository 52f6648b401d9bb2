/*
 * Creates exterior dimension strings for the doors and windows in selected walls of the active
 * plan view. CreateOutDWDimension takes a window selection of walls and a picked point, and
 * GetAllWallAndDoor maps each door or window to its host wall. GetGroupWall splits those walls
 * into parallel groups, and Create runs once for each group with a flattened wall line. When
 * Create finds a grid parallel to that line, it derives a side vector toward the picked point,
 * keeps one point per distinct opening position and places a dimension line offset from a crossing
 * grid's end. It then gathers wall references by probing from each kept point, appends the
 * crossing grid references and creates one dimension. Without a parallel grid, it calls
 * createOutDimensitions for each wall in the group instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitDimension.Dimensions
{
    /// <summary>
    /// 外部尺寸
    /// </summary>
    public class OutDimension : PlaneDimension
    {
        /// <summary>
        /// Only forwards the wrapper; all document, view and UI access below goes through the
        /// inherited wrapper.
        /// </summary>
        public OutDimension(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
        }

        public bool CreateOutDWDimension()
        {
            //获得活动的平面
            SketchPlane sketchPlane = wrapper.ActiveView.SketchPlane;

            // The filter limits picking to walls; a null or empty result ends the command and
            // returns true.
            List<Element> selWalls = wrapper.UIApp.WindowSelectElement("请框选需要标注的外墙。", SelectionFilters.Wall);
            if (selWalls != null && selWalls.Count > 0)
            {
                //选择标注方向；
                var location = wrapper.UIApp.PickPointT("请选择标注方向:");
                // A null point returns true, as an empty selection does, while any picked point
                // leads to false at the end whether or not a dimension was made.
                if (location != null)
                {
                    //获得所有的墙分组；
                    var dicDim = new Dictionary<Wall, List<FamilyInstance>>();
                    // The keys are only the host walls of qualifying doors or windows, so a
                    // selected wall without such an opening never appears here and gets no
                    // dimension.
                    dicDim = GetAllWallAndDoor(selWalls);
                    if (dicDim.Count > 0)
                    {
                        // Every wall in a group is parallel to the group's first wall, so item[0]
                        // supplies the direction for the whole group.
                        var groupWallList = GetGroupWall(dicDim);
                        foreach (var item in groupWallList)
                        {
                            if (item.Count > 0)
                            {
                                //墙；
                                Wall wall = item[0];
                                //线；
                                var prollCurve = wall.Location as LocationCurve;
                                // A group whose first wall has no straight location line is
                                // skipped entirely.
                                if (prollCurve != null && prollCurve.Curve.IsLine())
                                {
                                    Line lcLine = (Line)prollCurve.Curve;
                                    //拼墙分组之间垂直的线;
                                    var planarification = GetWallsLine(item);

                                    // When GetWallsLine yields null, the first wall's own location
                                    // line is kept.
                                    if (planarification != null)
                                    {
                                        lcLine = planarification;
                                    }
                                    // NewZ() flattens the line, so the parallel and perpendicular
                                    // tests in Create work in plan.
                                    Create(location, dicDim, item, lcLine.NewZ());
                                }
                            }
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="location"></param>
        /// <param name="dicDim"></param>
        /// <param name="item"></param>
        /// <param name="lcLine"></param>
        private void Create(XYZ location, Dictionary<Wall, List<FamilyInstance>> dicDim, List<Wall> item, Line lcLine)
        {
            //获得所有轴线对象
            List<Grid> lstGrids = wrapper.Doc.GetGrids(wrapper.ActiveView, true);
            // The parallel and crossing grid sets below come only from this subset that
            // GetGroupGrid relates to the wall line.
            List<Grid> groupGrids = lcLine.GetGroupGrid(lstGrids);
            //过滤同方向的轴线；
            List<Grid> relativelyGrid = groupGrids.FindAll(p => ((Line)p.Curve).IsParallel(lcLine, false));

            //与标注线方向相同的轴线；
            if (relativelyGrid != null && relativelyGrid.Count > 0)
            {
                //符合条件的；
                List<Grid> otherGrids = groupGrids.FindAll(p => relativelyGrid.Exists(e => e.Curve.IsIntersection(p.Curve) && !e.Curve.IsParallel(p.Curve) && !e.Id.Equals(p.Id)));

                //需要标注的轴线；
                var dimGridCurve = relativelyGrid[0].Curve;
                //第一个相交的轴线；
                if (otherGrids != null && otherGrids.Count > 0)
                {
                    //相交的轴线；
                    var prollCurve = otherGrids[0].Curve;

                    //位于上面的图形；Y从大到小排列；
                    location = location.NewZ();
                    // This is the foot point on the wall line for the flattened pick; a null
                    // result leaves the group without a dimension.
                    var vertical = lcLine.VerticalPoint(location);
                    // The unit vector from this foot point to the pick sets the side for the
                    // dimension line and the probes, e.g. a pick at larger Y than a wall running
                    // along X gives (0,1,0).
                    if (vertical != null)
                    {
                        //计算相位向量；
                        var vector = location.Subtract(vertical.NewZ()).Normalize();
                        //获得轴线的引用；
                        var gridDimList = GetGridDimPoint(otherGrids, dimGridCurve);
                        //所有墙引用点坐标位置集合；
                        var dic = new Dictionary<double, XYZ>();
                        //获得所有窗户位置；
                        var refPointList = GetWinAndDoorDimPoint(dicDim, prollCurve, vector, dic);
                        //引用点集合；
                        var dicKeys = dic.Keys.ToList();
                        // Ascending order makes the first and last keys the outermost openings
                        // used by GetDimLine, and it fixes the order in which GetReference appends
                        // wall references.
                        dicKeys.Sort();
                        //引用点；
                        XYZ secondEnd = GetReferencePoint(prollCurve, dimGridCurve, vector);
                        //参考点起点，终点不为空及窗户坐标不为空；
                        if (secondEnd != null && refPointList != null && refPointList.Count > 0)
                        {
                            //偏移后标注线坐标
                            var dimLine = GetDimLine(prollCurve, dimGridCurve, secondEnd, vector, dic, refPointList, dicKeys);
                            //创建线性标注；
                            //参考点数组；
                            var referArr = GetReference(item, vector, dic, dicKeys, dimLine);
                            // Grid references follow the wall references in the same array, so
                            // NewDimension builds one dimension from both.
                            gridDimList.ForEach(p => referArr.Append(p));
                            // The returned line is assigned here but not read again.
                            dimLine = CreateDimension(dimLine, referArr);
                        }
                    }
                }
            }
            else
            {
                //根据墙的引用来获取标注的结果；
                foreach (var w in dicDim.Keys)
                {
                    // Matching by Id limits the fallback to dicDim walls that belong to the
                    // current group.
                    if (item.Exists(p => p.Id.IsEqual(w.Id)))
                    {
                        var flList = dicDim[w];
                        // Each wall is dimensioned on its own with its openings from dicDim, using
                        // the raw picked point.
                        createOutDimensitions(location, w, flList);
                    }
                }
            }
        }

        #region  辅助方法

        /// <summary>
        /// 获取窗户靠近轴线的坐标位置
        /// </summary>
        /// <param name="dimGridCurve"></param>
        /// <param name="prollCurve"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        private static XYZ GetReferencePoint(Curve dimGridCurve, Curve prollCurve, XYZ vector)
        {
            // Create passes the crossing grid's curve first and the parallel grid's curve second,
            // so the result is the end of the crossing grid on the picked side of the parallel
            // grid. It stays null when the curves do not intersect or when neither end matches
            // vector.
            XYZ secondEnd = null;
            //求Dim与baseLine的交点；
            var intersection = dimGridCurve.GetIntersection(prollCurve);
            if (intersection != null)
            {
                //相交点与baseLineEnd之间的向量；
                var startVector = dimGridCurve.StartPoint().Subtract(intersection).Normalize();
                // Each end gives a unit direction from the intersection, which IsEqual2 compares
                // with vector; with the intersection at (0,0) and ends (0,-10) and (0,20), a
                // vector of (0,1,0) picks (0,20).
                var endVector = dimGridCurve.EndPoint().Subtract(intersection).Normalize();
                //比较向量；如果方向相同，取baseline的起点为参考线；
                if (vector.IsEqual2(startVector))
                {
                    secondEnd = dimGridCurve.StartPoint();
                }
                else if (vector.IsEqual2(endVector))
                {
                    secondEnd = dimGridCurve.EndPoint();
                }
            }
            return secondEnd;
        }

        /// <summary>
        /// 获取轴线的参考点
        /// </summary>
        /// <param name="other"></param>
        /// <param name="prollCurve"></param>
        /// <returns></returns>
        private static List<Reference> GetGridDimPoint(List<Grid> other, Curve prollCurve)
        {
            // Create passes the crossing grids and the first parallel grid's curve; only crossing
            // grids that intersect that curve give a reference, and an empty list adds nothing.
            var refList = new List<Reference>();
            //获得轴线的Reference；
            foreach (Grid grid in other)
            {
                if (prollCurve.IsIntersection(grid.Curve))
                {
                    // The reference is made from the grid element itself, so the dimension
                    // attaches to the grid line.
                    refList.Add(new Reference(grid));
                }
            }
            return refList;
        }
        /// <summary>
        /// 窗和门的引用点
        /// </summary>
        /// <param name="dicDim"></param>
        /// <param name="dimGridCurve"></param>
        /// <param name="vector"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        private List<XYZ> GetWinAndDoorDimPoint(Dictionary<Wall, List<FamilyInstance>> dicDim, Curve dimGridCurve, XYZ vector, Dictionary<double, XYZ> dic)
        {
            //通过窗户获取坐标点; 如果X值相同;取Y 否则去X ;
            var refPointList = GetWindowAndDoorPoint(dicDim.Values.ToList());
            //是否参与偏移；
            foreach (var referenPoint in refPointList)
            {
                // The keys are re-read on each pass, so the tolerant check also sees points that
                // were added earlier in this loop.
                var dickeys = dic.Keys.ToList();
                // Create passes the crossing grid's curve. When its ends share X (it runs along
                // Y), points are keyed by X; otherwise they are keyed by Y, so each key stands for
                // one position along the dimension.
                if (dimGridCurve.StartPoint().X.IsEqual(dimGridCurve.EndPoint().X))
                {
                    // ContainsKey catches exact repeats and the IsEqual test catches near repeats,
                    // so openings at one position count once and the first one met is kept.
                    if (!dic.ContainsKey(referenPoint.X))
                    {
                        //X轴相同情况下 不重复取点；
                        if (!dickeys.Exists(p => p.IsEqual(referenPoint.X)))
                        {
                            dic.Add(referenPoint.X, referenPoint);
                        }
                    }
                }
                else
                {
                    if (!dic.ContainsKey(referenPoint.Y))
                    {
                        //Y轴相同情况下 不重复取点；;
                        if (!dickeys.Exists(p => p.IsEqual(referenPoint.Y)))
                        {
                            // This check runs only in the Y-keyed branch. It uses a probe of
                            // length 100 from the point along vector, and an opening is dropped
                            // when an already kept point lies on that probe.
                            var line = PubMethodR.CreateBound(referenPoint, referenPoint + vector * 100);
                            var isSelect = true;
                            foreach (var xyz in dic.Values)
                            {
                                if (xyz.IsOnLine(line.StartPoint(), line.EndPoint()))
                                {
                                    isSelect = false;
                                    break;
                                }
                            }
                            if (isSelect)
                            {
                                dic.Add(referenPoint.Y, referenPoint);
                            }
                        }
                    }
                }
            }
            // The raw point list is returned unfiltered; the reduced set stays in dic for the
            // caller.
            return refPointList;
        }

        /// <summary>
        /// 获取一条关联线
        /// </summary>
        /// <param name="dimGridCurve"></param>
        /// <param name="prollCurve"></param>
        /// <param name="locPoint"></param>
        /// <param name="vector"></param>
        /// <param name="dic"></param>
        /// <param name="referenPoint"></param>
        /// <param name="dickeys"></param>
        /// <returns></returns>
        private static Line GetDimLine(Curve dimGridCurve, Curve prollCurve, XYZ locPoint, XYZ vector, Dictionary<double, XYZ> dic, List<XYZ> referenPoint, List<double> dickeys)
        {
            // Create passes the crossing grid's curve as the first argument, the parallel grid's
            // curve as the second, and the grid end from GetReferencePoint as locPoint.
            Line dimLine = null;
            XYZ firstP = null;
            XYZ secondP = null;

            //位于上面的图形；Y从大到小排列；
            if (dickeys.Count > 1)
            {
                // With two or more keys, the ends come from the extreme sorted keys, e.g. keys
                // 1.2, 4.0 and 7.5 give the points stored under 1.2 and 7.5. Otherwise the first
                // and last raw points are used, which needs a non-empty referenPoint, as Create
                // checks.
                firstP = dic[dickeys[0]];
                secondP = dic[dickeys[dickeys.Count - 1]];
            }
            else
            {
                firstP = referenPoint[0];
                secondP = referenPoint[referenPoint.Count - 1];
            }
            // Both ends are moved to their foot points on the parallel grid's line, so the
            // dimension runs along that grid.
            firstP = prollCurve.VerticalPoint(firstP);
            secondP = prollCurve.VerticalPoint(secondP);

            var secondPVerticalP = dimGridCurve.VerticalPoint(firstP);

            // This is the distance along the crossing grid from the parallel grid to the chosen
            // grid end.
            var length = secondPVerticalP.FindDistance2(locPoint);

            // Shifting by length minus 2300 (converted) along vector places the line that far back
            // from the grid end; a length of 5000 converted leaves it 2700 converted out from the
            // parallel grid.
            var p3 = firstP + vector * (length - 2300.0.ConvertToAPI());
            var p4 = secondP + vector * (length - 2300.0.ConvertToAPI());
            dimLine = PubMethodR.CreateBound(p3, p4);
            return dimLine;
        }

        /// <summary>
        /// Walks the kept points in sorted key order and measures h, each point's distance to the
        /// dimension line. A probe starts 1450 (converted) short of that distance at the level
        /// elevation and extends by ModelCurveLength along vector. With h of 4000 converted, the
        /// probe starts 2550 converted from the point. The GetReference overload turns each probe
        /// into a reference against the group's walls, and a null result adds nothing.
        /// </summary>
        private Autodesk.Revit.DB.ReferenceArray GetReference(List<Wall> item, XYZ vector, Dictionary<double, XYZ> dic, List<double> dickeys, Line line)
        {
            ReferenceArray ary = new ReferenceArray();
            foreach (double refKey in dickeys)
            {
                var cp = dic[refKey];

                var p = line.VerticalPoint(cp);
                var h = cp.FindDistance2(p);
                double levelheight = wrapper.ActiveView.GenLevel.Elevation;
                var p3 = (cp + vector * (h - 1450.0.ConvertToAPI())).NewZ(levelheight);
                var p4 = (p3 + vector * ModelCurveLength).NewZ(levelheight);
                var reference = GetReference(p3, p4, vector, item);
                if (reference != null)
                {
                    ary.Append(reference);
                }
            }
            return ary;
        }

        /// <summary>
        /// 创建线性标注
        /// </summary>
        /// <param name="dimLine"></param>
        /// <param name="referArr"></param>
        private Line CreateDimension(Line dimLine, ReferenceArray referArr)
        {
            // Nothing is created without a line or without references, but the line is still
            // returned, raised to the level only when a dimension was made.
            if (dimLine != null && referArr.Size > 0)
            {
                // The line goes to the view level's elevation, the same elevation used for the
                // probe points in GetReference.
                dimLine = dimLine.NewZ(wrapper.ActiveView.GenLevel.Elevation);
                var dim = wrapper.DocCreater.NewDimension(wrapper.Doc.ActiveView, dimLine, referArr);

                // When no dimension type is found, the new dimension keeps its default type.
                var dt = wrapper.Doc.GetDimensionType();
                if (dt != null)
                {
                    dim.DimensionType = dt;
                }
            }
            return dimLine;
        }

        /// <summary>
        /// Groups the keys around a seed wall by parallelism to that seed alone. Removing each
        /// match with j-- keeps the scan from skipping the next wall. Removing the seed with i--
        /// restarts the scan at index 0 until the list is empty, so each wall lands in exactly one
        /// group. Walls A and C along X and B along Y give [A, C] and then [B]; a wall without a
        /// straight line forms its own group.
        /// </summary>
        private static List<List<Wall>> GetGroupWall(Dictionary<Wall, List<FamilyInstance>> dicDim)
        {
            var retGroup = new List<List<Wall>>();
            List<Wall> ws = dicDim.Keys.ToList();

            for (int i = 0; i < ws.Count; i++)
            {
                List<Wall> wallGroup = new List<Wall>();
                wallGroup.Add(ws[i]);
                for (int j = 0; j < ws.Count; j++)
                {
                    if (!ws[i].Id.Equals(ws[j].Id))
                    {
                        var locationC1 = ws[i].Location as LocationCurve;
                        var locationC2 = ws[j].Location as LocationCurve;

                        if (locationC1 != null && locationC2 != null && locationC1.Curve.IsLine() && locationC2.Curve.IsLine())
                        {
                            if (((Line)locationC1.Curve).IsParallel((Line)locationC2.Curve, false))
                            {
                                wallGroup.Add(ws[j]);
                                ws.Remove(ws[j]);
                                j--;
                            }
                        }
                    }
                }
                ws.Remove(ws[i]);
                i--;
                retGroup.Add(wallGroup);
            }
            return retGroup;
        }

        private Dictionary<Wall, List<FamilyInstance>> GetAllWallAndDoor(List<Element> selRef)
        {
            Dictionary<Wall, List<FamilyInstance>> retWallDoor = new Dictionary<Wall, List<FamilyInstance>>();
            // 门窗
            var dwList = wrapper.Doc.FilterElements<FamilyInstance>((View)null);
            if (dwList != null && dwList.Count > 0)
            {
                dwList.RemoveAll(p => !p.Category.IsEqual(BuiltInCategory.OST_Doors) && !p.Category.IsEqual(BuiltInCategory.OST_Windows));
                var levelWall = new List<Wall>();
                // Openings whose host starts near a selected stacked wall are collected before the
                // host filter below, which would drop them when their host is not a selected
                // element.
                var selDw = DCWallManage(selRef, dwList, levelWall);
                //删除主体不在选中墙里的对象；
                dwList.RemoveAll(p => p.Host != null && !selRef.Exists(e => e.Id.IntegerValue.Equals(p.Host.Id.IntegerValue)));
                // Stacked-wall openings are re-added unless an instance with the same Id string is
                // already present, which also removes repeats from DCWallManage.
                if (selDw.Count() > 0)
                {
                    foreach (var item in selDw)
                    {
                        if (!dwList.Exists(p => p.Id.ToString().Equals(item.Id.ToString())))
                        {
                            dwList.Add(item);
                        }
                    }
                }

                // Only openings with a point location whose Z lies between the base and top level
                // elevations, bounds included, remain.
                LevelInfos levelInfos = wrapper.Doc.GetLevelInfos();
                //删除标高外的构件
                dwList.RemoveAll(p => !(p.Location is LocationPoint) || levelInfos.BaseLevel.Elevation > (p.Location as LocationPoint).Point.Z || (p.Location as LocationPoint).Point.Z > levelInfos.TopLevel.Elevation);

                //循环所有的门和窗，如果可以找到主体，则放入字典中；
                if (dwList != null && dwList.Count > 0)
                {
                    foreach (FamilyInstance cFI in dwList)
                    {
                        // Openings whose host is missing or not a Wall are dropped. The Id lookup
                        // keeps one key per wall element even if Host returns distinct Wall
                        // objects for it.
                        Wall temp = cFI.Host as Wall;
                        if (temp != null)
                        {
                            var wList = retWallDoor.Keys.ToList().FindAll(p => p.Id.Equals(temp.Id));
                            if (wList.Count > 0)
                                retWallDoor[wList[0]].Add(cFI);
                            else
                                retWallDoor.Add(temp, new List<FamilyInstance> { cFI });
                        }
                    }
                }
            }
            return retWallDoor;
        }

        /// <summary>
        /// Selected elements are matched by exact category name. An opening qualifies when its
        /// host's start point is within 100 of a matched wall's start point on each of X, Y and Z
        /// after ConvertFromAPI. It is added once per matching wall, so repeats can occur, and the
        /// caller removes them.
        /// </summary>
        private static List<FamilyInstance> DCWallManage(List<Element> selRef, List<FamilyInstance> dwList, List<Wall> levelWalls)
        {
            foreach (Element r in selRef)
            {
                if (r != null && r.Category.Name.Equals("叠层墙"))
                {
                    levelWalls.Add(r as Wall);
                }
            }
            List<FamilyInstance> retselDw = new List<FamilyInstance>();
            if (levelWalls.Count > 0)
            {
                foreach (FamilyInstance fil in dwList)
                {
                    Element e = fil.Host;
                    if (e != null)
                    {
                        LocationCurve lc1 = e.Location as LocationCurve;
                        if (lc1 != null)
                        {
                            XYZ p1 = lc1.Curve.StartPoint();
                            XYZ p2 = lc1.Curve.EndPoint();
                            foreach (Wall w in levelWalls)
                            {
                                LocationCurve lc2 = w.Location as LocationCurve;
                                XYZ pL1 = lc2.Curve.StartPoint();
                                XYZ pL2 = lc2.Curve.EndPoint();

                                if (Math.Abs(p1.X.ConvertFromAPI() - pL1.X.ConvertFromAPI()) <= 100 &&
                                    Math.Abs(p1.Y.ConvertFromAPI() - pL1.Y.ConvertFromAPI()) <= 100 &&
                                    Math.Abs(p1.Z.ConvertFromAPI() - pL1.Z.ConvertFromAPI()) <= 100)
                                {
                                    retselDw.Add(fil);
                                }
                            }
                        }
                    }
                }
            }
            return retselDw;
        }

        private List<XYZ> getAllReference(List<Wall> Walls, Dictionary<Wall, List<FamilyInstance>> dicDim)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (var wWall in Walls)
            {
                var fList = dicDim[wWall];
                var lc = wWall.Location as LocationCurve;
                if (lc != null && lc.Curve.IsLine())
                {
                    var line = lc.Curve.NewZ();
                    foreach (FamilyInstance f in fList)
                    {
                        LocationPoint lp = f.Location as LocationPoint;
                        if (lp != null)
                        {
                            var p = lp.Point.NewZ();
                            var len = f.Symbol.GetParameterDouble(BuiltInParameter.DOOR_WIDTH);

                            //计算相位向量；
                            var vector = line.StartPoint().Subtract(p).Normalize();
                            //第一个窗点；右
                            var dwPoint1 = p + vector * len / 2;
                            //第二个窗点；左
                            var dwPoint2 = p - vector * len / 2;
                            points.Add(dwPoint1);
                            points.Add(dwPoint2);
                        }
                    }
                }
            }
            return points;
        }
        #endregion
    }
}

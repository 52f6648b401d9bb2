/*
 * Wraps Revit's interactive picking so commands can ask the user for points, lines, arcs, grids,
 * walls, curtain walls, columns, beams, reference planes or family instances, either one at a
 * time, through a picked grid, or by dragging a box. Every prompt and every document query goes
 * through the shared wrapper, whose UIApp, Selection and Doc members supply the pick calls and the
 * model's elements. In most methods a null from a prompt, or an empty box, ends the method with
 * null. The methods taking a CreateStyles value dispatch to the single-pick, grid-based or
 * box-based variant, and grid and box picks hand their geometry to ElementIntersectUnitls or
 * GridElementUnitls to find the elements involved. UseGridCurve and UseRangeCurve split grids at
 * their intersection points into line or arc segments, moving line ends and range-arc points to
 * the base elevation when one was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Revit获取图元方式工具类
    /// </summary>
    public class CreateStyleUnitls
    {
        /// <summary>
        /// Supplies UIApp, Selection and Doc to every method here, and is also passed on to each
        /// ElementIntersectUnitls and GridElementUnitls the methods create.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// double.MinValue is the marker for "no base elevation"; AtBase compares against it
        /// exactly, so only that value leaves points untouched.
        /// </summary>
        private double baseElevation;
        private double topElevation;

        /// <summary>
        /// Passing double.MinValue as the base elevation means AtBase returns every point unchanged
        /// for objects built this way.
        /// </summary>
        public CreateStyleUnitls(ExternalDataWrapper wrapper)
            : this(wrapper, double.MinValue, double.MaxValue)
        {
        }

        public CreateStyleUnitls(ExternalDataWrapper wrapper, double baseElevation, double topElevation)
        {
            // The wrapper is stored without a null check; every pick method dereferences it on its
            // first call.
            this.wrapper = wrapper;
            this.baseElevation = baseElevation;
            this.topElevation = topElevation;
        }

        /// <summary>
        /// The point moved to the base elevation, or left as it is when none was given.
        /// </summary>
        private XYZ AtBase(XYZ point)
        {
            // The test is exact equality with the marker, so any other value, 0 included, moves
            // the point: an object built with baseElevation 0 puts every segment end from
            // UseGridCurve and UseRangeCurve through NewZ(0).
            return baseElevation == double.MinValue ? point : point.NewZ(baseElevation);
        }

        /// <summary>
        /// 光标选取点
        /// </summary>
        /// <returns></returns>
        public virtual XYZ PickPointT()
        {
            // Returns whatever the wrapper's PickPointT gives; the callers in this class read a
            // null result as a cancelled pick and stop.
            return wrapper.UIApp.PickPointT("光标选取点。");
        }

        /// <summary>
        /// 光标选取线
        /// </summary>
        /// <returns></returns>
        public virtual Line PickLine()
        {
            // The start is asked for first, so a cancel here returns before the end point is
            // requested.
            XYZ ptStart = wrapper.UIApp.PickPointT("光标选取起点。");
            if (ptStart == null)
            {
                return null;
            }

            // The loop repeats the end prompt for as long as the end IsEqual the start, because
            // the bound line needs two distinct ends; only a null pick leaves the loop early.
            XYZ ptEnd = null;
            do
            {
                ptEnd = wrapper.UIApp.PickPointT("光标选取终点。");
                if (ptEnd == null)
                {
                    return null;
                }
            }
            while (ptStart.IsEqual(ptEnd));

            // The line runs from the first pick to the second, so its direction follows the order
            // in which the user clicked.
            return ptStart.CreateBound(ptEnd);
        }

        /// <summary>
        /// 光标选取弧
        /// </summary>
        /// <returns></returns>
        public virtual Arc PickArc()
        {
            XYZ ptStart = null;
            XYZ ptEnd = null;
            XYZ ptMiddle = null;

            // The picks come in the order start, end, then a point on the arc, and each later pick
            // is checked against the earlier ones.
            ptStart = wrapper.UIApp.PickPointT("光标选取起点。");
            if (ptStart == null)
            {
                return null;
            }
            do
            {
                ptEnd = wrapper.UIApp.PickPointT("光标选取终点。");
                if (ptEnd == null)
                {
                    return null;
                }
            }
            while (ptStart.IsEqual(ptEnd));

            // The third point is asked for again while it IsEqual either end, since a point
            // matching an end cannot fix the arc's curvature; a cancel still returns null.
            do
            {
                ptMiddle = wrapper.UIApp.PickPointT("光标选取弧上一点。");
                if (ptMiddle == null)
                {
                    return null;
                }
            }
            while (ptStart.IsEqual(ptMiddle) || ptEnd.IsEqual(ptMiddle));

            // NewArc is given the two ends first and the point on the arc last, the same order in
            // which they were picked.
            return ptStart.NewArc(ptEnd, ptMiddle);
        }

        /// <summary>
        /// 根据点的创建方式选择点
        /// </summary>
        /// <param name="createStyle">点的创建方式</param>
        /// <returns></returns>
        public virtual XPointInfoArray PickPoints(CreateStyles createStyle)
        {
            // Starts empty; on the UseArea path it is later replaced by the box-filtered copy.
            XPointInfoArray xPointInfoArray = new XPointInfoArray();

            IList<Element> elementsRef = null;

            // UsePoint, UseLine and any value not listed share the single-point branch, UseGrid
            // collects the crossings on one picked grid, and UseArea collects every grid crossing
            // inside a box.
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    XYZ point = PickPointT();
                    if (point == null)
                    {
                        return null;
                    }
                    xPointInfoArray.Add(new XPointInfo(point));
                    break;
                case CreateStyles.UseGrid:
                    Element elementGrid = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
                    if (elementGrid == null)
                    {
                        return null;
                    }
                    // elementsRef holds only the picked grid, so the loop below runs once.
                    elementsRef = new List<Element>();
                    elementsRef.Add(elementGrid);
                    // Every grid in the document, the picked one included, is passed as a
                    // candidate for crossing the picked grid.
                    IList<Grid> grids = wrapper.Doc.GetGrids();
                    foreach (Element elementRef in elementsRef)
                    {
                        Grid grid = elementRef as Autodesk.Revit.DB.Grid;
                        xPointInfoArray.AddRange(grid.GetXPointInfos(grids.ToList<Element>()));
                    }
                    break;
                case CreateStyles.UseArea:
                    // The box is picked first; the crossings are then computed over the whole
                    // document and narrowed to the box afterwards.
                    PickedBox pickedBox = wrapper.Selection.PickBox(PickBoxStyle.Directional, "光标选取区域。");
                    if (pickedBox == null || pickedBox.IsEmpty())
                    {
                        return null;
                    }
                    IList<Grid> grids2 = wrapper.Doc.GetGrids();
                    // Each grid's crossings with the full grid list are appended, so the array
                    // covers the intersections of every grid pair before filtering.
                    foreach (Element element in grids2)
                    {
                        xPointInfoArray.AddRange(element.GetXPointInfos(grids2.ToList<Element>()));
                    }
                    // GetFixboxXPointInfoArray returns a new array, which replaces the unfiltered
                    // one.
                    xPointInfoArray = xPointInfoArray.GetFixboxXPointInfoArray(pickedBox);
                    break;
            }

            // The point branch always yields one entry; the grid and area branches may yield an
            // empty array when no crossings are found.
            return xPointInfoArray;


        }

        /// <summary>
        /// 光标选取区域
        /// </summary>
        /// <returns></returns>
        public virtual PickedBox PickArea()
        {
            // A null and an empty box both become null, so callers need only one check.
            PickedBox pickedBox = wrapper.Selection.PickBox(PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }
            return pickedBox;
        }

        /// <summary>
        /// 光标选取轴网
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid PickGrid()
        {
            // Uses the default prompt; the string overload applies the same text when given null
            // or empty.
            return PickGrid("光标选取轴线。");
        }

        /// <summary>
        /// 光标选取直线轴网
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid PickGridIsLineGrid()
        {
            return PickGridIsLineGrid("光标选取轴线。");
        }

        /// <summary>
        /// 光标选取轴网
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid PickGrid(string strMessage)
        {
            // A null or empty message is replaced by the default prompt, so the user never sees a
            // blank instruction.
            if (string.IsNullOrEmpty(strMessage))
            {
                strMessage = "光标选取轴线。";
            }

            // The as cast turns both a cancelled pick and a non-grid element into null.
            Element element = wrapper.UIApp.PickElement(strMessage, SelectionFilters.Grid, ObjectType.Element);
            return element as Autodesk.Revit.DB.Grid;
        }


        /// <summary>
        /// 光标选取直线轴网
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid PickGridIsLineGrid(string strMessage)
        {
            if (string.IsNullOrEmpty(strMessage))
            {
                strMessage = "光标选取轴线。";
            }

            Autodesk.Revit.DB.Grid grid = null;
            // The prompt repeats while the chosen grid's curve is not a line, so an arc grid is
            // rejected by asking again; a cancel leaves with null.
            do
            {
                Element element = wrapper.UIApp.PickElement(strMessage, SelectionFilters.Grid, ObjectType.Element);
                grid = element as Autodesk.Revit.DB.Grid;
                if (grid == null)
                {
                    return null;
                }
            }
            while (!grid.Curve.IsLine());

            return grid;
        }

        /// <summary>
        /// 光标选取轴网
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid PickGridByPoint()
        {
            // The grid is found geometrically from a picked point, unlike PickGrid, which picks
            // the grid element itself.
            XYZ point = PickPointT();

            if (point == null)
            {
                return null;
            }

            IList<Autodesk.Revit.DB.Grid> grids = wrapper.Doc.GetGrids();
            // The first grid in GetGrids order whose curve, after NewZ, passes IsOnCurve with
            // XYZOptions.Z wins; at a point where two grids cross, the one listed first is
            // returned.
            foreach (Autodesk.Revit.DB.Grid grid in grids)
            {
                if (grid.Curve.NewZ().IsOnCurve(point, XYZOptions.Z))
                {
                    return grid;
                }
            }

            // Null here means the point lay on none of the grids.
            return null;
        }

        /// <summary>
        /// 光标选取多个轴线
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid[] PickGrids()
        {
            // A null element list means the multi-pick was cancelled and is passed on as null.
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多根轴线<完成/取消>：", SelectionFilters.Grid);
            if (elements == null)
            {
                return null;
            }
            // Cast<Grid> throws InvalidCastException if any element is not a Grid, so the result
            // relies on SelectionFilters.Grid letting only grids through.
            List<Autodesk.Revit.DB.Grid> wallsTarget = elements.Cast<Autodesk.Revit.DB.Grid>().ToList();
            return wallsTarget.ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的轴线
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid[] PickGridsByBox(out PickedBox pickedBox)
        {
            // The try covers both the box prompt and the grid lookup, so an exception from either
            // lands in the catch below.
            try
            {
                pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
                if (pickedBox == null || pickedBox.IsEmpty())
                {
                    // Callers can tell the outcomes apart: null means an empty or missing box, an
                    // empty array means the prompt or lookup threw.
                    return null;
                }
                ElementIntersectUnitls qi = new ElementIntersectUnitls(wrapper);
                return qi.GetGrids(pickedBox);
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so it is set to null before the
                // empty array is returned.
                pickedBox = null;
                return new Grid[0];
            }
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的轴线
        /// </summary>
        /// <returns></returns>
        public virtual Autodesk.Revit.DB.Grid[] PickGridsByBox()
        {
            try
            {
                // Behaves like the out overload, including null for an empty box and an empty
                // array when an exception is caught.
                PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
                if (pickedBox == null || pickedBox.IsEmpty())
                {
                    return null;
                }
                ElementIntersectUnitls qi = new ElementIntersectUnitls(wrapper);
                return qi.GetGrids(pickedBox);
            }
            catch (Exception)
            {
                return new Grid[0];
            }
        }

        /// <summary>
        /// Picks grids by box and keeps only those whose line is parallel to lineParallel; the
        /// picked box is handed back through pickedBox.
        /// </summary>
        public virtual Autodesk.Revit.DB.Grid[] PickGridsByBox(Line lineParallel, out PickedBox pickedBox)
        {
            Autodesk.Revit.DB.Grid[] gridRefs = PickGridsByBox(out pickedBox);

            // Null from the box pick passes straight through; an empty array from a caught
            // exception goes through the loop and comes back empty.
            if (gridRefs == null)
            {
                return null;
            }

            List<Autodesk.Revit.DB.Grid> gridsTarget = new List<Autodesk.Revit.DB.Grid>();
            foreach (Autodesk.Revit.DB.Grid gridRef in gridRefs)
            {
                // Grids for which GetLine yields null, such as arc grids, fail the test below and
                // are dropped.
                Line line = gridRef.Curve.GetLine();
                if (line != null && line.IsParallel(lineParallel, false))
                {
                    gridsTarget.Add(gridRef);
                }
            }
            return gridsTarget.ToArray();
        }

        /// <summary>
        /// 拾取轴线
        /// </summary>
        /// <param name="createStyle"></param>
        /// <returns></returns>
        public virtual List<Curve> PickGrids(CreateStyles createStyle)
        {
            // Point and line styles, and unlisted values, find the grid from a picked point;
            // UseGrid picks the grid element; UseArea works from a box.
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    Autodesk.Revit.DB.Grid gridByPecked = PickGridByPoint();
                    if (gridByPecked == null)
                    {
                        return null;
                    }
                    // The picked grid is split at its crossings with the other grids into the
                    // returned curves.
                    return UseGridCurve(gridByPecked);
                case CreateStyles.UseGrid:
                    Autodesk.Revit.DB.Grid grid = PickGrid();
                    if (grid == null)
                    {
                        return null;
                    }
                    return UseGridCurve(grid);
                case CreateStyles.UseArea:
                    // UseRangeCurve shows its own box prompt, so no box is picked here.
                    return UseRangeCurve();
            }
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual Wall PickWall()
        {
            // The pick is restricted by type; the as cast gives null when the pick is cancelled.
            Element element = wrapper.UIApp.PickElement(typeof(Wall), "光标选取墙。");
            return element as Wall;
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual Wall[] PickWalls()
        {
            // A cancelled multi-pick returns null; Cast<Wall> relies on SelectionFilters.Wall
            // admitting only walls.
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多个墙<完成/取消>：", SelectionFilters.Wall);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<Wall>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的墙
        /// </summary>
        /// <returns></returns>
        public virtual Wall[] PickWallsByBox()
        {
            // Null or empty box ends the pick with null before any walls are read.
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            // Every wall in the document is tested against the box, so the work grows with the
            // wall count.
            IList<Wall> wallRefs = wrapper.Doc.FilterElements<Wall>();
            List<Wall> wallsTarget = new List<Wall>();
            foreach (Wall wallRef in wallRefs)
            {
                // Walls without a LocationCurve, or with a null curve, are skipped rather than
                // tested.
                LocationCurve locationCurve = wallRef.Location as LocationCurve;
                if (locationCurve != null)
                {
                    if (locationCurve.Curve != null)
                    {
                        if (pickedBox.IsIntersectCurve(locationCurve.Curve))
                        {
                            wallsTarget.Add(wallRef);
                        }
                    }
                }
            }
            // An empty array means the box crossed no wall; null is only returned for a missing or
            // empty box.
            return wallsTarget.ToArray();
        }

        /// <summary>
        /// Picks one grid and returns the walls GridElementUnitls.GetCrossWalls finds for it, or
        /// null when no grid is picked.
        /// </summary>
        public virtual Wall[] PickWallsByGrid()
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);
            return innerGrid.GetCrossWalls(gridMain);
        }

        /// <summary>
        /// Point and line styles, and unlisted values, wrap a single picked wall in a one-element
        /// array, so callers always receive an array or null.
        /// </summary>
        public virtual Wall[] PickWalls(CreateStyles createStyle)
        {
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    Wall wall = PickWall();
                    if (wall == null)
                    {
                        return null;
                    }
                    return new Wall[] { wall };
                case CreateStyles.UseGrid:
                    return PickWallsByGrid();
                case CreateStyles.UseArea:
                    return PickWallsByBox();
            }
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual Wall PickCurtainWall()
        {
            // The prompt repeats until the picked wall has a WallType whose Kind is Curtain; an
            // ordinary wall is rejected by asking again, and a cancel returns null.
            Wall curtainWall = null;
            do
            {
                Element element = wrapper.UIApp.PickElement(typeof(Wall), "光标选取幕墙。");
                curtainWall = element as Wall;

                if (curtainWall == null)
                {
                    return null;
                }
            }
            while (curtainWall.WallType == null || curtainWall.WallType.Kind != WallKind.Curtain);

            return curtainWall;
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual Wall[] PickCurtainWalls()
        {
            // SelectionFilters.CurtainWall limits the picks; Cast<Wall> throws if any picked
            // element is not a Wall.
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多个幕墙<完成/取消>：", SelectionFilters.CurtainWall);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<Wall>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的幕墙
        /// </summary>
        /// <returns></returns>
        public virtual Wall[] PickCurtainWallsByBox()
        {
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            // Walls are pre-filtered to curtain kind with the same WallType test PickCurtainWall
            // uses, then checked against the box exactly as in PickWallsByBox.
            IList<Wall> wallRefs = wrapper.Doc.FilterElements<Wall>(p => p.WallType != null && p.WallType.Kind == WallKind.Curtain);
            List<Wall> wallsTarget = new List<Wall>();
            foreach (Wall wallRef in wallRefs)
            {
                LocationCurve locationCurve = wallRef.Location as LocationCurve;
                if (locationCurve != null)
                {
                    if (locationCurve.Curve != null)
                    {
                        if (pickedBox.IsIntersectCurve(locationCurve.Curve))
                        {
                            wallsTarget.Add(wallRef);
                        }
                    }
                }
            }
            return wallsTarget.ToArray();
        }

        /// <summary>
        /// Picks one grid and passes the curtain-kind predicate to GetCrossWalls, so only curtain
        /// walls are returned.
        /// </summary>
        public virtual Wall[] PickCurtainWallsByGrid()
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);
            return innerGrid.GetCrossWalls(gridMain, p => p.WallType != null && p.WallType.Kind == WallKind.Curtain);
        }

        /// <summary>
        /// Same dispatch as PickWalls, but every branch yields curtain walls only.
        /// </summary>
        public virtual Wall[] PickCurtainWalls(CreateStyles createStyle)
        {
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    Wall wall = PickCurtainWall();
                    if (wall == null)
                    {
                        return null;
                    }
                    return new Wall[] { wall };
                case CreateStyles.UseGrid:
                    return PickCurtainWallsByGrid();
                case CreateStyles.UseArea:
                    return PickCurtainWallsByBox();
            }
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance PickColumn()
        {
            // SelectionFilters.StColumn limits the pick; the as cast returns null when nothing is
            // picked.
            Element element = wrapper.UIApp.PickElement("光标选取柱。", SelectionFilters.StColumn, ObjectType.Element);
            return element as FamilyInstance;
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickColumns()
        {
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多个柱<完成/取消>：", SelectionFilters.StColumn);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<FamilyInstance>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的柱
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickColumnsByBox()
        {
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            // Finding which columns lie in the box is left to
            // ElementIntersectUnitls.GetStructColumns.
            ElementIntersectUnitls qi = new ElementIntersectUnitls(wrapper);
            return qi.GetStructColumns(pickedBox);
        }

        /// <summary>
        /// Picks one grid and returns the columns GridElementUnitls.GetCrossColumns finds for it.
        /// </summary>
        public virtual FamilyInstance[] PickColumnsByGrid()
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);
            return innerGrid.GetCrossColumns(gridMain);
        }

        /// <summary>
        /// Same as the overload above, but the picked grid is also returned through the out
        /// parameter, which is null when the pick is cancelled.
        /// </summary>
        public virtual FamilyInstance[] PickColumnsByGrid(out Autodesk.Revit.DB.Grid grid)
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            grid = element as Autodesk.Revit.DB.Grid;
            if (grid == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);
            return innerGrid.GetCrossColumns(grid);
        }

        /// <summary>
        /// Point and line styles, and unlisted values, return a single picked column wrapped in an
        /// array.
        /// </summary>
        public virtual FamilyInstance[] PickColumns(CreateStyles createStyle)
        {
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    FamilyInstance column = PickColumn();
                    if (column == null)
                    {
                        return null;
                    }
                    return new FamilyInstance[] { column };
                case CreateStyles.UseGrid:
                    return PickColumnsByGrid();
                case CreateStyles.UseArea:
                    return PickColumnsByBox();
            }
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance PickBeam()
        {
            // SelectionFilters.BeamLine limits the pick to beams; the result is cast to
            // FamilyInstance.
            Element element = wrapper.UIApp.PickElement("光标选取梁。", SelectionFilters.BeamLine, ObjectType.Element);
            return element as FamilyInstance;
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickBeams()
        {
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多个梁<完成/取消>：", SelectionFilters.BeamLine);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<FamilyInstance>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的梁
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickBeamsByBox()
        {
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            // Every beam from GetBeam is passed to GetElementsT, which keeps those the box
            // selects.
            IList<FamilyInstance> beamRefs = wrapper.Doc.GetBeam();
            ElementIntersectUnitls iuptGetElement = new ElementIntersectUnitls(wrapper);
            return iuptGetElement.GetElementsT<FamilyInstance>(pickedBox, beamRefs.ToArray());
        }

        /// <summary>
        /// 通过轴线拾取梁
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickBeamsByGrid()
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            // GetCrossBeams finds the beams for the picked grid.
            GridElementUnitls iugit = new GridElementUnitls(wrapper);
            return iugit.GetCrossBeams(gridMain);
        }

        /// <summary>
        /// Same three-way dispatch as the other CreateStyles methods, here for beams.
        /// </summary>
        public virtual FamilyInstance[] PickBeams(CreateStyles createStyle)
        {
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    FamilyInstance beam = PickBeam();
                    if (beam == null)
                    {
                        return null;
                    }
                    return new FamilyInstance[] { beam };
                case CreateStyles.UseGrid:
                    return PickBeamsByGrid();
                case CreateStyles.UseArea:
                    return PickBeamsByBox();
            }
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual ReferencePlane PickRefPlane()
        {
            // SelectionFilters.ReferencePlane limits the pick; null when cancelled.
            Element element = wrapper.UIApp.PickElement("光标选取参照平面。", SelectionFilters.ReferencePlane, ObjectType.Element);
            return element as ReferencePlane;
        }

        /// <summary>
        /// 拾取
        /// </summary>
        /// <returns></returns>
        public virtual ReferencePlane[] PickRefPlanes()
        {
            IList<Element> elements = wrapper.UIApp.PickElements("光标选取多个参照平面<完成/取消>：", SelectionFilters.ReferencePlane);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<ReferencePlane>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的参照平面
        /// </summary>
        /// <returns></returns>
        public virtual ReferencePlane[] PickRefPlaneByBox()
        {
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            // GetRefPlanes finds the reference planes in the box.
            ElementIntersectUnitls iuptGetElement = new ElementIntersectUnitls(wrapper);
            return iuptGetElement.GetRefPlanes(pickedBox);
        }

        /// <summary>
        /// 通过Box拾取待创建图元相父的参照平面通过轴网
        /// </summary>
        /// <returns></returns>
        public virtual ReferencePlane[] PickRefPlanesByGrid()
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            // GetCrossRefPlans finds the reference planes for the picked grid.
            GridElementUnitls networkingUpdatePlaneInnerGrid = new GridElementUnitls(wrapper);
            return networkingUpdatePlaneInnerGrid.GetCrossRefPlans(gridMain);
        }

        /// <summary>
        /// Point and line styles, and unlisted values, wrap one picked plane in an array; UseGrid
        /// and UseArea delegate to the grid and box variants.
        /// </summary>
        public virtual ReferencePlane[] PickRefPlanes(CreateStyles createStyle)
        {
            switch (createStyle)
            {
                case CreateStyles.UsePoint:
                case CreateStyles.UseLine:
                default:
                    ReferencePlane refPlane = PickRefPlane();
                    if (refPlane == null)
                    {
                        return null;
                    }
                    return new ReferencePlane[] { refPlane };
                case CreateStyles.UseGrid:
                    return PickRefPlanesByGrid();
                case CreateStyles.UseArea:
                    return PickRefPlaneByBox();
            }
        }


        #region 更新体量

        /// <summary>
        /// 综合多个拾取的图元
        /// </summary>
        /// <param name="pickTarget"></param>
        /// <returns></returns>
        public Element[] PickElementsByBox(PickTargets pickTarget)
        {
            // One box serves every requested category, so the user drags only once.
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            ElementIntersectUnitls iuptGetElement = new ElementIntersectUnitls(wrapper);
            List<Element> gridsTarget = new List<Element>();
            // Each flag is tested on its own, so combined flags gather several categories into one
            // array in the order grids, walls, beams, columns, reference planes.
            if ((pickTarget & PickTargets.Grid) == PickTargets.Grid)
            {
                gridsTarget.AddRange(iuptGetElement.GetGrids(pickedBox));
            }

            if ((pickTarget & PickTargets.Wall) == PickTargets.Wall)
            {
                // Walls come from GetWall and are filtered by the box through GetElementsT, the
                // same route used for beams and columns below.
                IList<Wall> wallRefs = wrapper.Doc.GetWall();
                gridsTarget.AddRange(iuptGetElement.GetElementsT<Wall>(pickedBox, wallRefs.ToArray()));
            }

            if ((pickTarget & PickTargets.Beam) == PickTargets.Beam)
            {
                IList<FamilyInstance> beamRefs = wrapper.Doc.GetBeam();
                gridsTarget.AddRange(iuptGetElement.GetElementsT<FamilyInstance>(pickedBox, beamRefs.ToArray()));
            }

            if ((pickTarget & PickTargets.Column) == PickTargets.Column)
            {
                IList<FamilyInstance> columnRefs = wrapper.Doc.GetStructColumn();
                gridsTarget.AddRange(iuptGetElement.GetElementsT<FamilyInstance>(pickedBox, columnRefs.ToArray()));
            }

            if ((pickTarget & PickTargets.RefPlane) == PickTargets.RefPlane)
            {
                gridsTarget.AddRange(iuptGetElement.GetRefPlanes(pickedBox));
            }
            // If none of the tested flags is set, the result is an empty array rather than null.
            return gridsTarget.ToArray();
        }

        /// <summary>
        /// Splits one grid into pieces between its intersections with the document's grids, as
        /// lines for a line grid or arcs otherwise.
        /// </summary>
        public List<Curve> UseGridCurve(Autodesk.Revit.DB.Grid grid)
        {
            List<Curve> curves = new List<Curve>();

            IList<Autodesk.Revit.DB.Grid> grids = wrapper.Doc.GetGrids();
            // The intersection points are collected with GetXPointInfosNoRepeatPoint against every
            // grid in the document.
            XPointInfoArray xPointInfoArray = grid.GetXPointInfosNoRepeatPoint(grids);

            if (grid.Curve is Line)
            {
                // The points are copied into a new list so they can be sorted before being paired.
                List<XYZ> pts = new List<XYZ>(xPointInfoArray.Points);
                // XYZComparer fixes the order along the grid, which decides which neighbouring
                // points become the ends of each segment.
                pts.Sort(new XYZComparer());

                // Consecutive sorted points become segments, so n intersection points give n - 1
                // lines; for example, three crossings at X = 0, 10 and 25 give the spans 0 to 10
                // and 10 to 25. When a base elevation was given, both ends are moved to
                // baseElevation so that every segment lies at the same height.
                for (int i = 0; i < pts.Count - 1; i++)
                {
                    Curve curve = AtBase(pts[i]).CreateBound(AtBase(pts[i + 1]));
                    curves.Add(curve);
                }
            }
            else
            {
                // Any curve that is not a Line is handled as an Arc here.
                Arc gridArc = grid.Curve as Arc;
                List<XYZ> pts = new List<XYZ>();
                pts.AddRange(xPointInfoArray.Points);
                // BreakArcByPoints splits the arc at the intersection points; these arcs are added
                // as returned, without AtBase.
                List<Arc> arcs = gridArc.BreakArcByPoints(pts);
                curves.AddRange(arcs);
            }
            // A line grid with fewer than two intersection points yields an empty list.
            return curves;
        }

        public List<Curve> UseRangeCurve()
        {
            PickedBox pickedBox;
            try
            {
                // A cancelled or failed box prompt throws, which the catch turns into a null
                // result.
                pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");

            }
            catch (Exception)
            {
                return null;
            }

            List<Curve> curvesResult = new List<Curve>();
            XPointInfoArray xPointInfoArray = new XPointInfoArray();
            IList<Autodesk.Revit.DB.Grid> grids = wrapper.Doc.GetGrids();
            // Crossings of every grid with every other grid are gathered before the box narrows
            // them down.
            foreach (Element element in grids)
            {
                xPointInfoArray.AddRange(element.GetXPointInfos(grids.ToList<Element>()));

            }

            // Only the crossings inside the picked box remain, so segments are built between those
            // points alone.
            xPointInfoArray = xPointInfoArray.GetFixboxXPointInfoArray(pickedBox);
            // Each grid curve referenced by the remaining crossings is split separately.
            Curve[] curves = xPointInfoArray.RefenceCurves;
            foreach (Curve curve in curves)
            {
                // Curves with no remaining points are skipped.
                var curvePoints = xPointInfoArray.GetPoints(curve);
                if (curvePoints == null || curvePoints.Length == 0)
                {
                    continue;
                }

                if (curve is Arc)
                {
                    Arc gridRefArc = curve as Arc;
                    // SortPoints orders the crossings along the arc so neighbouring entries bound
                    // each piece.
                    XYZ[] ptSplits = gridRefArc.SortPoints(curvePoints);
                    // A single crossing on a curve yields no piece; two crossings give one arc,
                    // three give two.
                    if (ptSplits.Length > 1)
                    {
                        for (int i = 0; i <= ptSplits.Length - 2; i++)
                        {
                            XYZ ptStart = ptSplits[i];
                            XYZ ptEnd = ptSplits[i + 1];
                            // The middle point is taken on the grid's arc between the two ends, so
                            // the three-point arc follows the grid rather than bulging elsewhere.
                            XYZ ptMiddle = gridRefArc.MiddlePoint(ptStart, ptEnd);
                            // When a base elevation was given, all three points are moved to it, so
                            // the split arc is a horizontal copy of its span of the grid at that height.
                            Curve gridArcSplit = PubMethodR.NewArc(AtBase(ptStart), AtBase(ptEnd), AtBase(ptMiddle));
                            curvesResult.Add(gridArcSplit);
                        }
                    }
                }
                else if (curve is Line)
                {
                    Line gridRefLine = curve as Line;
                    // The crossings are sorted along the line, then neighbouring pairs become
                    // segments exactly as on the arc branch.
                    XYZ[] ptSplits = gridRefLine.SortPoints(curvePoints);

                    if (ptSplits.Length > 1)
                    {
                        for (int i = 0; i <= ptSplits.Length - 2; i++)
                        {
                            XYZ ptStart = ptSplits[i];
                            XYZ ptEnd = ptSplits[i + 1];
                            Curve gridLineSplit = AtBase(ptStart).CreateBound(AtBase(ptEnd));
                            curvesResult.Add(gridLineSplit);
                        }
                    }
                }
            }

            // Pieces are listed curve by curve in RefenceCurves order, each curve's pieces in
            // sorted order.
            return curvesResult;
        }

        #endregion

        #region 插入族

        /// <summary>
        /// The prompt is built from strTargetName; for example "窗" gives "光标选取窗。". The filter
        /// decides which elements may be picked.
        /// </summary>
        public virtual FamilyInstance PickFamilyInstance(ISelectionFilter selectionFilter, string strTargetName)
        {
            Element element = wrapper.UIApp.PickElement(string.Format("光标选取{0}。", strTargetName), selectionFilter, ObjectType.Element);
            return element as FamilyInstance;
        }

        /// <summary>
        /// A cancelled multi-pick returns null; Cast&lt;FamilyInstance&gt; throws if the filter
        /// admits any other element type.
        /// </summary>
        public virtual FamilyInstance[] PickFamilyInstances(ISelectionFilter selectionFilter, string strTargetName)
        {
            IList<Element> elements = wrapper.UIApp.PickElements(string.Format("光标选取多个{0}<完成/取消>：", strTargetName), selectionFilter);
            if (elements == null)
            {
                return null;
            }
            return elements.Cast<FamilyInstance>().ToArray();
        }

        /// <summary>
        /// 通过Box拾取族实例
        /// </summary>
        /// <returns></returns>
        public virtual FamilyInstance[] PickFamilyInstancesByBox(IAllowElement elementFilter,
            DrivenTypes drivenType)
        {
            PickedBox pickedBox = wrapper.Selection.PickBox(Autodesk.Revit.UI.Selection.PickBoxStyle.Directional, "光标选取区域。");
            if (pickedBox == null || pickedBox.IsEmpty())
            {
                return null;
            }

            ElementIntersectUnitls iuptGetElement = new ElementIntersectUnitls(wrapper);

            // Candidates are narrowed by the element filter and the driven type before the box
            // test in GetFamilyInstances.
            List<FamilyInstance> instancesRef = wrapper.Doc.FilterInstances(elementFilter, drivenType);
            return iuptGetElement.GetFamilyInstances(pickedBox, instancesRef.ToArray());

        }

        /// <summary>
        /// Picks one grid, gathers candidate instances, and lets drivenType choose how crossing
        /// with the grid is judged.
        /// </summary>
        public virtual FamilyInstance[] PickFamilyInstancesByGrid(IAllowElement elementFilter,
            DrivenTypes drivenType)
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            Autodesk.Revit.DB.Grid gridMain = element as Autodesk.Revit.DB.Grid;
            if (gridMain == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);

            List<FamilyInstance> instancesRef = wrapper.Doc.FilterInstances(elementFilter, drivenType);
            // DrivenTypes.Curve uses the curve-driven intersection test; Point and any other value
            // use the point-driven crossing test.
            switch (drivenType)
            {
                case DrivenTypes.Point:
                default:
                    return innerGrid.GetCrossInstancesByPointDriven(gridMain, instancesRef.ToArray());
                case DrivenTypes.Curve:
                    return innerGrid.GetIntersectInstancesByCurveDriven(gridMain, instancesRef.ToArray());
            }
        }

        /// <summary>
        /// Same as the overload above, but the picked grid is also returned through the out
        /// parameter, null when the pick is cancelled.
        /// </summary>
        public virtual FamilyInstance[] PickFamilyInstancesByGrid(IAllowElement elementFilter,
            DrivenTypes drivenType, out Autodesk.Revit.DB.Grid grid)
        {
            Element element = wrapper.UIApp.PickElement(typeof(Autodesk.Revit.DB.Grid), "光标选取轴线。");
            grid = element as Autodesk.Revit.DB.Grid;
            if (grid == null)
            {
                return null;
            }

            GridElementUnitls innerGrid = new GridElementUnitls(wrapper);

            // The same drivenType both filters the candidates and, in the switch below, chooses
            // the test applied to them.
            List<FamilyInstance> instancesRef = wrapper.Doc.FilterInstances(elementFilter, drivenType);
            switch (drivenType)
            {
                case DrivenTypes.Point:
                default:
                    return innerGrid.GetCrossInstancesByPointDriven(grid, instancesRef.ToArray());
                case DrivenTypes.Curve:
                    return innerGrid.GetIntersectInstancesByCurveDriven(grid, instancesRef.ToArray());
            }
        }

        #endregion
    }
}

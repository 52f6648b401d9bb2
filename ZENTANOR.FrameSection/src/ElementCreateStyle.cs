/*
 * Turns user picks in a Revit view into reference curves or points built from grid lines and the
 * points where they cross other grids. GetCreateCurve picks the input style from CreateStyles and
 * hands grid-based picks to UseLine, UseGridCurve or UseRangeCurve, or takes free lines, arcs and
 * polylines straight from the wrapper's pick helpers. All of these picks run inside one
 * transaction that is rolled back when the user cancels. GetCreateXYZ does the same for point
 * results through UseGridXYZ and UseRangeXYZ, without a transaction. Grid curves are cut at
 * intersections sorted along the grid and passed through ChangeDirection, and the only state is
 * the wrapper and the base elevation fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FrameSection
{
    /// <summary>
    /// 不同方式创建不同的线段将转换为不同的类型
    /// 该类只是定义线，定义点等等
    /// </summary>
    public class ElementCreateStyle
    {
        /// <summary>
        /// Supplies the document, the UI application used for every pick, and the OwnerFormClosed
        /// flag checked after a polyline pick.
        /// </summary>
        ExternalDataWrapper wrapper;

        /// <summary>
        /// baseElevation becomes the Z of every grid-derived curve end, so a value of 3 puts a
        /// segment from (0,0) to (6,0) at (0,0,3)-(6,0,3).
        /// </summary>
        public ElementCreateStyle(ExternalDataWrapper wrapper,double baseElevation)
        {
            this.wrapper = wrapper;
            this.baseElevation = baseElevation;
        }

        /// <summary>
        /// The curves are placed at Z 0 (the slab opening and roof parts, ZENTANOR.RevitSlab and ZENTANOR.Roof, draw so).
        /// </summary>
        public ElementCreateStyle(ExternalDataWrapper wrapper) : this(wrapper, 0)
        {
        }

        /// <summary>
        /// Read by UseLine, UseGridCurve, UseRangeCurve and GetCreateCurveUseGrid; curves from
        /// PickLine, PickArc and PickLines and the points from GetCreateXYZ keep their picked Z.
        /// </summary>
        private double baseElevation;


        /// <summary>
        /// 获得墙放样元素
        /// </summary>
        /// <param name="createType"></param>
        /// <returns>返回曲线列表</returns>
        public List<Curve> GetCreateCurve(CreateStyles createType)
        {

            // Starts empty, so if an exception is caught below, the caller gets whatever was
            // collected before it rather than null.
            List<Curve> createReferCurveList = new List<Curve>();
            // The transaction is named with a fresh GUID and started before any pick; each cancel
            // branch rolls it back and returns null, while the catch rolls back and still returns
            // the list.
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                switch (createType)
                {
                    //单线
                    case CreateStyles.Lines:
                        XYZ point;
                        Curve gridCurve;
                        // Keeps asking for a point until UseLine finds a grid near it, so a click
                        // in empty space repeats the prompt instead of ending the command.
                        do
                        {
                            point = wrapper.UIApp.PickPointT("光标点取轴线上一点。");
                            if (point == null)
                            {
                                trans.RollBack();
                                return null;
                            }
                            gridCurve = UseLine(point);
                        } while (gridCurve == null);
                        createReferCurveList.Add(gridCurve);
                        break;

                    //一根轴线
                    case CreateStyles.Grid:
                        
                        Grid grid0;
                        while (true)
                        {
                            // A null result means the user cancelled the selection, which ends the
                            // whole call with null.
                            grid0 = wrapper.UIApp.PickElement("光标选取轴线。", SelectionFilters.Grid, ObjectType.Element) as Grid;
                            if (grid0 == null)
                            {
                                trans.RollBack();
                                return null;
                            }
                            // A null list sends the user back to pick another grid; a non-null
                            // list, even an empty one, is accepted.
                            createReferCurveList = UseGridCurve(grid0);
                            if (createReferCurveList != null)
                            {
                                break;
                            }
                        }
                        break;
                    
                    //轴线区域
                    case CreateStyles.Range:
                        PickedBox pickBox;
                        while (true)
                        {
                            // Only a null box counts as a cancel here; an empty box still goes to
                            // UseRangeCurve and can yield an empty list.
                            pickBox = wrapper.UIApp.PickBox("光标框选轴线区域。");
                            if (pickBox == null)
                            {
                                trans.RollBack();
                                return null;
                            }
                            createReferCurveList = UseRangeCurve(pickBox);
                            if (createReferCurveList != null)
                            {
                                break;
                            }
                        }
                        break;
                    //直线
                    case CreateStyles.StraightLine:
                        List<XYZ> linePoints;
                        Line pickLine;
                        while (true)
                        {
                            // A fresh list for each try makes the count check below reflect only
                            // the latest pick.
                            linePoints = new List<XYZ>();
                            pickLine = wrapper.UIApp.PickLine(ref linePoints);
                            // Two equal points cannot form a line, so the user is warned and the
                            // pick repeats; with fewer than two points, as on cancel, the loop
                            // exits and the null check below decides.
                            if (linePoints.Count == 2 && linePoints[0].CompareTo(linePoints[1], XYXSequenceOptions.LeftBottomRightTop) == 0)
                            {
                                TaskDialog.Show("revit", "选取直线的两点相同，不能创建墙！");
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (pickLine == null)
                        {
                            trans.RollBack();
                            return null;
                        }
                        createReferCurveList.Add(pickLine);
                        break;

                    //多线
                    case CreateStyles.StreetLine:
                        // Also rolls back when the owning form was closed during picking, even if
                        // some lines came back.
                        createReferCurveList = wrapper.UIApp.PickLines();
                        if (createReferCurveList == null || wrapper.OwnerFormClosed)
                        {
                            trans.RollBack();
                            return null;
                        }
                        break;

                    //弧线
                    case CreateStyles.Arc:
                        List<XYZ> arcPoints;
                        Arc pickArc;
                        while (true)
                        {
                            arcPoints = new List<XYZ>();
                            pickArc = wrapper.UIApp.PickArc(ref arcPoints);
                            // Three collinear points define no circle, so the arc is rejected and
                            // the user draws again.
                            if (arcPoints.Count ==3 && arcPoints[0].IsInLine(arcPoints[1],arcPoints[2],false))
                            {
                                TaskDialog.Show("revit", "弧线3点在同一直线上面，不能创建，请重新画弧");
                            }
                            else
                            {
                                break;
                            }
                        }
                        
                        if (pickArc == null)
                        {
                            trans.RollBack();
                            return null;
                        }
                        createReferCurveList.Add(pickArc);
                        break;
                }
                // The transaction only brackets the picking, and it is committed once a curve list
                // has been gathered.
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
            return createReferCurveList;
        }

        /// <summary>
        /// Returns one curve spanning a picked grid from its first to its last intersection, or
        /// null on cancel. A straight grid gives a line whose ends come from XYZComparer order, and
        /// an arc grid gives an arc through MiddlePoint so it follows the grid rather than its
        /// chord. The grid needs at least one intersection, since the first element is indexed
        /// directly.
        /// </summary>
        public Curve GetCreateCurveUseGrid()
        {
            //光标点取轴线
            while (true)
            {
                Grid refer = wrapper.UIApp.PickElement("光标选取轴线。", SelectionFilters.Grid, ObjectType.Element) as Grid;
                if (refer == null)
                {
                    return null;
                }
                List<Grid> grids = GridExtend.GetGrids(wrapper.Doc);
                XPointInfoArray infos = refer.GetXPointInfosNoRepeatPoint(grids);
                if (refer.Curve as Line != null)
                {
                    List<XYZ> points = new List<XYZ>(infos.Points);
                    points.Sort(new XYZComparer());
                    // For intersections sorted as (0,0), (5,0), (10,0), the inner point is dropped
                    // and the line runs from (0,0,baseElevation) to (10,0,baseElevation).
                    Curve line = points[0].NewZ(baseElevation).CreateBound(points[points.Count - 1].NewZ(baseElevation));
                    line = ChangeDirection(line);
                    return line;
                }
                Arc arc = refer.Curve as Arc;
                List<XYZ> keyPoints = new List<XYZ>();
                keyPoints.AddRange(infos.Points);
                keyPoints.Sort(new CurveXYZComparer(arc));
                XYZ start,end;
                start = keyPoints[0];
                end = keyPoints[keyPoints.Count - 1];
                XYZ mid;
                mid = arc.MiddlePoint(start, end);
                return PubMethodR.NewArc(start, end, mid).NewZ(baseElevation);
            }
        }

        /// <summary>
        /// 获得XYZ的列表
        /// </summary>
        /// <param name="createType"></param>
        /// <returns></returns>
        public List<XYZ> GetCreateXYZ(CreateStyles createType)
        {
            List<XYZ> createReferPointList = new List<XYZ>();
            // No transaction is opened for point picks, and a style not listed below returns an
            // empty list.
            switch (createType)
            {
                case CreateStyles.Point:
                    //光标点取插入点
                    XYZ point1 = wrapper.UIApp.PickPointT("光标点取插入点。");
                    if (point1 == null)
                    {
                        return null;
                    }
                    createReferPointList.Add(point1);
                    break;

                //选取轴线
                case CreateStyles.GridPoint:
                    Grid refer = wrapper.UIApp.PickElement("光标选取轴线。", SelectionFilters.Grid, ObjectType.Element) as Grid;
                    if (refer == null)
                    {
                        return null;
                    }
                    createReferPointList = UseGridXYZ(refer);
                    break;

                case CreateStyles.RangePoint:
                    //光标框选轴线区域
                    PickedBox pickBox = wrapper.UIApp.PickBox("光标框选轴线区域。");
                    // An empty box is treated the same as a cancel and returns null.
                    if (pickBox == null || pickBox.IsEmpty())
                    {
                        return null;
                    }
                    createReferPointList = UseRangeXYZ(pickBox);
                    break;
            }
            return createReferPointList;
        }


        /// <summary>
        /// 使用单线
        /// </summary>
        /// <param name="pickPoint">选取的一点</param>
        /// <returns></returns>
        public Curve UseLine(XYZ pickPoint)
        {
            // The point is replaced by its NewZ() form before it joins the intersection list, so
            // the IsEqual search below compares like with like.
            pickPoint = pickPoint.NewZ();
            List<Grid> grids;
            // Also outputs every grid in the document for the intersection search; a null grid
            // makes this method return null, which GetCreateCurve answers by prompting again.
            Grid grid = wrapper.Doc.GetGrid(pickPoint, out grids);
            if (grid == null)
            {
                return null;
            }
            XPointInfoArray infos = grid.GetXPointInfosNoRepeatPoint(grids);
            Curve createCurve = null;
            if (grid.Curve as Line != null)
            {
                XYZ start = null;
                XYZ end = null;
                
                // The picked point is sorted in among the grid's intersections, and its neighbours
                // give the segment that contains it. With crossings at x=0, 6 and 12 and a pick at
                // x=4, the order is [0,4,6,12], the index is 1, and the segment is 0–6.
                List<XYZ> keyPoints = new List<XYZ>();
                keyPoints.Add(pickPoint);
                keyPoints.AddRange(infos.Points);
                keyPoints.Sort(new XYZComparer());
              
                int index = keyPoints.FindIndex(p=>p.IsEqual(pickPoint));
                // A pick before the first crossing has no left neighbour, so the segment runs from
                // the pick itself to the first crossing. At least one crossing is needed, or
                // keyPoints[1] does not exist.
                if (index == 0)
                {
                    start = keyPoints[0];
                    end = keyPoints[1];
                }
                else if (index == keyPoints.Count - 1)
                {
                    start = keyPoints[index - 1];
                    end = keyPoints[index];
                }
                else
                {
                    start = keyPoints[index - 1];
                    end = keyPoints[index + 1];
                }
                // Only Z is replaced, so the segment keeps the grid's plan position at the base
                // elevation.
                start = new XYZ(start.X,start.Y,baseElevation);
                end = new XYZ(end.X, end.Y, baseElevation);
                createCurve = start.CreateBound(end);
                createCurve = ChangeDirection(createCurve);
                return createCurve;
            }

            // Any grid whose curve is not a line is read as an arc. Points are then ordered along
            // it by CurveXYZComparer and cut with the same neighbour rule as the line case.
            Arc arc = grid.Curve as Arc;
            List<XYZ> all = new List<XYZ>();
            all.Add(pickPoint);
            all.AddRange(infos.Points);
            all.Sort(new CurveXYZComparer(arc));
            XYZ start1 = null;
            XYZ end1 = null;
            int index1 = all.FindIndex(p => p.IsEqual(pickPoint));
            if (index1 == 0)
            {
                start1 = all[0];
                end1 = all[1];
            }
            else if (index1 == all.Count - 1)
            {
                start1 = all[index1 - 1];
                end1 = all[index1];
            }
            else
            {
                start1 = all[index1 - 1];
                end1 = all[index1 + 1];
            }
            XYZ mid;
            // MiddlePoint supplies a third point on the grid arc between the chosen ends, so
            // NewArc bends the same way as the grid.
            mid = arc.MiddlePoint(start1, end1);
            createCurve = PubMethodR.NewArc(start1, end1, mid).NewZ(baseElevation);
            createCurve = ChangeDirection(createCurve);
            return createCurve;
        }

        /// <summary>
        /// 使用一条轴线
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public List<Curve> UseGridCurve(Grid grid)
        {
            // Cuts the whole grid into consecutive pieces between neighbouring intersections. For
            // n crossings this gives n-1 pieces, and a single crossing yields an empty list.
            List<Curve> createGridCurves = new List<Curve>();
            List<Grid> grids = GridExtend.GetGrids(wrapper.Doc);
            XPointInfoArray infos = grid.GetXPointInfosNoRepeatPoint(grids);
            Curve createCurve = null;
            if (grid.Curve as Line != null)
            {
                List<XYZ> keyPoints = new List<XYZ>(infos.Points);
                keyPoints.Sort(new XYZComparer());

                // For sorted crossings at x=0, 6 and 12, this makes two segments, 0–6 and 6–12,
                // each at baseElevation.
                for (int i = 0; i < keyPoints.Count - 1; i++)
                {
                    createCurve = keyPoints[i].NewZ(baseElevation).CreateBound(keyPoints[i + 1].NewZ(baseElevation));
                    createCurve = ChangeDirection(createCurve);

                    createGridCurves.Add(createCurve);
                    
                }

                return createGridCurves;
            }
            else
            {
                List<Arc> createGridArcs;
                List<XYZ> points = new List<XYZ>();
                points.AddRange(infos.Points);
                // For arc grids, the splitting at the crossings is left to BreakArcByPoints, and
                // each returned arc only passes through ChangeDirection.
                createGridArcs = (grid.Curve as Arc).BreakArcByPoints(points);
                foreach (Arc arc in createGridArcs)
                {
                    createCurve = ChangeDirection(arc);
                    createGridCurves.Add(createCurve);
                }
                return createGridCurves;
            }
        }


        /// <summary>
        /// Gathers crossings from every grid and keeps those inside the picked box. It then turns
        /// each reference curve's remaining points into segments between consecutive ones, and
        /// curves with fewer than two points inside add nothing.
        /// </summary>
        public List<Curve> UseRangeCurve(PickedBox pickedObject, bool gridBreak = false)
        {
            List<Curve> createReferCurveList1 = new List<Curve>();

            Curve createCurve;
            
            //框选之内的多条轴线
            XPointInfoArray allInfos = new XPointInfoArray();

            IList<Grid> grids = GridExtend.GetGrids(wrapper.Doc);
            foreach (Grid g in grids)
            {
                // GetXPointInfos is used here for every grid, unlike the single-grid methods, and
                // all results are pooled before the box filter.
                XPointInfoArray infos = g.GetXPointInfos(grids.ToList<Element>());
                allInfos.AddRange(infos);
            }
            //选择的区域内部的点的集合！！！
            allInfos = allInfos.GetFixboxXPointInfoArray(pickedObject);
            foreach (Curve curve in allInfos.RefenceCurves)
            {
                XYZ[] points = allInfos.GetPoints(curve);
                if (points != null && points.Length != 0)
                {
                    if (curve as Arc != null)
                    {
                        Arc arc = curve as Arc;
                        // Arc points are sorted along the arc; start, end and mid are all raised
                        // to baseElevation so the new arc lies flat at that height.
                        XYZ[] sorsPoints = CurveExtend.SortPoints(arc, points);
                        if (sorsPoints.Length > 1)
                        {
                            for (int l = 0; l <= sorsPoints.Length - 2; l++)
                            {
                                XYZ start1 = sorsPoints[l];
                                XYZ end1 = sorsPoints[l + 1];
                                XYZ mid1 = arc.MiddlePoint(start1, end1);

                                createCurve = PubMethodR.NewArc(start1.NewZ(baseElevation), end1.NewZ(baseElevation), mid1.NewZ(baseElevation));
                                createCurve = ChangeDirection(createCurve);
                                createReferCurveList1.Add(createCurve);
                            }
                        }
                    }
                    else if (curve as Line != null)
                    {
                        Line line = curve as Line;
                        // Line points are sorted along the line, so each pair of neighbours is a
                        // segment with no crossing inside it.
                        XYZ[] sorsPoints = CurveExtend.SortPoints(line, points);
                        if (sorsPoints.Length > 1)
                        {

                            for (int l = 0; l <= sorsPoints.Length - 2; l++)
                            {
                                XYZ start1 = sorsPoints[l];
                                XYZ end1 = sorsPoints[l + 1];

                                createCurve = start1.NewZ(baseElevation).CreateBound(end1.NewZ(baseElevation));
                                createCurve = ChangeDirection(createCurve);
                                createReferCurveList1.Add(createCurve);
                                
                            }
                        }
                    }
                }
            }
            return createReferCurveList1;
        }

        /// <summary>
        /// 使用所有轴线
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public List<XYZ> UseGridXYZ(Grid grid)
        {
            // Returns the crossings of one grid with all grids in the document, after
            // GetXPointInfosNoRepeatPoint, keeping the picked Z rather than baseElevation.
            List<XYZ> createXyzList = new List<XYZ>();
            XPointInfoArray allInfos = new XPointInfoArray();

            IList<Grid> grids = GridExtend.GetGrids(wrapper.Doc);

            XPointInfoArray infos = grid.GetXPointInfos(grids.ToList<Element>());
            allInfos.AddRange(infos);

            var points = allInfos.GetXPointInfosNoRepeatPoint();
            foreach (XPointInfo item in points)
            {
                createXyzList.Add(item.Point);
            }
            return createXyzList;

        }

        /// <summary>
        /// Like UseGridXYZ but over every grid, and limited to crossings inside the picked box
        /// before GetXPointInfosNoRepeatPoint is applied.
        /// </summary>
        public List<XYZ> UseRangeXYZ(PickedBox pickBox)
        {
            List<XYZ> createXyzList = new List<XYZ>();
            XPointInfoArray allInfos = new XPointInfoArray();


            IList<Grid> grids = GridExtend.GetGrids(wrapper.Doc);
            //获得单线上的点的位置信息
            foreach (Grid g in grids)
            {
                XPointInfoArray infos = g.GetXPointInfos(grids.ToList<Element>());
                allInfos.AddRange(infos);
                
            }
            // The box filter runs on the pooled crossings before GetXPointInfosNoRepeatPoint, so
            // only points inside the box reach the result.
            allInfos = allInfos.GetFixboxXPointInfoArray(pickBox);
            var points = allInfos.GetXPointInfosNoRepeatPoint();
            foreach (XPointInfo item in points)
            {
                createXyzList.Add(item.Point);
            }
            return createXyzList;

        }

        /// <summary>
        /// 改变线段的方向向中心
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public Curve ChangeDirection(Curve curve)
        {
            // Every grid-derived segment passes through here, so all of them are oriented by the
            // same rule against the document centre. The centre is looked up again on each call.
            XYZ center = wrapper.Doc.FindDocCenter();
            return curve.Reverse(center);
        }
    }
}

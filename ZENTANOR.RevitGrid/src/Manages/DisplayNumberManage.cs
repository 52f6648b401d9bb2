/*
 * Toggles which ends of Revit grids show their title bubbles by swapping each grid's GridType for
 * the one ChangeGridType returns. SingleDisplay lets the user pick one grid, where the pick point
 * decides the end, or drag a box, where every grid end inside it is toggled. In elevation and
 * section views it instead flips an integer parameter on the grid type, once per type. The list
 * overload of DisplayNumber reassigns types from the grid name's length and the current symbol's
 * name. SingleDisplay does its edits in one transaction that is rolled back on any exception.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;
using Autodesk.Revit.UI.Selection;
#endregion

namespace ZENTANOR.RevitGrid.Manages
{
    public class DisplayNumberManage : GridUtil
    {
        public DisplayNumberManage(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
        }

        /// <summary>
        /// Opens no transaction of its own, so the caller must have one running because it changes
        /// GridType. Non-grid elements are skipped, and the result is always Succeeded.
        /// </summary>
        public Result DisplayNumber(List<Element> elements)
        {
            foreach (Element element in elements)
            {
                DisplayNumber(element);
            }

            return Result.Succeeded;
        }

        private void DisplayNumber(Element element)
        {
            Grid temp = element as Grid;
            if (temp != null)
            {
                GridType gridType = temp.GridType;
                // Reads the element that the grid type's SYMBOL_ID_PARAM points to. A grid whose
                // type has no such element is left unchanged.
                Element type = gridType.GetParameterElement(BuiltInParameter.SYMBOL_ID_PARAM);
                if (type != null)
                {
                    double radius;
                    FamilySymbol fs = type as FamilySymbol;
                    radius = fs.GetParameterDouble("半径");
                    // When the symbol's name contains the marker "无编号", the extra true flag is
                    // passed on together with the name length.
                    if (type.Name.IndexOf("无编号") != -1)
                    {
                        temp.GridType = temp.GridType.ChangeGridType(temp.Name.Length, true);
                    }
                    else
                    {
                        temp.GridType = temp.GridType.ChangeGridType(temp.Name.Length);
                    }
                }
            }
        }

        /// <summary>
        /// 单轴线编号
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public Result SingleDisplay(GridSingleDisplayForm form)
        {
            // The transaction is created here but started only after the pick succeeds, so a
            // cancelled pick returns without ever starting it.
            Transaction ts = new Transaction(Wrapper.Doc, "ZentanorGridSingleDisplay");
            try
            {
                XYZ point = null;
                PickedBox box = null;
                List<Element> grids = new List<Element>();
                if (form.IsSingle)
                {
                    // The picked reference's global point is kept so SetViewPlanGridTitle can tell
                    // which end of the grid was clicked.
                    Reference reference = Wrapper.UIApp.PickReference("框选要隐现轴线的轴号<结束>", SelectionFilters.Grid);
                    if (reference != null)
                    {
                        point = reference.GlobalPoint;
                        Element element = Wrapper.Doc.GetElement(reference);
                        grids.Add(element);
                    }
                    else
                    {
                        return Result.Cancelled;
                    }
                }
                else
                {
                    box = Wrapper.UIApp.PickBox("框选要隐现轴线的轴号<结束>");
                    if (box != null)
                    {
                        grids.AddRange(GetSelectGrid(box));
                    }
                    else
                    {
                        return Result.Cancelled;
                    }
                }
                ts.Start();
                if (grids.Count > 0)
                {
                    bool IsSection = false;
                    // Elevation and section views toggle a type-level parameter. Other views
                    // toggle a single end of each grid.
                    if (Wrapper.Doc.ActiveView.ViewType == ViewType.Elevation || Wrapper.Doc.ActiveView.ViewType == ViewType.Section)
                    {
                        IsSection = true;
                    }
                    if (IsSection)
                    {
                        //如果剖面视图直接隐现轴线编号
                        HashSet<int> toggledTypes = new HashSet<int>();
                        foreach (Element element in grids)
                        {
                            Grid temp = element as Grid;
                            if (toggledTypes.Add(temp.GridType.Id.IntegerValue))
                            {
                                SetSectionGridTitle(temp);
                            }
                        }
                    }
                    else
                    {
                        //如果是平面视图，则判断点击的点，判断是哪一个端点
                        if (point != null)
                        {
                            // In single mode, grids holds exactly the one picked element.
                            SetViewPlanGridTitle(point, grids[0] as Grid);
                        }
                        else if (box != null)
                        {
                            //判断框到的坐标
                            foreach (Element item in grids)
                            {
                                Grid grid = item as Grid;
                                if (grid != null)
                                {
                                    List<XYZ> points = GetPointByBox(box, grid.Curve);
                                    // When both ends lie in the box, this runs twice for the same
                                    // grid. Each DisplayGrid call re-reads the type that the
                                    // previous call assigned, so both ends end up toggled.
                                    foreach (XYZ point2 in points)
                                    {
                                        SetViewPlanGridTitle(point2, grid);
                                    }
                                }
                            }
                        }
                    }
                }
                ts.Commit();


            }
            catch (Exception e)
            {
                // An exception raised before Start leaves nothing to roll back, so the rollback is
                // guarded by HasStarted.
                if (ts.HasStarted())
                {
                    ts.RollBack();
                }
                MessageShow.Show(e);
                // Errors are shown to the user and reported as Cancelled, not Failed.
                return Result.Cancelled;

            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 获取到框选范围内有交点的轴
        /// </summary>
        /// <param name="box"></param>
        /// <returns></returns>
        private List<Element> GetSelectGrid(PickedBox box)
        {
            List<Element> result = new List<Element>();
            List<Grid> elements = Wrapper.Doc.GetGrids();
            // A grid qualifies if its curve crosses the box or its start point lies inside it.
            // Only the start point is tested for containment.
            List<Grid> temp = elements.FindAll(p => box.IsIntersectCurve(p.Curve) || box.Contains(p.Curve.StartPoint()));
            temp.RemoveAll(p => result.Exists(d => d.Id.IntegerValue.Equals(p.Id.IntegerValue)));
            result.AddRange(temp);
            return result;
        }

        /// <summary>
        /// 获取框选范围内的轴线端点
        /// </summary>
        /// <param name="box"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        private List<XYZ> GetPointByBox(PickedBox box, Curve curve)
        {
            XYZ startPoint = curve.StartPoint();
            XYZ endPoint = curve.EndPoint();
            List<XYZ> result = new List<XYZ>();
            // Returns zero, one or two ends. A grid that the box only crosses in its middle yields
            // an empty list, and that grid gets no toggle.
            bool containsStart = box.Contains(startPoint);
            bool containsEnd = box.Contains(endPoint);
            if (containsStart)
            {
                result.Add(startPoint);
            }
            if (containsEnd)
            {
                result.Add(endPoint);
            }
            return result;
        }

        /// <summary>
        /// 设置平面图编号显示
        /// </summary>
        /// <param name="point"></param>
        /// <param name="grid"></param>
        private void SetViewPlanGridTitle(XYZ point, Grid grid)
        {
            XYZ startPoint = grid.Curve.StartPoint();
            XYZ endPoint = grid.Curve.EndPoint();
            // Picks the nearer end. Example: start (0,0), end (10,0), click at (1,0) gives 1 < 9,
            // so isStart is true. On a tie the end is chosen.
            double startLength = startPoint.FindDistance2(point);
            double endLength = endPoint.FindDistance2(point);
            bool isStart = false;
            if (startLength < endLength)
            {
                isStart = true;
            }
            // For arc grids the choice is inverted before DisplayGrid.
            if (grid.Curve.IsArc())
            {
                isStart = !isStart;
            }
            DisplayGrid(grid, isStart);
        }

        /// <summary>
        /// 设置剖面图中编号显示
        /// </summary>
        /// <param name="grid"></param>
        private void SetSectionGridTitle(Grid grid)
        {
            // A value of 3 becomes 0 and any other value becomes 3. The change is written to the
            // type, so it affects every grid that uses it.
            int isShow = grid.GridType.GetParameterInteger(BuiltInParameter.ELEVATION_ELEMENT_CONICAL_SHADED_GEOM);
            isShow = isShow.Equals(3) ? 0 : 3;
            grid.GridType.SetParameter(BuiltInParameter.ELEVATION_ELEMENT_CONICAL_SHADED_GEOM, isShow);
        }

        /// <summary>
        /// 显示或者隐藏轴线的编号显示
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="IsStart"></param>
        private void DisplayGrid(Grid grid, bool IsStart)
        {
            int start, end;
            // The two type parameters hold one flag each as 0 or 1. The flag not being toggled is
            // used exactly as read.
            start = grid.GridType.GetParameterInteger(BuiltInParameter.ELEVATION_ELEMENT_TREAD_MATERIAL);
            end = grid.GridType.GetParameterInteger(BuiltInParameter.ELEVATION_ELEMENT_RISE_MATERIAL);
            // IsStart flips the value held in end, otherwise the value in start. Any value other
            // than 1 becomes 1.
            if (IsStart)
            {
                end = end == 1 ? 0 : 1;
            }
            else
            {
                start = start == 1 ? 0 : 1;
            }

            // Example: start=1, end=1, IsStart true gives end=0, so the (1,0) branch picks
            // GridTitleType.Start. If the untoggled flag is neither 0 nor 1, no branch matches and
            // the type stays unchanged.
            if (start == 1 && end == 1)
            {
                grid.GridType = grid.GridType.ChangeGridType(GridTitleType.None);
            }
            else if (start == 0 && end == 0)
            {
                grid.GridType = grid.GridType.ChangeGridType(GridTitleType.All);
            }
            else if (start == 1 && end == 0)
            {
                grid.GridType = grid.GridType.ChangeGridType(GridTitleType.Start);
            }
            else if (start == 0 && end == 1)
            {
                grid.GridType = grid.GridType.ChangeGridType(GridTitleType.End);
            }
        }
    }
}

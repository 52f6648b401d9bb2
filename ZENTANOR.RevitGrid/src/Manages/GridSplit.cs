/*
 * Splits Revit grids at points the user picks, all inside one transaction. SplitGrid loops over
 * picks until the pick returns null. A grid that belongs to a multi-segment grid is rebuilt as
 * separate grids. A plain grid has its curve cut by SplitGridCurve into two shortened pieces,
 * which become two new grids with derived grid types before the original is deleted. Any exception
 * rolls back every split made in the session.
 */
using System;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 轴网打断类
    /// </summary>
    public class GridSplit
    {
        /// <summary>
        /// Trim applied to each line piece at the cut, so a split line leaves a gap of twice this
        /// value; it plus 0.1 is also the minimum distance from either end a pick needs.
        /// </summary>
        private double m_ExtendLength = 4.5;

        /// <summary>
        /// 轴网打断
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public Result SplitGrid(ExternalDataWrapper wrapper)
        {
            using (var tran = new Transaction(wrapper.Doc, "GridSplit"))
            {
                tran.Start();
                try
                {
                    // Loops until the pick returns null; each split stays uncommitted until the
                    // loop exits.
                    while (true)
                    {
                        Reference curvePicked = wrapper.UIApp.PickPointReference("请点选轴网,从拾取点处断开。", SelectionFilters.Grid);

                        if (null == curvePicked)
                        {
                            break;
                        }
                        bool isMultiSegment = false;
                        Grid grid = wrapper.Doc.GetElement(curvePicked) as Grid;

                        ElementId multiGridId = MultiSegmentGrid.GetMultiSegementGridId(grid);
                        // An id of -1 means the grid is not part of a multi-segment grid.
                        if (-1 != multiGridId.IntegerValue)
                        {
                            MultiSegmentGridSplitBy(wrapper, multiGridId);
                            isMultiSegment = true;
                        }
                        if (!isMultiSegment)
                        {
                            GridSplitBy(wrapper, grid, curvePicked.GlobalPoint);
                        }
                    }
                    // Commits once, so all splits in a session are kept or lost together.
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    ex.Show();
                    tran.RollBack();
                }

                // Reports success even after a rollback, because the error was already shown.
                return Result.Succeeded;
            }
        }

        /// <summary>
        /// 根据拾取点与轴线炸点
        /// </summary>
        /// <param name="splitPt"></param>
        /// <param name="selfCurve"></param>
        /// <returns></returns>
        public Curve SplitGridCurve(XYZ splitPt, ref Curve selfCurve)
        {
            Curve newCurve = null;
              // The pick is projected onto the curve, so the cut lies on the grid even when the
              // click is slightly off it.
              XYZ xyz = selfCurve.Project(splitPt).XYZPoint;
              // For a 20-long grid picked at its middle, both distances are 10, above 4.6, so it
              // splits; picks nearer an end leave the curve unchanged and return null.
              if (xyz.DistanceTo(selfCurve.StartPoint()) > m_ExtendLength + 0.1
                  && xyz.DistanceTo(selfCurve.EndPoint()) > m_ExtendLength + 0.1)
              {
                  newCurve = selfCurve.NewStartPoint(xyz);
                  selfCurve = selfCurve.NewEndPoint(xyz);
                  // Only line pieces are trimmed; arc pieces meet at the cut point with no gap.
                  if (newCurve is Line)
                  {
                      newCurve = newCurve.ExtendStart(-m_ExtendLength);
                      selfCurve = selfCurve.ExtendEnd(-m_ExtendLength);
                  }
                  selfCurve = selfCurve.Reverse();
              }
            return newCurve;
        }

        /// <summary>
        /// 根据拾取点与轴线炸点
        /// </summary>
        /// <param name="wrapper"></param>
        /// <param name="grid"></param>
        /// <param name="pickPoint"></param>
        private void GridSplitBy(ExternalDataWrapper wrapper, Grid grid, XYZ pickPoint)
        {
            Curve curve = grid.Curve;
            // The ref argument receives the first piece, and the return value the second.
            Curve curveNew = SplitGridCurve(pickPoint, ref curve);
            if (null != curveNew)
            {
                Grid gridNew, gridNew2;
                if (curve is Line)
                {
                    gridNew = wrapper.DocCreater.NewGrid(curve.GetLine());
                    gridNew2 = wrapper.DocCreater.NewGrid(curveNew.GetLine());
                }
                else
                {
                    gridNew = wrapper.DocCreater.NewGrid(curve.GetArc());
                    gridNew2 = wrapper.DocCreater.NewGrid(curveNew.GetArc());
                }
                    gridNew.GridType = GetSplitGridType(grid.GridType);
                    gridNew.ExtendToAllLevels();

                    gridNew2.GridType = GetSplitGridType(grid.GridType, false);
                    gridNew2.ExtendToAllLevels();

                // The name is read before deletion and assigned after it, which frees it for the
                // new grid, since grid names must be unique.
                string name = grid.Name;
                grid.Delete();
                gridNew.Name = name;

                //更新显示轴线状态
                wrapper.Doc.Regenerate();
            }
        }

        /// <summary>
        /// Copies one bubble setting of the original type into END_1 of a derived type and clears
        /// END_2; isStart picks END_2 as the source, otherwise END_1. A type named A with a value
        /// of 1 gives A_1.
        /// </summary>
        private GridType GetSplitGridType(GridType gridType, bool isStart = true)
        {
            //轴线类型原有的参数
            BuiltInParameter paramater1 = isStart ? BuiltInParameter.GRID_BUBBLE_END_2 : BuiltInParameter.GRID_BUBBLE_END_1;


            //获取2个端点的值
            int endId = gridType.GetParameterInteger(paramater1);


            //生成一个区段标头类型
            GridType newGridType = Duplicate(gridType, gridType.Name + "_" + endId.ToString());


            //设置打断后的相关参数
            newGridType.SetParameter(BuiltInParameter.GRID_BUBBLE_END_1, endId);

            newGridType.SetParameter(BuiltInParameter.GRID_BUBBLE_END_2, 0);

            return newGridType;
        }

        private GridType Duplicate(GridType gridType, string name)
        {
            var collector = new FilteredElementCollector(gridType.Document).OfClass(typeof(GridType));
            GridType newGridType = null;
            try
            {
                // First throws when no type has the name, and the empty catch turns that into
                // null.
                newGridType = collector.WhereElementIsElementType().ToList().First(p=>p.Name==name) as GridType;
            }
            catch{}
            if (newGridType != null)
            {
                // An existing type with the name is reused, so repeated splits do not create
                // duplicate types; its bubble parameters are still overwritten by the caller.
                return newGridType;
            }
            return gridType.Duplicate(name) as GridType;
        }
        /// <summary>
        /// 批量段轴线打断
        /// </summary>
        /// <param name="wrapper"></param>
        /// <param name="multiGridID"></param>
        private void MultiSegmentGridSplitBy(ExternalDataWrapper wrapper, ElementId multiGridID)
        {
            MultiSegmentGrid multGrid = wrapper.Doc.GetElement(multiGridID) as MultiSegmentGrid;
            // Each segment becomes an independent grid with the same curve and type; the picked
            // point is not used here.
            foreach (var elId in multGrid.GetGridIds())
            {
                Grid gridNew=null;
                Grid grid1 = wrapper.Doc.GetElement(elId) as Grid;

                Curve curve1 = grid1.Curve;

                if(curve1 is Line)
                {
                     gridNew = wrapper.DocCreater.NewGrid(curve1 as Line);
                }
                else
                {
                     gridNew = wrapper.DocCreater.NewGrid(curve1 as Arc);
                }

                gridNew.GridType = grid1.GridType;
                gridNew.ExtendToAllLevels();
            }

            multGrid.Delete();
        }
    }
}

/*
 * Merges two grids into one. The user picks a first grid, then a second that GridCombineFilter2
 * limits to grids whose curve CurveRelation reports as on the first one's curve. The two curves
 * are joined, a new line or arc grid is created with the first grid's type, and both originals are
 * deleted, all inside one transaction.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitGrid.Manages
{
    public class GridCombine2
    {
        public Result CombineGrid(ExternalDataWrapper wrapper)
        {
            using (Transaction ts = new Transaction(wrapper.Doc, "GridCombine2"))
            {
                ts.Start();
                try
                {
                    Grid gridFirst = wrapper.UIApp.PickElement("请选择待合并轴线...", SelectionFilters.Grid, ObjectType.Element) as Grid;
                    if (gridFirst == null)
                    {
                        ts.RollBack();
                        return Result.Cancelled;
                    }
                    Grid gridSecond = wrapper.UIApp.PickElement("请选择待合并轴线...", new GridCombineFilter2(gridFirst), ObjectType.Element) as Grid;
                    if (gridSecond == null)
                    {
                        ts.RollBack();
                        return Result.Cancelled;
                    }
                    // DisjiontUnite is tried first. Unite is used only when it returns null.
                    Curve gridU = gridFirst.Curve.DisjiontUnite(gridSecond.Curve);
                    if (null == gridU)
                    {
                        gridU = gridFirst.Curve.Unite(gridSecond.Curve);
                    }
                    // A result that is not a Line is treated as an Arc.
                    Grid newGrid = gridU is Line ? wrapper.DocCreater.NewGrid(gridU as Line) : wrapper.DocCreater.NewGrid(gridU as Arc);
                    // The type is copied from gridFirst before it is deleted on the next line.
                    newGrid.ChangeGridType(gridFirst.GridType);
                    gridFirst.Delete();
                    gridSecond.Delete();
                    ts.Commit();
                }
                catch (Exception e)
                {
                    MessageShow.Show(e);
                    ts.RollBack();
                }
                // Succeeded is returned even after an exception has been shown and rolled back.
                return Result.Succeeded;
            }
        }
    }

    public class GridCombineFilter2 : ISelectionFilter
    {
        private Grid m_Grid;

        public GridCombineFilter2(Grid grid)
        {
            m_Grid = grid;
        }

        #region ISelectionFilter 成员

        public bool AllowElement(Element elem)
        {
            bool RV = elem is Grid;
            if (RV)
            {
                CurveRelation cr = new CurveRelation(m_Grid.Curve, (elem as Grid).Curve);
                RV = cr.IsOnCurve;
            }
            return RV;
        }

        /// <summary>
        /// Every reference is accepted. Filtering happens only in AllowElement.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }

        #endregion
    }
}

/*
 * Merges grids that the user picks one after another into a single multi-segment grid, all inside
 * one transaction that is rolled back on any exception. A GridCombineFilter gathers the picked
 * grids along with their curves, grid type and name. When more than one curve was collected, those
 * curves form the loop for a new MultiSegmentGrid on the active view's sketch plane. The picked
 * grids are then deleted, the new grid takes the gathered name, and after regeneration each of its
 * segments is extended to all levels.
 */
using System;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 轴网合并处理类
    /// </summary>
    public class GridCombine
    {
        /// <summary>
        /// 合并轴网,前提必须是单个轴网在一条直线上,或者都是弧形轴网
        /// </summary>
        public Autodesk.Revit.UI.Result CombineGrid(ExternalDataWrapper wrapper)
        {
            using (Transaction trans = new Transaction(wrapper.Doc, "GridCombine"))
            {
                trans.Start();
                try
                {
                    GridCombineFilter filter = new GridCombineFilter(wrapper);
                    // The loop body is empty because each picked reference is handed to
                    // AddSelectedGrid, and picking continues until it returns false.
                    while (filter.AddSelectedGrid(wrapper.UIApp.PickReference("请顺序选需合并的轴线!  按Esc键退出,完成选择!",filter,ObjectType.Element)))
                    { }
                    // With one curve or none there is nothing to merge, and the transaction
                    // commits with no change.
                    if (filter.Curves.Count > 1)
                    {
                        try
                        {
                            ElementId importId = MultiSegmentGrid.Create(wrapper.Doc, filter.GridType.Id, CurveLoop.Create(filter.Curves), wrapper.ActiveView.SketchPlane.Id);
                            MultiSegmentGrid msg = wrapper.Doc.GetElement(importId) as MultiSegmentGrid;
                            //删除每段轴网
                            foreach (Element item in filter.SelectedGrids)
                            {
                                // A segment whose parent multi-segment grid was deleted in an
                                // earlier pass of this loop is no longer valid, so it is skipped.
                                if (!item.IsValidObject)
                                {
                                    continue;
                                }
                                // For a grid that belongs to a multi-segment grid, the whole
                                // parent is deleted; otherwise, when the returned id is -1, only
                                // the grid itself is deleted.
                                ElementId gridid = MultiSegmentGrid.GetMultiSegementGridId(item as Grid);
                                if (gridid.IntegerValue != -1)
                                {
                                    wrapper.Doc.GetElement(gridid).Delete();
                                }
                                else
                                {
                                    wrapper.Doc.GetElement(item.Id).Delete();
                                }
                            }
                            // The name is set only after the originals are gone, because grid
                            // names must be unique in the document.
                            msg.Name = filter.GridName;
                            // Regenerating first means GetGridIds sees the new segments before
                            // they are extended.
                            wrapper.Doc.Regenerate();
                            foreach (ElementId id in msg.GetGridIds())
                            {
                                Grid g = wrapper.Doc.GetElement(id)as Grid;
                                g.ExtendToAllLevels();
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Show();
                            trans.RollBack();
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    ex.Show();
                    trans.RollBack();
                }
                return Autodesk.Revit.UI.Result.Succeeded;
            }
        }
    }
}

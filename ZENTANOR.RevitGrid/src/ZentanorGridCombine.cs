using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴网合并
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridCombine : ExternalCommand
    {
        /// <summary>
        /// Joins the grids picked in order, end to end, into one multi-segment grid; the job opens its own transaction.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return new GridCombine().CombineGrid(wrapper);
        }
    }
}

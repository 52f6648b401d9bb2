using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴网打断
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridSplit : ExternalCommand
    {
        /// <summary>
        /// Breaks each picked grid at the picked point; the job opens its own transaction.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return new GridSplit().SplitGrid(wrapper);
        }
    }
}

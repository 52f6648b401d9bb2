using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 弧线轴网
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorArcGrid : ExternalCommand
    {
        /// <summary>
        /// Shows the arc grid dialog until the grids are made or it is cancelled.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ArcGridManage manage = new ArcGridManage(wrapper);
            manage.CreateArcGrid();
            return Result.Succeeded;
        }
    }
}

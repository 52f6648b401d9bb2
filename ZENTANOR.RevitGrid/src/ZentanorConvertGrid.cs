using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 主附轴转换
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorConvertGrid : ExternalCommand
    {
        /// <summary>
        /// Switches the picked grid between main and sub numbering; the job opens its own transaction.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return new OrderGridManage(wrapper).ConvertGrid();
        }
    }
}

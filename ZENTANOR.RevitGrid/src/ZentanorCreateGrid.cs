using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 墙梁生成轴网
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateGrid : ExternalCommand
    {
        /// <summary>
        /// Opens the form that makes grids along the walls and beams picked.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            CreateGridForm form = new CreateGridForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

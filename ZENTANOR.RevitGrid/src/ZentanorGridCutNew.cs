using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 剪裁线剪裁轴线
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridCutNew : ExternalCommand
    {
        /// <summary>
        /// Opens the form that cuts grids back to a drawn line.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            GridCutNewForm form = new GridCutNewForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

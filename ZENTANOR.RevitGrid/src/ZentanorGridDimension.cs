using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴线标注设定
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridDimension : ExternalCommand
    {
        /// <summary>
        /// Opens the settings of the grids' names, heads, colours and dimensions.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            GridDimensionForm form = new GridDimensionForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

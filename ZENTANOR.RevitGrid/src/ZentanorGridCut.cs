using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 轴线剪裁
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGridCut : ExternalCommand
    {
        /// <summary>
        /// Opens the grid cut form; the cut runs from the form.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            GridCutForm form = new GridCutForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

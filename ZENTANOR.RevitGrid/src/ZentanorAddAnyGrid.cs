using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitGrid.Forms;

namespace ZENTANOR.RevitGrid
{
    /// <summary>
    /// 任意轴线
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorAddAnyGrid : ExternalCommand
    {
        /// <summary>
        /// Opens the form that makes a grid of each line or arc drawn.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            AddAnyGridForm form = new AddAnyGridForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

/*
 * Opens ProjectSummarySheetForm modally with arguments 0 and false after the base setup passes.
 * The variant that passes 0 and true switches to a plan view first; this one does not.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorTotalProjectSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ProjectSummarySheetForm projectSummarySheetForm = new ProjectSummarySheetForm(0, false);
            // Succeeded is returned once the dialog closes, whatever its result.
            projectSummarySheetForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

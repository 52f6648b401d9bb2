/*
 * Opens ProjectSummarySheetForm modally with arguments 1 and true, after the base setup passes and
 * a plan view has been made active. The command that opens the same form with 1 and false skips
 * the plan view step.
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
    public class ZentanorExteriorTotalWallProjectSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // If GoToPlanView reports false, the command returns Cancelled and no form is shown.
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            ProjectSummarySheetForm projectSummarySheetForm = new ProjectSummarySheetForm(1, true);
            projectSummarySheetForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

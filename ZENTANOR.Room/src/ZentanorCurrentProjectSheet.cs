/*
 * Requires a plan view after the base setup, then opens ProjectSummarySheetForm modally with
 * arguments 0 and true. Among the sibling commands, those that pass true call GoToPlanView first
 * and those that pass false skip that step.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorCurrentProjectSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // If GoToPlanView returns false, the command is cancelled before the form is built.
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            ProjectSummarySheetForm projectSummarySheetForm = new ProjectSummarySheetForm(0, true);
            projectSummarySheetForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

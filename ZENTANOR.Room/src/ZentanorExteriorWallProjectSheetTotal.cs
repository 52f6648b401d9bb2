/*
 * Opens ProjectSummarySheetForm modally with arguments 1 and false after the base setup passes.
 * Unlike the variant that passes true, it does not switch to a plan view first.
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
    public class ZentanorExteriorWallProjectSheetTotal : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            ProjectSummarySheetForm projectSummarySheetForm = new ProjectSummarySheetForm(1, false);
            // Succeeded is returned once the dialog closes, whatever its result.
            projectSummarySheetForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

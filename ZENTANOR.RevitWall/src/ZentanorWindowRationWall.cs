/*
 * Revit command that, unless the base command's setup cancels, gives the shared wrapper to
 * WindowRatioWallForm and shows it modally with winImpl as owner.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.RevitWall
{
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class ZentanorWindowRationWall : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
           ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            WindowRatioWallForm windowRatioWallForm = new WindowRatioWallForm(wrapper);
            windowRatioWallForm.ShowDialog(this.winImpl);

            // This line is reached only after the dialog closes; the form's outcome is not
            // checked, so Succeeded is returned either way.
            return Result.Succeeded;
        }
    }
}

/*
 * Opens ExteriorWallDecorationForm as a modal dialog once the base setup passes and GoToPlanView
 * succeeds. If either check fails, the command returns Cancelled and shows no form.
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
    public class ZentanorExteriorWallDecorationSettings : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            ExteriorWallDecorationForm exteriorWallSettingsForm = new ExteriorWallDecorationForm();
            // ShowDialog blocks the command until the form is closed. The command then reports
            // Succeeded without reading the dialog result.
            exteriorWallSettingsForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

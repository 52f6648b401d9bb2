/*
 * Opens ExteriorWallProjectSheetForm as a modal dialog after the base setup passes. It has no plan
 * view requirement and makes no checks on the model.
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
    public class ZentanorExteriorWallProjectSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            ExteriorWallProjectSheetForm exteriorWallProjectSheetForm = new ExteriorWallProjectSheetForm();
            // The dialog result is not read, and Succeeded is returned once the form closes.
            exteriorWallProjectSheetForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

/*
 * Opens AreaPlaneForm as a modal dialog after the base setup passes. Unlike most sibling commands,
 * it does not switch to a plan view first and does not check the model.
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
    public class ZentanorCreateAreaPlan : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            var areaPlaneForm = new AreaPlaneForm();
            // ShowDialog blocks until the form closes, and its dialog result is ignored. The
            // command reports Succeeded either way.
            areaPlaneForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

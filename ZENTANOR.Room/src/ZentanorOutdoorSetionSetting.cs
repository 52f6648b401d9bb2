using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorOutdoorSetionSetting : ExternalCommand
    {
        /// <summary>
        /// Opens the outdoor section form modeless, owned by the host window, with no plan view
        /// check.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            OutDoorSectionSetForm outdoorSetionForm = new OutDoorSectionSetForm();
            // Show returns at once, so Succeeded is reported while the form is still open.
            outdoorSetionForm.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

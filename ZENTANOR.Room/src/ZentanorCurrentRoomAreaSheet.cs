/*
 * Opens RoomAreaForm with argument 0 as a modal dialog, but only after the base setup passes and
 * GoToPlanView succeeds. The other room area command passes 1 and skips the plan view step.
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
    public class ZentanorCurrentRoomAreaSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            RoomAreaForm roomAreaForm = new RoomAreaForm(0);
            // Succeeded is returned however the dialog is closed.
            roomAreaForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

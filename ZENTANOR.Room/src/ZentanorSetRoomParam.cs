/*
 * Opens RoomParmSetForm as a modeless window owned by winImpl once the base setup passes and
 * GoToPlanView succeeds. If either check fails, the command returns Cancelled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSetRoomParam : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            RoomParmSetForm roomParmSetForm = new RoomParmSetForm();
            // Because Show does not block, Succeeded is returned while the form is still open.
            roomParmSetForm.Show(winImpl);
            return Result.Succeeded;
        }
    }
}

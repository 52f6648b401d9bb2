using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorRoomAreaSheet : ExternalCommand
    {
        /// <summary>
        /// Uses the same room area form as the current-view command, but with argument 1 and no
        /// plan view check.
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            RoomAreaForm roomAreaForm = new RoomAreaForm(1);
            // The form is modal and closes before Succeeded is returned.
            roomAreaForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}

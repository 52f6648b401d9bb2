/*
 * Runs the area-note command. Once the base setup passes and a plan view is active, it hands all
 * the work to RoomAndAreaNote with argument 1 and returns that result unchanged. The room-note
 * command uses the same helper with argument 0.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorAreaNote : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // If GoToPlanView returns false, the command is cancelled before any note work starts.
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }

            RoomAndAreaNote noteClass = new RoomAndAreaNote(wrapper);
            return noteClass.Execute(1);
        }
    }
}

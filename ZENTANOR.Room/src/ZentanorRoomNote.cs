/*
 * After the base setup passes and a plan view is active, hands the work to RoomAndAreaNote with
 * argument 0 and returns its result unchanged. The area note command uses the same helper with
 * argument 1.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.Room
{
    /// <summary>
    /// 房间标注 
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorRoomNote : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // If GoToPlanView reports false, the command returns Cancelled and RoomAndAreaNote is
            // never built.
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }

            RoomAndAreaNote noteClass = new RoomAndAreaNote(wrapper);
            return noteClass.Execute(0);
        }
    }
}

/*
 * Checks that AsistClass.GetEffectiveRooms finds at least one room, then delegates to
 * RoomDetailSheetClass and returns its result unchanged. If there are no rooms, it shows a message
 * and returns Failed.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorRoomDetailSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            List<Autodesk.Revit.DB.Architecture.Room> rooms = AsistClass.GetEffectiveRooms(wrapper);
            // An empty list ends the command as Failed, whereas the indoor decoration sheet
            // command returns Cancelled in the same case.
            if (rooms.Count==0)
            {
                MessageShow.Show("项目中未发现房间");
                return Result.Failed;
            }

            var roomSheet = new RoomDetailSheetClass(wrapper);
            return roomSheet.Execute();
        }
    }
 
}

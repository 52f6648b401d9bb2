/*
 * Creates rooms on the active view's level inside one transaction. It names each new room, sets
 * its upper limit level from the order of the list returned by GetLevels, and sets its base offset
 * to 0. It then switches every room tag that has a type to the first tag type whose name contains
 * the given text. Any exception rolls the whole transaction back and returns Failed with the
 * exception text as the message.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorCreateRooms : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            if (!wrapper.Doc.GoToPlanView()) { return Autodesk.Revit.UI.Result.Cancelled; }
            List<Level> AllFloorlevels = wrapper.Doc.GetLevels();
            Level level = wrapper.Doc.ActiveView.GenLevel;
            // If the active level is not found in the list, index stays 0, so the upper-level
            // logic treats the first level as the current one.
            var index = 0;
            for (int i = 0; i < AllFloorlevels.Count; i++)
            {
                if (AllFloorlevels[i].Id.IntegerValue == level.Id.IntegerValue)
                {
                    index = i;
                    break;
                }
            }
            Transaction tran = new Transaction(wrapper.Doc, "CreateRooms");
            tran.Start();
            try
            {
                var roomIDs = wrapper.DocCreater.NewRooms2(wrapper.Doc.ActiveView.GenLevel);
                foreach (var item in roomIDs)
                {
                    var r = wrapper.Doc.GetElement(item) as Autodesk.Revit.DB.Architecture.Room;
                    r.Name = "房间";
                    // This skips a level with that exact name. For levels [L1, that level, L2] and
                    // index 0, the test 0 < 1 holds and the upper limit becomes L2. On the
                    // second-to-last level the first test fails, so the next level is used even if
                    // it has that name. On the last level no upper limit is set.
                    if (index<AllFloorlevels.Count-2&&AllFloorlevels[index + 1].Name == "室外地坪")
                    {
                        r.SetParameter(BuiltInParameter.ROOM_UPPER_LEVEL, AllFloorlevels[index + 2].Id);
                    }
                    else if (index + 1 < AllFloorlevels.Count)
                    {
                        r.SetParameter(BuiltInParameter.ROOM_UPPER_LEVEL, AllFloorlevels[index + 1].Id);
                    }

                    r.SetParameter(BuiltInParameter.ROOM_LOWER_OFFSET, 0d);
                }

                var roomTags = wrapper.Doc.FilterElements(new RoomTagFilter());
                var roomTagTypes = wrapper.Doc.RoomTagTypesEx();
                // Find returns null when no tag type name contains the text, and the room tags are
                // then left as they are.
                var areaTagType = roomTagTypes.ToList<RoomTagType>().Find(p => p.Name.Contains("有面积"));
                foreach (RoomTag item in roomTags)
                {
                    if (item.RoomTagType != null && areaTagType != null)
                        item.RoomTagType = areaTagType;

                }

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.RollBack();
                message = ex.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}

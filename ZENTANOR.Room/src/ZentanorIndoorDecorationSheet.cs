/*
 * Before opening IndoorDecorationSheetForm modally, checks that the project has effective rooms
 * and that the first of them carries each of five decoration parameters, named in the array below.
 * A missing room or parameter shows a message and returns Cancelled, so the form opens only when
 * both checks pass.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorIndoorDecorationSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            var rooms=AsistClass.GetEffectiveRooms(wrapper);
            if (rooms.Count == 0)
            {
                MessageShow.Show("项目中不存在房间！");
                return Result.Cancelled;
            }
            // Only rooms[0] is checked; the other rooms are not inspected here.
            var room=rooms[0];
            string[] paras = { "墙面作法", "墙裙作法", "楼地面作法", "踢脚作法", "顶棚作法" };
            foreach (var item in paras)
            {
                // The loop stops at the first parameter name that has no match on the room, shows
                // a single message and cancels.
                if (ParameterExtend.GetParameters(room, item).Count == 0)
                {
                    MessageShow.Show("请先对房间进行室内装修参数设置！");
                    return Result.Cancelled;
                }
            }

            IndoorDecorationSheetForm indoorDecorationSheetForm = new IndoorDecorationSheetForm();
            indoorDecorationSheetForm.ShowDialog();
            return Result.Succeeded;
        }
       
    }
}

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Room.Forms;

namespace ZENTANOR.Room.HelperClass
{
    /// <summary>
    /// 房间参数设置：点选或框选房间，写入名称、面积区分、折减系数、有效面积（面积 × 折减系数）与占用
    /// </summary>
    public class RoomParamSetClass
    {
        ExternalDataWrapper wrapper;
        RoomParmSetForm form;

        public RoomParamSetClass(ExternalDataWrapper wrapper, RoomParmSetForm form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        public Result Execute()
        {
            List<BuiltInCategory> cats = new List<BuiltInCategory>() { BuiltInCategory.OST_Rooms };
            if (!AsistClass.CreateSharedParameters(AsistClass.roomSetParams, cats))
                return Result.Failed;

            List<Element> elements = new List<Element>();
            if (form.CreateStyle == CreateStyles.Single)
            {
                Element element = wrapper.UIApp.PickElement("请点选房间:", SelectionFilters.Room);
                if (element != null)
                    elements.Add(element);
            }
            else
            {
                elements = wrapper.UIApp.WindowSelectElement("请框选房间", SelectionFilters.Room);
            }
            if (elements == null || elements.Count == 0)
                return Result.Cancelled;

            string name = form.RoomName;
            string user = form.User;
            double quotiety = form.Quotiety.ToDouble();
            Transaction trans = new Transaction(wrapper.Doc, "SetRoomParam");
            trans.Start();
            try
            {
                foreach (Autodesk.Revit.DB.Architecture.Room room in elements.OfType<Autodesk.Revit.DB.Architecture.Room>())
                {
                    if (name.Length > 0)
                        room.Name = name;
                    if (user.Length > 0)
                        room.SetParameter(BuiltInParameter.ROOM_OCCUPANCY, user);
                    room.SetParameter("面积区分", form.AreaFlag);
                    room.SetParameter("折减系数", quotiety);
                    room.SetParameter("有效面积", room.Area * quotiety);
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}

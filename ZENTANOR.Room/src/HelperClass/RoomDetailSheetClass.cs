/*
 * Numbers every room in the document and fills its effective-area parameter, then creates a room
 * schedule view and makes it the active view. Execute runs RefreshData first, inside one
 * transaction, so the schedule shows the new numbers. The remaining members are marked obsolete:
 * one writes values from a DataTable onto matching rooms, the other binds missing shared
 * parameters to the room category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.Data;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room.HelperClass
{
    public class RoomDetailSheetClass
    {
        /// <summary>
        /// Supplies the document and UI document used by every member.
        /// </summary>
        ExternalDataWrapper wrapper;
        public RoomDetailSheetClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public List<Autodesk.Revit.DB.Architecture.Room> RoomList
        {
            get
            {
                // Queries the document again on every read, so each access returns a new list.
                return wrapper.Doc.GetElements(new Autodesk.Revit.DB.Architecture.RoomFilter()).ToList<Autodesk.Revit.DB.Architecture.Room>();
            }
        }

        public  Result Execute()
        {
            RefreshData();
            // Schedule field names; the reduction-factor and effective-area fields are the room
            // parameters that RefreshData reads and writes.
            string[] fileds = {"编号","名称","标高", "面积区分", "占用", "面积", "折减系数", "有效面积" };
            ViewSchedule view = wrapper.Doc.CreateViewSchedule("房间明细表", BuiltInCategory.OST_Rooms, fileds, null);
            // A null view means creation failed; RefreshData has already committed the renumbering
            // by then.
            if (view == null)
            {
                MessageShow.Show("创建明细表失败！");
                return Result.Failed;
            }
            wrapper.UIDoc.ActiveView = view;
            return Result.Succeeded;
        }

        private void RefreshData()
        {
            // The counter is not reset per level, so numbers are unique across the document: two
            // rooms on a level at elevation 0 get 1 and 2, and a room at elevation 3000 gets 3.
            int i=1;

            Transaction trans = new Transaction(wrapper.Doc, "RefreshData");
            trans.Start();

            // Levels with equal elevation share one group, and groups sort ascending. The query is
            // deferred, so level lookups only run inside the try below.
            var roomGroups = this.RoomList.GroupBy(r => wrapper.Doc.GetElementT<Level>(r.LevelIdEx()).Elevation, (key, Rooms) => new { levelHeight = key, Rooms = Rooms }).OrderBy(p => p.levelHeight);

            try
            {
                foreach (var v in roomGroups)
                {
                    var roomsEachLevel = v.Rooms;
                    foreach (var rm in roomsEachLevel)
                    {
                        rm.Number = i.ToString();
                        // Effective area is the reduction factor times the room area: a factor of
                        // 0.8 and an area of 50 give 40.
                        double validAreaValue = rm.GetParameterDouble("折减系数") * rm.Area;
                        rm.SetParameter("有效面积", validAreaValue);
                        i++;
                    }
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any failure rolls back the whole transaction, so no room keeps a partial number
                // or area.
                MessageShow.Show(ex);
                trans.RollBack();
            }
        }

        #region the old one form Team Work 2
        [Obsolete("已废弃")]
        public void ModifyRoomData(System.Data.DataTable table)
        {
            // 创建共享参数文件
            List<BuiltInCategory> listBuiltInCategory = new List<BuiltInCategory>();
            listBuiltInCategory.Add(BuiltInCategory.OST_Rooms);
            // Shared parameters must exist before they are written; if creating them fails, the
            // method returns without touching any room.
            if (!AsistClass.CreateSharedParameters(AsistClass.roomSetParams, listBuiltInCategory))
            {
                return;
            }

            List<Autodesk.Revit.DB.Architecture.Room> LsRoom = wrapper.Doc.GetElements(
                new Autodesk.Revit.DB.Architecture.RoomFilter()).ToList<Autodesk.Revit.DB.Architecture.Room>();

            Transaction trans = new Transaction(wrapper.Doc, "ModifyRoomData");
            trans.Start();
            try
            {
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    Autodesk.Revit.DB.Architecture.Room objRoom = LsRoom.Find(delegate(Autodesk.Revit.DB.Architecture.Room room)
                    {
                        // Matches the first column's text against the element id's integer text;
                        // unmatched rows are skipped.
                        return room.Id.IntegerValue.ToString() == dr[0].ToString();
                    });

                    if (objRoom != null)
                    {
                        double dFactor = Convert.ToDouble(dr["折减系数"]);
                        objRoom.SetParameter(BuiltInParameter.ROOM_NAME, dr["名称"].ToString());
                        objRoom.SetParameter("折减系数", dFactor); 
                        objRoom.SetParameter("有效面积", objRoom.Area * dFactor); 
                        // The actual-area parameter receives the same value as the effective-area
                        // parameter.
                        objRoom.SetParameter("实际面积", objRoom.Area * dFactor);
                        objRoom.SetParameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, dr["注释"].ToString());
                    }
                }
                trans.Commit();
            }
            catch
            {
                // The exception is discarded and nothing is shown to the user.
                trans.RollBack();
            }

        }

        [Obsolete("已过时")]
        private bool PrepareSharedParameters(ref string message)
        {
            #region  Prepare Shared Parameters
            string[] allsharedparameters = { "面积区分", "折减系数", "实际面积", "有效面积" };

            List<string> allmissingparameters = new List<string>();

            if (this.RoomList.Count > 0)
            {

                // Uses the first non-null room as a sample for checking which parameters are
                // present.
                Element element = this.RoomList.Find(p => p != null);

                // A non-empty message aborts; otherwise allmissingparameters holds the names to
                // bind below.
                message = AsistClass.GetMessage(element, allsharedparameters, ref allmissingparameters);
                if (!(string.IsNullOrEmpty(message)))
                {
                    return false;
                }
            }

            #region Transaction

            Transaction transaction = new Transaction(wrapper.Doc, "Create Schedule");

            transaction.Start();


            try
            {
                List<BuiltInCategory> listBuitInCategory = new List<BuiltInCategory>();

                listBuitInCategory.Add(BuiltInCategory.OST_Rooms);

                foreach (string parameterName in allmissingparameters)
                {
                    ParameterType paramType = ParameterType.Text;
                    

                    // Any name not listed keeps the Text type set above.
                    switch (parameterName)
                    {

                        case "面积区分":
                            paramType = ParameterType.Text;
                            break;
                        case "折减系数":
                            paramType = ParameterType.Number;
                            break;
                        case "实际面积":
                        case "有效面积":
                            paramType = ParameterType.Area;
                            break;
                    }

                    ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp,
                        parameterName, listBuitInCategory, paramType,
                        "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                }
                transaction.Commit();
            }
            catch
            {

                // A failure while binding any one parameter rolls back all bindings made in this
                // transaction.
                message = "创建共享参数失败";
                transaction.RollBack();
                return false;
            }
            #endregion

            #endregion
            return true;
        }
        #endregion
    }
}

/*
 * Turns a list of Revit rooms into DataTables, with one row per group and a closing total row.
 * Execute collects the document's rooms, may narrow them, and passes them to StaticRoomArea, which
 * groups them by room name and sums an effective area for each name. GroupRooms is a separate
 * path: it applies a reduction factor, then splits each name further by area rounded to three
 * decimals, and it is the only user of CreateTable. Areas are summed in the model's units and
 * converted to square meters only when written out as text.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB.Architecture;
namespace ZENTANOR.Room
{
    namespace HelperClass
    {
        //统计房间面积
        public class RoomAreaStaticClass
        {
            ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;
            public RoomAreaStaticClass(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper)
            {
                this.wrapper = wrapper;
            }
            public DataTable Execute(int i)
            {
                var roomList = wrapper.Doc.GetElements(new RoomFilter()).ToList<Autodesk.Revit.DB.Architecture.Room>();
                if (i == 0)
                {

                    // When i is 0, only rooms on the active view's level with a nonzero area are
                    // kept; any other i keeps every room, including those with zero area.
                    roomList.RemoveAll(p => !p.LevelIdEx().IsEqual(wrapper.Doc.ActiveView.GenLevel.Id) || p.Area == 0);
                }
                return StaticRoomArea(roomList);
            }


            /// <summary>
            /// 房间分组统计
            /// </summary>
            /// <param name="roomList"></param>
            /// <returns></returns>
            public DataTable GroupRooms(List<Autodesk.Revit.DB.Architecture.Room> roomList)
            {
                DataTable table = CreateTable();
                List<RoomData> dataList = new List<RoomData>();
                foreach (var room in roomList)
                {
                    // A factor that reads as 0 means no reduction, so an area of 20 stays 20,
                    // while a factor of 0.5 turns it into 10.
                    double reducefactor = room.GetParameterDouble("折减系数");
                    RoomData data;
                    data.name = room.GetParameterString(BuiltInParameter.ROOM_NAME);
                    data.Area = reducefactor == 0 ? room.Area : room.Area * reducefactor;
                    dataList.Add(data);
                }
                var groups = dataList.GroupBy(
                    key => key.name,
                    (name, room) => new { name, rooms = room }
                );
                double total = 0;
                int totalRoomCount=0;
                int rowCount = 0;
                foreach (var group in groups)
                {
                    // Rooms of one name are split by their area rounded to three decimals. For
                    // example, 10.0004 and 10.0002 share the key "10.000" and give one row with
                    // count 2 and a subtotal of 20.000 before conversion. Both the row values and
                    // the totals come from the rounded key, not the raw areas.
                    var quary = group.rooms.GroupBy(
                     key => key.Area.ToString("0.000"),
                     (a, b) => new { key = a, count = b.GetCount(), name = b.First().name }
                    );
                    foreach (var i in quary)
                    {
                        DataRow dr = table.NewRow();
                        dr[0] = ++rowCount;
                        dr[1] = i.name;
                        dr[2] = double.Parse(i.key).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                        dr[3] = i.count;
                        dr[4] = (double.Parse(i.key) * i.count).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                        table.Rows.Add(dr);
                        totalRoomCount += i.count;
                        total += double.Parse(i.key) * i.count;
                    }
                }
                DataRow total1 = table.NewRow();
                // Column 0 of CreateTable has no declared type, so the text label fits there; the
                // name, unit area and note cells stay empty.
                total1[0] = "合计";
                total1[3] = totalRoomCount;
                total1[4] = total.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                table.Rows.Add(total1);
                return table;
            }

            //统计房间面积
            public DataTable StaticRoomArea(List<Autodesk.Revit.DB.Architecture.Room> roomList)
            {
                DataTable table = new DataTable();
                string[] strList = new string[] { "编号", "名称", "房间面积", "房间个数", "备注" };
                strList.ToList().ForEach(s =>
                {
                    table.Columns.Add(new DataColumn(s));
                });
                // Column 0 is typed int, which is why the total row puts its label in column 1
                // instead.
                table.Columns[0].DataType = typeof(int);
                var res = from room in roomList
                          let value = room.GetParameterString(BuiltInParameter.ROOM_NAME)
                          group room by value into rooms
                          select new
                          {
                              name = rooms.Key,
                              rooms = rooms
                          };
                int rowCount = 0;
                double totalCount = 0;
                double totalArea = 0;
                foreach (var group in res)
                {
                    DataRow dr = table.NewRow();
                    dr[0] = ++rowCount;
                    dr[1] = group.name;
                    totalCount += group.rooms.GetCount();
                    double area = 0;
                    foreach (var room in group.rooms)
                    {
                        // The named parameter replaces the room's own area only when it reads
                        // nonzero.
                        var parm = room.GetParameterDouble("有效面积");
                        if (parm == 0) parm = room.Area;
                        area += parm;
                    }
                    dr[2] = area.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                    dr[3] = group.rooms.GetCount();
                    table.Rows.Add(dr);
                    totalArea += area;
                }
                // The total row has no number; it holds the area and room count summed across all
                // names.
                DataRow dr1 = table.NewRow();
                dr1[1] = "合计";
                dr1[2] = totalArea.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
                dr1[3] = totalCount;
                table.Rows.Add(dr1);
                return table;
            }

            private DataTable CreateTable()
            {
                DataTable table = new DataTable();
                DataColumn columnIndex = new DataColumn("序号");
                DataColumn name = new DataColumn("名称", typeof(string));
                DataColumn area = new DataColumn("房间面积", typeof(double));
                DataColumn count = new DataColumn("房间个数", typeof(int));
                DataColumn tolalArea = new DataColumn("面积小计", typeof(double));
                DataColumn comment = new DataColumn("注记", typeof(string));
                table.Columns.AddRange(new DataColumn[] { columnIndex, name, area, count, tolalArea, comment });
                return table;
            }
        }
    }
}

/*
 * Builds area schedules and per-level or per-unit area tables for a Revit project by sorting the
 * rooms that fall under each area into categories. ExecuteArcAreaSheet and ExecuteCellAreaSheet
 * each make sure the shared area parameters exist, filter areas by scheme name, match rooms to
 * each area and call SetAreaParam. SetAreaParam computes the balcony, awning, low-height, use,
 * auxiliary, shared, building, structural and apportioned figures into instance fields and writes
 * them back to the area inside a transaction. Each table row is then filled from those fields, so
 * a row reflects only the last SetAreaParam call made before it. CreateAreaSchedule separately
 * builds a schedule view over the matching area scheme and opens it.
 */
namespace ZENTANOR.Room.HelperClass
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;

    using ZENTANOR.RevitBaseDll.Extends;


    public class ArcAreaClass
    {
        /// <summary>
        /// 面积显示单位
        /// </summary>
        private const DisplayUnitType areaUnitType = DisplayUnitType.DUT_SQUARE_METERS;
        /// <summary>
        /// Supplies the document and UI document used for element queries, transactions and
        /// switching the active view.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// These fields hold the results of the most recent SetAreaParam call, in internal area
        /// units. The table methods read them right after that call, so the calls must not be
        /// interleaved.
        /// </summary>
        private double balconyArea;
        private double awningArea;
        private double useArea;
        private double asisArea;
        private double commonArea;
        private double otherArea;
        private double arcArea;
        private double struArea;
        private double apportArea;
        /// <summary>
        /// Ratio of shared effective room area to total unit-scheme area. ExecuteCellAreaSheet sets
        /// it, and SetAreaParam multiplies every building area by it. It stays 0 on a new instance
        /// until that method finds a nonzero total, and otherwise keeps its previous value.
        /// </summary>
        private double unitArea;
        /// <summary>
        /// 获取所有符合条件的区域
        /// </summary>
        private List<Area> AreaList
        {
            // Queried again on each read rather than cached.
            get { return AsistClass.GetEffectiveAreas(this.wrapper); }
        }

        /// <summary>
        /// 获得识别的房间对象
        /// </summary>
        private List<Room> RoomList
        {
            get { return AsistClass.GetEffectiveRooms(this.wrapper); }
        }
        public ArcAreaClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 创建面积明细表
        /// </summary>
        /// <param name="value">传入要创建的面积明细表类型[0：总建筑面积明细表; 1：套内面积明细表]</param>
        public void CreateAreaSchedule(int value)
        {
            // Value 0 selects the whole-building columns, which include shared area. Any other
            // value selects the unit columns, which drop shared area and add apportioned and unit
            // area.
            string[] paraStrings = value == 0 ? new string[] { "名称", "标高", "面积", "阳台面积", "雨篷面积", "层高小于2.2m", "使用面积", "辅助面积", "公用面积", "结构面积", "建筑面积" } : new string[] { "名称", "标高", "面积", "阳台面积", "雨篷面积", "层高小于2.2m", "使用面积", "辅助面积", "结构面积", "建筑面积", "分摊面积", "单元面积" };
            string schemeName = value == 0 ? "总建筑面积" : "套内面积";
            string scheduleName = value == 0 ? "总建筑面积明细表" : "套内面积明细表";
            var collection = this.wrapper.Doc.FilterElements<AreaScheme>(null);
            AreaScheme scheme = collection.Find(p => p.Name == schemeName);
            // Without an area scheme of exactly that name, no schedule is created and nothing is
            // reported.
            if (scheme == null) return;
            var schedule = this.wrapper.Doc.CreateViewSchedule(scheduleName, BuiltInCategory.OST_Areas, paraStrings, scheme.Id);
            if (schedule != null)
            {
                // Opens the new schedule only when creation returned one.
                this.wrapper.UIDoc.ActiveView = schedule;
            }
        }

        /// <summary>
        /// 总建筑面积统计,数据源从项目中读取
        /// </summary>
        public DataTable ExecuteArcAreaSheet()
        {
            DataTable table = new DataTable();
            //创建DataTable列
            string[] colNames = { "编号", "标高", "面积", "阳台面积", "雨篷面积", "层高小于2.2m面积", "使用面积", "辅助面积", "公用面积", "结构面积", "建筑面积", "注释" };
            foreach (string colName in colNames)
            {
                int i = 0;
                DataColumn dataColumn = new DataColumn(colName);
                if (i != 0 && i != 1 && i != 11)
                {
                    dataColumn.DataType = typeof(double);
                }//默认string类型会左对齐，要右对齐
                table.Columns.Add(dataColumn);
                i++;
            }
            List<BuiltInCategory> builtInCategories = new List<BuiltInCategory>() { BuiltInCategory.OST_Areas };
            // If the shared area parameters cannot be created, the method returns a table with no
            // columns, which callers must handle alongside the normal result.
            if (!AsistClass.CreateSharedParameters(AsistClass.areaParas,
                                                            builtInCategories)) return new DataTable();
            List<Area> areas = AreaList;
            // Keeps only the areas of the whole-building scheme.
            areas.RemoveAll(p => p.AreaScheme.Name != "总建筑面积");
            List<Room> rooms = RoomList;//获取有效房间
            // Groups areas by the name of their level, so two levels with the same name fall into
            // one row.
            var result = areas.GroupBy(key => this.wrapper.Doc.GetElementT<Level>(key.LevelIdEx()).Name, (key, areasTemp) => new { levelName = key, areas = areasTemp });
            int orderNo = 0;
            double sumArea;
            List<Area> tempList;
            List<Room> exB;
            foreach (var element in result)
            {

                // Rooms on the same-named level, used for the level-wide totals after the per-area
                // loop.
                var findExB = rooms.FindAll(p => this.wrapper.Doc.GetElementT<Level>(p.LevelIdEx()).Name == element.levelName);
                sumArea = 0;

                foreach (var item in element.areas)
                {
                    // The row's area column is the plain sum of this level's area values, not the
                    // derived building area.
                    sumArea += item.Area;

                    // With several areas on one level, each area gets only the rooms whose name
                    // equals its name parameter. A lone area takes every room on its level.
                    if (element.areas.GetCount() > 1)
                    {
                        var roomsOfArea = rooms.FindAll(p => p.GetParameterString(BuiltInParameter.SPACE_NAME) == item.GetParameterString(BuiltInParameter.ROOM_NAME) && p.LevelIdEx().IntegerValue == item.LevelIdEx().IntegerValue);
                        SetAreaParam(item, roomsOfArea);
                    }
                    else
                    {
                        var roomsOfLevel = rooms.FindAll(p => p.LevelIdEx().IntegerValue == item.LevelIdEx().IntegerValue);
                        SetAreaParam(item, roomsOfLevel, 0, false);
                    }
                }
                // Recomputes every figure from all rooms on the level, using the level sum as the
                // base, and overwrites the per-area values so the row below shows level totals.
                // For example, a level sum of 100, balcony 6, awning 2, low rooms totalling 8
                // (counted as 4) and extra 2 give a building area of 90.
                SetAreaParam(null, findExB, sumArea, false);
                DataRow levelRow = table.NewRow();
                levelRow[0] = ++orderNo;
                levelRow[1] = element.levelName;
                levelRow[2] = sumArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[3] = balconyArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[4] = awningArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[5] = otherArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[6] = useArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[7] = asisArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[8] = commonArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[9] = struArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                levelRow[10] = arcArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                table.Rows.Add(levelRow);
            }
            if (table.Rows.Count > 0)
            {
                DataRow totalRow = table.NewRow();
                totalRow[1] = "合计";
                // Sums each column over the level rows only, because the total row is added
                // afterwards. The number column of the total row stays empty.
                totalRow[2] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[2]));
                totalRow[3] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[3]));
                totalRow[4] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[4]));
                totalRow[5] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[5]));
                totalRow[6] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[6]));
                totalRow[7] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[7]));
                totalRow[8] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[8]));
                totalRow[9] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[9]));
                totalRow[10] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[10]));
                table.Rows.Add(totalRow);
            }
            return table;
        }

        /// <summary>
        /// 套内面积统计,数据源从项目中读取
        /// </summary>
        public DataTable ExecuteCellAreaSheet()
        {
            DataTable table = new DataTable();
            //创建DataTable列
            string[] colNames = { "编号", "名称", "标高", "面积", "阳台面积", "雨篷面积", "层高小于2.2m面积", "使用面积", "辅助面积", "结构面积", "建筑面积", "分摊面积", "单元面积" };
            foreach (string colName in colNames)
            {
                int i = 0;
                DataColumn dataColumn = new DataColumn(colName);
                if (i != 0 && i != 1)
                {
                    dataColumn.DataType = typeof(double);
                }
                table.Columns.Add(dataColumn);
                i++;
            }
            List<BuiltInCategory> builtInCategories = new List<BuiltInCategory>() { BuiltInCategory.OST_Areas };
            if (!AsistClass.CreateSharedParameters(AsistClass.areaParas,
                                                            builtInCategories)) return new DataTable();
            List<Area> areas = AreaList;
            // Keeps only unit-scheme areas; one row is produced for each remaining area.
            areas.RemoveAll(p => p.AreaScheme.Name != "套内面积");
            List<Room> rooms = RoomList;//获取有效房间
            List<double> cellAreaList = new List<double>();
            areas.ForEach(p => cellAreaList.Add(p.Area));
            var totalCellArea = cellAreaList.Sum();
            // Shared effective area is taken from every valid room whose area-type parameter marks
            // it as shared, on any level.
            var quarterAreas = rooms.FindAll(p => p.GetParameterString("面积区分") == "公用").Sum(r => r.GetParameterDouble("有效面积"));
            // Example: 50 of shared area over 500 of total unit area gives 0.1. With a zero total,
            // the ratio is left unchanged.
            if (totalCellArea != 0) unitArea = quarterAreas / totalCellArea;
 
            foreach (var item in areas)
            {
                // A room matches an area when both the name and the level name are equal. Rooms
                // without a level are skipped.
                var tempList = rooms.FindAll(room => room.GetParameterString(BuiltInParameter.SPACE_NAME) == item.GetParameterString(BuiltInParameter.ROOM_NAME) && room.Level != null && room.Level.Name == item.Level.Name);
                // Passing true keeps shared area inside the structural figure for these rows.
                SetAreaParam(item, tempList, 0, true);

                DataRow areaRow = table.NewRow();
                areaRow[0] = item.GetParameterString(BuiltInParameter.ROOM_NUMBER);
                areaRow[1] = item.GetParameterString(BuiltInParameter.ROOM_NAME);
                areaRow[2] = item.Level.Name;
                areaRow[3] = item.Area.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[4] = balconyArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[5] = awningArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[6] = otherArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[7] = useArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[8] = asisArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[9] = struArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[10] = arcArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                areaRow[11] = apportArea.ConvertFromAPI(areaUnitType).ToString("0.000");
                // Unit area is building area plus apportioned area, for example 90 + 9 = 99 with a
                // ratio of 0.1.
                areaRow[12] = (apportArea + arcArea).ConvertFromAPI(areaUnitType).ToString("0.000");
                table.Rows.Add(areaRow);

            }

            if (table.Rows.Count > 0)
            {
                DataRow totalRow = table.NewRow();
                totalRow[1] = "合计";
                // Totals start at the area column. The number, name and level columns of the total
                // row get only the label.
                totalRow[3] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[3]));
                totalRow[4] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[4]));
                totalRow[5] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[5]));
                totalRow[6] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[6]));
                totalRow[7] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[7]));
                totalRow[8] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[8]));
                totalRow[9] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[9]));
                totalRow[10] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[10]));
                totalRow[11] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[11]));
                totalRow[12] = ((object[])table.Rows.GetArrary()).Sum(p => Convert.ToDouble(((DataRow)p)[12]));
                table.Rows.Add(totalRow);
            }
            return table;
        }

        #region 封装方法
        /// <summary>
        /// 定位点位于自身边界内的阳台、雨篷面积
        /// </summary>
        /// <param name="roomList">房间列表</param>
        /// <returns>阳台、雨篷面积</returns>
        private double GetExtraArea(List<Room> roomList)
        {
            // Collects the balcony or awning rooms whose location point lies inside their own
            // boundary. SetAreaParam adds their summed Area back into the building area.
            List<Room> outRoomList = new List<Room>();
            foreach (var room in roomList.FindAll(r => r.Name.Contains("阳台") || r.Name.Contains("雨篷")))
            {
                // Every such room is expected to have a point location. All boundary loops are
                // flattened into one curve list for the point-in-polygon test.
                LocationPoint location = room.Location as LocationPoint;
                XYZ point = location.Point;
                List<Curve> curveList = new List<Curve>();
                room.GetBoundarySegments(new SpatialElementBoundaryOptions()).ToList().ForEach(p => p.ToList().ForEach(q => curveList.Add(q.Curve)));
                if (XYZExtend.PointInPolygon2(point, curveList))
                {
                    outRoomList.Add(room);
                }
            }
            return outRoomList.Sum(r => r.Area);
        }

        private void SetAreaParam(Area area, List<Room> tempList, double sumArea = 0, bool isUnitScheme = false)
        {
            // A nonzero sumArea replaces the area's own value as the base for the building area.
            var areaValue = sumArea == 0 ? area.Area : sumArea;
            // Balcony and awning figures sum the effective-area parameter of rooms whose name
            // contains those words. The extraArea below uses the rooms' Area property instead.
            balconyArea = tempList.FindAll(r => r.Name.Contains("阳台")).Sum(r => r.GetParameterDouble("有效面积"));
            awningArea = tempList.FindAll(r => r.Name.Contains("雨篷")).Sum(r => r.GetParameterDouble("有效面积"));
            // Rooms whose height, after ConvertFromAPI, is under 2200 count at half their area.
            // For example, rooms of 6 and 2 give 4.
            var rList = tempList.FindAll(p => p.GetParameterDouble(BuiltInParameter.ROOM_HEIGHT).ConvertFromAPI() < 2200);
            var extraArea = GetExtraArea(tempList);
            otherArea = rList.Sum(p => p.Area) * 0.5; //其他面积
            // Removes balcony, awning and low rooms from the passed list itself, so the use,
            // auxiliary and shared sums exclude them. The caller's list is changed as a result.
            tempList.RemoveAll(p => (p.Name.Contains("阳台") || p.Name.Contains("雨篷")) || rList.Exists(q => q.Id.IntegerValue == p.Id.IntegerValue));
            useArea = tempList.FindAll(p => p.GetParameterString("面积区分") == "使用").Sum(r => r.GetParameterDouble("有效面积"));
            asisArea = tempList.FindAll(p => p.GetParameterString("面积区分") == "辅助").Sum(r => r.GetParameterDouble("有效面积"));
            commonArea = tempList.FindAll(p => p.GetParameterString("面积区分") == "公用").Sum(r => r.GetParameterDouble("有效面积"));
            // Example: a base of 100, balcony 6, awning 2, low-height 4 and extra 2 give 90.
            arcArea = areaValue - balconyArea - awningArea - otherArea + extraArea;
            // The unit scheme (isUnitScheme true) leaves shared area inside the structural figure. With 90
            // building, 60 use, 10 auxiliary and 8 shared, it gives 20, against 12 otherwise.
            struArea = isUnitScheme ? arcArea - useArea - asisArea : arcArea - useArea - asisArea - commonArea;
            // With unitArea 0.1, a building area of 90 gives 9.
            apportArea = arcArea * unitArea;//分摊面积
            //修改明细表参数
            Transaction trans = new Transaction(this.wrapper.Doc, "SetParameters");
            trans.Start();
            try
            {
                area.SetParameter("阳台面积", balconyArea);
                area.SetParameter("雨篷面积", awningArea);
                area.SetParameter("层高小于2.2m", otherArea);
                area.SetParameter("使用面积", useArea);
                area.SetParameter("辅助面积", asisArea);
                area.SetParameter("公用面积", commonArea);
                area.SetParameter("建筑面积", arcArea);
                area.SetParameter("结构面积", struArea);
                area.SetParameter("分摊面积", apportArea);
                // Written as building area plus apportioned area, matching the unit-area column of
                // the unit table.
                area.SetParameter("单元面积", arcArea + apportArea);
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }
        #endregion
    }
}

/*
 * Takes rooms the user picks, keeps those within a level range whose names are listed on the form,
 * and writes finish names and computed quantities into room parameters in one transaction. These
 * quantities are heights, skirting length, and gross and net wall and skirt areas with door and
 * window openings deducted. Execute drives the flow: selection, filtering, shared parameter
 * creation, then SetRoomData, which runs SetDecorationParams before SetDecorationStyle. The public
 * sheet methods build room schedules from those parameters. The summary method groups rooms by
 * finish name and totals an area or length parameter per group. Parameter names written here are
 * read back by name in GetData and the schedules, so they must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using System.Data;

#pragma warning disable CS0168
namespace ZENTANOR.Room.HelperClass
{
    public class IndoorDecorationClass
    {
        /// <summary>
        /// Supplies the application, document, UI document and active view used by every method.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Expression-bodied, so AsistClass.GetEffectiveRooms runs again on every read.
        /// </summary>
        private List<Autodesk.Revit.DB.Architecture.Room> RoomList => AsistClass.GetEffectiveRooms(wrapper);
        public IndoorDecorationClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Result Execute(IndoorDecorationForm form)
        {
            List<Element> elements = new List<Element>();
            // Any SelectStyle other than Single or Window leaves the list empty, which cancels
            // below.
            switch (form.SelectStyle)
            {
                case SelectStyle.Single:
                    Element element = wrapper.UIApp.PickElement("请点选房间:", SelectionFilters.Room);
                    if (element != null)
                        elements.Add(element);
                    break;
                case SelectStyle.Window:
                    // The result may be null, which is handled by the check that follows.
                    elements = wrapper.UIApp.WindowSelectElement("请框选房间", SelectionFilters.Room);
                    break;
            }
            if (elements == null || elements.Count == 0)
                return Autodesk.Revit.UI.Result.Cancelled;

            //筛选出符合条件的房间
            List<Autodesk.Revit.DB.Architecture.Room> roomList = elements.ToList<Autodesk.Revit.DB.Architecture.Room>();
            // A room is kept only when its level elevation lies between form.Level and
            // form.UpLevel (using IsLess/IsThan) and its ROOM_NAME is contained in form.RoomName.
            // For example, with levels at 0 and 6000 in the same units, a room at 3000 stays and
            // one at 9000 is dropped.
            roomList.RemoveAll(p => p.Level.Elevation.IsLess(form.Level.Elevation) || p.Level.Elevation.IsThan(form.UpLevel.Elevation) || !form.RoomName.Contains(p.GetParameterString(BuiltInParameter.ROOM_NAME)));
            if (roomList.Count == 0)
                return Result.Cancelled;

            //创建室内装修共用参数
            List<BuiltInCategory> builtInCategoryList = new List<BuiltInCategory>();
            builtInCategoryList.Add(BuiltInCategory.OST_Rooms);
            // The decoration parameters must exist on the Rooms category before any SetParameter
            // call writes them; if creation fails nothing is written.
            if (!AsistClass.CreateSharedParameters(AsistClass.indoorDecorationParas, builtInCategoryList))
                return Result.Cancelled;

            //更新房间的数据
            SetRoomData(roomList, form);
            // SetRoomData catches its own exceptions, so Succeeded is returned even when its
            // transaction was rolled back.
            return Result.Succeeded;
        }
        private void SetRoomData(List<Autodesk.Revit.DB.Architecture.Room> roomList, IndoorDecorationForm form)
        {
            // One transaction covers both steps, so every selected room is updated together or
            // none is.
            Transaction transaction = new Transaction(wrapper.Doc, "StorageData");
            transaction.Start();
            try
            {
                SetDecorationParams(roomList, form);
                SetDecorationStyle(roomList, form);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Discards values already written to earlier rooms before the exception is shown.
                transaction.RollBack();
                ex.Show();
            }
        }

        /// <summary>
        /// 设置室内装修表
        /// </summary>
        /// <param name="roomList">房间图元列表</param>
        /// <param name="form"></param>
        private void SetDecorationStyle(List<Autodesk.Revit.DB.Architecture.Room> roomList, IndoorDecorationForm form)
        {
            roomList.ForEach(room =>
            {
                string floorString = form.Floor;
                // Only rooms on a level at elevation exactly 0 get the ground variant. Replace
                // swaps every "楼" in the string, so "楼A" becomes "地A".
                if (room.Level.Elevation == 0 && !string.IsNullOrEmpty(form.Floor) && form.Floor.StartsWith("楼"))
                {
                    floorString = floorString.Replace("楼", "地"); //第一层房间的楼地面作法需要为地JX和地JB
                }

                room.SetParameter("墙面作法", form.WallFace);//墙面作法
                room.SetParameter("墙裙作法", form.WallSkirt);//墙裙作法
                room.SetParameter("楼地面作法", floorString);//楼地面作法
                room.SetParameter("踢脚作法", form.TJ);//踢脚作法
                room.SetParameter("顶棚作法", form.DP);//顶棚作法
            });
        }
        /// <summary>
        /// 设置室内装修参数
        /// </summary>
        /// <param name="roomList">房间列表</param>
        /// <param name="form"></param>
        private void SetDecorationParams(List<Autodesk.Revit.DB.Architecture.Room> roomList, IndoorDecorationForm form)
        {
            // All doors and windows are collected once, then filtered per room inside the loop.
            List<FamilyInstance> doors = wrapper.Doc.FilterElements(BuiltInCategory.OST_Doors, false).ToList<FamilyInstance>();
            List<FamilyInstance> windows = wrapper.Doc.FilterElements(BuiltInCategory.OST_Windows, false).ToList<FamilyInstance>();
            // Kept in internal units because the opening-deduction helpers compare it with
            // internal-unit heights.
            double skirtHeight = form.WallSkirtHeight.ConvertToAPI();//墙裙高度
            double floorWidth = form.FloorWidth.ConvertToAPI();//楼板厚度
            foreach (Autodesk.Revit.DB.Architecture.Room room in roomList)
            {
                room.SetParameter("墙裙高度", form.WallSkirtHeight.ConvertToAPI());//墙裙高度
                room.SetParameter("楼板厚度", form.FloorWidth.ConvertToAPI());//楼板厚度
                room.SetParameter("顶棚高度", form.CeilingBaseHeight.ConvertToAPI());//顶棚高度
                // Converted back to the form's units so it can be combined with the form values on
                // the next line.
                double roomHeight = room.GetParameterDouble(BuiltInParameter.ROOM_HEIGHT).ConvertFromAPI();
                // For example, a room height of 3000 with skirt 1200, floor 100 and ceiling 200
                // gives a wall height of 1500, which is converted to internal units before
                // storing.
                double wallHeight = roomHeight - form.WallSkirtHeight - form.FloorWidth - form.CeilingBaseHeight;
                room.SetParameter("墙装高度", wallHeight.ConvertToAPI());

                //获取门与窗
                Predicate<FamilyInstance> inRoom = p => (p.Room != null && p.Room.Id.IntegerValue == room.Id.IntegerValue) || (p.FromRoom != null && p.FromRoom.Id.IntegerValue == room.Id.IntegerValue) || (p.ToRoom != null && p.ToRoom.Id.IntegerValue == room.Id.IntegerValue);
                // The predicate matches an instance whose Room, FromRoom or ToRoom id equals this
                // room's, so a door between two rooms is counted in both.
                List<FamilyInstance> roomDoors = doors.FindAll(inRoom);
                List<FamilyInstance> roomWindows = windows.FindAll(inRoom);

                // Accumulators are declared inside the room loop, so each room starts from zero.
                double doorWidth = 0;
                double doorHeight = 0;
                double totalHeight = 0;
                double wallDoorArea = 0;
                double wallWindowArea = 0;
                double skirtDoorArea = 0;
                double skirtWindowArea = 0;
                double skirtDeductArea = 0;
                foreach (FamilyInstance door in roomDoors)
                {
                    // Widths are summed across all matching doors and come from the type, not the
                    // instance.
                    doorWidth += door.Symbol.GetParameterDouble(BuiltInParameter.DOOR_WIDTH);
                    doorHeight = door.Symbol.GetParameterDouble(BuiltInParameter.DOOR_HEIGHT);
                    totalHeight = door.Symbol.GetParameterDouble(BuiltInParameter.DOOR_WIDTH);
                    // Each opening contributes a part above the skirt to the wall deduction and a
                    // part within the skirt to the skirt deduction.
                    wallDoorArea += GetDeductWallDoorArea(skirtHeight, door);
                    skirtDoorArea += GetDeductSkirtDoorArea(skirtHeight, door);
                }
                foreach (FamilyInstance window in roomWindows)
                {
                    double windowWidth = window.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_WIDTH);
                    double windowHeight = window.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_HEIGHT);
                    wallWindowArea += GetDeductWallWindowArea(skirtHeight, window);
                    skirtWindowArea += GetDeductSkirtWindowArea(skirtHeight, window);
                }

                room.SetParameter("门宽度", doorWidth);
                // Skirting runs around the perimeter except across doors. For example, a perimeter
                // of 20 with two 0.9 doors gives 18.2.
                double skirtLenth = room.Perimeter - doorWidth;
                room.SetParameter("踢脚线长度", skirtLenth);
                // Perimeter and both heights are in internal units, so these areas are too.
                double wallGrossArea = room.Perimeter * wallHeight.ConvertToAPI();
                skirtDeductArea = room.Perimeter * skirtHeight;
                // Net areas are gross areas minus the summed opening deductions.
                double wallInstallArea = wallGrossArea - wallDoorArea - wallWindowArea;
                double skirtInstallArea = skirtDeductArea - skirtDoorArea - skirtWindowArea;
                // Floor, ground and ceiling areas are all taken directly from the room area.
                double floorArea = room.Area;
                double skirtArea = room.Area;
                double roomArea = room.Area;

                // GetData later sums "墙装面积", "裙装面积", "顶棚面积", "地面面积", "楼面面积" and "踢脚线长度" by these
                // exact names.
                room.SetParameter("墙毛面积", wallGrossArea);
                room.SetParameter("墙装面积", wallInstallArea);
                room.SetParameter("裙毛面积", skirtDeductArea);
                room.SetParameter("裙装面积", skirtInstallArea);
                room.SetParameter("墙扣窗洞", wallWindowArea);
                room.SetParameter("墙扣门洞", wallDoorArea);
                room.SetParameter("裙扣门洞", skirtDoorArea);
                room.SetParameter("裙扣窗洞", skirtWindowArea);
                room.SetParameter("楼面面积", floorArea);
                room.SetParameter("地面面积", skirtArea);
                room.SetParameter("顶棚面积", roomArea);
            }
        }
        /// <summary>
        /// Returns the part of a window that falls inside the skirt band. Both the sill offset and
        /// the skirt top are made absolute by adding the reference level elevation. For example,
        /// with sill 0.9, height 1.5 and skirt 1.2, the sill is below 1.2 and the head at 2.4 is
        /// above it, so the result is width × 0.3. A sill at or above the skirt top gives 0.
        /// </summary>
        private double GetDeductSkirtWindowArea(double wallSkirtHeight, FamilyInstance instance)
        {
            double winodwWidth = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_WIDTH);
            double winHeight = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_HEIGHT);
            double floorHeight = instance.GetParameterDouble(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
            // If the reference level parameter is not a Level, the cast yields null and the
            // exception propagates to SetRoomData's rollback.
            double levelHeight = (instance.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Autodesk.Revit.DB.Level).Elevation;

            floorHeight += levelHeight;
            wallSkirtHeight += levelHeight;
            double height = floorHeight + winHeight;
            if (floorHeight < wallSkirtHeight)
            {
                if (wallSkirtHeight > height)
                {
                    return winHeight * winodwWidth;
                }
                else
                {
                    return winodwWidth * (wallSkirtHeight - floorHeight);
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// The sill offset does not affect the result. It returns width × the lesser of door height
        /// and skirt height, so a 2.1 door under a 1.2 skirt gives width × 1.2.
        /// </summary>
        private double GetDeductSkirtDoorArea(double wallSkirtHeight, FamilyInstance instance)
        {
            double doorWidth = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_WIDTH);
            double doorHeight = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_HEIGHT);
            double floorHeight = instance.GetParameterDouble(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
            double height = instance.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED);
            double levelHeight = (instance.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Autodesk.Revit.DB.Level).Elevation;
            if (doorHeight <= wallSkirtHeight)
            {
                return doorHeight * doorWidth;
            }
            else
            {
                return doorWidth * (wallSkirtHeight);
            }
        }
        /// <summary>
        /// Returns the part of a window above the skirt top, using the same absolute heights as the
        /// skirt variant. The same 0.9 sill, 1.5 high window under a 1.2 skirt gives width × 1.2,
        /// so the two results add up to the whole window. A window starting at or above the skirt
        /// top is deducted in full.
        /// </summary>
        private double GetDeductWallWindowArea(double wallSkirtHeight, FamilyInstance instance)
        {
            double windowWidth = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_WIDTH);
            double windowHeight = instance.Symbol.GetParameterDouble(BuiltInParameter.WINDOW_HEIGHT);
            double floorHeight = instance.GetParameterDouble(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
            double levelHeight = (instance.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Autodesk.Revit.DB.Level).Elevation;
            floorHeight += levelHeight;
            wallSkirtHeight += levelHeight;
            double height = floorHeight + windowHeight;
            if (floorHeight < wallSkirtHeight)
            {
                if (wallSkirtHeight > height)
                {
                    return 0;
                }
                else
                {
                    return windowWidth * (height - wallSkirtHeight);
                }
            }
            else
            {
                return windowWidth * windowHeight;
            }
        }

        /// <summary>
        /// A door taller than the skirt gives width × (height − skirt); for example, 2.1 and 1.2
        /// give width × 0.9. Otherwise it returns the full door area.
        /// </summary>
        private double GetDeductWallDoorArea(double wallSkirtHeight, FamilyInstance instance)
        {
            double doorWidth = instance.Symbol.GetParameterDouble(BuiltInParameter.DOOR_WIDTH);
            double doorHeight = instance.Symbol.GetParameterDouble(BuiltInParameter.DOOR_HEIGHT);
            double floorHeight = instance.GetParameterDouble(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
            double height = instance.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED);
            double levelHeight = (instance.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Autodesk.Revit.DB.Level).Elevation;
            if (doorHeight <= wallSkirtHeight)
            {
                return doorHeight * doorWidth;
            }
            else
            {
                return doorWidth * (doorHeight - wallSkirtHeight);
            }
        }
        /// <summary>
        /// 创建工程量明细表
        /// </summary>
        public void CreateDecorationPojectSheet()
        {
            // The columns include the quantities written by SetDecorationParams, so that method
            // must have run for values to appear.
            string[] parameterNames = new string[] { "编号", "名称", "标高", "上限", "周长", "房间标示高度", "门宽度", "墙裙高度", "楼板厚度", "顶棚高度", "墙装高度", "踢脚线长度", "墙毛面积", "墙扣门洞", "墙扣窗洞", "裙扣门洞", "裙扣窗洞", "墙装面积", "裙毛面积", "裙装面积" };
            ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule("室内装修工程量表", BuiltInCategory.OST_Rooms, parameterNames);
            // When no schedule is returned, the active view is left unchanged.
            if (viewSchedule != null)
                wrapper.UIDoc.ActiveView = viewSchedule;
        }
        /// <summary>
        /// 获取房间的所有墙壁图元
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        private List<Autodesk.Revit.DB.Wall> GetRoomWalls(Autodesk.Revit.DB.Architecture.Room room)
        {
            // Returns one entry per boundary segment, so a wall bounding several segments appears
            // more than once. Segments whose element is not a Wall add null.
            List<Autodesk.Revit.DB.Wall> wallList = new List<Autodesk.Revit.DB.Wall>();
            // The possibility that the area has multiple regions,and 
            // that doesn't match the location this method returns a lists of boundaries
            SpatialElementBoundaryOptions opts = new SpatialElementBoundaryOptions();
            IList<IList<Autodesk.Revit.DB.BoundarySegment>> roomBoundaries = room.GetBoundarySegments(opts);
            if (roomBoundaries != null)
            {
                roomBoundaries.ToList().ForEach(p => { p.ToList().ForEach(q => wallList.Add(q.Element as Wall)); });
            }
            return wallList;
        }
        private double GetWallSweepHeight(Autodesk.Revit.DB.WallSweep wallSweep)
        {
            try
            {
                // The height is read as "H" from the symbol that the sweep type's SYMBOL_ID_PARAM
                // points to. Any exception on the way, such as a null type or symbol, yields 0.
                ElementType elementType = wallSweep.GetElementType();
                ElementId elementId = elementType.GetParameterElementId(BuiltInParameter.SYMBOL_ID_PARAM);
                Autodesk.Revit.DB.FamilySymbol symbol = wrapper.Doc.GetElement(elementId) as Autodesk.Revit.DB.FamilySymbol;
                return symbol.GetParameterDouble("H");
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 创建室内装修材料做法表
        /// </summary>
        public void CreateDecorationSheet()
        {
            // The columns are the finish names written by SetDecorationStyle.
            string[] parameterNames = new string[] { "编号", "名称", "标高", "上限", "墙面作法", "墙裙作法", "楼地面作法", "踢脚作法", "顶棚作法" };
            ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule("室内装修表", BuiltInCategory.OST_Rooms, parameterNames);
            if (viewSchedule != null)
            {
                wrapper.UIDoc.ActiveView = viewSchedule;
            }
        }
        /// <summary>
        /// 统计工程做法汇总表
        /// </summary>
        /// <param name="flexGrid"></param>
        /// <param name="showLevel"></param>
        public void CreateProjectSummarySheet(C1FlexGrid flexGrid, bool showLevel)
        {
            // GetData fills columns 0–2, 4 and 5 by index; "做法名称" and "说明" stay empty.
            string[] parameterNames = new string[] { "标高", "区分", "工程做法", "做法名称", "单位", "工程量", "说明" };
            System.Data.DataTable dt = new System.Data.DataTable();
            parameterNames.ToList().ForEach(s => dt.Columns.Add(new System.Data.DataColumn(s)));
            List<Autodesk.Revit.DB.Architecture.Room> effectiveRooms = RoomList;
            if (showLevel)
            {
                // Compared by level name against the active view's level, so the active view must
                // have a GenLevel.
                effectiveRooms.RemoveAll(r => r.GetLevel().Name != wrapper.Doc.ActiveView.GenLevel.Name);
            }

            GetData(dt, effectiveRooms, "墙面", "墙装面积", "㎡", DisplayUnitType.DUT_SQUARE_METERS);
            GetData(dt, effectiveRooms, "墙裙", "裙装面积", "㎡", DisplayUnitType.DUT_SQUARE_METERS);
            GetData(dt, effectiveRooms, "顶棚", "顶棚面积", "㎡", DisplayUnitType.DUT_SQUARE_METERS);
            // Ground rows are chosen only when the active view's level is at elevation 0. A view
            // without a level gets floor rows.
            if (wrapper.Doc.ActiveView.GenLevel != null && wrapper.Doc.ActiveView.GenLevel.Elevation == 0)
            {
                GetData(dt, effectiveRooms, "地面", "地面面积", "㎡", DisplayUnitType.DUT_SQUARE_METERS);
            }
            else
            {
                GetData(dt, effectiveRooms, "楼面", "楼面面积", "㎡", DisplayUnitType.DUT_SQUARE_METERS);
            }
            GetData(dt, effectiveRooms, "踢脚", "踢脚线长度", "m", DisplayUnitType.DUT_METERS);
            // The level column is dropped after all rows are built, from both table and grid, so
            // the remaining indices still line up in FillGridData.
            if (!showLevel)
            {
                dt.Columns.RemoveAt(0);
                flexGrid.Cols.Remove(0);
            }
            FillGridData(flexGrid, dt);
        }
        private void GetData(System.Data.DataTable table, List<Autodesk.Revit.DB.Architecture.Room> roomList, string identifyName, string areaParamName, string unit, DisplayUnitType displayUnitType)
        {
            // Null when the active view has no associated level.
            string levelName = wrapper.ActiveView.GenLevel != null ? wrapper.ActiveView.GenLevel.Name : null;
            double total = 0;
            // "地面" and "楼面" both read "楼地面作法"; the others map to their own name, for example "墙面"
            // becomes "墙面作法".
            string parameterName = (identifyName == "地面" || identifyName == "楼面" ? "楼地面" : identifyName) + "作法";
            // Rooms sharing the same finish string form one group and one output row.
            var query = roomList.GroupBy(p => p.GetParameterString(parameterName), (name, rooms) => new
            {
                key = name,
                rooms = rooms,
            });
            foreach (var item in query)
            {
                DataRow dr = table.NewRow();
                double totalArea = 0;
                foreach (var room in item.rooms)
                {
                    // Sums stay in internal units and are converted once for display with three
                    // decimals.
                    totalArea += room.GetParameterDouble(areaParamName);
                }
                total += totalArea;
                dr[0] = levelName;
                dr[1] = identifyName;
                dr[2] = item.key;
                dr[4] = unit;
                dr[5] = totalArea.ConvertFromAPI(displayUnitType).ToString("0.000");
                table.Rows.Add(dr);
            }
            // A subtotal row is always added, showing "0.000" when there are no rooms.
            DataRow dr1 = table.NewRow();
            dr1[0] = levelName;
            dr1[1] = identifyName;
            dr1[2] = "小计";
            dr1[4] = unit;
            dr1[5] = total.ConvertFromAPI(displayUnitType).ToString("0.000");
            table.Rows.Add(dr1);
        }
        private void FillGridData(C1FlexGrid flexGrid, System.Data.DataTable table)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Grid rows are written at i + 1, leaving the grid's first row untouched. The grid
                // must have at least as many columns as the table.
                flexGrid.Rows.Add();
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    flexGrid.Rows[i + 1][j] = table.Rows[i][j];
                }
            }
        }
    }
}

/*
 * Lists exterior walls in a C1FlexGrid and builds a matching Revit wall schedule. Initial first
 * runs GetHoleVol, which records, for every wall in the document, the volume of small rectangular
 * and circular opening families that the wall hosts. FullData then writes one grid row per
 * filtered wall and adds that opening volume to Revit's computed volume. ScheduleCreat runs
 * ModifyWallData, which binds the shared parameters named in WallArray and copies each wall's
 * values into them inside a transaction. Execute then creates the schedule over those fields,
 * filters, groups and totals it, and makes it the active view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class ExteriorWallData : BaseListData
    {
        /// <summary>
        /// Scratch sum of opening volume for the wall GetHoleVol is processing; it is reset to 0
        /// after each wall's total is appended to holeVolList.
        /// </summary>
        private double holeVol;
        /// <summary>
        /// One entry per wall, in the order FilterElements returns walls for the whole document.
        /// FullData looks up each wall's position in that same document-wide list.
        /// </summary>
        private List<double> holeVolList = new List<double>();
        /// <summary>
        /// Written into grid column 1 and into each wall's 墙类型 parameter, and used by Execute as
        /// the BeginsWith filter value, so the schedule shows only walls stamped with this text.
        /// </summary>
        protected string type = "外墙";
        /// <summary>
        /// Names of the shared parameters that PrepareSharedParameters binds to walls and
        /// ModifyWallData fills; also the field list passed to CreateViewSchedule.
        /// </summary>
        private string[] WallArray = new string[] { "编号", "墙类型", "底标高", "顶标高", "材料", "强度", "长", "宽",  "高", "体积(m³)" };

        public ExteriorWallData(RevitBaseDll.Extends.ExternalDataWrapper _wrapper):base(_wrapper)
        {
        }

        public ExteriorWallData() { }

        /// <summary>
        /// GetHoleVol runs before base initialisation so holeVolList is filled before FullData
        /// indexes into it; numStr is not passed on, and base receives null.
        /// </summary>
        public override void Initial(C1.Win.C1FlexGrid.C1FlexGrid dgvView, string typeName, string numStr)
        {
            GetHoleVol();
            base.Initial(dgvView, typeName, null);
        }

        protected override List<Element> GetData()
        {
            List<Wall> wallList = DocumentExtend.FilterElements<Wall>(wrapper.Doc);
            // Drops walls whose name contains 幕墙, then keeps only walls whose type function
            // parameter equals 1; ModifyWallData applies the same two filters when its type is 外墙.
            wallList.RemoveAll(p => p.Name.Contains("幕墙"));
            wallList.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != 1);
            return wallList.ToList<Element>();
        }

        protected override void FullData(List<Element> listElement)
        {
            // Converts ListElement, not the listElement argument, to walls and hands them to the
            // overload below.
            FullData(ListElement.ToList<Wall>());
        }
        void FullData(List<Wall> listWall)
        {
            // Used only to find each wall's position in holeVolList.
            List<Wall> allWalls = DocumentExtend.FilterElements<Wall>(wrapper.Doc);
            for (int i = 0; i < listWall.Count; i++)
            {
                Wall wall = listWall[i];
                dgvView.Rows.Add();
                // Data rows start at grid row 2, so the first two rows keep their content; column
                // 0 holds a 1-based ordinal.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = type;
                // Base elevation is the base level elevation plus the base offset, each converted
                // to millimetres and then to metres, rounded to 3 places; a level at 3000 mm with
                // a 500 mm offset gives 3.5.
                dgvView.Rows[i + 2][2] = Math.Round(((wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation.ConvertFromAPI().MmToM() + wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET).ConvertFromAPI().MmToM())  ,3);
                // With no top level, the top is taken as the base level elevation plus the base
                // offset plus the unconnected height. Otherwise it is the top level elevation plus the top offset.
                if (!(wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE)is Level))
                {
                    dgvView.Rows[i + 2][3] = Math.Round(((wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation.ConvertFromAPI().MmToM() + (wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM)).ConvertFromAPI().MmToM()+wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET).ConvertFromAPI().MmToM()), 3);
                }
                else
                {
                    dgvView.Rows[i + 2][3] =  Math.Round(( (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Elevation.ConvertFromAPI().MmToM()+ wall.GetParameterDouble(BuiltInParameter.WALL_TOP_OFFSET).ConvertFromAPI().MmToM()), 3);
                }
                // A missing material parameter leaves an empty string in column 4 rather than
                // null; 砼等级 is handled the same way for column 5.
                if (wall.GetParameterString("材料") != null)
                {
                    dgvView.Rows[i + 2][4] = wall.GetParameterString("材料");
                }
                else dgvView.Rows[i + 2][4] = "";


                if (wall.GetParameterString("砼等级") != null)
                {
                    dgvView.Rows[i + 2][5] = wall.GetParameterString("砼等级");
                }
                else dgvView.Rows[i + 2][5] = "";

                // Length is read as a string, parsed and divided by 1000, so 4500 becomes 4.5; the
                // width below first converts the type width to millimetres, so 200 mm becomes 0.2.
                dgvView.Rows[i + 2][6] = Math.Round((wall.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble() / 1000), 3);
                dgvView.Rows[i + 2][7] = Math.Round((wall.WallType.Width.ConvertFromAPI() / 1000), 3);

                // Height is always the unconnected height parameter, even when the top is bound to
                // a level.
                dgvView.Rows[i + 2][8] = Math.Round((wall.GetParameterString(BuiltInParameter.WALL_USER_HEIGHT_PARAM).ToDouble() / 1000), 3);
                // Volume is Revit's computed volume in cubic metres plus this wall's opening
                // volume, so 2.1 m³ with a 0.04 m³ opening shows 2.14; if the wall is not in
                // allWalls, FindIndex returns -1 and the list access throws.
                dgvView.Rows[i + 2][9] = Math.Round(wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) +holeVolList[allWalls.FindIndex(p => p.Id.IntegerValue == wall.Id.IntegerValue)], 3);

                // Count starts at 1 and column 11, count times volume, starts equal to the volume;
                // GetCount rewrites both.
                dgvView.Rows[i + 2][10] = 1;
                dgvView.Rows[i + 2][11] = dgvView.Rows[i + 2][9];
                dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }
        }
        /// <summary>
        /// For each wall, sums the hosted family instances in the 常规模型 category whose family name
        /// contains 矩形洞口 or 圆形洞口 and whose face area is at most 0.3 m². It appends that total, or 0
        /// when none qualify, to holeVolList. Sizes are read from the family symbol in millimetres.
        /// Nothing clears holeVolList beforehand.
        /// </summary>
        public void GetHoleVol()
        {
            List<Wall> wallList = DocumentExtend.FilterElements<Wall>(wrapper.Doc);
            foreach (Wall wall in wallList)
            {
                // The family instance query is repeated for each wall; the filter keeps only
                // instances hosted by this wall and drops those without a host.
                List<FamilyInstance> holeList = DocumentExtend.FilterElements<FamilyInstance>(wrapper.Doc);
                if (holeList != null && holeList.Count > 0)
                {
                    holeList.RemoveAll(p => p.Host == null || !wall.Id.IntegerValue.Equals(p.Host.Id.IntegerValue)); 
                }
                #region 计算洞口体积
                if (holeList.Count == 0)
                {
                    holeVol = 0;
                }
                else
                {
                    for (int i = 0; i < holeList.Count; i++)
                    {
                        if (holeList[i].Category.Name == "常规模型")
                        {

                            //矩形洞口限制条件
                            if (holeList[i].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                            {
                                // The rectangle face area B×L in m² must be at most 0.3: B=400 and
                                // L=500 give 0.2, so a depth h=200 adds 0.2×0.2=0.04 m³; B=L=600
                                // gives 0.36 and adds nothing.
                                if ((holeList[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("长度L").ToDouble() / 1000) <= 0.3)
                                {
                                    holeVol += holeList[i].GetFamilySymbol().GetParameterString("洞深h").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("长度L").ToDouble() / 1000;
                                }
                                else holeVol += 0;
                            }
                            else if (holeList[i].GetFamilySymbol().Family.Name.Contains("圆形洞口"))//圆形洞口限制条件
                            {

                                // The circle face area πr² in m² must be at most 0.3: r=300 gives
                                // about 0.283, so a depth h=200 adds about 0.0565 m³; r=310 gives
                                // about 0.302 and adds nothing.
                                if (Math.PI * holeList[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000 <= 0.3)
                                {
                                    holeVol += Math.PI * holeList[i].GetFamilySymbol().GetParameterString("洞口深度h").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000 * holeList[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble() / 1000;
                                }
                                else holeVol += 0;

                            }

                        }
                    }
                }

                // One entry per wall keeps each list position equal to the wall's position in
                // wallList.
                this.holeVolList.Add(holeVol);
                holeVol = 0;
                #endregion
            }
        }

        /// <summary>
        /// Sets the count for grid row i and recomputes column 11 as count times the column 9
        /// volume, rounded to 3 places: count 3 with 2.125 m³ gives 6.375. Always returns true.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][10] = count;
            dgvView.Rows[i][11] = (Math.Round(count * ((dgvView.Rows[i][9]).ToString()).ToDouble(), 3));
            return true;
        }

        public override bool ScheduleCreat(string scheduleName)
        {
            // ModifyWallData runs first because it binds and fills the WallArray shared parameters
            // that Execute's schedule fields and 墙类型 filter read.
            ModifyWallData(type);
            Execute(scheduleName);

            return true;
        }
        public Autodesk.Revit.UI.Result Execute(string scheduleName)
        {
            List<ScheduleFilter> scheduleFilterList = new List<ScheduleFilter>();

            // The field indexes below match WallArray positions only if CreateViewSchedule adds
            // fields in array order. In that order, 1 is 墙类型, 2 and 3 are the elevations, 5 is 强度,
            // 6 to 8 are the dimensions and 9 is the volume.
            Autodesk.Revit.DB.ViewSchedule schedule = wrapper.Doc.CreateViewSchedule(scheduleName, BuiltInCategory.OST_Walls, WallArray);
            ScheduleFieldId sfield1 = schedule.Definition.GetFieldId(8);
            // Keeps only rows whose field 8 value is greater than zero.
            ScheduleFilter sf1 = new ScheduleFilter(sfield1, ScheduleFilterType.GreaterThan, 0.0);
            scheduleFilterList.Add(sf1);

            ScheduleFieldId sfield2 = schedule.Definition.GetFieldId(1);
            ScheduleFilter sf2 = new ScheduleFilter(sfield2, ScheduleFilterType.BeginsWith, type);
            scheduleFilterList.Add(sf2);

            Transaction tr = new Transaction(wrapper.Doc, "ModifyWallData");
            tr.Start();
            schedule.Definition.SetFilters(scheduleFilterList);
            tr.Commit();
            // The filter transaction is committed before switching views because Revit does not
            // allow changing the active view while a transaction is open; the same Transaction
            // object is then restarted for the formatting.
            if (schedule != null)
                wrapper.UIDoc.ActiveView = schedule;
            tr.Start();

            // A single style with every override enabled centres text both ways; it is applied to
            // each cell of body row 0.
            TableCellStyle cell_Style = new TableCellStyle();
            TableCellStyleOverrideOptions overrrideOption = cell_Style.GetCellStyleOverrideOptions();
            overrrideOption.SetAllOverrides(true);
            cell_Style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            cell_Style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            cell_Style.SetCellStyleOverrideOptions(overrrideOption);
            TableSectionData tableSectionData = schedule.GetTableData().GetSectionData(SectionType.Body);
            //表头居中
            for (int i = 0; i < tableSectionData.NumberOfColumns; i++)
            {
                tableSectionData.SetCellStyle(0, i, cell_Style);
            }
            //创建标题
            if (schedule.CanGroupHeaders(0, 2, 0, 3))
            {
                // Columns 2–3 get a shared 位置 heading and columns 6–8 a 尺寸 heading, each only when
                // CanGroupHeaders allows it; otherwise that group is skipped without error.
                schedule.GroupHeaders(0, 2, 0, 3, "位置");
            }
            if (schedule.CanGroupHeaders(0, 6, 0, 8))
            {
                schedule.GroupHeaders(0, 6, 0, 8, "尺寸");
            }
            schedule.Definition.ShowGrandTotal = true;
            schedule.Definition.ShowGrandTotalCount = true;
            schedule.Definition.ShowGrandTotalTitle = true;
           
            List<ScheduleSortGroupField> itemList = new List<ScheduleSortGroupField>();
            // Rows are sorted and grouped ascending by field 5, and each group gets a footer with
            // a title and count, in addition to the grand total row.
            ScheduleSortGroupField itemTotal = new ScheduleSortGroupField(schedule.Definition.GetFieldId(5), ScheduleSortOrder.Ascending);
            itemTotal.ShowFooter = true;
            itemTotal.ShowFooterCount = true;
            itemTotal.ShowFooterTitle = true;
            itemList.Add(itemTotal);
            schedule.Definition.SetSortGroupFields(itemList);

            // Totals are switched off for the elevation and dimension fields and on only for field
            // 9.
            schedule.Definition.GetField(2).HasTotals = false;
            schedule.Definition.GetField(3).HasTotals = false;
            schedule.Definition.GetField(6).HasTotals = false;
            schedule.Definition.GetField(7).HasTotals = false;
            schedule.Definition.GetField(8).HasTotals = false;
            schedule.Definition.GetField(9).HasTotals = true;

            tr.Commit();
            // Returns Succeeded on every path that does not throw.
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 修改墙表格数据
        /// </summary>
        /// <param name="type">类型</param>
        public void ModifyWallData(string type)
        {
            #region 准备共享参数组
            // PrepareSharedParameters commits its own transaction before this one starts, so the
            // parameters exist when SetParameter writes them.
            PrepareSharedParameters();
            #endregion
            Transaction tr = new Transaction(wrapper.Doc);
            tr.Start("ModifyWallData");
            List<Wall> wallList = DocumentExtend.FilterElements<Wall>(wrapper.Doc);
            wallList.RemoveAll(p => p.Name.Contains("幕墙"));

            // 外墙 keeps function value 1 and 内墙 keeps value 0; any other type string keeps every
            // wall whose name lacks 幕墙.
            if (type == "外墙")
                wallList.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != 1);

            else if (type == "内墙")
                wallList.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != 0);

            try
            {
                for (int i = 0; i < wallList.Count; i++)
                {
                    Wall wall = wallList[i];

                    if (wall != null)
                    {

                        // 编号 is the 1-based position in this filtered list, so it follows
                        // FilterElements order.
                        wall.SetParameter("编号", (i + 1).ToString());
                        wall.SetParameter("墙类型", type);
                        // Elevations, length, width, height and volume are stored in Revit
                        // internal units, without the metre conversion the grid uses; the base
                        // offset here is looked up by the name 底部偏移.
                        wall.SetParameter("底标高", (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation + wall.GetParameter("底部偏移").AsDouble());
                        if (!(wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) is Level))
                        {
                            // This stores the base level elevation plus the base offset plus the
                            // height, like the grid's top-elevation column.
                            wall.SetParameter("顶标高", (wall.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Elevation + wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET) + (wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM)));
                        }
                        else wall.SetParameter("顶标高", (wall.GetParameterElement(BuiltInParameter.WALL_HEIGHT_TYPE) as Level).Elevation + wall.GetParameter("顶部偏移").AsDouble());
                        if (wall.GetParameterString("材料") != null)
                        {
                            // Writes the existing 材料 value back, or an empty string when it is
                            // null.
                            wall.SetParameter("材料", wall.GetParameterString("材料"));
                        }
                        else wall.SetParameter("材料", "");

                        string ctlStr = wall.GetConcreteGrade();
                        if (ctlStr.Length > 0) wall.SetParameter("强度", ctlStr);
                        else wall.SetParameter("强度", "");

                        wall.SetParameter("长", wall.GetParameterDouble(BuiltInParameter.CURVE_ELEM_LENGTH));
                        wall.SetParameter("宽", wall.WallType.Width);
                        wall.SetParameter("高", wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM));
                        // Rounding to 3 places is applied to the internal-unit volume.
                        wall.SetParameter("体积(m³)", Math.Round(wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED), 3));

                    }
                }
                tr.Commit();
            }
            catch
            {
                // Any failure rolls back every parameter write made so far and rethrows to the
                // caller.
                tr.RollBack();
                throw;
            }
        }

        /// <summary>
        /// Binds each WallArray name as a shared parameter on walls within one transaction: 体积(m³)
        /// as a volume, 长, 宽, 高, 顶标高 and 底标高 as lengths, and 编号, 墙类型, 材料 and 强度 as text. Any
        /// failure rolls back and rethrows.
        /// </summary>
        void PrepareSharedParameters()
        {
            List<BuiltInCategory> categoryList = new List<BuiltInCategory>();
            categoryList.Add(BuiltInCategory.OST_Walls);
            Transaction tr = new Transaction(wrapper.Doc, "Create Schedule");
            tr.Start();
            try
            {
                foreach (string itemName in WallArray)
                {
                    if (itemName == "体积(m³)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(itemName, categoryList, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else if (itemName == "长" || itemName == "宽" || itemName == "高"|| itemName == "顶标高"|| itemName == "底标高")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(itemName, categoryList, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    //绑定参数
                    else
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(itemName, categoryList, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                }
                tr.Commit();
            }
            catch
            {
                tr.RollBack();
                throw;
            }
        }
    }
}

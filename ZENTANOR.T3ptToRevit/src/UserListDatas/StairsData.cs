/*
 * Builds the stair quantity list shown in a grid and the matching Revit schedule. GetData collects
 * the Stairs elements, FullData writes one grid row per stair from StairsStatInfo, and GetCount
 * rescales a row's total by a count. ScheduleCreat runs three steps in a fixed order.
 * PrepareSharedParameters binds a shared parameter for every header in stairArray, ModifyWallData
 * writes each stair's values into those parameters, and Execute creates the schedule over those
 * fields and formats it. Each step uses its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// 楼梯明细表
    /// </summary>
    public class StairsData : BaseListData
    {
        //楼梯明细表表头集合
        string[] stairArray = new string[] { "编号", "底标高", "顶标高", "名称", "类别", "平台梁", "平台板", "梯板", "梯梁", "踏步", "楼梯体积(m³)" };

        public StairsData(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper _wrapper) : base(_wrapper) 
        {
        }
        public StairsData() 
        { 
        }

        /// <summary>
        /// 获取楼梯数据
        /// </summary>
        /// <returns></returns>
        protected override List<Element> GetData()
        {
            // Only Stairs elements have the statistics that are listed; a legacy stair is left out.
            return wrapper.Doc.FilterElements(BuiltInCategory.OST_Stairs, false).ToList().FindAll(p => p is Stairs);
        }

        /// <summary>
        /// 填充楼梯数据
        /// </summary>
        /// <param name="listElement"></param>
        protected override void FullData(List<Element> listElement)
        {
            // Assumes the grid already holds two rows before the data, so stair i (0-based) goes
            // to row i+2. It is numbered i+1, the same numbering ModifyWallData writes to 编号.
            for (int i = 0; i < listElement.Count; i++)
            {
                Element ele = listElement[i];
                Stairs st = ele as Stairs;
                // st cannot be null here when listElement comes from GetData, which keeps only
                // Stairs.
                StairsStatInfo stairsStat = StairsStatInfo.GetStairsStatInfo(st.Id);
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;
                // Rounded to 4 places. The level offsets that ModifyWallData adds are not included
                // here.
                dgvView.Rows[i + 2][1] = Math.Round(stairsStat.BaseLevel.Elevation.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[i + 2][2] = Math.Round(stairsStat.TopLevel.Elevation.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[i + 2][3] = stairsStat.Name;
                // Any option other than StandardType is listed as 梁式梯.
                if (stairsStat.StairTypeOption == StairTypeOptions.StandardType)//获取类别0为标准梯，1为组合梯
                    dgvView.Rows[i + 2][4] = "板式梯";
                else
                    dgvView.Rows[i + 2][4] = "梁式梯";
                dgvView.Rows[i + 2][5] = Math.Round(stairsStat.LandingBeamVolume, 4);
                dgvView.Rows[i + 2][6] = Math.Round(stairsStat.LandingSlabVolume, 4);
                dgvView.Rows[i + 2][7] = Math.Round(stairsStat.StairsSlabVolume, 4);
                dgvView.Rows[i + 2][8] = Math.Round(stairsStat.StairsBeamVolume, 4);
                dgvView.Rows[i + 2][9] = Math.Round(stairsStat.TreadRiserVolume, 4);
                dgvView.Rows[i + 2][10] = Math.Round(stairsStat.TotalVolume, 4);
                // Column 11 starts with a count of 1 and column 12 with one stair's total volume,
                // so GetCount can later scale them.
                dgvView.Rows[i + 2][11] = 1;
                dgvView.Rows[i + 2][12] = dgvView.Rows[i + 2][10];
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// 获取统计的构件数量
        /// </summary>
        /// <param name="count"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        protected override bool GetCount(int count, int i)
        {
            // Writes the count to column 11. Column 12 gets count times the row's total volume
            // (column 10, read back as text), rounded to 4 places; for count 3 and 1.2345 this
            // gives 3.7035. Always returns true.
            dgvView.Rows[i][11] = count;
            dgvView.Rows[i][12] = Math.Round(count * ((dgvView.Rows[i][10]).ToString()).ToDouble(), 4);
            return true;
        }

        /// <summary>
        /// 统计表生成
        /// </summary>
        /// <param name="scheduleName">统计表名称</param>
        /// <returns></returns>
        public override bool ScheduleCreat(string scheduleName)
        {
            // The order matters: parameters must be bound before values are written, and written
            // before the schedule lists them. The Result of Execute is not passed on, so true is
            // returned whenever no exception escapes.
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }

        /// <summary>
        ///生成统计表
        /// </summary>
        /// <param name="scheduleName">统计表名称</param>
        /// <returns></returns>
        public Result Execute(string scheduleName)
        {
            List<ScheduleFilter> inputFilter = new List<ScheduleFilter>();
            // The fields follow stairArray, so the field indexes below match its order: 1 and 2
            // are the elevations, 5 to 9 the part volumes and 10 the total.
            Autodesk.Revit.DB.ViewSchedule mySchedule = wrapper.Doc.CreateViewSchedule(scheduleName, BuiltInCategory.OST_Stairs, stairArray, null);
            if (mySchedule != null)
            {
                // The new schedule is made active before it is formatted. A null schedule is not
                // formatted.
                wrapper.UIDoc.ActiveView = mySchedule;
            }
            else
            {
                return Result.Failed;
            }
            using (Transaction trans = new Transaction(wrapper.Doc, "ModifyStairData"))
            {
                trans.Start();
                TableCellStyle headerStype = new TableCellStyle();
                TableCellStyleOverrideOptions overrideOptions = headerStype.GetCellStyleOverrideOptions();
                overrideOptions.SetAllOverrides(true);
                headerStype.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
                headerStype.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                headerStype.SetCellStyleOverrideOptions(overrideOptions);
                // Section 1 is the body. Its row 0 is taken as the header row, and every column
                // gets centred text with all overrides switched on.
                TableSectionData tel = mySchedule.GetTableData().GetSectionData(1);
                for (int i = 0; i < tel.NumberOfColumns; i++)
                {
                    tel.SetCellStyle(0, i, headerStype);
                }

                // Columns 1–2 and 5–9 of header row 0 get a shared caption only when Revit allows
                // it; otherwise they stay ungrouped without error.
                if (mySchedule.CanGroupHeaders(0, 1, 0, 2))
                {
                    mySchedule.GroupHeaders(0, 1, 0, 2, "位置");
                }
                if (mySchedule.CanGroupHeaders(0, 5, 0, 9))
                {
                    mySchedule.GroupHeaders(0, 5, 0, 9, "构件体积(m³)");
                }

                mySchedule.Definition.ShowGrandTotal = true;
                mySchedule.Definition.ShowGrandTotalCount = true;
                mySchedule.Definition.ShowGrandTotalTitle = true;

                // Only the total volume field sums into the grand total, and the elevations and
                // part volumes are excluded. Fields 0, 3 and 4 are left as they are.
                mySchedule.Definition.GetField(1).HasTotals = false;
                mySchedule.Definition.GetField(2).HasTotals = false;
                mySchedule.Definition.GetField(5).HasTotals = false;
                mySchedule.Definition.GetField(6).HasTotals = false;
                mySchedule.Definition.GetField(7).HasTotals = false;
                mySchedule.Definition.GetField(8).HasTotals = false;
                mySchedule.Definition.GetField(9).HasTotals = false;
                mySchedule.Definition.GetField(10).HasTotals = true;

                //根据统计值精度设置
                FormatOptions opt = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 0.0001);
                // The volume fields show cubic metres to 0.0001, matching the 4-place rounding in
                // the grid.
                ScheduleField field5 = mySchedule.Definition.GetField(5);
                ScheduleField field6 = mySchedule.Definition.GetField(6);
                ScheduleField field7 = mySchedule.Definition.GetField(7);
                ScheduleField field8 = mySchedule.Definition.GetField(8);
                ScheduleField field9 = mySchedule.Definition.GetField(9);
                ScheduleField field10 = mySchedule.Definition.GetField(10);
                field5.SetFormatOptions(opt);
                field6.SetFormatOptions(opt);
                field7.SetFormatOptions(opt);
                field8.SetFormatOptions(opt);
                field9.SetFormatOptions(opt);
                field10.SetFormatOptions(opt);

                trans.Commit();
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 修改楼梯数据
        /// </summary>
        public void ModifyWallData()
        {
            // Binding runs in its own transaction before this one starts. A failure there stops
            // the method before any value is written.
            PrepareSharedParameters();
            Transaction trans = new Transaction(wrapper.Doc, "ModifyStairData");
            trans.Start();
            // The 编号 numbering follows list order, as in FullData.
            List<Element> elements = GetData();
            try
            {
                for (int i = 0; i < elements.Count; i++)
                {
                    Element elem = elements[i];
                    StairsStatInfo stairsStat = StairsStatInfo.GetStairsStatInfo(elem.Id);
                    if (elem != null)
                    {
                        elem.SetParameter("编号", (i+1).ToString());
                        // Elevation is the level's elevation plus the named offset parameter, both
                        // in internal units, so no conversion is applied before storing in the
                        // Length parameter.
                        if (elem != null)
                            elem.SetParameter("底标高", ((elem.GetParameterElement(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM)) as Level).Elevation + elem.GetParameter("底部偏移").AsDouble());
                        if (elem != null)
                            elem.SetParameter("顶标高", ((elem.GetParameterElement(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM)) as Level).Elevation + elem.GetParameter("顶部偏移").AsDouble());
                        elem.SetParameter("名称", stairsStat.Name);
                        if (stairsStat.StairTypeOption == StairTypeOptions.StandardType)//获取类别0为标准梯，1为组合梯
                            elem.SetParameter("类别", "板式梯");
                        else
                            elem.SetParameter("类别", "梁式梯");
                        // Volumes come in cubic metres and are converted to internal units before
                        // being stored.
                        elem.SetParameter("平台梁", stairsStat.LandingBeamVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        elem.SetParameter("平台板", stairsStat.LandingSlabVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        elem.SetParameter("梯板", stairsStat.StairsSlabVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        elem.SetParameter("梯梁", stairsStat.StairsBeamVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        elem.SetParameter("踏步", stairsStat.TreadRiserVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                        elem.SetParameter("楼梯体积(m³)", stairsStat.TotalVolume.ConvertToAPI(DisplayUnitType.DUT_CUBIC_METERS));
                    }
                }
                trans.Commit();
            }
            catch
            {
                // Any failure on any stair rolls back the whole batch and is passed on, so the
                // parameters keep their previous values and no schedule is made.
                trans.RollBack();
                throw;
            }
        }

        /// <summary>
        /// 准备共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            // Every parameter is bound to the Stairs category only.
            List<BuiltInCategory> categorySet = new List<BuiltInCategory>();
            categorySet.Add(BuiltInCategory.OST_Stairs);
            Transaction createScheduleTransaction = new Transaction(wrapper.Doc, "Create Schedule");
            createScheduleTransaction.Start();
            try
            {
                foreach (string parameterName in stairArray)
                {
                    // The six volume names become Volume parameters, the two elevations Length
                    // parameters, and 编号, 名称 and 类别 Text parameters, all from the same shared
                    // parameter file and group.
                    if (parameterName == "平台梁" || parameterName == "平台板" || parameterName == "梯板" || parameterName == "梯梁" || parameterName == "踏步" || parameterName == "楼梯体积(m³)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(parameterName, categorySet, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);//共享参数设置
                    else if (parameterName == "顶标高" || parameterName == "底标高")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(parameterName, categorySet, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);//共享参数设置
                    else
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(parameterName, categorySet, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);//共享参数设置
                }
                createScheduleTransaction.Commit();
            }
            catch
            {
                // A binding failure rolls back all the bindings and is passed on, so ModifyWallData
                // sets no parameters and no schedule is made.
                createScheduleTransaction.RollBack();
                throw;
            }
        }
    }
}

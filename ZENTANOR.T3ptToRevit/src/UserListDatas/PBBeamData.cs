/*
 * Collects structural framing whose stored beam-type data equals 3 into a flex grid, one row per
 * beam with level elevation, family name, section area, cut length, volume and a count, and
 * GetCount later rewrites the count and total volume of a grid row. ScheduleCreat first runs
 * ModifyWallData, which binds the shared parameters named in BeamArray and writes them onto every
 * framing element whose material names contain no concrete. Execute then builds a framing schedule
 * over those parameters. The schedule keeps only rows whose 材料 value contains 钢, the value
 * ModifyWallData writes, so the write step must run first. Each stage opens and commits its own
 * transactions on wrapper.Doc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// Lists steel-section structural framing in the grid, writes beam quantities into shared
    /// parameters and builds a schedule.
    /// </summary>
    public class PBBeamData : BaseListData
    {
        /// <summary>
        /// Order matters: Execute uses these indices, with field 2 as the material filter, fields 3
        /// and 4 as the section group, and fields 4 and 6 totalled.
        /// </summary>
        private string[] BeamArray = new string[] { "编号", "位置", "材料", "型钢类型", "型钢面积(m²)", "梁长", "型钢体积(m³)" };
        public PBBeamData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {

        }
        public PBBeamData()
        {
        }
        protected override List<Element> GetData()
        {
            // Only beams flagged with type 3 are listed in the grid, while ModifyWallData writes
            // parameters to all framing that passes its material check.
            return wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false).ToList().FindAll(p => p.GetElementData<int>(DataEnum.梁类型) == 3);

        }

        protected override void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                var Element = listElement[i];
                 // Cut length is read as a string, parsed and divided by 1000, so it is treated as
                 // millimetres; a zero length makes the area below infinite or NaN.
                 double lenth = DoubleExt.MmToM(Element.GetParameterString( BuiltInParameter.STRUCTURAL_FRAME_CUT_LENGTH).ToDouble());
                dgvView.Rows.Add();
                // Element i goes to grid row i + 2, so rows 0 and 1 are not written here, and
                // column 0 gets a 1-based sequence number.
                dgvView.Rows[i + 2][0] = i + 1;
                // Position is the reference level elevation in metres; a beam with no level throws
                // when the null cast is dereferenced.
                dgvView.Rows[i + 2][1] = Math.Round(DoubleExt.MmToM(((Element.GetParameterElement(BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM) as Level).Elevation).ConvertFromAPI()), 5); ;
                // Column 2 holds the full family name, while ModifyWallData stores the name
                // without its last character in 型钢类型.
                dgvView.Rows[i + 2][2] = (Element as FamilyInstance).Symbol.Family.Name;
                // Section area is volume in cubic metres over length in metres, for example 0.05
                // m³ / 5 m = 0.01 m².
                dgvView.Rows[i + 2][3] = Math.Round((Element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS)) / lenth, 5);
                // Column 4 is the length in metres and column 5 the computed volume in cubic
                // metres, both rounded to five decimals.
                dgvView.Rows[i + 2][4] = Math.Round(lenth, 5);
                dgvView.Rows[i + 2][5] = Math.Round((Element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 5);
                dgvView.Rows[i + 2][6] = 1;
                // Column 7 starts as the count, 1, not a volume; GetCount later replaces it with
                // count times volume.
                dgvView.Rows[i + 2][7] = dgvView.Rows[i + 2][6];
                dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }

        }

        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][6] = count;
            // Total volume is the count times the per-element volume in column 5, for example 3 ×
            // 0.05 m³ = 0.15 m³; the method always reports success.
            dgvView.Rows[i][7] = Math.Round(count * dgvView.Rows[i][5].ToString().ToDouble(), 5); ;
            return true;
        }

        public override bool ScheduleCreat(string scheduleName)
        {
            // Parameters are bound and written before the schedule is created, because the
            // schedule's fields and filter read them.
            this.ModifyWallData();
            Execute(scheduleName);
            return true;
        }
        public Result Execute(string scheduleName)
        {
            List<ScheduleFilter> listScheduleFilter = new List<ScheduleFilter>();
            // Field indices below depend on the order in BeamArray.
            Autodesk.Revit.DB.ViewSchedule viewSchedule = wrapper.Doc. CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_StructuralFraming, BeamArray);
            // Field 2 is 材料; the Contains filter on 钢 keeps only elements that ModifyWallData
            // marked.
            ScheduleFieldId scheduleFieldId = viewSchedule.Definition.GetFieldId(2);
            ScheduleFilter filterType1 = new ScheduleFilter( scheduleFieldId, ScheduleFilterType.Contains,"钢");
            listScheduleFilter.Add(filterType1);
            Transaction sps25 = new Transaction(wrapper.Doc, "ModifyWallData");
            sps25.Start();
            viewSchedule.Definition.SetFilters(listScheduleFilter);
            sps25.Commit();
            // The transaction is committed before the active view changes and is restarted
            // afterwards for the styling and totals.
            if (viewSchedule != null)
            {
                wrapper.UIDoc.ActiveView = viewSchedule;
            }
            sps25.Start();

            TableCellStyle theCellStyle = new TableCellStyle();
            TableCellStyleOverrideOptions theCellOverrideStyle = theCellStyle.GetCellStyleOverrideOptions();
            theCellOverrideStyle.SetAllOverrides(true);
            theCellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            theCellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            theCellStyle.SetCellStyleOverrideOptions(theCellOverrideStyle);

            // Section 1 is the body; row 0 there holds the field headers, and every header cell
            // gets the centred style.
            TableSectionData bodySection = viewSchedule.GetTableData().GetSectionData(1);
            for (int i = 0; i < bodySection.NumberOfColumns; i++)
            {
                bodySection.SetCellStyle(0, i, theCellStyle);
            }
           

            // Fields 3 and 4, section type and section area, are grouped under one header only
            // when Revit allows it; otherwise they stay ungrouped with no error.
            if (viewSchedule.CanGroupHeaders(0, 3, 0, 4))
            {
                viewSchedule.GroupHeaders(0, 3, 0, 4, "型钢截面");
            }
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            // Of the numeric fields, only area (4) and volume (6) are summed in the grand total;
            // position (1) and length (5) are not.
            viewSchedule.Definition.GetField(1).HasTotals = false;
            viewSchedule.Definition.GetField(4).HasTotals = true;
            viewSchedule.Definition.GetField(5).HasTotals = false;
            viewSchedule.Definition.GetField(6).HasTotals = true;

            sps25.Commit();

            return Result.Succeeded;

        }

        public void ModifyWallData()
        {
            this.PrepareSharedParameters();
            // All structural framing is taken here, not only the beams that GetData lists.
            List<Element> collector = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false).ToList();
            // Elements with no materials are removed before the loop, so info is never null for
            // the elements that remain.
            collector.RemoveAll(p => p.GetMaterials().IsEmpty);
            Transaction sps26 = new Transaction(wrapper.Doc, "ModifyWallData");
            sps26.Start();
            try
            {
                // number counts only updated elements, so skipped concrete beams leave no gaps in
                // the 编号 sequence.
                int number = 0;
                for (int i = 0; i < collector.Count; i++)
                {
                    var Element = collector[i];
                    double lenth = DoubleExt.MmToM(Element.GetParameterString(BuiltInParameter.STRUCTURAL_FRAME_CUT_LENGTH).ToDouble());
                    string info = null;
                    // Material names are joined into one string, so a concrete material anywhere
                    // on the element excludes it.
                    foreach (Material material in collector[i].GetMaterials())
                    {
                        info = info + material.Name;
                    }
                    if (info != null && !info.Contains("混凝土"))
                    {
                        if (collector[i] is FamilyInstance)
                        {
                            FamilyInstance ins = collector[i] as FamilyInstance;
                            ins.SetParameter("编号", (number + 1).ToString());
                            ins.SetParameter("材料", "钢");
                            // Position stores the reference level elevation in internal units
                            // without any offset.
                            ins.SetParameter("位置", (ins.GetParameterElement(BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM) as Level).Elevation);
                            // Drops the last character of the family name, so a five-character
                            // name keeps four; an empty name throws and the whole transaction is
                            // rolled back.
                            ins.SetParameter("型钢类型", ins.Symbol.Family.Name.Substring(0, ins.Symbol.Family.Name.Length - 1));
                            // Lenth is already in metres, so the area matches the grid value.
                            ins.SetParameter("型钢面积(m²)", ((ins.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS)) / (lenth)).ConvertToAPI(DisplayUnitType.DUT_SQUARE_METERS));
                            ins.SetParameter("梁长", (lenth).ConvertToAPI(DisplayUnitType.DUT_METERS));
                            // Reads back the area written two lines above, so that write must come
                            // first; an internal area times an internal length gives an internal
                            // volume.
                            ins.SetParameter("型钢体积(m³)", ins.GetParameterDouble("型钢面积(m²)") * (lenth).ConvertToAPI(DisplayUnitType.DUT_METERS));
                            number++;
                        }
                    }
                }
                sps26.Commit();
            }
            catch
            {
                // Rolling back before rethrowing leaves no element with a partial set of
                // parameters when any element fails.
                sps26.RollBack();
                throw;
            }

        }
        /// <summary>
        /// 获取共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> builtInCategorys = new List<BuiltInCategory>();
            builtInCategorys.Add( BuiltInCategory.OST_StructuralFraming);
            Transaction sps27 = new Transaction(wrapper.Doc, "Create Schedule");
            sps27.Start();

            try
            {
                // The parameter type follows the name: volumes, lengths and areas get numeric
                // types and everything else is text; the 混凝土 names are not in BeamArray, so those
                // conditions never match.
                foreach (string Item in BeamArray)
                {
                    if (Item == "混凝土体积(m³)" || Item == "型钢体积(m³)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(Item, builtInCategorys, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (Item == "梁长" || Item == "位置")
                    {
                        // 位置 is bound as a length because ModifyWallData stores a level elevation
                        // in it.
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(Item, builtInCategorys, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (Item == "混凝土面积(m²)" || Item == "型钢面积(m²)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(Item, builtInCategorys, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        /// <summary>
                        /// 创建并绑定Text型参数
                        /// </summary>
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(Item, builtInCategorys, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                // Binding runs in its own transaction, committed before ModifyWallData opens the
                // one that writes values.
                sps27.Commit();

            }
            catch
            {
                sps27.RollBack();
                throw;
            }
        }

    }
}

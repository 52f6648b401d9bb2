/*
 * Lists structural columns whose element data for 框架柱类型 equals 3 in a grid, showing their
 * elevations, height, section type, section area and volume, and lets a per-row count scale the
 * volume. Creating a schedule runs in a fixed order. PrepareSharedParameters binds the ColumnArray
 * names as shared parameters in one transaction. ModifyWallData then writes values into them on
 * every column whose materials are not concrete, in a second transaction. Execute builds a
 * schedule over those fields, filters it to 钢, and sets header groups, totals and number formats.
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
    public class PBColumnData : BaseListData
    {
        /// <summary>
        /// Execute addresses schedule fields by index, so reordering this array changes which field
        /// gets the filter, the header grouping, the totals and the formats; index 4 is 材料, the
        /// field filtered on 钢.
        /// </summary>
        private string[] ColumnArray = new string[] { "编号", "底标高", "顶标高", "柱高", "材料", "型钢类型", "型钢面积(m²)", "型钢体积(m³)" };
        public PBColumnData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {

        }
        public PBColumnData()
        {
        }
        /// <summary>
        /// Keeps only the structural columns whose 框架柱类型 element data is exactly 3; all other
        /// columns are dropped here.
        /// </summary>
        protected override List<Element> GetData()
        {
            List<Element> listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns,  false)
                .ToList().FindAll(p => p.GetElementData<int>(DataEnum.框架柱类型) == 3);
            return listElement;

        }

        /// <summary>
        /// Each element fills grid row i+2, leaving the first two rows untouched. Column 0 is a
        /// 1-based sequence number, and columns 7 and 8 hold the count and the total volume, which
        /// GetCount later changes.
        /// </summary>
        protected override void FullData(List<Element> listElement)
        {

            for (int i = 0; i < listElement.Count; i++)
            {
                FamilyInstance FamilyInstance = listElement[i].GetFamilyInstance();
                // Height in internal units is (top level elevation + top offset) − (base level
                // elevation + base offset); a column from level 0 to level 3000 mm with a top
                // offset of −200 mm gives 2800 mm.
                double lenth = FamilyInstance.GetTopLevel().Elevation - FamilyInstance.GetBaseLevel().Elevation +
                               FamilyInstance.GetTopOffset() - FamilyInstance.GetBaseOffset();
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = Math.Round(DoubleExt.MmToM(FamilyInstance.GetBaseLevel().Elevation.ConvertFromAPI()) + DoubleExt.MmToM((FamilyInstance.GetBaseOffset()).ConvertFromAPI()), 5);
                dgvView.Rows[i + 2][2] = Math.Round(DoubleExt.MmToM((FamilyInstance.GetTopLevel().Elevation).ConvertFromAPI()) + DoubleExt.MmToM((FamilyInstance.GetTopOffset()).ConvertFromAPI()), 5);
                // ConvertFromAPI without a unit is read as millimetres here, so dividing by 1000
                // gives metres, matching the MmToM calls in the two elevation columns.
                dgvView.Rows[i + 2][3] = Math.Round((lenth).ConvertFromAPI() / 1000, 5);
                // Uses the family name without its last character as the section type, the same
                // rule ModifyWallData uses for 型钢类型.
                dgvView.Rows[i + 2][4] = FamilyInstance.Symbol.Family.Name.Substring(0, FamilyInstance.Symbol.Family.Name.Length - 1);
                // Section area is volume over height: 0.06 m³ / 3000 mm × 1000 = 0.02 m², rounded
                // to 2 decimals before the volume is derived from it.
                dgvView.Rows[i + 2][5] = Math.Round((FamilyInstance.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS)) / (lenth).ConvertFromAPI() * 1000, 2);
                // Volume is rebuilt from the rounded area and height cells read back as text, e.g.
                // 0.02 × 3 = 0.06 m³, so the area rounding carries into this value.
                dgvView.Rows[i + 2][6] = Math.Round(dgvView.Rows[i + 2][5].ToString().ToDouble() * dgvView.Rows[i + 2][3].ToString().ToDouble(), 5);
                // Count starts at 1, so the total in column 8 starts equal to the unit volume.
                dgvView.Rows[i + 2][7] = 1;
                dgvView.Rows[i + 2][8] = dgvView.Rows[i + 2][6];
                dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

            }

        }



        /// <summary>
        /// Stores the count and multiplies it by the unit volume in column 6, e.g. 4 × 0.06 = 0.24,
        /// rounded to 5 decimals; it returns true in every case.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][7] = count;
            dgvView.Rows[i][8] = Math.Round(count * dgvView.Rows[i][6].ToString().ToDouble(), 5); ;
            return true;
        }

        /// <summary>
        /// Parameter values are written before the schedule is built, so it has data to show. An
        /// exception from ModifyWallData propagates, and the schedule is then not created.
        /// </summary>
        public override bool ScheduleCreat(string scheduleName)
        {
            this.ModifyWallData();
            Execute(scheduleName);
            return true;
        }
        public Result Execute( string scheduleName)
        {
            List<ScheduleFilter> listScheduleFilter = new List<ScheduleFilter>();
            //新建明细表
            Autodesk.Revit.DB.ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表",BuiltInCategory.OST_StructuralColumns, ColumnArray);
            // The filter keeps rows whose 材料 contains 钢, the value ModifyWallData writes to
            // non-concrete columns.
            ScheduleFieldId scheduleFieldId = viewSchedule.Definition.GetFieldId(4);
            ScheduleFilter filterType1 = new ScheduleFilter( scheduleFieldId, ScheduleFilterType.Contains, "钢");
            listScheduleFilter.Add(filterType1);
            Transaction sps22 = new Transaction(wrapper.Doc, "ModifyWallData");
            sps22.Start();
            viewSchedule.Definition.SetFilters(listScheduleFilter);
            sps22.Commit();
            if (viewSchedule != null)
            {
                wrapper.UIDoc.ActiveView = viewSchedule;
            }
            // The same Transaction object is started again after its first commit, to group the
            // style, grouping, total and format changes in one undo step.
            sps22.Start();
            TableCellStyle theCellStyle = new TableCellStyle();
            TableCellStyleOverrideOptions theCellOverrideStyle = theCellStyle.GetCellStyleOverrideOptions();
            theCellOverrideStyle.SetAllOverrides(true);
            theCellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            theCellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            theCellStyle.SetCellStyleOverrideOptions(theCellOverrideStyle);

            // Section 1 is the body; only its row 0 gets the centred style.
            TableSectionData bodySection = viewSchedule.GetTableData().GetSectionData(1);
            for (int i = 0; i < bodySection.NumberOfColumns; i++)
            {
                bodySection.SetCellStyle(0, i, theCellStyle);
            }

            // Header grouping is applied only when Revit allows it. Columns 1–2 (the two
            // elevations) go under 位置, and columns 5–6 go under 型钢截面.
            if (viewSchedule.CanGroupHeaders(0, 1, 0, 2))
            {
                viewSchedule.GroupHeaders(0, 1, 0, 2, "位置");
            }
            if (viewSchedule.CanGroupHeaders(0, 5, 0, 6))
            {
                viewSchedule.GroupHeaders(0, 5, 0, 6, "型钢截面");
            }
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            // The elevations and the height are excluded from totals, while fields 6 and 7
            // (section area and section volume) are summed in the grand total.
            viewSchedule.Definition.GetField(1).HasTotals = false;
            viewSchedule.Definition.GetField(2).HasTotals = false;
            viewSchedule.Definition.GetField(3).HasTotals = false;
            viewSchedule.Definition.GetField(6).HasTotals = true;
            viewSchedule.Definition.GetField(7).HasTotals = true;
            // An accuracy of 0.00001 matches the 5-decimal rounding used in the grid.
            FormatOptions theFormatOption = new FormatOptions(DisplayUnitType.DUT_SQUARE_METERS, 0.00001);
            FormatOptions theFormatOption1 = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 0.00001);
            ScheduleField theField = viewSchedule.Definition.GetField(6);
            ScheduleField theField1 = viewSchedule.Definition.GetField(7);
            theField.SetFormatOptions(theFormatOption);
            theField1.SetFormatOptions(theFormatOption1);

            sps22.Commit();

            return Result.Succeeded;

        }

        /// <summary>
        /// Unlike GetData, this goes over every structural column, whatever its 框架柱类型 value. 编号
        /// counts only the columns actually written, starting at 1.
        /// </summary>
        public void ModifyWallData()
        {
            this.PrepareSharedParameters();

            List<Element> collector = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false).ToList();
            Transaction sps23 = new Transaction(wrapper.Doc, "ModifyWallData");
            sps23.Start();

            try
            {
                int number = 0;
                for (int i = 0; i < collector.Count; i++)
                {

                    FamilyInstance FamilyInstance = collector[i].GetFamilyInstance();
                    double lenth = FamilyInstance.GetTopLevel().Elevation - FamilyInstance.GetBaseLevel().Elevation +
                                   FamilyInstance.GetTopOffset() - FamilyInstance.GetBaseOffset();
                    string info = null;
                    // All material names are joined into one string. A column with no materials
                    // leaves info null and is skipped, as is one whose joined names contain 混凝土.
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
                            // The elevations and the height are stored in internal units, since
                            // these names are bound as Length parameters.
                            ins.SetParameter("底标高", ins.GetBaseLevel().Elevation +
                                   ins.GetBaseOffset());
                            ins.SetParameter("顶标高", ins.GetTopLevel().Elevation +
                                   ins.GetTopOffset());
                            ins.SetParameter("型钢类型", ins.Symbol.Family.Name.Substring(0, ins.Symbol.Family.Name.Length - 1));
                            // Area in m² is the volume in m³ divided by the height in metres, then
                            // converted back to internal area units.
                            ins.SetParameter("型钢面积(m²)", ((ins.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS)) / (lenth).ConvertFromAPI().MmToM()).ConvertToAPI(DisplayUnitType.DUT_SQUARE_METERS));
                            ins.SetParameter("柱高", lenth);
                            // Both factors are internal values, so their product is an internal
                            // volume that fits the Volume parameter type.
                            ins.SetParameter("型钢体积(m³)", ins.GetParameterDouble("型钢面积(m²)") * lenth);
                            number++;
                        }
                    }
                }
                sps23.Commit();
            }
            catch
            {
                // Any failure undoes every value written in this pass before the exception is
                // rethrown.
                sps23.RollBack();
                throw;
            }

        }
        /// <summary>
        /// 获取共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            // Binding is limited to the structural column category. Each name's parameter type
            // follows its measure: the volume name is bound as Volume, the three height and
            // elevation names as Length, and the area name as Area. 编号, 材料 and 型钢类型 fall through
            // to Text.
            List<BuiltInCategory> builtInCategorys = new List<BuiltInCategory>();
            builtInCategorys.Add( BuiltInCategory.OST_StructuralColumns);
            Transaction sps24 = new Transaction(wrapper.Doc, "Create Schedule");
            sps24.Start();

            try
            {
                foreach (string Item in ColumnArray)
                {
                    if (Item == "增加体积(m³)" || Item == "混凝土体积(m³)" || Item == "型钢体积(m³)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(Item, builtInCategorys, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (Item == "柱高" || Item == "顶标高" || Item == "底标高")
                    {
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
                sps24.Commit();

            }
            catch
            {
                // If any binding fails, none of the bindings made in this pass are kept, and the
                // caller sees the original exception.
                sps24.RollBack();
                throw;
            }
        }

    }
}

/*
 * Lists beam framing in a grid and builds a Revit schedule of concrete beam quantities. GetData
 * picks structural framing whose 用户类型 element data is 1. FullData fills one grid row per element
 * with level, grade, a family-derived type, cross-section area, length and volume, and GetCount
 * then scales the volume by a count. ScheduleCreat first binds and fills the shared parameters
 * named in BeamArray on the concrete beams, then creates the schedule from those names, so the
 * fill must run before Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using NRevit = Autodesk.Revit;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class CBeamData : BaseListData
    {
        /// <summary>
        /// These eight names are used both as the shared parameters bound in
        /// PrepareSharedParameters and as the field list passed to CreateViewSchedule.
        /// PrepareSharedParameters chooses each parameter's type by its name.
        /// </summary>
        private string[] BeamArray = new string[8] 
        { 
            "编号",
            "位置",
            "材料",
            "强度",
            "混凝土类型",
            "混凝土面积(m²)",
            "梁长",
            "混凝土体积(m³)" 
        };

        public CBeamData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {
        }

        public CBeamData()
        {
        }

        protected override List<Autodesk.Revit.DB.Element> GetData()
        {
            // Only elements whose stored 用户类型 value is 1 are listed. ModifyWallData, by contrast,
            // works on all structural framing.
            List<Autodesk.Revit.DB.Element> listElement = wrapper.Doc.FilterElements(NRevit.DB.BuiltInCategory.OST_StructuralFraming, false).ToList<Autodesk.Revit.DB.Element>().FindAll(p => p.GetElementData<int>(DataEnum.用户类型) == 1);

            return listElement;
        }

        protected override void FullData(List<Autodesk.Revit.DB.Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {                
                Autodesk.Revit.DB.Element elem = listElement[i];
                // SectionM2i holds the beam length, not an area. The length parameter text is
                // parsed and converted from millimetres to metres, so "6000" becomes 6.0.
                double SectionM2i = listElement[i].GetParameterString(BuiltInParameter.INSTANCE_LENGTH_PARAM).ToDouble().MmToM();  
                dgvView.Rows.Add();
                // Grid rows are written at index i + 2, so the first element goes to row 2 and
                // rows 0 and 1 are not written by this loop.
                this.dgvView.Rows[i + 2][0] = i + 1;
                // The level elevation is converted from API units, then by MmToM to metres, and
                // rounded to five places.
                this.dgvView.Rows[i + 2][1] = Math.Round(((elem.GetParameterElement(NRevit.DB.BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Level).Elevation).ConvertFromAPI().MmToM(), 5);
                if (elem.GetConcreteGrade() != null)
                {
                    this.dgvView.Rows[i + 2][2] = elem.GetConcreteGrade();
                }
                else
                {
                    this.dgvView.Rows[i + 2][2] = "";
                }
                // The family name with its last character dropped. A one-character name gives an
                // empty string, and an empty name would make Substring throw.
                this.dgvView.Rows[i + 2][3] = ((elem as FamilyInstance).Symbol.Family as Autodesk.Revit.DB.Element).Name.Substring(0, ((elem as FamilyInstance).Symbol.Family as Autodesk.Revit.DB.Element).Name.Length - 1);
                // Cross-section area is volume divided by length, so 0.6 m³ over 6.0 m gives 0.1
                // m². A zero length gives infinity or NaN instead of throwing.
                this.dgvView.Rows[i + 2][4] = Math.Round((listElement[i].GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / (SectionM2i)), 5);  //部分横截面积
                this.dgvView.Rows[i + 2][5] = Math.Round(SectionM2i, 5);
                this.dgvView.Rows[i + 2][6] = Math.Round(listElement[i].GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 5);
                // The count starts at 1, and column 8 starts equal to the single volume; GetCount
                // later rescales both.
                this.dgvView.Rows[i + 2][7] = 1;
                this.dgvView.Rows[i + 2][8] = this.dgvView.Rows[i + 2][6];

                this.dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }
        }

        protected override bool GetCount(int count, int i)
        {
            // Column 8 is recomputed from column 6 on every call, so a count of 3 with volume 0.6
            // gives 1.8, whatever earlier counts were.
            this.dgvView.Rows[i][7] = count;
            this.dgvView.Rows[i][8] = Math.Round(count * this.dgvView.Rows[i][6].ToString().ToDouble(), 5);
            return true;
        }

        public override bool ScheduleCreat(string scheduleName)
        {
            // ModifyWallData binds the BeamArray parameters and writes their values before Execute
            // builds the schedule on them.
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }

        public NRevit.UI.Result Execute(string scheduleName)
        {
            List<ScheduleFilter> filters = new List<ScheduleFilter>();
            // The schedule title is the given name plus 工程量统计明细表, built for structural framing
            // with BeamArray as its fields.
            Autodesk.Revit.DB.ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", NRevit.DB.BuiltInCategory.OST_StructuralFraming, BeamArray, null);

            ScheduleFieldId id = viewSchedule.Definition.GetFieldId(2);

            // Rows are kept only when field 2 begins with 混凝土, the same text ModifyWallData writes
            // into 材料 for each concrete beam.
            ScheduleFilter scheduleFilter = new ScheduleFilter(id, ScheduleFilterType.BeginsWith, "混凝土");
            filters.Add(scheduleFilter);

            Transaction tran = new Transaction(wrapper.Doc, "ModifyWallData");
            tran.Start();
            viewSchedule.Definition.SetFilters(filters);
            tran.Commit();

            // The active view is switched between the two transactions, because Revit does not
            // allow changing it while a transaction is open.
            if (viewSchedule != null)
            {
                wrapper.UIDoc.ActiveView = viewSchedule;
            }

            tran.Start();

            TableCellStyle headerStyle = new TableCellStyle();
            TableCellStyleOverrideOptions headerStyleOverrides = headerStyle.GetCellStyleOverrideOptions();
            headerStyleOverrides.SetAllOverrides(true);
            headerStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            headerStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            headerStyle.SetCellStyleOverrideOptions(headerStyleOverrides);

            // Centred header text is applied to row 0 of the body section, in every column.
            TableSectionData tsd = viewSchedule.GetTableData().GetSectionData(SectionType.Body);
            for (int col = 0; col < tsd.NumberOfColumns; col++)
            {
                tsd.SetCellStyle(0, col, headerStyle);
            }

            List<ScheduleSortGroupField> sortFieldlist = new List<ScheduleSortGroupField>();
            // Rows are sorted and grouped on field 3 in ascending order, and each group gets a
            // footer showing its title and count.
            ScheduleSortGroupField field = new ScheduleSortGroupField(viewSchedule.Definition.GetFieldId(3), ScheduleSortOrder.Ascending);
            field.ShowFooter = true;
            field.ShowFooterCount = true;
            field.ShowFooterTitle = true;
            sortFieldlist.Add(field);
            viewSchedule.Definition.SetSortGroupFields(sortFieldlist);

            // Header columns 4 and 5 in row 0 are merged under one caption only when Revit reports
            // that this grouping is possible.
            if (viewSchedule.CanGroupHeaders(0, 4, 0, 5))
            {
                viewSchedule.GroupHeaders(0, 4, 0, 5, "混凝土截面");
            }
            viewSchedule.Definition.ShowGrandTotal = true;//显示总合计
            viewSchedule.Definition.ShowGrandTotalCount = true;//显示构件计数
            viewSchedule.Definition.ShowGrandTotalTitle = true;//时候本节标题行
            // Totals are turned off for fields 1 and 6 and turned on for fields 5 and 7.
            viewSchedule.Definition.GetField(1).HasTotals = false;
            viewSchedule.Definition.GetField(5).HasTotals = true;//混凝土面积
            viewSchedule.Definition.GetField(6).HasTotals = false;
            viewSchedule.Definition.GetField(7).HasTotals = true;//混凝土体积

            // An accuracy of 0.00001 matches the five-place rounding used in the grid.
            FormatOptions formatoption1 = new FormatOptions(NRevit.DB.DisplayUnitType.DUT_SQUARE_METERS, 0.00001);
            FormatOptions formatoption2 = new FormatOptions(NRevit.DB.DisplayUnitType.DUT_CUBIC_METERS, 0.00001);

            ScheduleField field1 = viewSchedule.Definition.GetField(5);
            ScheduleField field2 = viewSchedule.Definition.GetField(7);

            field1.SetFormatOptions(formatoption1);
            field2.SetFormatOptions(formatoption2);
            tran.Commit();
            return NRevit.UI.Result.Succeeded;
        }

        public void ModifyWallData()
        {
            PrepareSharedParameters();
            // Every structural framing element is scanned here, not only the ones GetData lists.
            List<Autodesk.Revit.DB.Element> eleList = wrapper.Doc.FilterElements(NRevit.DB.BuiltInCategory.OST_StructuralFraming, false).ToList<Autodesk.Revit.DB.Element>();
            Transaction tran = new Transaction(wrapper.Doc, "ModifyWallData");
            tran.Start();
            try
            {
                int concreteBeamCount = 0;
                for (int i = 0; i < eleList.Count; i++)
                {
                    // Material names are concatenated. An element with no materials leaves this
                    // null and is skipped.
                    String mterialName = null;
                    Autodesk.Revit.DB.Element element = eleList[i];
                    double SectionM2i = element.GetParameterString(BuiltInParameter.INSTANCE_LENGTH_PARAM).ToDouble().MmToM();  
                    foreach (Material material in eleList[i].GetMaterials())
                    {
                        mterialName += (material as Autodesk.Revit.DB.Element).Name;
                    }
                    if (mterialName != null && mterialName.Contains("混凝土"))
                    {
                        FamilyInstance finstance = eleList[i] as FamilyInstance;
                        if (finstance != null)
                        {
                            // Numbers count only concrete family instances, so framing ordered
                            // concrete, other, concrete is numbered 1 and 2.
                            finstance.SetParameter("编号", (concreteBeamCount + 1).ToString());
                            finstance.SetParameter("材料", "混凝土");
                            // The raw level elevation is stored in API units, with no conversion.
                            finstance.SetParameter("位置", (finstance.GetParameterElement(NRevit.DB.BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Level).Elevation);
                            if (finstance.GetConcreteGrade() != null)
                            {
                                finstance.SetParameter("强度", finstance.GetConcreteGrade());
                            }
                            else
                            {
                                finstance.SetParameter("强度", "");
                            }
                            finstance.SetParameter("混凝土类型", (finstance.Symbol.Family as Autodesk.Revit.DB.Element).Name.Substring(0, (finstance.Symbol.Family as Autodesk.Revit.DB.Element).Name.Length - 1));
                            // The length is already in metres, so the stored area follows the
                            // grid's volume-over-length rule.
                            finstance.SetParameter("混凝土面积(m²)", (finstance.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / (SectionM2i)).ConvertToAPI(DisplayUnitType.DUT_SQUARE_METERS));  //部分横截面积
                            // The length is converted from metres into API units for the
                            // Length-typed parameter.
                            finstance.SetParameter("梁长", SectionM2i.ConvertToAPI(DisplayUnitType.DUT_METERS));
                            // The volume reads back the area just written, which is already in API
                            // area units, and multiplies it by the length in API units. The
                            // product is therefore in API volume units, and the area must be
                            // written before this line.
                            finstance.SetParameter("混凝土体积(m³)", finstance.GetParameterDouble("混凝土面积(m²)") * SectionM2i.ConvertToAPI(DisplayUnitType.DUT_METERS));
                            concreteBeamCount++;
                        }

                    }
                }
                // The commit happens only after every element is written. Any exception rolls all
                // of them back and is then rethrown.
                tran.Commit();
            }
            catch
            {
                tran.RollBack();
                throw;
            }
        }

        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> bics = new List<BuiltInCategory>();
            bics.Add(BuiltInCategory.OST_StructuralFraming);
            // Binding runs in its own transaction, which is committed before ModifyWallData opens
            // the one that writes values.
            Transaction tran = new Transaction(wrapper.Doc, "Create Schedule");
            tran.Start();
            try
            {
                foreach (string item in BeamArray)
                {
                    // Volume, length and area names get matching parameter types, so the area and
                    // volume fields can take the formats set in Execute. The remaining names use
                    // the default BindSharedParameter overload.
                    if (item == "混凝土体积(m³)" || item == "型钢体积(m³)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, bics, ParameterType.Volume);
                    }
                    else if (item == "梁长" || item == "位置")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, bics, ParameterType.Length);
                    }
                    else if (item == "混凝土面积(m²)" || item == "型钢面积(m²)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, bics, ParameterType.Area);
                    }
                    else
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, bics);
                    }
                }
                tran.Commit();
            }
            catch
            {
                // A failed binding undoes the whole batch before the exception is rethrown.
                tran.RollBack();
                throw;
            }
        }
    
    }
}

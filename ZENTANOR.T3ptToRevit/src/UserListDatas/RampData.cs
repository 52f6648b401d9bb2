/*
 * Lists ramp-category elements tagged as ramps, or as steps when type is "台阶", in a grid and
 * builds a Revit schedule for them. GetData and FullData fill the grid the same way as the other
 * list classes. ScheduleCreat runs two steps in order. ModifyWallData first binds the three shared
 * parameters named in rampArray and writes a number, family name and volume into them on each
 * tagged element. Execute then creates a schedule over those fields, filters it by the text at
 * field index 1, shows it, and formats its header row, grand totals and volume precision. StepData
 * reuses all of this, changing only type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class RampData : BaseListData
    {
        /// <summary>
        /// StepData assigns "台阶" in its constructors, which run after this initializer, so the
        /// value is switched for steps.
        /// </summary>
        protected string type = "坡道";
        /// <summary>
        /// The names serve both as shared parameter names and as schedule fields; Execute refers to
        /// fields by index 1 and 2.
        /// </summary>
        string[] rampArray = new string[] { "编号", "类别", "体积(m³)" };
        public RampData(ExternalDataWrapper _wrapper) : base(_wrapper) { }
        public RampData() { }

        protected override List<Element> GetData()
        {
            List<Element> listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_Ramps, false);
            // Any value of type other than "坡道" selects the step tag.
            if (type == "坡道")
                listElement.RemoveAll(p => p.GetElementData<string>(DataEnum.RampModifiedPart) != "ramp");
            else
                listElement.RemoveAll(p => p.GetElementData<string>(DataEnum.StepModifiedPart) != "step");
            return listElement;
        }

        protected override void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                FamilyInstance fi = listElement[i] as FamilyInstance;
                this.dgvView.Rows.Add();
                dgvView.Rows[i + 1][0] = i + 1;//编号
                dgvView.Rows[i + 1][1] = fi.Symbol.Family.Name;//类别
                dgvView.Rows[i + 1][2] = Math.Round(fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);//体积
                (dgvView.Cols[0] as C1.Win.C1FlexGrid.Column).TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        public override bool ScheduleCreat(string scheduleName)
        {
            // The parameters must be bound and filled before the schedule is built, so that its
            // fields exist and carry values.
            ModifyWallData();
            // The Result from Execute is discarded, and any exception from either step propagates
            // to the caller.
            this.Execute(scheduleName);
            return true;
        }

        #region Execute
        public Result Execute(string scheduleName)
        {

            List<ScheduleFilter> filterList = new List<ScheduleFilter>();
            Autodesk.Revit.DB.ViewSchedule areaSchedule = this.wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_Ramps, rampArray, null);
            var _sfiType = areaSchedule.Definition.GetFieldId(1);
            // A step schedule keeps rows whose field contains "台阶"; a ramp schedule drops those
            // rows instead.
            if (type == "台阶")
            {
                ScheduleFilter _sfilterStep = new ScheduleFilter(_sfiType, ScheduleFilterType.Contains, type);
                filterList.Add(_sfilterStep);
            }
            else {

                ScheduleFilter _sfilterStep = new ScheduleFilter(_sfiType, ScheduleFilterType.NotContains, "台阶");
                filterList.Add(_sfilterStep);
            }
            // This transaction is committed before ActiveView is set, because Revit refuses to
            // switch the active view while a transaction is open. It is then restarted for the
            // styling.
            Transaction trans = new Transaction(this.wrapper.Doc, "ModifyWallData");
            trans.Start();
            areaSchedule.Definition.SetFilters(filterList);
            trans.Commit();
            if (areaSchedule != null)
            {
                this.wrapper.UIDoc.ActiveView = areaSchedule;
            }
            trans.Start();
            TableCellStyle TCS = new TableCellStyle();
            TableCellStyleOverrideOptions tableCellStyleOverrideOptions = TCS.GetCellStyleOverrideOptions();
            // SetAllOverrides(true) makes every property set on TCS take effect, not only the
            // alignments.
            tableCellStyleOverrideOptions.SetAllOverrides(true);
            TCS.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            TCS.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            TCS.SetCellStyleOverrideOptions(tableCellStyleOverrideOptions);
            //表头居中
            TableSectionData tableSectionData = areaSchedule.GetTableData().GetSectionData(SectionType.Body);
            // Only row 0 of the body section gets this style, with middle vertical and left
            // horizontal alignment.
            for (int i = 0; i < tableSectionData.NumberOfColumns; i++)
            {
                tableSectionData.SetCellStyle(0, i, TCS);
            }

            areaSchedule.Definition.ShowGrandTotal = true;
            areaSchedule.Definition.ShowGrandTotalCount = true;
            areaSchedule.Definition.ShowGrandTotalTitle = true;
            //设置小数点后保留精度
            FormatOptions format = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 0.0001);//坡道.体积(m³)
            ScheduleField field = areaSchedule.Definition.GetField(2);
            field.SetFormatOptions(format);
            trans.Commit();
            return Result.Succeeded;
        }
        #endregion

        public void ModifyWallData()
        {
            PrepareSharedParameters();
            // The filtering repeats GetData, so it selects the same elements and the same order as
            // the grid rows.
            List<Element> listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_Ramps, false);
            if (type == "坡道")
                listElement.RemoveAll(p => p.GetElementData<string>(DataEnum.RampModifiedPart) != "ramp");
            else
                listElement.RemoveAll(p => p.GetElementData<string>(DataEnum.StepModifiedPart) != "step");
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                if (listElement.Count > 0)
                {
                    for (int i = 0; i < listElement.Count; i++)
                    {
                        FamilyInstance fi = listElement[i] as FamilyInstance;
                        // Numbering i + 1 matches the numbers shown in grid column 0.
                        fi.SetParameter("编号", (i + 1).ToString());//设置编号
                        fi.SetParameter("类别", fi.Symbol.Family.Name);//设置类别
                        // The volume is stored unconverted in the Volume-typed parameter, and the
                        // schedule's format options handle the display in m³.
                        fi.SetParameter("体积(m³)", fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED));//设置体积
                    }
                }
                trans.Commit();
            }
            catch
            {
                // Any failure rolls back all parameter writes and then rethrows.
                trans.RollBack();
                throw;
            }
        }
        /// <summary>
        /// Opens its own transaction, so it must run while no other transaction is open.
        /// ModifyWallData therefore calls it before starting its own.
        /// </summary>
        private void PrepareSharedParameters()
        {

            List<BuiltInCategory> cats = new List<BuiltInCategory>();
            cats.Add(BuiltInCategory.OST_Ramps);
            Transaction t = new Transaction(wrapper.Doc, "Create Schedule");
            t.Start();
            try
            {
                foreach (var item in rampArray)
                {
                    // Only the volume parameter is typed as Volume; the number and category
                    // parameters are bound as text.
                    if (item == "体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, cats, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, cats, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                t.Commit();
            }
            catch
            {
                t.RollBack();
                throw;
            }
        }
    }

    /// <summary>
    /// Only type differs, so GetData, ModifyWallData and the schedule filter all select steps.
    /// </summary>
    public class StepData : RampData
    {
        public StepData(ExternalDataWrapper _wrapper) : base(_wrapper) { type = "台阶"; }
        public StepData() { type = "台阶"; }
    }
}

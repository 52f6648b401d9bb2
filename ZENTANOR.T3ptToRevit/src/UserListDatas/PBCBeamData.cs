/*
 * Builds a quantity takeoff for framing beams that combine a concrete section with an embedded
 * steel section. The same figures go into a data grid and into shared parameters that back a Revit
 * schedule. GetData picks framing whose ComponentType data is 2, and FullData fills one grid row
 * per beam; GetCount later scales a row's volumes by a count. ScheduleCreat calls ModifyWallData,
 * which binds the shared parameters and writes values into framing elements, and then Execute
 * creates and formats the schedule view. Section areas are worked out from the type parameters D,
 * U, T and F for two family names; any other family gets zero areas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using UIResult = Autodesk.Revit.UI.Result;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class PBCBeamData : BaseListData
    {
        /// <summary>
        /// Parameter names bound by PrepareSharedParameters and written by ModifyWallData; the same
        /// array is passed to CreateViewSchedule as the schedule's fields.
        /// </summary>
        private string[] BeamArray = new string[] { "编号", "位置", "材料", "强度", "混凝土类型", "混凝土面积(m²)", "型钢类型", "型钢面积(m²)","梁长", "混凝土体积(m³)", "型钢体积(m³)" };

        public PBCBeamData(ExternalDataWrapper _wrapper) : base(_wrapper)
        {
        }
        public PBCBeamData():base()
        {
        }
        protected override List<Element> GetData()
        {
            var list = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming).ToList().FindAll(p =>p.GetElementData<int>(DataEnum.ComponentType)== 2);
            return (list);
        }

        protected override void FullData(List<Element> listElement)
        {
            // Data rows start at grid row 2, so row i+2 holds element i. Columns 11–13 hold count,
            // total concrete volume and total steel volume, and GetCount rewrites them.
            for (int i = 0; i < listElement.Count; i++)
            {
                
                Element ci = listElement[i];
                // Length comes from the parameter's string form, is parsed and converted with
                // MmToM, and is then the divisor for the concrete area. A zero length makes that
                // double division give an infinite or NaN area rather than throw.
                double length = ci.GetParameterString(BuiltInParameter.INSTANCE_LENGTH_PARAM).ToDouble().MmToM();  // 梁长
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = (i + 1);  // 编号
                // Level elevation is converted from API units, then to metres, and rounded to 5
                // places.
                dgvView.Rows[i + 2][1] = Math.Round((ci.GetParameterElement(BuiltInParameter.FAMILY_LEVEL_PARAM) as Level).Elevation.ConvertFromAPI().MmToM(), 5);  // 位置
                dgvView.Rows[i + 2][2] = "砼钢"; // 材料
                if (ci.GetParameterString("砼等级") != null)
                {
                    dgvView.Rows[i + 2][3] = ci.GetParameterString("砼等级");
                }
                else
                {
                    dgvView.Rows[i + 2][3] = "";
                }
                if ((ci as FamilyInstance).Symbol.Family.Name== "矩形砼内工形钢")
                {
                    double D = ((ci as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                    double U = ((ci as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS)); //矩形砼内工形钢参数类型U（工字钢高）
                    double T = ((ci as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS)); // 矩形砼内工形钢参数类型T（工字钢宽）
                    double F = ((ci as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS)); //矩形砼内工形钢参数类型F（工字钢腹板厚）
                    // I-section steel area: D*F*2 + T*U - 2*F*U. For example, D=0.3, F=0.02,
                    // T=0.01, U=0.2 gives 0.012 + 0.002 - 0.008 = 0.006 m².
                    var steelStre = D * F * 2 + T * U - 2 * F * U;  // 型钢面积
                    // Concrete area is the computed volume divided by length, minus the steel
                    // area. For example, 0.6 m³ over 5 m gives 0.12 - 0.006 = 0.114 m².
                    var concreteArea = ci.GetParameterDouble( BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length -steelStre;
                    dgvView.Rows[i + 2][4] = "矩形";
                    dgvView.Rows[i + 2][5] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][6] = "工字钢";
                    dgvView.Rows[i + 2][7] = Math.Round(steelStre, 5);
                }
                else if ((ci as FamilyInstance).Symbol.Family.Name == "矩形砼内箱形钢")
                {
                    double Dn = ((ci as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                    double Un = ((ci as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                    double Tn = ((ci as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                    double Fn = ((ci as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                    // Box steel area: (U*D + F*T - 2*D*F)*2. For example, U=0.3, D=0.01, F=0.2,
                    // T=0.01 gives (0.003 + 0.002 - 0.004)*2 = 0.002 m².
                    var steelStre = ( Un * Dn + Fn * Tn - 2 * Dn * Fn)*2;  // 型钢面积
                    var concreteArea = ci.GetParameterDouble( BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length- steelStre;

                    dgvView.Rows[i + 2][4] = "矩形";
                    dgvView.Rows[i + 2][5] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][6] = "内箱形钢";
                    dgvView.Rows[i + 2][7] = Math.Round(steelStre, 5);
                }
                else
                {
                    // Any other family gets empty type texts and zero areas, so its volume columns
                    // also come out as 0.
                    dgvView.Rows[i + 2][4] = "";
                    dgvView.Rows[i + 2][5] = 0;
                    dgvView.Rows[i + 2][6] = "";
                    dgvView.Rows[i + 2][7] = 0;
                }
                dgvView.Rows[i + 2][8] = Math.Round(length, 3);
                // 混凝土体积（m³）
                dgvView.Rows[i + 2][9] = Math.Round(((dgvView.Rows[i + 2][5]).ToString().ToDouble() ) * length, 5);
                // 型钢体积（m³）
                dgvView.Rows[i + 2][10] = Math.Round(( dgvView.Rows[i + 2][7]).ToString().ToDouble() *length, 5);               
                // Each row starts with a count of 1, so columns 12 and 13 equal the single-beam
                // volumes in columns 9 and 10 until GetCount rescales them.
                dgvView.Rows[i + 2][11] = 1;
                dgvView.Rows[i + 2][12] = Math.Round((dgvView.Rows[i + 2][5]).ToString().ToDouble() * length, 5);
                dgvView.Rows[i + 2][13] = Math.Round(((dgvView.Rows[i + 2][7]).ToString().ToDouble() ) * length, 5);
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// Rewrites row i's count and multiplies the single-beam volumes in columns 9 and 10 by it.
        /// For example, count 3 and 0.57 m³ give 1.71 m³. It returns true in every case.
        /// </summary>
        protected override bool GetCount(int count,int  i)  // 获取数量
        {
            dgvView.Rows[i][11] = count;
            dgvView.Rows[i][12] = Math.Round(count * (dgvView.Rows[i][9]).ToString().ToDouble(), 5);
            dgvView.Rows[i][13] = Math.Round(count * (dgvView.Rows[i][10]).ToString().ToDouble(), 5);
            return (true);
        }

        /// <summary>
        /// Parameters must be bound and filled before the schedule is built, so ModifyWallData runs
        /// ahead of Execute.
        /// </summary>
        public override bool ScheduleCreat(string scheduleName)  
        {
            ModifyWallData();
            Execute(scheduleName);
            return (true);
        }

        public Autodesk.Revit.UI.Result Execute(string scheduleName)   // 统计表创建按钮 
        {
            
            List<ScheduleFilter> scheduleFilters = new List<ScheduleFilter>();

            // The schedule is named after scheduleName with the takeoff suffix added, and is
            // created on structural framing using the BeamArray names.
            Autodesk.Revit.DB.ViewSchedule viewSchedule = this.wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_StructuralFraming, this.BeamArray, null);
            ScheduleFieldId localScheduleFieldId1 = viewSchedule.Definition.GetFieldId(2);
            // Keeps only rows whose field at index 2 contains "砼钢", which is the 材料 text that
            // ModifyWallData writes.
            ScheduleFilter localScheduleFilter1 = new ScheduleFilter(localScheduleFieldId1, ScheduleFilterType.Contains,"砼钢");
            scheduleFilters.Add(localScheduleFilter1);

            // The same Transaction object is committed here and started again below. The
            // active-view switch sits between the two transactions, with none open.
            Transaction tr = new Transaction(this.wrapper.Doc, "ModifyWallData");
            tr.Start();
            viewSchedule.Definition.SetFilters(scheduleFilters);
            tr.Commit();
            if (viewSchedule != null)
            {
                this.wrapper.UIDoc.ActiveView = viewSchedule;
            }

            tr.Start();
            // 文字居中
            TableCellStyle tableCellStyle = new TableCellStyle();
            // SetAllOverrides(true) makes the style's alignment values take effect. Without the
            // override options being set, the centring below would not apply.
            TableCellStyleOverrideOptions tableCellStyleOverrideOptions = tableCellStyle.GetCellStyleOverrideOptions();
            tableCellStyleOverrideOptions.SetAllOverrides(true);
            tableCellStyle.FontVerticalAlignment = Autodesk.Revit.DB.VerticalAlignmentStyle.Middle;
            tableCellStyle.FontHorizontalAlignment = Autodesk.Revit.DB.HorizontalAlignmentStyle.Center;
            tableCellStyle.SetCellStyleOverrideOptions(tableCellStyleOverrideOptions);
            // Section 1 is the body section of Revit's table data. Its row 0 is styled in every
            // column.
            TableSectionData sectionData = viewSchedule.GetTableData().GetSectionData(1);
            for (int i = 0; i < sectionData.NumberOfColumns; i++)
            {
                sectionData.SetCellStyle(0, i, tableCellStyle);
            }
            //设置对齐方式

            List<ScheduleSortGroupField> sortGroupFieldList = new List<ScheduleSortGroupField>();
            // Sorts ascending on the field at index 3 and groups by it. Each group gets a footer
            // with title and count.
            ScheduleSortGroupField localScheduleSortGroupField2 = new ScheduleSortGroupField(viewSchedule.Definition.GetFieldId(3),ScheduleSortOrder.Ascending);
            localScheduleSortGroupField2.ShowFooter = true;
            localScheduleSortGroupField2.ShowFooterCount = true;
            localScheduleSortGroupField2.ShowFooterTitle = true;
            sortGroupFieldList.Add(localScheduleSortGroupField2);
            viewSchedule.Definition.SetSortGroupFields(sortGroupFieldList);

            // Header cells are merged only when Revit reports that it can merge them, so no
            // exception is raised when they cannot be grouped.
            if (viewSchedule.CanGroupHeaders(0, 4, 0, 5))
            {
                viewSchedule.GroupHeaders(0, 4, 0, 5, "混凝土截面");
            }

            if (viewSchedule.CanGroupHeaders(0, 6, 0, 7))
            {
                viewSchedule.GroupHeaders(0, 6, 0, 7, "型钢截面");
            }

            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            // The fields at indices 1 and 8 are left out of totals.
            viewSchedule.Definition.GetField(1).HasTotals = false;
            viewSchedule.Definition.GetField(8).HasTotals = false;
            // 设置单位格式
            FormatOptions valueSq = new FormatOptions(DisplayUnitType.DUT_SQUARE_METERS, 1E-05);
            FormatOptions valueV = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 1E-05);
            ScheduleField fieldNameConcrete = viewSchedule.Definition.GetField(5);
            ScheduleField fieldNameSteel = viewSchedule.Definition.GetField(7);
            // Fields at indices 9 and 10 get the cubic-metre format.
            ScheduleField fieldNameBeamLength = viewSchedule.Definition.GetField(9);
            ScheduleField fieldNameVolume = viewSchedule.Definition.GetField(10);
            fieldNameConcrete.SetFormatOptions(valueSq);
            fieldNameSteel.SetFormatOptions(valueSq);
            fieldNameBeamLength.SetFormatOptions(valueV);
            fieldNameVolume.SetFormatOptions(valueV);
            tr.Commit();
            return (Autodesk.Revit.UI.Result.Succeeded);
        }

        /// <summary>
        /// Works on a different set from GetData. It takes all structural framing, then drops each
        /// element whose GetMaterials() result is not empty.
        /// </summary>
        public void ModifyWallData()  // 设置参数数值
        {
            // Binding runs and commits in its own transaction, so the parameters exist before
            // SetParameter is called below. Bindings stay in place even if this method later rolls
            // back.
            this.PrepareSharedParameters();
            List<Element> framingList = this.wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming).ToList();
            framingList.RemoveAll(p => !p.GetMaterials().IsEmpty);
            Transaction tr = new Transaction(this.wrapper.Doc, "ModifyWallData");
            tr.Start();
            try
            {
                // Counts only family instances, so 编号 runs 1, 2, 3… over them and skips any other
                // element.
                int count = 0;
                for (int i = 0; i < framingList.Count; i++)
                {
                    string seleteCategoryName = null;
                    Element pickElement = framingList[i];
                    double length = pickElement.GetParameterString(BuiltInParameter.INSTANCE_LENGTH_PARAM).ToDouble().MmToM();  // 梁长
                    if (framingList[i] as FamilyInstance != null)  //判断是否为族实例
                    {
                        ( framingList[i] as FamilyInstance).SetParameter("编号", (count + 1).ToString()); // 编号
                        (framingList[i] as FamilyInstance).SetParameter("位置", ((framingList[i]as FamilyInstance).GetParameterElement(BuiltInParameter.FAMILY_LEVEL_PARAM) as Level).Elevation); // 位置
                        // seleteCategoryName is set to null at the top of each iteration, so this
                        // test sends control to the branch that writes "砼钢".
                        if (seleteCategoryName != null)
                        {
                            (framingList[i] as FamilyInstance).SetParameter("材料", seleteCategoryName);
                        }
                        else
                        {
                            (framingList[i]as FamilyInstance).SetParameter("材料", "砼钢");// 材料
                        }

                        if ((framingList[i]as FamilyInstance).GetConcreteGrade() != null)
                        {
                            (framingList[i] as FamilyInstance).SetParameter("强度", (framingList[i] as FamilyInstance).GetConcreteGrade());// 强度
                        }
                        else
                        {
                            (framingList[i] as FamilyInstance).SetParameter("强度", "");
                        }
                        if ((framingList[i] as FamilyInstance).Symbol.Family.Name == "矩形砼内工形钢")
                        {
                            double D = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                            double U = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS)); //矩形砼内工形钢参数类型U（工字钢高）
                            double T = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS)); // 矩形砼内工形钢参数类型T（工字钢宽）
                            double F = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS)); //矩形砼内工形钢参数类型F（工字钢腹板厚）

                            var steelStre = (D * F * 2 + T * U - 2 * F * U);  // 型钢面积
                            // Same area formulas as FullData, with length again read from the
                            // parameter string and converted with MmToM.
                            var concreteArea = pickElement.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - steelStre;
                            (framingList[i] as FamilyInstance).SetParameter("混凝土类型", "矩形");// 混凝土类型
                            (framingList[i] as FamilyInstance).SetParameterValue("混凝土面积(m²)", concreteArea.ToString());//混凝土面积
                            (framingList[i] as FamilyInstance).SetParameter("型钢类型", "工字钢");  // 型钢类型
                            (framingList[i] as FamilyInstance).SetParameterValue("型钢面积(m²)", steelStre.ToString());  // 型钢面积
                        }
                        else if ((framingList[i] as FamilyInstance).Symbol.Family.Name == "矩形砼内箱形钢")
                        {
                            double Dn = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                            double Un = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                            double Tn = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                            double Fn = ((framingList[i] as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS));
                            var steelStre = (Un * Dn + Fn * Tn - 2 * Dn * Fn)*2;  // 型钢面积
                            var concreteArea = pickElement.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - steelStre;
                            (framingList[i] as FamilyInstance).SetParameter("混凝土类型", "矩形");// 混凝土类型
                            (framingList[i] as FamilyInstance).SetParameterValue("混凝土面积(m²)", concreteArea.ToString());//混凝土面积
                            (framingList[i] as FamilyInstance).SetParameter("型钢类型", "内箱形钢");  // 型钢类型
                            (framingList[i] as FamilyInstance).SetParameterValue("型钢面积(m²)", steelStre.ToString());  // 型钢面积
                        }
                        else
                        {
                            (framingList[i] as FamilyInstance).SetParameter("混凝土类型","");// 混凝土类型
                            (framingList[i] as FamilyInstance).SetParameter("混凝土面积(m²)", 0d);//混凝土面积
                            (framingList[i] as FamilyInstance).SetParameter("型钢类型", "");  // 型钢类型
                            (framingList[i] as FamilyInstance).SetParameter("型钢面积(m²)", 0d);  // 型钢面积
                        }
                        // 梁长 takes the length parameter's raw double, not the MmToM value used as
                        // the area divisor above.
                        double beamLength = pickElement.GetParameterDouble(BuiltInParameter.INSTANCE_LENGTH_PARAM);
                        (framingList[i] as FamilyInstance).SetParameter("梁长", beamLength); // 梁长
                        (framingList[i] as FamilyInstance).SetParameter("混凝土体积(m³)", (framingList[i] as FamilyInstance).GetParameterDouble("混凝土面积(m²)") * beamLength); // 混凝土体积（m³）
                        (framingList[i] as FamilyInstance).SetParameter("型钢体积(m³)", (framingList[i] as FamilyInstance).GetParameterDouble("型钢面积(m²)") * beamLength); // 型钢体积（m³）
                        count++;
                    }
                }
                tr.Commit();
            }
            catch
            {
                // Any exception rolls back every beam's writes and is passed on. No partial
                // update stays.
                tr.RollBack();
                throw;
            }
        }

        /// <summary>
        /// Binds every BeamArray name to framing, with a parameter type chosen by name. An error
        /// rolls back every binding and is passed on.
        /// </summary>
        private void PrepareSharedParameters()
        {
            // Only structural framing receives the bindings.
            List<BuiltInCategory> categories = new List<BuiltInCategory>();
            categories.Add(BuiltInCategory.OST_StructuralFraming);
            Transaction tr = new Transaction(wrapper.Doc, "Create Schedule");
            tr.Start();

            try
            {
                // Of the 11 names, two are bound as Volume, two as Length, two as Area, and the
                // other five as Text.
                foreach (var info in BeamArray)
                {
                    if (info == "混凝土体积(m³)" || info=="型钢体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, info, categories, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (info =="梁长"|| info== "位置")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, info, categories, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (info == "混凝土面积(m²)" || info == "型钢面积(m²)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, info, categories, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, info, categories, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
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

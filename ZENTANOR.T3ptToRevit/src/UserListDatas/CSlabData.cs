/*
 * Lists cast-in-place floor slabs of the open Revit document in a C1FlexGrid and builds a matching
 * Revit schedule from the same data. Initial first computes one opening volume per floor into
 * holeVolList and then runs the base initialisation. The GetData, FullData and GetCount overrides
 * supply the non-precast floors, fill one grid row per floor and rescale the quantity columns.
 * ScheduleCreat binds the SlabArray names as shared parameters and writes each floor's values into
 * them. It then creates the schedule, filters it, styles it and sets its totals. holeVolList is
 * indexed by floor order, so GetHoleVol must run before ModifyWallData.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class CSlabData : BaseListData
    {
        /// <summary>
        /// Holds total opening volume in cubic metres, one entry per floor, in the order returned
        /// by FilterElements&lt;Floor&gt;. ModifyWallData reads it by finding the floor's index in
        /// that same list.
        /// </summary>
        List<double> holeVolList = new List<double>();

        /// <summary>
        /// PrepareSharedParameters binds each of these names as a shared parameter, and Execute
        /// passes the array to CreateViewSchedule. Execute addresses fields by index (2 to filter,
        /// 3 to sort, 1, 5 and 10 for totals), so the array order and those indices must stay in
        /// step.
        /// </summary>
        string[] SlabArray = new string[] {"编号","位置","板类型","强度","面积(m²)","板厚","增加体积名称","增加体积(m³)","体积(m³)",
                                           "材料","面层厚度","面层面积(m²)","面层体积(m³)"
                                           };

        public CSlabData(ExternalDataWrapper _wrapper) : base(_wrapper)
        {

        }
        /// <summary>
        /// Opening volumes are gathered before the base initialisation, and null is passed on in
        /// place of numStr.
        /// </summary>
        public override void Initial(C1FlexGrid dgvView, string typeName, string numStr)
        {
            GetHoleVol();
            base.Initial(dgvView, typeName, null); //注意传入的null
        }

        public CSlabData()
        {
        }
        #region --导入

        protected override List<Element> GetData()
        {
            //获取模型中所有的楼板集合，剔除预制板
            List<Element> list = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors).ToList();
            // This is a substring test, so any floor whose name contains the precast marker is
            // dropped.
            list.RemoveAll(p => p.Name.Contains("预制"));

            return list;
        }

        /// <summary>
        /// Fills one grid row per floor, starting at row index 2. hasFinishLayer decides whether
        /// the finish-layer columns get values or empty strings.
        /// </summary>
        protected override void FullData(List<Element> listElement)
        {
            bool hasFinishLayer = false;
            for (int i = 0; i < listElement.Count; i++)
            {
                Element e = listElement[i];

                Floor floor = e as Floor;
                CompoundStructureLayer cslFloor = null;
                CompoundStructureLayer cslMianCeng = null;

                // Slab thickness comes from the first layer whose function is Structure. A floor
                // type with no Structure layer leaves the list empty, and the [0] index throws.
                CompoundStructure cpdsrGefloor = floor.FloorType.GetCompoundStructure();
                List<CompoundStructureLayer> csflrListGefloor = cpdsrGefloor.GetLayers().ToList().Where(p => p.Function == MaterialFunctionAssignment.Structure).ToList();
                cslMianCeng = csflrListGefloor[0];

                List<CompoundStructureLayer> listCSLayer = cpdsrGefloor.GetLayers().ToList();
                foreach (CompoundStructureLayer cslayer in listCSLayer)
                {
                    // hasFinishLayer is reset per layer and left true only when a Finish1 layer breaks the
                    // loop, so it records whether this floor has a finish layer.
                    hasFinishLayer = false;
                    if (cslayer.Function == MaterialFunctionAssignment.Finish1)
                    {
                        hasFinishLayer = true;
                        cslFloor = cslayer;
                        break;
                    }
                }

                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;

                // Location is the level elevation plus the floor's offset above that level, each
                // converted with ConvertFromAPI and MmToM, then rounded to 4 places. For example,
                // a level at 3 m plus a 0.15 m offset gives 3.15.
                dgvView.Rows[i + 2][1] = Math.Round((e.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Elevation.ConvertFromAPI().MmToM() + (floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).ConvertFromAPI().MmToM())
                                                    , 4);
                if (e.GetParameterString("砼等级") != null)
                {
                    dgvView.Rows[i + 2][2] = e.GetParameterString("砼等级");
                }
                else
                {
                    dgvView.Rows[i + 2][2] = "";
                }
                dgvView.Rows[i + 2][3] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80), 4);
                dgvView.Rows[i + 2][4] = Math.Round(cslMianCeng.Width.ConvertFromAPI().MmToM(), 4);                              //板厚

                dgvView.Rows[i + 2][5] = "";
                dgvView.Rows[i + 2][6] = "";
                dgvView.Rows[i + 2][7] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                // Count starts at 1, so total volume equals the single-floor volume until GetCount
                // rescales it.
                dgvView.Rows[i + 2][8] = 1;
                dgvView.Rows[i + 2][9] = Math.Round(floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                if (hasFinishLayer != false)
                {
                    dgvView.Rows[i + 2][10] = (wrapper.Doc.GetElement(cslFloor.MaterialId) as Material)?.Name ?? "";          //装饰面层材质
                    dgvView.Rows[i + 2][11] = Math.Round(cslFloor.Width.ConvertFromAPI().MmToM(), 4);                  //装饰面层厚度
                    // Finish area reuses the value already placed in column 3 rather than
                    // recomputing it.
                    dgvView.Rows[i + 2][12] = (dgvView.Rows[i + 2][3]);                     //装饰面层面积
                    // Finish volume is the finish thickness in metres times the floor area in
                    // square metres. For example, 0.02 m × 50 m² gives 1.0 m³.
                    dgvView.Rows[i + 2][13] = Math.Round(cslFloor.Width.ConvertFromAPI().MmToM()
                        * floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS), 4);                     //装饰面层体积
                }
                else
                {
                    dgvView.Rows[i + 2][10] = "";
                    dgvView.Rows[i + 2][11] = "";
                    dgvView.Rows[i + 2][12] = "";
                    dgvView.Rows[i + 2][13] = "";
                }
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// Writes the count into column 8 and sets column 9 to count times the unit volume, parsed
        /// back from the text of column 7. For example, count 3 and 1.2345 give 3.7035. It always
        /// returns true.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][8] = count;
            dgvView.Rows[i][9] = Math.Round(count * dgvView.Rows[i][7].ToString().ToDouble(), 4);
            return true;
        }

        #endregion

        #region---洞口
        /// <summary>
        /// For each floor, sums the volumes of rectangular and circular opening families hosted by
        /// that floor. An opening whose plan area is above 0.3 m² contributes 0. One total is
        /// appended per floor, including zero, in FilterElements&lt;Floor&gt; order, which
        /// ModifyWallData relies on.
        /// </summary>
        public void GetHoleVol()
        {
            double vol = 0;

            List<Floor> listFloor = wrapper.Doc.FilterElements<Floor>();

            foreach (Floor floor in listFloor)
            {
                // The instance list is fetched again for every floor because the RemoveAll below
                // cuts it down to the instances hosted by the current floor, compared by integer
                // element id.
                List<FamilyInstance> HoleListAll = wrapper.Doc.FilterElements<FamilyInstance>();
                if (HoleListAll != null && HoleListAll.Count > 0)
                {
                    HoleListAll.RemoveAll(p => p.Host == null || !floor.Id.IntegerValue.Equals(p.Host.Id.IntegerValue));
                }
                if (HoleListAll.Count == 0) vol = 0;

                for (int i = 0; i < HoleListAll.Count; i++)
                {
                    // Only instances whose category name equals this string are measured, and the
                    // family name then chooses between the rectangle and circle formulas.
                    if (HoleListAll[i].Category.Name == "常规模型")
                    {
                        if (HoleListAll[i].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                        {
                            double myDimedsion;//每个洞口的体积
                            // Width B and length L are read as strings from the family type,
                            // parsed and converted. For example, 400 × 500 mm gives 0.2 m², which
                            // is counted; with depth h of 200 mm the volume is 0.04 m³.
                            if ((HoleListAll[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble().MmToM() * (HoleListAll[i].GetFamilySymbol().GetParameterString("长度L").ToDouble().MmToM())) <= 0.3)
                            {
                                myDimedsion = (HoleListAll[i].GetFamilySymbol().GetParameterString("洞深h").ToDouble().MmToM() * HoleListAll[i].GetFamilySymbol().GetParameterString("宽度B").ToDouble().MmToM() * HoleListAll[i].GetFamilySymbol().GetParameterString("长度L").ToDouble().MmToM());
                            }
                            else
                            {
                                myDimedsion = 0;
                            }
                            vol += myDimedsion;

                        }
                        else if (HoleListAll[i].GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                        {
                            double myDimedsion;
                            // A circular opening counts when π r² is at most 0.3 m², and its
                            // volume is π h r². For example, r = 300 mm gives 0.2827 m²; with
                            // depth 150 mm the volume is about 0.0424 m³.
                            if ((Math.PI * (HoleListAll[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble().MmToM()) * (HoleListAll[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble().MmToM())) <= 0.3)
                            {
                                myDimedsion = Math.PI * HoleListAll[i].GetFamilySymbol().GetParameterString("洞口深度h").ToDouble().MmToM() * HoleListAll[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble().MmToM() * HoleListAll[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble().MmToM();
                            }
                            else
                            {
                                myDimedsion = 0;
                            }
                            vol += myDimedsion;

                        }
                    }
                }
                // vol is reset after each append, so every entry covers one floor only.
                holeVolList.Add(vol);
                vol = 0;
            }
        }
        #endregion

        #region --修改并创建视图

        /// <summary>
        /// Parameter values are written before the schedule is created so that its fields show
        /// them. An exception from either step propagates, and otherwise the method returns true.
        /// </summary>
        public override bool ScheduleCreat(string scheduleName)
        {
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }

        public Result Execute(string scheduleName)
        {
            // We need to create schedule view instance
            //创建明细表
            Autodesk.Revit.DB.ViewSchedule schedule = this.wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_Floors, SlabArray);
            //筛选出现浇的板，把其他的筛去
            ScheduleFieldId type = schedule.Definition.GetFieldId(2);
            // Keeps only rows whose slab-type field begins with "现浇", which matches the "现浇砼板"
            // value ModifyWallData writes for every listed floor.
            ScheduleFilter existFilter = new ScheduleFilter(type, ScheduleFilterType.BeginsWith, "现浇");

            //过滤：过滤后会将其他的构件剔除
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");

            trans.Start();
            schedule.Definition.InsertFilter(existFilter, 0);
            trans.Commit();



            if (schedule != null)
            {
                wrapper.UIDoc.ActiveView = schedule;
            }

            //设置单元格对齐样式
            trans.Start();
            // The style turns on every override option and centres text both ways. It is applied
            // to row 0 of the body section for every column.
            TableCellStyle titleStyle = new TableCellStyle();
            TableCellStyleOverrideOptions badOpt = titleStyle.GetCellStyleOverrideOptions();
            badOpt.SetAllOverrides(true);
            titleStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            titleStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            titleStyle.SetCellStyleOverrideOptions(badOpt);
            TableSectionData headData = schedule.GetTableData().GetSectionData(SectionType.Body);
            for (int i = 0; i < headData.NumberOfColumns; i++)
            {
                headData.SetCellStyle(0, i, titleStyle);
            }

            // Header columns 6–7 and 9–12 line up with the added-volume and finish-layer entries
            // of SlabArray. Each grouping is applied only if Revit reports it as possible.
            if (schedule.CanGroupHeaders(0, 6, 0, 7))
            {
                schedule.GroupHeaders(0, 6, 0, 7, "增加");
            }
            if (schedule.CanGroupHeaders(0, 9, 0, 12))
            {
                schedule.GroupHeaders(0, 9, 0, 12, "面层");
            }

            schedule.Definition.ShowGrandTotal = true;             //是否显示总计项目
            schedule.Definition.ShowGrandTotalCount = true;        //显示统计该项下数目
            schedule.Definition.ShowGrandTotalTitle = true;        //显示统计项
            // 设置排序/分组
            List<ScheduleSortGroupField> list = new List<ScheduleSortGroupField>();
            // Sorting and grouping on field 3, with footer, count and title shown, gives one
            // subtotal block per group value.
            ScheduleSortGroupField sortField = new ScheduleSortGroupField(schedule.Definition.GetFieldId(3), ScheduleSortOrder.Ascending);
            sortField.ShowFooter = true;
            sortField.ShowFooterCount = true;
            sortField.ShowFooterTitle = true;
            list.Add(sortField);
            schedule.Definition.SetSortGroupFields(list);

            // Totals are turned off for fields 1, 5 and 10, so these per-slab values are not
            // summed in footers or the grand total.
            schedule.Definition.GetField(1).HasTotals = false;
            schedule.Definition.GetField(5).HasTotals = false;
            schedule.Definition.GetField(10).HasTotals = false;

            trans.Commit();

            return Result.Succeeded;
        }

        /// <summary>
        /// Binds the shared parameters in their own transaction, then writes every non-precast
        /// floor's values inside one transaction. Any exception rolls back all the writes and is
        /// rethrown.
        /// </summary>
        public void ModifyWallData()
        {
            PrepareSharedParameters();
            bool hasFinishLayer = false;
            List<Element> list = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors).ToList();
            list.RemoveAll(p => p.Name.Contains("预制"));
            // This floor list uses the same query as GetHoleVol, so a floor's index here selects
            // its entry in holeVolList.
            List<Floor> allFloors = wrapper.Doc.FilterElements<Floor>();

            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();

            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    Element e = list[i];

                    Floor floor = e as Floor;
                    if (floor != null)
                    {
                        // This placeholder layer is replaced only when a Finish1 layer is found,
                        // and it is read only when hasFinishLayer is true.
                        CompoundStructureLayer cslFloor = new CompoundStructureLayer();
                        CompoundStructure cpdsrGefloor = floor.FloorType.GetCompoundStructure();
                        List<CompoundStructureLayer> listCSLayer = cpdsrGefloor.GetLayers().ToList();
                        foreach (CompoundStructureLayer cslayer in listCSLayer)
                        {
                            hasFinishLayer = false;
                            if (cslayer.Function == MaterialFunctionAssignment.Finish1)
                            {

                                hasFinishLayer = true;
                                cslFloor = cslayer;
                                break;
                            }
                        }

                        #region ---------------对每个自定义参数的填充

                        // Numbers follow the position in the non-precast list, starting at 1.
                        e.SetParameter("编号", (i + 1).ToString());
                        // The location is stored as the raw sum of the elevation and offset values
                        // with no unit conversion, unlike the grid column.
                        e.SetParameter("位置", (e.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Elevation + floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM));
                        e.SetParameter("板类型", "现浇砼板");
                        string grade = e.GetConcreteGrade();
                        if (grade.Length > 0)
                        {
                            e.SetParameter("强度", grade);
                        }
                        else
                        {
                            e.SetParameter("强度", "");
                        }
                        e.SetParameterValue("面积(m²)", floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());
                        e.SetParameterValue("板厚", e.GetParameterString(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM));
                        e.SetParameter("增加体积名称", "");
                        // Lookup is by element id. A floor that is missing, or whose index lies
                        // beyond holeVolList, gets 0. For example, the third floor in allFloors
                        // reads holeVolList[2].
                        int holeIndex = allFloors.FindIndex(p => p.Id.IntegerValue == floor.Id.IntegerValue);
                        double holeVol = (holeIndex >= 0 && holeIndex < holeVolList.Count) ? holeVolList[holeIndex] : 0d;
                        e.SetParameterValue("增加体积(m³)", Math.Round(holeVol, 4).ToString());
                        e.SetParameterValue("体积(m³)", e.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED));
                        if (hasFinishLayer != false)
                        {
                            e.SetParameter("材料", (wrapper.Doc.GetElement(cslFloor.MaterialId) as Material)?.Name ?? "");
                            // Thickness is converted with ConvertFromAPI only, while the volume
                            // below also applies MmToM.
                            e.SetParameterValue("面层厚度", cslFloor.Width.ConvertFromAPI().ToString());
                            e.SetParameterValue("面层面积(m²)", floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());
                            // Volume is rounded to 3 places here against 4 in the grid. For
                            // example, 0.02 m × 50 m² gives "1".
                            e.SetParameterValue("面层体积(m³)", (Math.Round(cslFloor.Width.ConvertFromAPI().MmToM()
                                                        *floor.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS)
                                                        , 3)).ToString());//装饰面层体积
                        }
                        else
                        {
                            e.SetParameter("材料", "");
                            e.SetParameterValue("面层厚度", "");
                            e.SetParameterValue("面层面积(m²)", "");
                            e.SetParameterValue("面层体积(m³)", "");
                        }
                        #endregion
                    }


                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                throw;
            }

        }

        /// <summary>
        /// Binds every SlabArray name to the Floors category using a fixed shared-parameter file
        /// and group. The parameter type is chosen by name: Volume, Length, Area, or Text for the
        /// rest. Any failure rolls back the transaction and is rethrown.
        /// </summary>
        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> list = new List<BuiltInCategory>();
            list.Add(BuiltInCategory.OST_Floors);

            Transaction trans = new Transaction(wrapper.Doc, "Create Schedule");
            trans.Start();

            try
            {

                foreach (string temp in SlabArray)
                {
                    // These three names hold volumes, and the following branches handle lengths
                    // and areas.
                    if (temp == "增加体积(m³)" || temp == "体积(m³)" || temp == "面层体积(m³)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(temp, list, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else if (temp == "板厚" || temp == "面层厚度" || temp == "位置")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(temp, list, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else if (temp == "面积(m²)" || temp == "面层面积(m²)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(temp, list, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(temp, list, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                }
                trans.Commit();

            }
            catch
            {
                trans.RollBack();
                throw;
            }
        }
        #endregion
    }
}

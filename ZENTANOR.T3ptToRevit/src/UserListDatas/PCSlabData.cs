/*
 * Builds a quantity table for precast floor slabs, both as rows in a C1FlexGrid and as a Revit
 * schedule. For the grid, Initial first totals small opening volumes per floor into holeVolList
 * and then hands off to the base class, whose GetData override picks floors whose name contains
 * "预制" and whose FullData override writes one row per floor from the floor type's layers and
 * computed parameters. GetCount later turns a row into count times volume. For the schedule,
 * ScheduleCreat binds shared parameters, copies each slab's values into them inside one
 * transaction, then creates, filters, styles and groups a schedule over those same parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.Extends;
using C1.Win.C1FlexGrid;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class PCSlabData : BaseListData
    {
        /// <summary>
        /// Holds one opening volume in m³ per floor, appended in the order the collector in
        /// GetHoleVol returns all floors, not only precast ones. It is never cleared, so each
        /// Initial call appends another set.
        /// </summary>
        List<double> holeVolList = new List<double>();

        /// <summary>
        /// Names of the shared parameters bound to floors and of the schedule fields.
        /// PrepareSharedParameters picks each one's parameter type by name, and Execute refers to
        /// fields by position.
        /// </summary>
        string[] SlabArray = new string[]{"编号","位置","板类型","强度",
                "面积(m²)","板厚","体积(m³)","材料","面层厚度","面层面积(m²)","面层体积(m³)"};             //楼板
  
        public PCSlabData(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper _wrapper) : base(_wrapper) { }



        public override void Initial(C1.Win.C1FlexGrid.C1FlexGrid dgvView, string typeName, string numStr)
        {
            // GetHoleVol runs before the base initialisation so holeVolList is already filled.
            // numStr is not passed on; the base receives null instead.
            GetHoleVol();
            base.Initial(dgvView, typeName, null);

        }
        public PCSlabData() : base() { }

        /// <summary>
        /// 获取构件数据
        /// </summary>
        /// <returns></returns>
        protected override List<Element> GetData()
        {
            List<Element> list = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false).ToList();
            // Keeps only floors whose element name contains "预制". ModifyWallData applies the same
            // filter, so both work on the same set of floors.
            list.RemoveAll(p => !p.Name.Contains("预制"));
            return list;
        }

        /// <summary>
        /// 构件对象赋值
        /// </summary>
        /// <param name="listElement"></param>
        protected override void FullData(List<Element> listElement)
        {
            // hasFinishLayer is declared outside the element loop but is reassigned for each floor's
            // layers. A floor with no layers keeps the previous floor's value.
            bool hasFinishLayer = false;
            for (int i = 0; i < listElement.Count; i++)//楼板元素的循环
            {

                Element elem = listElement[i];

                #region 取得板的结构层和面层

                Floor floor = elem as Floor;

                CompoundStructureLayer tiejinLayer = null;
                CompoundStructureLayer mianCengLayer = null;

                CompoundStructure cs = floor.FloorType.GetCompoundStructure();

                //取得结构层
                List<CompoundStructureLayer> QmianCengLayerList = cs.GetLayers().ToList().Where(p => p.Function == MaterialFunctionAssignment.Structure).ToList();
                // The first layer with the Structure function supplies the slab thickness written
                // to grid column 4.
                mianCengLayer = QmianCengLayerList[0];
                //获取面层，用于面层的材质名、厚度和体积
                List<CompoundStructureLayer> layerList = cs.GetLayers().ToList();
                foreach (CompoundStructureLayer item in layerList)
                {
                    // hasFinishLayer is reset for every layer, and the loop breaks on the first Finish1
                    // layer. After the loop, it is true only when that layer exists.
                    hasFinishLayer = false;
                    if (item.Function == MaterialFunctionAssignment.Finish1)
                    {
                        hasFinishLayer = true;
                        tiejinLayer = item;
                        break;
                    }
                }
                #endregion

                dgvView.Rows.Add();         //添加行
                // Data rows start at grid row 2, so row i+2 holds the i-th floor, and column 0
                // holds its 1-based number.
                dgvView.Rows[i + 2][0] = i + 1;
                // Elevation in metres is the level elevation plus the floor's offset from that
                // level, each converted to mm and then to m. For example, a level at 3000 mm and
                // an offset of -150 mm give 2.85.
                dgvView.Rows[i + 2][1] = Math.Round(((elem.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Elevation.ConvertFromAPI()).MmToM() + elem.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).ConvertFromAPI().MmToM(), 4);

                if (elem.GetParameterString("砼等级") != null)
                {

                    dgvView.Rows[i + 2][2] = elem.GetParameterString("砼等级");
                }
                else
                {
                    dgvView.Rows[i + 2][2] = "";
                }


                dgvView.Rows[i + 2][3] = Math.Round(elem.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80), 4);//面积
                dgvView.Rows[i + 2][4] = Math.Round(mianCengLayer.Width.ConvertFromAPI().MmToM(), 4);
                dgvView.Rows[i + 2][5] = Math.Round(elem.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                // The count starts at 1, and column 7 repeats the single volume. GetCount later
                // rewrites both cells for grouped rows.
                dgvView.Rows[i + 2][6] = 1;
                dgvView.Rows[i + 2][7] = Math.Round(elem.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                if (hasFinishLayer)
                {
                    dgvView.Rows[i + 2][8] = (wrapper.Doc.GetElement(tiejinLayer.MaterialId) as Material)?.Name ?? "";
                    dgvView.Rows[i + 2][9] = Math.Round(tiejinLayer.Width.ConvertFromAPI().MmToM(), 4);
                    // With a finish layer, its area equals the slab area in column 3, and its
                    // volume is the width in m times the area in m². For example, 20 mm on 10 m²
                    // gives 0.02 × 10 = 0.2 m³.
                    dgvView.Rows[i + 2][10] = dgvView.Rows[i + 2][3];
                    dgvView.Rows[i + 2][11] = Math.Round(tiejinLayer.Width.ConvertFromAPI().MmToM() * elem.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS), 4);
                }
                else
                {
                    // Without a Finish1 layer, the four finish cells are set to empty strings
                    // rather than zero.
                    dgvView.Rows[i + 2][8] = "";
                    dgvView.Rows[i + 2][9] = "";
                    dgvView.Rows[i + 2][10] = "";
                    dgvView.Rows[i + 2][11] = "";
                }
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// 工程量汇总表数据统计
        /// </summary>
        /// <param name="count"></param>
        /// <param name="i"></param>
        protected override bool GetCount(int count, int i)
        {
            // Writes the count into column 6 and multiplies it by the per-unit volume parsed back
            // from column 5's text. For example, a count of 3 and 1.25 give 3.75 in column 7. The
            // method always returns true.
            dgvView.Rows[i][6] = count;//个数
            dgvView.Rows[i][7] = Math.Round(count * ((dgvView.Rows[i][5]).ToString()).ToDouble(), 4);//工算量
            return true;
        }

        /// <summary>
        /// 统计板洞口体积
        /// </summary>
        public void GetHoleVol()
        {
            // vol accumulates the opening volume of one floor and is reset after that floor's
            // entry is added.
            double vol = 0;
            //遍历所有的楼板
            foreach (Floor floor in wrapper.Doc.FilterElements<Floor>(null))
            {
                //收集文档中的族实例，保留以当前楼板为主体的实例
                List<FamilyInstance> holelist = wrapper.Doc.FilterElements<FamilyInstance>(null);
                // For each floor, all family instances are collected again, and only those whose
                // host id equals this floor's id are kept.
                if (holelist != null && holelist.Count > 0)
                { holelist.RemoveAll(p => p.Host == null || !floor.Id.IntegerValue.Equals(p.Host.Id.IntegerValue)); }

                // Only instances in the category named "常规模型" are considered, and the family name
                // decides which formula applies. Other families add nothing.
                foreach (FamilyInstance Ifilyinst in holelist.Where(ent => ent.Category.Name == "常规模型"))
                {
                    if (Ifilyinst.GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                    {
                        //面积不大于0.3平米的洞口计入体积
                        double a = 0;
                        // Width B and length L are read as text from the type, parsed, and
                        // converted from mm to m. An opening counts only if B×L is at most 0.3 m².
                        // For example, 500×400 mm gives 0.2 m², and with a depth of 200 mm it adds
                        // 0.2×0.5×0.4 = 0.04 m³.
                        if (((Ifilyinst.GetFamilySymbol().GetParameterString("宽度B")).ToDouble()).MmToM()*((Ifilyinst.GetFamilySymbol().GetParameterString("长度L")).ToDouble()).MmToM() <= 0.3)
                        {
                            a = ((Ifilyinst.GetFamilySymbol().GetParameterString("洞深h")).ToDouble()).MmToM() * ((Ifilyinst.GetFamilySymbol().GetParameterString("宽度B")).ToDouble()).MmToM() * ((Ifilyinst.GetFamilySymbol().GetParameterString("长度L")).ToDouble()).MmToM();
                        }
                        else
                        {
                            a = 0;
                        }
                        vol += a;
                    }
                    else if (Ifilyinst.GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                    {
                        double b = 0;
                        // Circular openings use πr² for the 0.3 m² test and πr²h for the volume.
                        // For example, r = 300 mm gives about 0.283 m², so with h = 200 mm about
                        // 0.0565 m³ is added.
                        if (Math.PI*((Ifilyinst.GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()).MmToM() * ((Ifilyinst.GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()).MmToM() <= 0.3)
                        {
                            b = Math.PI * ((Ifilyinst.GetFamilySymbol().GetParameterString("洞口深度h")).ToDouble()).MmToM() * ((Ifilyinst.GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()).MmToM() * ((Ifilyinst.GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()).MmToM();
                        }
                        else
                        {
                            b = 0;
                        }
                        vol += b;
                    }
                }
                // One entry is added per floor even when the floor has no openings, which keeps
                // list positions aligned with the floor collection order.
                holeVolList.Add(vol);
                vol = 0;
            }
        }

        /// <summary>
        /// 创建明细表
        /// </summary>
        /// <param name="scheduleName"></param>
        /// <returns></returns>
        public override bool ScheduleCreat(string scheduleName)
        {
            // Parameters are bound and filled before the schedule is created, because the
            // schedule's fields and filter read those values.
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }

        public Result Execute(string scheduleName)
        {
            // Creates the schedule over the floor category with one field per SlabArray name,
            // named with the given name plus a fixed suffix.
            Autodesk.Revit.DB.ViewSchedule mySchedule = wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_Floors, SlabArray, null);

            //增加一个过滤器
            ScheduleFieldId fieldId = mySchedule.Definition.GetFieldId(2);
            // If the fields follow SlabArray order, field 2 is 板类型. ModifyWallData sets that to
            // "预制砼板", so this Contains filter keeps the floors that were filled there.
            ScheduleFilter filter = new ScheduleFilter(fieldId, ScheduleFilterType.Contains, "预制");

            //创建一个事务对象
            Transaction transAction = new Transaction(wrapper.Doc, "ModifyWallData");
            // The filter insertion is committed before the active view switch. The same
            // Transaction object is then started again for the styling steps.
            transAction.Start();

            mySchedule.Definition.InsertFilter(filter, 0);
            transAction.Commit();
            //在新视图中打开
            if (mySchedule != null)
            {
                wrapper.UIDoc.ActiveView = mySchedule;
            }
            //设置表头样式
            transAction.Start();
            // One style, with all overrides enabled and set to middle vertical and left horizontal
            // alignment, is applied to row 0 of the body section in every column.
            TableCellStyle headerCELL = new TableCellStyle();
            TableCellStyleOverrideOptions options = headerCELL.GetCellStyleOverrideOptions();
            options.SetAllOverrides(true);
            headerCELL.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            headerCELL.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            headerCELL.SetCellStyleOverrideOptions(options);

            TableSectionData sectionData = mySchedule.GetTableData().GetSectionData(SectionType.Body);
            for (int i = 0; i < sectionData.NumberOfColumns; i++)
            {
                sectionData.SetCellStyle(0, i, headerCELL);
            }

            //合并面层表头
            if (mySchedule.CanGroupHeaders(0, 7, 0, 10))
            {
                // Header columns 7 to 10, the four finish-layer fields in SlabArray order, are
                // grouped under one "面层" caption, but only when the schedule reports that the
                // range can be grouped.
                mySchedule.GroupHeaders(0, 7, 0, 10, "面层");
            }

            mySchedule.Definition.ShowGrandTotal = true;
            mySchedule.Definition.ShowGrandTotalCount = true;
            mySchedule.Definition.ShowGrandTotalTitle = true;
            List<ScheduleSortGroupField> groupField = new List<ScheduleSortGroupField>();
            // Rows are sorted and grouped in ascending order by field 3, and each group shows a
            // footer with a count and a title.
            ScheduleSortGroupField sgf = new ScheduleSortGroupField(mySchedule.Definition.GetFieldId(3), ScheduleSortOrder.Ascending);
            sgf.ShowFooter = true;
            sgf.ShowFooterCount = true;
            sgf.ShowFooterTitle = true;
            groupField.Add(sgf);
            mySchedule.Definition.SetSortGroupFields(groupField);

            // Fields 1, 5 and 8 (elevation and the two thicknesses in SlabArray order) are
            // excluded from totals so they are not summed.
            mySchedule.Definition.GetField(1).HasTotals = false;
            mySchedule.Definition.GetField(5).HasTotals = false;
            mySchedule.Definition.GetField(8).HasTotals = false;

            transAction.Commit();



            // Succeeded is returned whenever no exception is thrown. ScheduleCreat ignores this
            // value and returns true.
            return Result.Succeeded;

        }


        /// <summary>
        /// 修改板数据，将相对应的数据赋值到各项数据参数中
        /// </summary>
        public void ModifyWallData()
        {
            // Binding runs in its own transaction first, so every SlabArray parameter exists on
            // floors before the values below are written.
            PrepareSharedParameters();
            bool hasFinishLayer = false;//是否有面层
            List<Element> listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false).ToList();
            listElement.RemoveAll(p => !p.Name.Contains("预制"));
            //创建一个transAction事务对象
            Transaction transAction = new Transaction(wrapper.Doc, "ModifyWallData");
            transAction.Start();
            // All parameter writes share one transaction. Any exception rolls back every floor's
            // changes and is then rethrown.
            try
            {
                for (int i = 0; i < listElement.Count; i++)//楼板元素的循环
                {

                    Element elem = listElement[i];

                    #region 取得板的面层
                    // Elements that are not Floors are skipped but still use up an index, so 编号
                    // follows each element's position in the filtered list.
                    if (elem is Floor)
                    {

                        Floor floor = elem as Floor;
                        CompoundStructureLayer metalLayer = new CompoundStructureLayer();
                        CompoundStructure cs = floor.FloorType.GetCompoundStructure();

                        List<CompoundStructureLayer> cslist = cs.GetLayers().ToList();
                        foreach (CompoundStructureLayer item in cslist)
                        {
                            hasFinishLayer = false;
                            if (item.Function == MaterialFunctionAssignment.Finish1)
                            {
                                hasFinishLayer = true;
                                metalLayer = item;
                                break;
                            }
                        }
                        #endregion

                        //把相应的数据填充到项目参数中
                        elem.SetParameter("编号", (i + 1).ToString());
                        // The level elevation and the offset are both in internal units, as the
                        // length parameter stores them.
                        elem.SetParameter("位置", (elem.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Elevation + elem.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM));//标高
                        // Each processed floor gets this fixed type text, which the schedule
                        // filter in Execute matches on.
                        elem.SetParameter("板类型", "预制砼板");

                        string concreteGrade = elem.GetConcreteGrade();
                        // An empty grade is written as an empty string.
                        if (concreteGrade.Length > 0)
                        {
                            elem.SetParameter("强度", concreteGrade.ToString());
                        }
                        else
                        {
                           elem.SetParameter("强度", "");
                        }

                        // Area is written as text, using the same unit conversion as grid column
                        // 3. 板厚 and 体积 below are copied over as their parameter strings.
                        elem.SetParameterValue("面积(m²)", elem.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());//面积
                        //以下均为公制
                        elem.SetParameterValue("板厚", elem.GetParameterString(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM));
                        elem.SetParameterValue("体积(m³)", elem.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED));
                        #region 有面层时填写面层数据，否则置空
                        if (hasFinishLayer)
                        {
                            elem.SetParameter("材料", (wrapper.Doc.GetElement(metalLayer.MaterialId) as Material)?.Name ?? "");
                            // Finish thickness is written after ConvertFromAPI with no conversion
                            // to m. The finish volume uses m × m² rounded to 3 decimals, one fewer
                            // than the grid uses.
                            elem.SetParameterValue("面层厚度", metalLayer.Width.ConvertFromAPI().ToString());
                            elem.SetParameterValue("面层面积(m²)", elem.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertToAPI((DisplayUnitType)80).ToString());
                            elem.SetParameterValue("面层体积(m³)", Math.Round(metalLayer.Width.ConvertFromAPI().MmToM() * elem.GetParameterDouble(BuiltInParameter.HOST_AREA_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS), 3).ToString());
                        }
                        else
                        {
                            // Without a finish layer, the four finish parameters are set to empty
                            // strings, overwriting any values already stored on the floor.
                            elem.SetParameter("材料", "");
                            elem.SetParameterValue("面层厚度", "");
                            elem.SetParameterValue("面层面积(m²)", "");
                            elem.SetParameterValue("面层体积(m³)", "");
                        }
                        #endregion
                    }
                }
                transAction.Commit();//提交事务
            }
            catch
            {
                transAction.RollBack();
                throw;
            }
        }

        /// <summary>
        /// 准备项目参数
        /// </summary>
        void PrepareSharedParameters()
        {
            List<BuiltInCategory> categorys = new List<BuiltInCategory>();
            // Every parameter is bound to the floor category only.
            categorys.Add(BuiltInCategory.OST_Floors);    //楼板类别

            Transaction transAction = new Transaction(wrapper.Doc, "Create Schedule");
            transAction.Start();
            try
            {
                // The parameter type is chosen by name. Volumes, lengths (the thicknesses and the
                // elevation) and areas get matching types, and every other name, such as 编号, 板类型,
                // 强度 and 材料, becomes Text. All names use the same shared parameter file and group.
                foreach (string name in SlabArray)
                {
                    if (name == "增加体积(m³)" || name == "体积(m³)" || name == "面层体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.UIApp, name, categorys, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                    }

                    else if (name == "板厚" || name == "面层厚度" || name == "位置")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.UIApp, name, categorys, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (name == "面积(m²)" || name == "面层面积(m²)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.UIApp, name, categorys, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }

                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper.Current.UIApp, name, categorys, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                    }
                }
                transAction.Commit();
            }
            catch
            {

                // Because all names are bound in one transaction, a failure on any name undoes the
                // earlier bindings before the exception is rethrown.
                transAction.RollBack();
                throw;

            }

        }
            
          
    }

    }

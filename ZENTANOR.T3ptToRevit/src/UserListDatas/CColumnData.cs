/*
 * Lists concrete structural columns and builds a Revit schedule for them. For the grid, GetData
 * picks the structural columns whose T3Type data is 1, and FullData writes one row per column from
 * level elevations, offsets and computed volume. GetCount then scales a row's total volume by a
 * count. ScheduleCreat runs the schedule path in order: PrepareSharedParameters binds the
 * ColumnArray names as shared parameters, ModifyWallData fills them on the columns, and Execute
 * creates, filters, groups and formats the schedule. Each step opens its own transaction on the
 * wrapper's document, so the parameters exist before values are written, and the values exist
 * before the schedule reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class CColumnData : BaseListData
    {
        /// <summary>
        /// Field names in order. They name the shared parameters that PrepareSharedParameters
        /// binds, that ModifyWallData writes, and that are passed to CreateViewSchedule, so
        /// Execute's numeric field indexes and PrepareSharedParameters' type choice depend on this
        /// order and spelling.
        /// </summary>
        string[] ColumnArray = {"编号", "底标高", "顶标高", "柱高", "材料", "强度", "混凝土类型", "混凝土面积(m²)"
                                       , "增加体积名称", "增加体积(m³)", "混凝土体积(m³)"};

        /// <summary>
        /// 构造函数

        /// </summary>
        public CColumnData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {

        }

        public CColumnData()
        {

        }

        /// <summary>
        /// 获取图纸中的数据信息
        /// </summary>
        protected override List<Element> GetData()
        {
            List<Element> columns = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false).ToList()
                    .FindAll(p => p.GetElementData<int>(DataEnum.T3Type) == 1);
            return columns;
        }

        /// <summary>
        /// 处理图纸上的数据,转化为输出显示的结果
        /// </summary>
        /// <param name="listElement"></param>
        protected override void FullData(List<Element> listElement)
        {
            for (int i = 0; i < listElement.Count; i++)
            {
                FamilyInstance fi = listElement[i].GetFamilyInstance();

                // Height in internal units is the level span plus the top offset minus the base
                // offset. For example, levels 3000 apart after ConvertFromAPI, with a top offset
                // of -100 and a base offset of 0, give 2900, which column 3 shows as 2.9.
                double height = fi.GetTopLevel().Elevation - fi.GetBaseLevel().Elevation
                    + fi.GetTopOffset() - fi.GetBaseOffset();
                dgvView.Rows.Add();

                // Row i+2 holds element i, so grid rows 0 and 1 are never written here; column 0
                // gets the 1-based sequence number.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = Math.Round(fi.GetBaseLevel().Elevation.ConvertFromAPI().MmToM() + fi.GetBaseOffset().ConvertFromAPI().MmToM(), 3);//底标高

                dgvView.Rows[i + 2][2] = Math.Round(fi.GetTopLevel().Elevation.ConvertFromAPI().MmToM() + fi.GetTopOffset().ConvertFromAPI().MmToM(), 3);//顶标高

                dgvView.Rows[i + 2][3] = Math.Round((height.ConvertFromAPI() / 1000), 3);//柱高

                if (fi.GetConcreteGrade() != null)
                {
                    dgvView.Rows[i + 2][4] = fi.GetConcreteGrade();//强度

                }
                else
                {
                    dgvView.Rows[i + 2][4] = "";//强度
                }
                // This is the family name with its last character dropped; an empty family name
                // makes Substring throw ArgumentOutOfRangeException.
                dgvView.Rows[i + 2][5] = fi.Symbol.Family.Name.Substring(0, fi.Symbol.Family.Name.Length - 1);


                // Section area is volume divided by height: 0.464 m³ over a converted height of
                // 2900 gives 0.464 / 2900 × 1000 = 0.16.
                dgvView.Rows[i + 2][6] = Math.Round(fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)
                    .ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000, 2);
                //混凝土面积(m²)
                dgvView.Rows[i + 2][7] = "";
                dgvView.Rows[i + 2][8] = 0;

                // Volume is rebuilt from the rounded grid cells as area times height, 0.16 × 2.9 =
                // 0.464, so the rounding of column 6 carries into it.
                dgvView.Rows[i + 2][9] = Math.Round(dgvView.Rows[i + 2][6].ToString().ToDouble()
                    * dgvView.Rows[i + 2][3].ToString().ToDouble(), 3);//混凝土体积(m³)
                // The count starts at 1, so the total volume in column 11 equals the single-column
                // volume until GetCount changes it.
                dgvView.Rows[i + 2][10] = 1;

                dgvView.Rows[i + 2][11] = dgvView.Rows[i + 2][9];//合计体积(m³)

                dgvView.Cols[0].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;//设置单元格的数据为居中

            }
        }


        /// <summary>
        /// Overwrites the count in grid row i and recomputes that row's total as count times the
        /// column 9 volume, for example 3 × 0.464 = 1.392. Unlike FullData, i indexes the grid row
        /// directly, with no offset of 2.
        /// </summary>
        protected override bool GetCount(int count, int i)
        {
            dgvView.Rows[i][10] = count;
            dgvView.Rows[i][11] = Math.Round(count * dgvView.Rows[i][9].ToString().ToDouble(), 3);//合计体积(m³)
            return true;
        }

        public override bool ScheduleCreat(string scheduleName)
        {
            // The parameters must be bound and filled before the schedule is created, because the
            // schedule's filter and totals read those values.
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }

        #region 统计明细表---创建

        public Result Execute(string scheduleName)
        {
            //定义混凝土过滤器对象
            List<ScheduleFilter> filters = new List<ScheduleFilter>();

            //创建ViewSchedule视图对象
            Autodesk.Revit.DB.ViewSchedule scheduleView = wrapper.Doc.CreateViewSchedule(scheduleName + "工程量统计明细表", BuiltInCategory.OST_StructuralColumns, ColumnArray);

            //循环拿到添加的每一个参数对应的ScheduleFieldId
            //Revit中ScheduleFieldId对应的是ViewSchedule中的FiledList中的参数排序
            //而ScheduleFilter过滤器是根据参数的FieldId属性进行过滤
            //所以要首先拿到参数得到ScheduleFieldId属性
            ScheduleFieldId scheduleFieldId = scheduleView.Definition.GetFieldId(4);//根据需求定

            //创建一个过滤器对象
            ScheduleFilter filter = new ScheduleFilter(scheduleFieldId, ScheduleFilterType.Contains, "混凝土");            

            //将创建的过滤器添加到过滤器List中(前面定义的)
            filters.Add(filter);

            //添加事务
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            // The filter above uses field index 4. In ColumnArray that index is 材料, the parameter
            // that ModifyWallData sets to 混凝土.
            trans.Start();

            //利用ScheduleDefinition类的SetFilters()方法来添加过滤器
            scheduleView.Definition.SetFilters(filters);
            // The transaction is committed before the view is switched, because Revit does not
            // allow changing the active view while a transaction is open. The second transaction
            // then holds the styling, sorting and totals.
            trans.Commit();

            //改变当前视图为混凝土明细表视图
            if (scheduleView != null)
            {
                wrapper.UIDoc.ActiveView = scheduleView as View;
            }

            //第八步：添加参数的css样式
            trans.Start();

            //定义新的单元格样式TableCellStyle对象

            TableCellStyle tbStyle = new TableCellStyle();
            //定义一个单元格样式修改的类对象


            TableCellStyleOverrideOptions tableStyle = tbStyle.GetCellStyleOverrideOptions();

            //设置全部参数为true
            tableStyle.SetAllOverrides(true);

            // The override options, with every flag on, are set back on the style so that these
            // alignment values take effect when the style is assigned to cells.
            tbStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            tbStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;//设置文字居中
            tbStyle.SetCellStyleOverrideOptions(tableStyle);

            //获得创建的表格视图数据对象TableData
            TableSectionData section = scheduleView.GetTableData().GetSectionData(SectionType.Body);

            //遍历获得ColumnCount,设置表头的标题(列数)
            for (int i = 0; i < section.NumberOfColumns; i++)
            {
                //调用TableSectionData类下的SetCellStyle方法来设置参数，这里第一个参数0指代(row)对应表头再上一行
                //调用方法返回true(成功)和false(失败)，这里可以用一个if语句来测试一下该方法是否成功执行
                section.SetCellStyle(0, i, tbStyle);
            }


            //创建一个ScheduleSortGroupField对象的集合
            List<ScheduleSortGroupField> lii = new List<ScheduleSortGroupField>();
            //创建一个GroupFieldScheduleField类的实例对象
            ScheduleSortGroupField fieldGoup = new ScheduleSortGroupField(scheduleView.Definition.GetFieldId(5), ScheduleSortOrder.Ascending);
            //ScheduleSortOrder排序按什么排序的枚举
            //GroupFieldScheduleField类下的一些属性

            fieldGoup.ShowFooter = true;//设置打开标题栏中的总计栏
            fieldGoup.ShowFooterCount = true;//设置打开总计栏中的计数
            fieldGoup.ShowFooterTitle = true;//设置打开总计栏中的合计标题

            // Rows are sorted and grouped by field index 5, which is 强度 in ColumnArray order, and
            // each group gets a footer with its count and totals.
            lii.Add(fieldGoup);
            scheduleView.Definition.SetSortGroupFields(lii);

            // CanGroupHeaders is checked first, so a range that cannot be grouped is skipped.
            // Fields 1–2 are the base and top elevations, and 6–7 are the concrete type and area,
            // in ColumnArray order.
            if (scheduleView.CanGroupHeaders(0, 1, 0, 2))
            {
                scheduleView.GroupHeaders(0, 1, 0, 2, "位置");
            }

            if (scheduleView.CanGroupHeaders(0, 6, 0, 7))
            {
                scheduleView.GroupHeaders(0, 6, 0, 7, "混凝土截面");
            }

            scheduleView.Definition.ShowGrandTotal = true;//显示总计标题是否显示
            scheduleView.Definition.ShowGrandTotalCount = true;//显示总计计数
            scheduleView.Definition.ShowGrandTotalTitle = true;//显示总体计标题

            // Totals are kept for area, 增加体积 and 混凝土体积 (indexes 7, 9 and 10) and turned off for
            // the elevations and height.
            scheduleView.Definition.GetField(1).HasTotals = false;
            scheduleView.Definition.GetField(2).HasTotals = false;
            scheduleView.Definition.GetField(3).HasTotals = false;
            scheduleView.Definition.GetField(7).HasTotals = true;
            scheduleView.Definition.GetField(9).HasTotals = true;
            scheduleView.Definition.GetField(10).HasTotals = true;

            // Area and volume fields are displayed in square and cubic metres, rounded to 0.00001.
            FormatOptions formatOption0 = new FormatOptions(DisplayUnitType.DUT_SQUARE_METERS, 0.00001);

            FormatOptions formatOption1 = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS, 0.00001);


            ScheduleField sf10 = scheduleView.Definition.GetField(10);
            ScheduleField sf7 = scheduleView.Definition.GetField(7);
            sf7.SetFormatOptions(formatOption0);
            sf10.SetFormatOptions(formatOption1);
            trans.Commit();
            return Result.Succeeded;
        }
        #endregion

        #region 柱的明细表格-填充

        /// <summary>
        /// Writes the shared parameters onto every structural column whose combined material names
        /// contain "混凝土". Unlike GetData, this does not filter by T3Type. Any exception rolls back
        /// all writes and is passed on.
        /// </summary>
        public void ModifyWallData()//创建和添加自定义参数,这些自定义的共享参数mep里,在现有schedule里添加字段

        {
            //准备共享参数
            PrepareSharedParameters();


            List<Element> ColList = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false).ToList();
            //循环选择

            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                // BarNo counts only the columns that pass the concrete check, so 编号 stays
                // consecutive: for columns that are concrete, steel, concrete, the numbers written
                // are 1 and 2.
                int BarNo = 0;

                for (int i = 0; i < ColList.Count; i++)
                {
                    FamilyInstance fi = ColList[i].GetFamilyInstance();

                    double height = fi.GetTopLevel().Elevation - fi.GetBaseLevel().Elevation
                        + fi.GetTopOffset() - fi.GetBaseOffset();

                    // Material names are joined with no separator. A column with no materials
                    // leaves iti null and is skipped by the check below.
                    string iti = null;
                    //获得柱的材料类型
                    foreach (Material item in ElementMaterialExtend.GetMaterials(ColList[i]))
                    {
                        iti += item.Name;
                    }
                    //判断选择的柱子是否为钢筋混凝土柱
                    if (iti != null && iti.Contains("混凝土"))
                    {
                        FamilyInstance fa = ColList[i] as FamilyInstance;
                        if (fa != null)
                        {
                            fa.SetParameter("编号", (BarNo + 1).ToString());
                            fa.SetParameter("材料", "混凝土");

                            // The elevations and 柱高 are stored in internal units because
                            // PrepareSharedParameters binds them as Length parameters.
                            fa.SetParameter("底标高", fa.GetBaseLevel().Elevation + fa.GetBaseOffset());//最底标高
                            fa.SetParameter("顶标高", fa.GetTopLevel().Elevation + fa.GetTopOffset());//最顶标高

                            if (fa.GetConcreteGrade() != null)
                            {
                                fa.SetParameter("强度", fa.GetConcreteGrade());
                            }
                            else
                            {
                                fa.SetParameter("强度", "");
                            }
                            string lxType;
                            lxType = fa.Symbol.Family.Name.Substring
                                (0, fa.Symbol.Family.Name.Length - 1) ;

                            fa.SetParameter("混凝土类型", lxType);
                            // Volume in cubic metres divided by height in metres gives the area,
                            // which is then converted back to internal units: 0.464 m³ / 2.9 m =
                            // 0.16 m².
                            fa.SetParameter("混凝土面积(m²)", ((fa.GetParameterDouble(
                                BuiltInParameter.HOST_VOLUME_COMPUTED)).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI().MmToM()).ConvertToAPI(DisplayUnitType.DUT_SQUARE_METERS));

                            fa.SetParameter("柱高", height);
                            fa.SetParameter("增加体积名称", "");
                            fa.SetParameter("增加体积(m³)", 0d);
                            // Reads back the area just written and multiplies it by height in
                            // internal units to give volume in internal units, so the area must be
                            // written before this line.
                            fa.SetParameter("混凝土体积(m³)",fa.GetParameterDouble("混凝土面积(m²)") * height);
                            BarNo++;

                        }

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
        #endregion

        #region 添加共享参数
        //Prepare Shared Parameters: if the parameters do not exit, create and load them.  
        private void PrepareSharedParameters()
        {

            // Every parameter is bound to structural columns only.
            List<BuiltInCategory> categories = new List<BuiltInCategory>();

            categories.Add(BuiltInCategory.OST_StructuralColumns);


            //need transaction object for insert parameters.
            Transaction t = new Transaction(wrapper.Doc, "Create Schedule");
            t.Start();
            try
            {
                foreach (string item in ColumnArray)
                {
                    // The parameter type follows the name. The two volume names become Volume, 柱高
                    // and the two elevations become Length, and the concrete area becomes Area.
                    // 编号, 材料, 强度, 混凝土类型 and 增加体积名称 become Text, and so would any ColumnArray entry
                    // whose name does not match these checks.
                    if (item == "增加体积(m³)" || item == "混凝土体积(m³)" || item == "型钢体积(m³)")
                    {
                        //体积参数
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                            ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item == "柱高" || item == "顶标高" || item == "底标高")
                    {
                        //长度参数
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                            ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item == "混凝土面积(m²)" || item == "型钢面积(m²)")
                    {
                        //面积参数
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                            ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {  //普通文本参数
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                            ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                    }
                }


                // A failure on any single binding rolls back all of them, and the exception is
                // passed on.
                t.Commit();
            }
            catch
            {
                t.RollBack();
                throw;
            }
        } 
        #endregion
    }
}

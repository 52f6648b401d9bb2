/*
 * Builds quantity takeoff data for structural columns that combine concrete and steel. It can fill
 * the inherited dgvView grid, or write the same values into shared parameters and build a Revit
 * schedule from them. For the grid, GetData supplies the columns and FullData writes one row per
 * column from row 2 on. FullData works out each column's elevations, height, concrete and steel
 * section areas, and per-column volumes; GetCount later scales those volumes by a count. For the
 * schedule, ScheduleCreat runs ModifyWallData, which binds the ColumnArray parameters through
 * PrepareSharedParameters and fills them, and then Execute builds the schedule over those same
 * parameter names. That order matters, because the schedule's fields and filter read values that
 * only exist once ModifyWallData has bound and set them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// Both output paths share the wrapper supplied to the base class and the name list in
    /// ColumnArray; the grid path also uses the inherited dgvView.
    /// </summary>
    public class PBCColumnData : BaseListData
    {
        /// <summary>
        /// The names here serve as shared parameter names, as schedule fields and as the grid's
        /// column order. Grid column k, for k up to 13, holds the value for ColumnArray[k], and the
        /// extra grid columns 14 to 16 hold a count and count-scaled volumes. Renaming an entry
        /// means changing every SetParameter, GetParameterDouble and string comparison that uses
        /// it.
        /// </summary>
        private string[] ColumnArray = new string[] { "编号", "底标高", "顶标高", "柱高", "材料", "强度", "混凝土类型", 
        "混凝土面积(m²)", "型钢类型", "型钢面积(m²)", "增加体积名称", "增加体积(m³)", "混凝土体积(m³)", "型钢体积(m³)"};

        /// <summary>
        /// The wrapper supplies the Doc and UIDoc that every data, parameter and schedule member
        /// reads.
        /// </summary>
        public PBCColumnData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {

        }

        public PBCColumnData()
        { }

        protected override List<Element> GetData()
        {
            // Only structural columns whose stored StructureType value equals 2 are listed in the
            // grid. ModifyWallData does not apply this check.
            var el = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false).ToList()
                .FindAll(p => p.GetElementData<int>(DataEnum.StructureType) == 2);
            return el;

        }
        /// <summary>
        /// Rows are filled in list order. Each branch below picks the section formulas by exact
        /// family name. Columns 12 and 13 are then derived from the rounded values already written
        /// to the row.
        /// </summary>
        protected override void FullData(List<Element> listElement)
        {

            for (int i = 0; i < listElement.Count; i++)
            {
                FamilyInstance family = listElement[i].GetFamilyInstance();
                // Height is kept in internal API units so the concrete area can be derived from
                // the host volume. It is the top level elevation minus the base level elevation,
                // plus the top offset, minus the base offset.
                var height = family.GetTopLevel().Elevation - family.GetBaseLevel().Elevation+family.GetTopOffset()-family.GetBaseOffset();
                // The row appended for item i is written at index i + 2, so the grid is expected
                // to hold two rows ahead of the first data row.
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;
                // Both elevations are level elevation plus offset, converted to metres and rounded
                // to 3 places.
                dgvView.Rows[i + 2][1] = Math.Round(family.GetBaseLevel().Elevation.ConvertFromAPI().MmToM()+family.GetBaseOffset().ConvertFromAPI().MmToM(),3);
                dgvView.Rows[i + 2][2] = Math.Round(family.GetTopLevel().Elevation.ConvertFromAPI().MmToM()+family.GetTopOffset().ConvertFromAPI().MmToM(),3);
                // Dividing by 1000 turns the converted height into metres, rounded to 2 places.
                // For example, 3000 becomes 3.0.
                dgvView.Rows[i + 2][3] = Math.Round(height.ConvertFromAPI()/1000,2);
                dgvView.Rows[i + 2][4] = "砼钢";
                // A column with no concrete grade gets an empty text cell rather than null.
                if(family.GetConcreteGrade()!=null)
                {
                    dgvView.Rows[i + 2][5] = family.GetConcreteGrade();
                }
                else
                {
                    dgvView.Rows[i + 2][5] = "";
                }

                // Cross-shaped steel sections. Section size comes from the type parameters D, U, T
                // and F, read in metres.
                if (family.Symbol.Family.Name == "圆形砼内交叉工字钢" || family.Symbol.Family.Name == "矩形砼内交叉工字钢")
                {
                    double diameter = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double uWidth = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double flangeThickness = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double fulangeWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);

                    // Steel area is 4·T·F + 2·D·U − 4·U·T − U². For example, D = 0.5, U = 0.02, T
                    // = 0.02 and F = 0.3 give 0.024 + 0.02 − 0.0016 − 0.0004 = 0.042 m².
                    double steelArea = 4 * flangeThickness * fulangeWidth + 2 * diameter * uWidth - 4 * uWidth * flangeThickness - uWidth * uWidth;
                    // Concrete area is the computed host volume divided by the height, minus the
                    // steel area. The height is converted with the same scale that the grid
                    // divides by 1000, hence the × 1000 here. For example, 1.2 m³ over a converted
                    // height of 3000 gives 0.4 m², and subtracting 0.042 leaves 0.358 m². A zero
                    // height makes this division non-finite.
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    if (family.Symbol.Family.Name == "圆形砼内交叉工字钢")
                    {
                        
                        dgvView.Rows[i + 2][6] = "圆形";
                    }
                    else
                    {
                        dgvView.Rows[i + 2][6] = "矩形";
                    }
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][8] = "交叉工字钢";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea, 5);

                }
                else if (family.Symbol.Family.Name == "圆形砼内工字钢" || family.Symbol.Family.Name == "矩形砼内工形钢柱")
                {
                    // The I-section branch reads the same four type parameters but applies a
                    // different formula.
                    double diameter = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double uWidth = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double flangeThickness = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double fulangeWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);

                    // Steel area is 2·D·F + T·U − 2·F·U. For example, D = 0.4, F = 0.02, T = 0.3
                    // and U = 0.02 give 0.016 + 0.006 − 0.0008 = 0.0212 m².
                    double steelArea = diameter * fulangeWidth * 2 + flangeThickness * uWidth - 2 * fulangeWidth * uWidth;
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    if (family.Symbol.Family.Name == "圆形砼内工字钢")
                    {
                        
                        dgvView.Rows[i + 2][6] = "圆形";
                    }
                    else
                    {
                        dgvView.Rows[i + 2][6] = "矩形";
                    }
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea,5);
                    dgvView.Rows[i + 2][8] = "工字钢";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea, 5);
                }
                else if (family.Symbol.Family.Name == "圆形砼内圆形钢管" || family.Symbol.Family.Name == "矩形砼内圆形钢管")
                {
                    // internalDiameter stays 0 for the circular family; only the rectangular
                    // family reads T into it.
                    double internalDiameter = 0;
                    double steelArea = 0;
                    double outerDiameter = family.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    if (family.Symbol.Family.Name == "矩形砼内圆形钢管")
                    {
                        internalDiameter = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    }
                    double thickness = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    if (family.Symbol.Family.Name == "矩形砼内圆形钢管")
                    {
                        // For the rectangular family, the ring area comes from U and T: π·(U² −
                        // T²)/4.
                        steelArea = Math.PI * (thickness * thickness - internalDiameter * internalDiameter) / 4;
                    }
                    else
                    {
                        // For the circular family, the ring area comes from H and U: π·(H² −
                        // U²)/4. For example, H = 0.5 and U = 0.46 give π·0.0384/4 ≈ 0.03016 m².
                        steelArea = Math.PI * (outerDiameter * outerDiameter - thickness * thickness) / 4;
                    }
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    if (family.Symbol.Family.Name == "圆形砼内圆形钢管")
                    {
                        dgvView.Rows[i + 2][6] = "圆形";
                    }
                    else
                    {
                        dgvView.Rows[i + 2][6] = "矩形";
                    }
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea,5);
                    dgvView.Rows[i + 2][8] = "圆形钢管";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea,5);
                }
                else if (family.Symbol.Family.Name == "矩形砼内箱形钢柱")
                {
                    // In this family, D is read as the wall thickness and T as the inner height.
                    // The next family reads these letters the other way round.
                    double wallThickness = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double internalWidth = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double internalHeight = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double wallWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    // Box steel area is 2·(U·D + F·T − 2·D·F). For example, U = 0.4, D = 0.02, F =
                    // 0.02 and T = 0.4 give 2·(0.008 + 0.008 − 0.0008) = 0.0304 m².
                    double steelArea = 2 * (internalWidth * wallThickness + wallWidth * internalHeight - 2 * wallThickness * wallWidth); 
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    dgvView.Rows[i + 2][6] = "矩形";
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][8] = "内箱形钢柱";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea, 5);

                }
                else if (family.Symbol.Family.Name == "箱形钢管砼")
                {
                    double internalWidth = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double internalHeight = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double wallThickness  = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double wallWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    // Same box formula, with D as inner width, U as inner height, T as wall
                    // thickness and F as wall width.
                    double steelArea = 2 * (internalWidth * wallThickness + wallWidth * internalHeight - 2 * wallThickness * wallWidth); 
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    dgvView.Rows[i + 2][6] = "箱形";
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][8] = "箱形";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea, 5);
                }
                else if(family.Symbol.Family.Name=="圆形钢管砼")
                {
                    // H is read as the inner diameter and B as the outer diameter, so the ring
                    // area is π·(B² − H²)/4.
                    double internalDiameter = family.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double outerDiameter = family.Symbol.GetParameterDouble("B").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                    double steelArea = Math.PI * (outerDiameter * outerDiameter - internalDiameter * internalDiameter) / 4;
                    double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                    dgvView.Rows[i + 2][6] = "圆形";
                    dgvView.Rows[i + 2][7] = Math.Round(concreteArea, 5);
                    dgvView.Rows[i + 2][8] = "圆形钢管";
                    dgvView.Rows[i + 2][9] = Math.Round(steelArea, 5);
                }

                else
                {
                    // Any other family gets empty type text and zero areas, so both volume columns
                    // below come out as 0.
                    dgvView.Rows[i + 2][6] = "";
                    dgvView.Rows[i + 2][7] = 0;
                    dgvView.Rows[i + 2][8] = "";
                    dgvView.Rows[i + 2][9] = 0;
                }

                // These two cells mirror the empty name and zero value that ModifyWallData writes
                // for 增加体积名称 and 增加体积(m³).
                dgvView.Rows[i + 2][10] = "";
                dgvView.Rows[i + 2][11] = 0;
                // The per-column volumes re-parse the rounded height and area cells as text.
                // Concrete volume is height × concrete area, and steel volume is height × steel
                // area. For example, 3.0 × 0.358 = 1.074 m³.
                dgvView.Rows[i + 2][12] = Math.Round(dgvView.Rows[i + 2][3].ToString().ToDouble()*dgvView.Rows[i + 2][7].ToString().ToDouble(),5);
                dgvView.Rows[i + 2][13] = Math.Round(dgvView.Rows[i + 2][3].ToString().ToDouble() * dgvView.Rows[i + 2][9].ToString().ToDouble(), 5);
                // The count starts at 1, so the scaled totals in columns 15 and 16 equal the
                // single-column volumes until GetCount changes them.
                dgvView.Rows[i + 2][14] = 1;
                dgvView.Rows[i + 2][15] = dgvView.Rows[i + 2][12];
                dgvView.Rows[i + 2][16] = dgvView.Rows[i + 2][13];
                // Column 0 alignment is set on every pass, although one setting applies to the
                // whole column.
                dgvView.Cols[0].TextAlign = TextAlignEnum.CenterCenter;
                
            }
        }


        /// <summary>
        /// Sets row i's count and recomputes the totals as count × per-column volume, rounded to 5
        /// places. For example, a count of 3 and a volume of 1.074 give 3.222. Here i is the grid
        /// row index, not the data index, and the method always returns true.
        /// </summary>
        protected override bool GetCount(int count,int i)
        {
            dgvView.Rows[i][14] = count;
            dgvView.Rows[i][15] = Math.Round(count * dgvView.Rows[i][12].ToString().ToDouble(), 5);
            dgvView.Rows[i][16] = Math.Round(count * dgvView.Rows[i][13].ToString().ToDouble(), 5);
            return true;
        }

        /// <summary>
        /// Parameters must be bound and filled before the schedule is built, because Execute's
        /// filter and fields read them.
        /// </summary>
        public override bool ScheduleCreat(string scheduleName)
        {
            ModifyWallData();
            Execute(scheduleName);
            return true;
        }
        /// <summary>
        /// Creates the schedule, filters it, opens it, then styles and totals it. Two transactions
        /// run on one Transaction object, which is committed and then started again.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(string scheduleName)
        {
            List<ScheduleFilter> filterList=new List<ScheduleFilter>();
            // The schedule is named from the given name plus a fixed suffix and gets one field per
            // ColumnArray name.
            Autodesk.Revit.DB.ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule(scheduleName+"工程量统计明细表",BuiltInCategory.OST_StructuralColumns,ColumnArray,null);//创建明细表
            // Field 4, read by position against ColumnArray, holds the material value. The filter
            // keeps rows containing "砼钢", which is the value ModifyWallData writes into 材料.
            ScheduleFieldId fieldId = viewSchedule.Definition.GetFieldId(4);
            ScheduleFilter filter=new ScheduleFilter(fieldId,ScheduleFilterType.Contains,"砼钢");
            filterList.Add(filter);
            // create a transaction within the document
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");

            // start the transaction
            trans.Start();

            // apply a schedule filter
            viewSchedule.Definition.SetFilters(filterList);
            // The first transaction is committed before the active view changes, because Revit
            // rejects changing the active view while the document is being modified.
            trans.Commit();
            if (null != viewSchedule)
            {
                // Switches the UI to the new schedule only when one was returned.
                wrapper.UIDoc.ActiveView=viewSchedule;
            }

            // The second transaction covers all the formatting below.
            trans.Start();
            TableCellStyle myStyleOverride = new TableCellStyle();
            TableCellStyleOverrideOptions myStyleOverrideOptions = myStyleOverride.GetCellStyleOverrideOptions();
                myStyleOverrideOptions.SetAllOverrides(true);
                // Set all override options to be true.
                myStyleOverride.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
                myStyleOverride.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                myStyleOverride.SetCellStyleOverrideOptions(myStyleOverrideOptions);

            // Section 1 is the schedule body; its row 0 holds the column headings, which are
            // centred horizontally and vertically.
            TableSectionData myHeaderSection = viewSchedule.GetTableData().GetSectionData(1);
            for(int i=0;i<myHeaderSection.NumberOfColumns ; i++)
            {
                myHeaderSection.SetCellStyle(0, i, myStyleOverride);
            }
            
            // Rows are sorted and grouped ascending by field 5. Each group footer shows a title
            // and a count.
            List<ScheduleSortGroupField> listSorting = new List<ScheduleSortGroupField>();
        // Create a new sorting/grouping field; the parameters in the constructor
        // are, in order, the ScheduleFieldId to sort by, and (an optional) sort order.
            var sortGroupField = new ScheduleSortGroupField(viewSchedule.Definition.GetFieldId(5), ScheduleSortOrder.Ascending);

        // These are display properties for the sort/group field we created
            sortGroupField.ShowFooter = true;
            sortGroupField.ShowFooterCount = true;
            sortGroupField.ShowFooterTitle = true;

            listSorting.Add(sortGroupField);
            viewSchedule.Definition.SetSortGroupFields(listSorting);



            // The header pairs 1–2, 6–7 and 8–9 are merged under shared labels, but only where
            // Revit reports that grouping is allowed.
            if (viewSchedule.CanGroupHeaders(0, 1,
    0, 2))
            {
                viewSchedule.GroupHeaders(0, 1, 0,
                2, "位置");
            }

            if (viewSchedule.CanGroupHeaders(0, 6,
    0, 7))
            {
                viewSchedule.GroupHeaders(0, 6, 0,
                7, "混凝土截面");
            }
            if (viewSchedule.CanGroupHeaders(0, 8,
    0, 9))
            {
                viewSchedule.GroupHeaders(0, 8, 0,
                9, "型钢截面");
            }
            


            // The grand total row shows a title and a count, and totals appear only on fields
            // whose HasTotals is true.
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            



            // Elevation and height fields are excluded from totals, while the three volume fields
            // (11 to 13) are summed.
            ScheduleField field2 = viewSchedule.Definition.GetField(1);
            field2.HasTotals = false;
            ScheduleField field3 = viewSchedule.Definition.GetField(2);
            field3.HasTotals = false;
            ScheduleField field4 = viewSchedule.Definition.GetField(3);
            field4.HasTotals = false;
            ScheduleField field5 = viewSchedule.Definition.GetField(11);
            field5.HasTotals = true;
            ScheduleField field6 = viewSchedule.Definition.GetField(12);
            field6.HasTotals = true;
            ScheduleField field7 = viewSchedule.Definition.GetField(13);
            field7.HasTotals = true;
            // Area fields 7 and 9 display in square metres and volume fields 11 to 13 in cubic
            // metres, both to an accuracy of 0.00001. This matches the 5-place rounding used in
            // the grid.
            FormatOptions formatLen = new FormatOptions(DisplayUnitType.DUT_SQUARE_METERS, 0.00001);
            FormatOptions formatCubic = new FormatOptions(DisplayUnitType.DUT_CUBIC_METERS,0.00001);
            var scheduleFiled1 = viewSchedule.Definition.GetField(7);
            var scheduleFiled2 = viewSchedule.Definition.GetField(9);
            var scheduleFiled3 = viewSchedule.Definition.GetField(11);
            var scheduleFiled4 = viewSchedule.Definition.GetField(12);
            var scheduleFiled5= viewSchedule.Definition.GetField(13);
            scheduleFiled1.SetFormatOptions(formatLen);
            scheduleFiled2.SetFormatOptions(formatLen);
            scheduleFiled3.SetFormatOptions(formatCubic);
            scheduleFiled4.SetFormatOptions(formatCubic);
            scheduleFiled5.SetFormatOptions(formatCubic);
            // Committing here applies the sort, header grouping, totals and formats together.
            trans.Commit();

            
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Writes quantity values into the ColumnArray shared parameters of every structural column
        /// whose material list is empty. All writes happen in one transaction, and any exception
        /// rolls back every write before being passed on.
        /// </summary>
        public void  ModifyWallData()
        {
            // The shared parameters must exist before SetParameter can write them, so binding is
            // committed first in its own transaction.
            PrepareSharedParameters();
            List<Element> colList = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false).ToList();
            // Columns that report any material are dropped, so only material-less columns get the
            // "砼钢" material and appear in the filtered schedule.
            colList.RemoveAll(p => p.GetMaterials().IsEmpty==false);
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                // count numbers only the columns that are actually written, so 编号 stays
                // consecutive (1, 2, 3, …) even if an element is skipped.
                int count = 0;
                for (int j=0;j<colList.Count;j++) 
                {
  
                    
                    string matemaName=null;
                    FamilyInstance family = colList[j].GetFamilyInstance();
                    // Height stays in internal units; it feeds both the concrete area division and
                    // the 柱高 and volume parameters.
                    var height =family.GetTopLevel().Elevation - family.GetBaseLevel().Elevation+family.GetTopOffset()-family.GetBaseOffset();

                    // The direct cast decides whether the element is written at all; family, from
                    // GetFamilyInstance, is still used for several of the reads below.
                    FamilyInstance familyin = colList[j] as FamilyInstance;
                    if (familyin != null)
                    {
                        familyin.SetParameter("编号", (count + 1).ToString());
                        // Elevations are written in internal units as level elevation plus offset,
                        // with no metre conversion. Revit's length parameter type then handles
                        // their display.
                        familyin.SetParameter("底标高", familyin.GetBaseLevel().Elevation + familyin.GetBaseOffset());
                        familyin.SetParameter("顶标高", familyin.GetTopLevel().Elevation + familyin.GetTopOffset());
                        if (matemaName != null)
                        {
                            familyin.SetParameter("材料", matemaName);
                        }
                        else
                        {
                            // 材料 receives "砼钢" here, which is the text Execute's schedule filter
                            // matches.
                            familyin.SetParameter("材料", "砼钢");
                        }
                        if (familyin.GetConcreteGrade() != null)
                        {
                            familyin.SetParameter("强度", familyin.GetConcreteGrade());
                        }
                        else
                        {
                            familyin.SetParameter("强度", "");
                        }
                        // The family branches mirror FullData's formulas and family names exactly,
                        // so the parameters and the grid agree for the same column.
                        if (familyin.Symbol.Family.Name == "圆形砼内交叉工字钢" || familyin.Symbol.Family.Name == "矩形砼内交叉工字钢")
                        {
                            double diameter = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double uWidth = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double flangeThickness = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double fulangeWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);


                            double steelArea = 4 * flangeThickness * fulangeWidth + 2 * diameter * uWidth - 4 * uWidth * flangeThickness - uWidth * uWidth;
                            // Concrete area uses the same host volume ÷ converted height × 1000 −
                            // steel area derivation as the grid.
                            double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            if (familyin.Symbol.Family.Name == "圆形砼内交叉工字钢")
                            {
                                familyin.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                familyin.SetParameter("混凝土类型", "矩形");
                            }
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "交叉工字钢");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());

                        }
                        else if (familyin.Symbol.Family.Name == "圆形砼内工字钢" || familyin.Symbol.Family.Name == "矩形砼内工形钢柱")
                        {
                            double diameter = family.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double uWidth = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double flangeThickness = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double fulangeWidth = family.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);

                            double steelArea = diameter * fulangeWidth * 2 + flangeThickness * uWidth - 2 * fulangeWidth * uWidth;
                            double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            if (familyin.Symbol.Family.Name == "圆形砼内工字钢")
                            {
                                familyin.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                familyin.SetParameter("混凝土类型", "矩形");
                            }
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "工字钢");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());
                        }
                        else if (familyin.Symbol.Family.Name == "圆形砼内圆形钢管" || familyin.Symbol.Family.Name == "矩形砼内圆形钢管")
                        {
                            double internalDiameter = 0;
                            double steelArea = 0;
                            double outerDiameter = family.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            if (family.Symbol.Family.Name == "矩形砼内圆形钢管")
                            {
                                internalDiameter = family.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            }
                            double thickness = family.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            if (family.Symbol.Family.Name == "矩形砼内圆形钢管")
                            {
                                steelArea = Math.PI * (thickness * thickness - internalDiameter * internalDiameter) / 4;
                            }
                            else
                            {
                                steelArea = Math.PI * (outerDiameter * outerDiameter - thickness * thickness) / 4;
                            }
                            double concreteArea = family.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            if (familyin.Symbol.Family.Name == "圆形砼内圆形钢管")
                            {
                                familyin.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                familyin.SetParameter("混凝土类型", "矩形");
                            }
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "圆形钢管");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());
                        }
                        else if (familyin.Symbol.Family.Name == "矩形砼内箱形钢柱")
                        {
                            double wallThickness = familyin.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double internalWidth = familyin.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double internalHeight = familyin.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double wallWidth = familyin.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double steelArea = 2 * (internalWidth * wallThickness + wallWidth * internalHeight - 2 * wallThickness * wallWidth);
                            double concreteArea = familyin.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            familyin.SetParameter("混凝土类型", "矩形");
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "内箱形钢柱");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());

                        }
                        else if (familyin.Symbol.Family.Name == "箱形钢管砼")
                        {
                            double internalWidth = familyin.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double internalHeight = familyin.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double wallThickness = familyin.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double wallWidth = familyin.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double steelArea = 2 * (internalWidth * wallThickness + wallWidth * internalHeight - 2 * wallThickness * wallWidth);
                            double concreteArea = familyin.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            familyin.SetParameter("混凝土类型", "箱形");
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "箱形");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());
                        }
                        else if (familyin.Symbol.Family.Name == "圆形钢管砼")
                        {
                            double internalDiameter = familyin.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double outerDiameter = familyin.Symbol.GetParameterDouble("B").ConvertFromAPI(DisplayUnitType.DUT_METERS);
                            double steelArea = Math.PI * (outerDiameter * outerDiameter - internalDiameter * internalDiameter) / 4;
                            double concreteArea = familyin.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            familyin.SetParameter("混凝土类型", "圆形");
                            familyin.SetParameterValue("混凝土面积(m²)", Math.Round(concreteArea, 5).ToString());
                            familyin.SetParameter("型钢类型", "圆形钢管");
                            familyin.SetParameterValue("型钢面积(m²)", Math.Round(steelArea, 5).ToString());
                        }
                        else
                        {
                            familyin.SetParameter("混凝土类型", "");
                            // Unknown families get empty type text and zero areas, so their volume
                            // parameters below are 0.
                            familyin.SetParameter("混凝土面积(m²)", 0d);
                            familyin.SetParameter("型钢类型", "");
                            familyin.SetParameter("型钢面积(m²)", 0d);
                        }
                        // 柱高 and both volumes are written after the branches, because the volumes
                        // read back the area parameters that the branches have just set.
                        familyin.SetParameter("柱高", height);
                        familyin.SetParameter("增加体积名称", "");
                        familyin.SetParameter("增加体积(m³)", 0d);
                        // Each volume is the stored area parameter × height, so it depends on how
                        // the area parameter was stored by SetParameterValue.
                        familyin.SetParameter("混凝土体积(m³)", familyin.GetParameterDouble("混凝土面积(m²)")*height);
                        familyin.SetParameter("型钢体积(m³)", familyin.GetParameterDouble("型钢面积(m²)") * height);

                        // The increment sits inside the cast check, so a failed cast does not use
                        // up a number.
                        count++;

                    }
                }
                // All columns are committed together; any exception rolls back every write and is
                // passed on to ScheduleCreat.
                trans.Commit();
            }
            catch 
            {
                trans.RollBack();
                throw;
            }

        }

        /// <summary>
        /// Binds every ColumnArray name as a shared parameter on structural columns. Volume, length
        /// and area names get their matching types, and all other names are bound as text. A
        /// failure rolls back every binding, and the exception is passed on.
        /// </summary>
        private void PrepareSharedParameters()
        {
            // Every parameter is bound only to the structural columns category.
            var categoreList = new List<BuiltInCategory>();
            categoreList.Add(BuiltInCategory.OST_StructuralColumns);

            // One transaction covers all bindings, so they are committed together or rolled back
            // together.
            var trans = new Transaction(wrapper.Doc, "Create Schedule");
            trans.Start();
            try
            {
                foreach (var item in ColumnArray)
                {

                    // The three volume names are bound as Volume, the height and two elevations as
                    // Length, the two areas as Area, and every remaining name as Text. The same
                    // shared parameter file and group names are passed for each.
                    if (item == "增加体积(m³)" || item == "混凝土体积(m³)" || item == "型钢体积(m³)")
                    {

                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, categoreList, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item == "柱高" || item == "顶标高" || item == "底标高")
                    {

                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, categoreList, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (item == "混凝土面积(m²)" || item == "型钢面积(m²)")
                    {
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, categoreList, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                    }
                    else
                    {
                        // The number, material, grade, both type names and the added-volume name
                        // all fall through to Text.
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(item, categoreList, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                    }

                }
            // Commit only after every ColumnArray name has been bound.
            trans.Commit();
        }
            catch
            {
                trans.RollBack();
                throw;
            }

        }
        

    }
}

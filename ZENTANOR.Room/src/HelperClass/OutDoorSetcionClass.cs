/*
 * Applies chosen construction-practice text to outdoor aprons, ramps and steps in a Revit model
 * and builds quantity tables from them. Execute reads the selection mode, flags and practice
 * strings from the form and gathers elements. For each kind it makes sure the target shared
 * parameter exists, then writes the values inside one transaction per kind. The table and grid
 * builders work the other way: GetElements collects every wall sweep or family instance of a kind
 * by name, and CaculateArea turns type parameters into width, length and area. Rows are then
 * filled from each element's "作法" parameter.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.Room.HelperClass
{
    public class OutDoorSetcionClass
    {
        /// <summary>
        /// Source of the document (Doc) and UI application (UIApp); every method here reads the
        /// model through it.
        /// </summary>
        private  ExternalDataWrapper wrapper;

        /// <summary>
        /// Supplies the selection mode, the three on/off flags and the practice strings Execute
        /// writes; only the two-argument constructor sets it.
        /// </summary>
        private  OutDoorSectionSetForm form;

        public OutDoorSetcionClass(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public OutDoorSetcionClass(ExternalDataWrapper wrapper,OutDoorSectionSetForm form)
        {
            this.wrapper = wrapper;
            this.form=form;
        }

        /// <summary>
        /// 执行
        /// </summary>
        public Result Execute()
        {
            // Starts empty, so a CreateStyle value other than the two handled cases runs the
            // sections below over no elements and still returns Succeeded.
            List<Element> elements = new List<Element>();

            switch (form.CreateStyle)
            {
                case CreateStyles.Single:
                    // A cancelled pick yields null and ends the command as Failed before any
                    // parameter is created.
                    Element collection = wrapper.UIApp.PickElement("请点选需要设置的坡道、台阶或者散水：", null, ObjectType.Element);
                    if (collection == null) return Result.Failed;
                    elements.Add(collection);
                    break;
                case CreateStyles.MutliWindow:        
                    // Box selection is limited to the two categories the apron, ramp and step
                    // sections below work on.
                    List<BuiltInCategory> builtInCategory = new List<BuiltInCategory>() { BuiltInCategory.OST_Cornices, BuiltInCategory.OST_GenericModel };
                    elements = wrapper.UIApp.WindowSelectElement("请框选需要设置的构件：",new CategorySelectionFilter(builtInCategory) );
                    if (elements == null) return Result.Failed;
                    break;
            }

            #region  【散水部分】
            if (form.bSS)
            {
                // Aprons are matched by element name only, not by category, on any of the three
                // keywords.
                List<Element> sss = elements.FindAll(p=>p.Name.Contains("散水")||p.Name .Contains("斜坡")||p.Name .Contains("方坡"));
                if (sss != null && sss.Count > 0)
                {
                    List<BuiltInCategory> sssBic = new List<BuiltInCategory>();
                    sssBic.Add(BuiltInCategory.OST_Cornices);
                    // The shared parameter is created and bound to the cornice category before the
                    // transaction; if that fails, the command stops and the later sections do not
                    // run.
                    if (!AsistClass.CreateSharedParameters(new string[] { "散水作法" },sssBic ))
                    {
                        return Result.Failed;
                    }

                    Transaction tran = new Transaction(wrapper.Doc, "SetSS");
                    tran.Start();
                    // An exception on any element rolls back the whole apron transaction, so all
                    // selected aprons get the value or none do; Execute still continues and
                    // returns Succeeded.
                    try
                    {
                        sss.ForEach(p => {
                            p.SetParameter("散水作法", form.SweepPractise);
                        });
                        tran.Commit();
                    }
                    catch
                    {
                        tran.RollBack();
                    }
                }
            }
            #endregion

            #region 【坡道部分】
            if (form.bPD)
            {
                // This shrinks the shared list itself, so the step section below receives only
                // generic models whenever ramps are processed.
                elements.RemoveAll(p => p.GetCategory() != BuiltInCategory.OST_GenericModel);
                // A family name containing "坡道" or "斜坡" counts as a ramp.
                List<Element> pd = elements.FindAll(p => p.GetFamilySymbol().Family.Name.Contains("坡道") || p.GetFamilySymbol().Family.Name.Contains("斜坡"));
                if (pd != null && pd.Count > 0)
                {
                    List<BuiltInCategory> bic = new List<BuiltInCategory>();
                    bic.Add(BuiltInCategory.OST_GenericModel);
                    if (!AsistClass.CreateSharedParameters(new string[] { "坡道作法" }, bic ))
                    {
                        return Result.Failed;
                    }

                    Transaction tran = new Transaction(wrapper.Doc, "SetPd");
                    tran.Start();
                    try
                    {
                        pd.ForEach(p =>
                        {
                            p.SetParameter("坡道作法", form.RampPractise);
                        });
                        tran.Commit();
                    }
                    catch
                    {
                        tran.RollBack();
                    }
                }
            }

            #endregion

            #region  【台阶部分】
            if (form.bTJ)
            {
                List<BuiltInCategory> bic = new List<BuiltInCategory>();
                bic.Add(BuiltInCategory.OST_GenericModel);

                // Repeats the ramp filter so the step section also works when bPD is off.
                elements.RemoveAll(p => p.GetCategory() != BuiltInCategory.OST_GenericModel);
                List<Element> tjs = elements.FindAll(p => p.GetFamilySymbol().Family.Name.Contains("台阶"));
                if (tjs != null && tjs.Count > 0)
                {
                    if (!AsistClass.CreateSharedParameters(new string[] { "台阶作法" },bic ))
                    {
                        return Result.Failed;
                    }

                    Transaction tran = new Transaction(wrapper.Doc, "SetTJ");
                    tran.Start();
                    try
                    {
                        tjs.ForEach(p =>
                        {
                            p.SetParameter("台阶作法", form.FootStepPractise);
                        });
                        tran.Commit();
                    }
                    catch {
                        tran.RollBack();
                    }
                }
            }
            #endregion

            return Result.Succeeded;
        }


        /// <summary>
        /// Builds the plain listing: one row per element from GetElements, numbered from 1, with
        /// the type name and the value of sectionName + "作法"; columns 4, 5 and 7 stay empty.
        /// </summary>
        public DataTable CreateSheet(string setionName)
        {
            List<Element> elements = GetElements(setionName);

            string parameterName = setionName + "作法";

            DataTable data = new DataTable();
            string[] tables = { "编号", "功能", "类型", "造型", "底部标高", "顶部标高", "工程作法", "说明" };
            tables.ToList().ForEach(s => { data.Columns.Add(new DataColumn(s)); });

            int xuHao = 0;

            foreach (Element element in elements)
            {
                DataRow row = data.NewRow();
                row[0] = ++xuHao;
                row[1] = "外部";
                row[2] = element.GetElementType().Name;
                row[3] = "实体";
                row[6] = element.GetParameterString(parameterName);

                data.Rows.Add(row);
            }
            return data;
        }


        public DataTable CreateProjectSheet(string sectionName)
        {
            DataTable data = new DataTable();
            string[] tables = { "序号", "功能", "类型", "造型", "底部标高", "顶部标高", "宽度", "长度", "工程作法", "装修面积", "说明" };
            tables.ToList().ForEach(s => { data.Columns.Add(new DataColumn(s)); });

            List<Element> elements = GetElements(sectionName);

            int xuHao = 0;
            double width = 0,length=0,area=0;

            foreach (Element element in elements)
            {
                DataRow row = data.NewRow();
                row[0] = ++xuHao;
                row[1] = "外部";
                row[2] = element.GetElementType().Name;
                row[3] = "实体";

                // width and length are overwritten through ref for each element, and the returned
                // area is their product.
                area = CaculateArea(sectionName,element,ref width,ref length);

                row[6] = width.ConvertFromAPI().ToString("0.00");
                row[7] = length.ConvertFromAPI().ToString("0.00");

                row[8] = element.GetParameterString(sectionName + "作法");

                // Area is converted through ConvertFromAPI with DUT_SQUARE_METERS to three
                // decimals, while width and length use ConvertFromAPI's default with two decimals.
                row[9] = area.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");

                data.Rows.Add(row);
            }
            return data;
        }


        /// <summary>
        /// 获取对象
        /// </summary>
        private List<Element> GetElements(string setionName)
        {
            List<Element> elements = new List<Element>();
            // Any other section name returns the empty list, leaving that table or grid section
            // with no element rows.
            switch (setionName)
            {
                case "散水":
                    elements = wrapper.Doc.GetElements(typeof(WallSweep));
                    // Keeps a sweep if its name contains any of the three keywords, the same test
                    // Execute uses for aprons.
                    elements.RemoveAll(p => !p.Name.Contains("散水")&&!p.Name .Contains("斜坡")&&!p.Name .Contains("方坡"));
                    break;
                case "坡道":
                case "台阶":
                    elements = wrapper.Doc.GetElements(typeof(FamilyInstance));
                    // The family name must contain the section name itself, so "坡道" and "台阶" serve
                    // both as case labels and as name filters.
                    elements.RemoveAll(p => !p.GetFamilySymbol().Family.Name.Contains(setionName));
                    break;
            }
            return elements;
        }

        private double CaculateArea(string sectionName,Element element, ref double width,ref double length)
        {
            switch (sectionName)
            {
                case "散水":
                    WallSweep wallSweep = element as WallSweep;
                    // The width parameters are read from the family symbol referenced by the sweep
                    // type's SYMBOL_ID_PARAM.
                    ElementId id=  wallSweep.GetElementType().GetParameterElementId(BuiltInParameter.SYMBOL_ID_PARAM );
                   FamilySymbol symbol= wrapper.Doc.GetElement(id) as FamilySymbol;
                   // Sloped profiles hold their width in "b", plain aprons in "散水宽度"; length comes
                   // from the sweep instance.
                   if (wallSweep.Name.Contains("斜坡") || wallSweep.Name.Contains("方坡"))
                   {
                       width = symbol.GetParameterDouble("b");
                   }
                   else
                   { 
                       width = symbol.GetParameterDouble("散水宽度");
                   }

                   length = wallSweep.GetParameterDouble("长度");
                    break;
                 case "坡道":
                     FamilyInstance fmsCP = element as FamilyInstance;
                     width = fmsCP.Symbol.GetParameterDouble("总宽度");
                     // Ramp length adds depth "进深" and platform width "平台宽度": for example, 4.0 +
                     // 1.2 = 5.2, and with a total width of 2.0 the area is 10.4 in internal
                     // units.
                     length = fmsCP.Symbol.GetParameterDouble("进深") + fmsCP.Symbol.GetParameterDouble("平台宽度");
                    break;
                case "台阶":
                    FamilyInstance fmsTJ = element as FamilyInstance;
                    // Step width is platform width plus tread width times tread count: for
                    // example, 1.5 + 0.3 × 3 = 2.4.
                    width = fmsTJ.Symbol.GetParameterDouble("平台宽度") + fmsTJ.Symbol.GetParameterDouble("踏步宽度")*fmsTJ.Symbol.GetParameterInteger("踏步数");
                    // The three family-name checks are independent ifs; if none matches, length
                    // keeps its value on entry, which in the callers is the previous element's
                    // length or 0.
                    if (fmsTJ.Symbol.Family.Name.Contains("一面"))
                    {
                        // One-sided steps whose family name contains "挡墙" add two wall
                        // thicknesses: a platform length of 2.0 and a thickness of 0.2 give 2.4.
                        length = fmsTJ.Symbol.Family.Name.Contains("挡墙")?(fmsTJ.Symbol.GetParameterDouble("平台长度") + fmsTJ.Symbol.GetParameterDouble("挡墙厚度")*2):fmsTJ.Symbol.GetParameterDouble("平台长度");
                    }
                    if (fmsTJ.Symbol.Family.Name.Contains("二面"))
                    {
                        length = fmsTJ.Symbol.GetParameterDouble("平台长度") + fmsTJ.Symbol.GetParameterDouble("踏步宽度") * fmsTJ.Symbol.GetParameterInteger("踏步数");
                    }
                    if (fmsTJ.Symbol.Family.Name.Contains("三面"))
                    {
                        // Three-sided steps add the tread run twice: 2.0 + 0.3 × 3 × 2 = 3.8,
                        // whereas two-sided steps add it once and give 2.9.
                        length = fmsTJ.Symbol.GetParameterDouble("平台长度") + fmsTJ.Symbol.GetParameterDouble("踏步宽度") * fmsTJ.Symbol.GetParameterInteger("踏步数")*2;
                    }
                    break;
            }
          
            // Multiplies whatever width and length now hold; for an unhandled section name these
            // are the caller's ref values unchanged.
            return width * length;
        }

        /// <summary>
        /// 创建工程量总表
        /// </summary>
        /// <param name="flexGrid"></param>
        public void CreatePorjectSummarySheet(C1FlexGrid flexGrid)
        {
            // Drops the grid's first column, then appends sections in the fixed order ramps,
            // steps, aprons.
            flexGrid.Cols.Remove(0);
            string[] sectionNames = {"坡道","台阶","散水"};
            sectionNames.ToList().ForEach(s =>
            {
                FillElementData(flexGrid, s);
            });

        }

        private void FillElementData(C1FlexGrid flexGrid, string sectionName)
        {
            List<Element> elements = GetElements(sectionName);

            string parameterName = sectionName + "作法";

            // Groups elements by the string value of their practice parameter, so each distinct
            // practice text becomes one row; KeyGroup exposes the key as name and the members as
            // sectons.
            IEnumerable<KeyGroup<string, IEnumerable<Element>>> grouper = elements.GroupBy(p => p.GetSharedParameter(parameterName).AsString(), (key, collections) => new KeyGroup<string, IEnumerable<Element>>(key, collections));

            int row = 0;
            double width = 0, length = 0,totalArea=0;

            foreach (var q in grouper)
            {
                double area = 0;
                // Each row is appended after whatever the grid already holds, and the new last
                // index is filled; column 2 is never written.
                flexGrid.Rows.Add();
                row = flexGrid.Rows.Count - 1;
                flexGrid.Rows[row][0] = sectionName  ;
                flexGrid.Rows[row][1] = q.name;
                flexGrid.Rows[row][3] = "㎡";

                foreach (var w in q.sectons)
                {
                     // For example, two ramps with practice "A" and areas 10.4 and 6.0 give one
                     // row "A" of 16.4 before conversion, and that sum also goes into the section
                     // total.
                     area += CaculateArea(sectionName,w, ref width, ref length);
                }
                totalArea += area;

                flexGrid.Rows[row][4] = area.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
            }

            // The "合计" row is added even when the section has no elements, and then shows zero.
            flexGrid.Rows.Add();
            row = flexGrid.Rows.Count - 1;
            flexGrid.Rows[row][0] = sectionName;
            flexGrid.Rows[row][1] = "合计";
            flexGrid.Rows[row][3] = "㎡";
            flexGrid.Rows[row][4] = totalArea.ConvertFromAPI(DisplayUnitType.DUT_SQUARE_METERS).ToString("0.000");
        }

        private void FillGridHeader(C1FlexGrid flexGrid)
        {
            string[] headerNames = { "区分", "工程做法", "做法名称", "单位", "工程量", "说明" };

            // Resets the grid to six non-fixed header columns and a single header row.
            flexGrid.Cols.Count = headerNames.Length;
            flexGrid.Cols.Fixed = 0;
            flexGrid.Rows.Count = 1;

            flexGrid.AllowMerging = AllowMergingEnum.RestrictCols;

            // 填头部
            int i = 0;
            foreach (string s in headerNames)
            {
                flexGrid[0, i] = s;
                i++;
            }
            //设置不支持手动排序;
            for (int t = 1; t < flexGrid.Cols.Count; t++)
            {
                // Sorting is turned off from column 1 onward; column 0 keeps its current setting.
                flexGrid.Cols[t].AllowSorting = false;
            }
        }



    }
}

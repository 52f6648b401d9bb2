/*
 * Totals the concrete volume of the model's walls, structural columns, structural framing and
 * floors, splitting each group into two classes, and returns each non-zero total with a name, code
 * and note for one bill subsection. Each volume property queries the document held by wrapper and
 * filters by category and by a material parameter, family name or element name. It then writes a
 * code string onto each counted element in its own transaction and sums HOST_VOLUME_COMPUTED in
 * cubic metres. The two wall totals also add GetVol, which sums small rectangular or circular
 * openings hosted by the wall. Get reads the properties in a fixed order and packs each positive
 * total into a dictionary entry; because reading a property changes the model, callers need a
 * context where transactions may be started.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using System.Collections;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// Holds only the wrapper and caches nothing, so every property read queries the document again
    /// and writes the codes again.
    /// </summary>
    class ClassifyCount
    {
        //外部数据类
        private ExternalDataWrapper m_wrapper;
        /// <summary>
        /// wrapper supplies the Doc that every query and transaction uses; it must be set before
        /// any property is read, since a null wrapper fails at wrapper.Doc.
        /// </summary>
        public ExternalDataWrapper wrapper { get { return m_wrapper; } set { m_wrapper = value; } }
        public ClassifyCount(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// 取出构件所包含的门窗洞口体积
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private double GetVol(Element element)
        { 
            double vol = 0;
            //取出开口族
            List<FamilyInstance> filterDoors = wrapper.Doc.FilterElements<FamilyInstance>(null);
            // Keeps only instances whose Host is set and has the same integer Id as element. Each
            // call therefore scans every FamilyInstance in the document to find the openings of
            // one host.
            if (filterDoors != null && filterDoors.Count > 0)
                //过滤出开口族
                filterDoors.RemoveAll(p => p.Host == null || !(element.Id.IntegerValue.Equals(p.Host.Id.IntegerValue)));
            // With no hosted instance left, the result stays 0.
            if (filterDoors.Count == 0)
            {
                vol = 0;
            }
            else
            {
                // Only instances in the 常规模型 category are measured, and among those only families
                // whose name contains 矩形洞口 or 圆形洞口; any other hosted instance adds nothing.
                for (int i = 0; i < filterDoors.Count; i++)
                {
                    //过滤常规模型族的门
                    if (filterDoors[i].Category.Name == "常规模型")
                    {
                        //矩形门体积0.3m3内不计
                        if (filterDoors[i].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                        {
                            //取出矩形洞口的长、宽、洞深
                            double oLength = (filterDoors[i].GetFamilySymbol().GetParameterString("宽度B")).ToDouble().MmToM();
                            double oWidth =filterDoors[i].GetFamilySymbol().GetParameterString("长度L").ToDouble().MmToM();
                            double oHeight = filterDoors[i].GetFamilySymbol().GetParameterString("洞深h").ToDouble().MmToM();

                            double oVol = 0;
                            // The 0.3 test applies to oLength × oWidth, a face area, not to the
                            // volume. For example, 0.5 by 0.4 gives 0.2, which passes, so with
                            // oHeight 0.2 the opening adds 0.04; 0.6 by 0.6 gives 0.36 and adds 0.
                            // The values are read from the family type, so every instance of one
                            // type contributes the same amount.
                            if (oLength * oWidth <= 0.3)
                                oVol = oHeight * oLength * oWidth;
                            else
                                oVol = 0;
                            // Qualifying opening volumes accumulate in vol, which the wall getters
                            // add onto each wall's computed volume.
                            vol += oVol;
                        }
                        //圆形门体积0.3m3内不计
                        else if (filterDoors[i].GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                        {
                            //取出圆形洞口的半径，深度
                            double oPI = filterDoors[i].GetFamilySymbol().GetParameterString("洞口半径r").ToDouble().MmToM();
                            double oRadius = filterDoors[i].GetFamilySymbol().GetParameterString("洞口深度h").ToDouble().MmToM();
                            
                            double oVol = 0;
                            // Here pi × oPI² is compared with 0.3, and the volume is that area
                            // times oRadius. For example, oPI 0.3 gives about 0.283, which passes,
                            // so with oRadius 0.2 the opening adds about 0.057; oPI 0.31 gives
                            // about 0.302 and adds 0.
                            if (Math.PI * oPI * oPI <= 0.3)
                                oVol = Math.PI * oRadius * oPI * oPI;
                            else
                                oVol = 0;
                            vol += oVol;
                        }
                    }
                }
            }
            return vol;
        }

        /// <summary>
        /// 取出直型墙的体积
        /// </summary>
        public double verWallVolume
        {
            get
            {
                // Only walls whose 材料 parameter string equals 钢筋砼 are kept. arcWallVolume applies
                // the same filter, so the two wall totals differ only in the IsLine or IsArc test
                // on the location curve.
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_Walls, false);
                elemens.RemoveAll(p => p.GetParameterString("材料") != "钢筋砼");
                double sum = 0;
                foreach (Wall wall in elemens)
                {
                    LocationCurve lc = wall.Location as LocationCurve;
                    // Walls whose curve fails IsLine are skipped here and left to the IsArc check
                    // in arcWallVolume.
                    if (lc.Curve.IsLine())
                    {
                        //写入数据给主体构件
                        Transaction tran = new Transaction(wrapper.Doc, "verWallVolume");
                        // SetElementData runs inside its own Start/Commit pair, so the code string
                        // is committed on each wall before the wall's volume is read; a model with
                        // many walls produces one transaction per wall.
                        tran.Start();
                        wall.SetElementData<string>(DataEnum.规范编码, "010504001");
                        tran.Commit();
                        // HOST_VOLUME_COMPUTED is converted to cubic metres by ConvertFromAPI, the
                        // same unit GetVol works in, and the two values are added.
                        sum += wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) +
                            GetVol(wall);
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// 取出弧形墙的体积
        /// </summary>
        public double arcWallVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_Walls, false);
                elemens.RemoveAll(p => p.GetParameterString("材料") != "钢筋砼");
                double sum = 0;
                foreach (Wall wall in elemens)
                {
                    LocationCurve lc = wall.Location as LocationCurve;
                    // Walls that pass IsArc get their own code string and the same
                    // volume-plus-openings sum that verWallVolume uses.
                    if (lc.Curve.IsArc())
                    {
                        Transaction tran = new Transaction(wrapper.Doc, "arcWallVolume");
                        tran.Start();
                        wall.SetElementData<string>(DataEnum.规范编码, "010504002");
                        tran.Commit();
                        sum += wall.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) +
                            GetVol(wall);
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// 直型柱
        /// </summary>
        public double recColumnVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false);
                // Columns are split only on the family name "矩形柱_ZENTANOR". This total and the
                // irregular-column total are complementary, so every structural column is counted
                // exactly once.
                elemens.RemoveAll(p => p.GetFamilySymbol().Family.Name != "矩形柱_ZENTANOR");
                double sum = 0;
                foreach (FamilyInstance element in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "recColumnVolume");
                    tran.Start();
                    element.SetElementData<string>(DataEnum.规范编码, "010502001");
                    tran.Commit();
                    // Columns add no opening volume; only the element's computed volume is summed.
                    sum += element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// 异形柱
        /// </summary>
        public double abnColumnVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false);
                // This filter is the inverse of the one in recColumnVolume: every column whose
                // family is not 矩形柱_ZENTANOR lands here, whatever its shape.
                elemens.RemoveAll(p => p.GetFamilySymbol().Family.Name == "矩形柱_ZENTANOR");
                double sum = 0;
                foreach (FamilyInstance element in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "abnColumnVolume");
                    tran.Start();
                    element.SetElementData<string>(DataEnum.规范编码, "010502003");
                    tran.Commit();
                    sum += element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// 直型梁
        /// </summary>
        public double recBeamVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false);
                // A framing element is kept only if its family is 矩形梁_ZENTANOR and its Name does
                // not contain 平台梁.
                elemens.RemoveAll(p => p.GetFamilySymbol().Family.Name != "矩形梁_ZENTANOR" || p.Name.Contains("平台梁"));
                double sum = 0;
                foreach (FamilyInstance element in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "recBeamVolume");
                    tran.Start();
                    element.SetElementData<string>(DataEnum.规范编码, "010503002");
                    tran.Commit();
                    sum += element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// 异形梁
        /// </summary>
        public double abnBeamVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false);
                // Removes the rectangular family and any name containing 平台梁, so a beam whose name
                // contains 平台梁 falls into neither beam total.
                elemens.RemoveAll(p => p.GetFamilySymbol().Family.Name == "矩形梁_ZENTANOR"||p.Name.Contains("平台梁"));
                double sum = 0;
                foreach (FamilyInstance element in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "abnBeamVolume");
                    tran.Start();
                    element.SetElementData<string>(DataEnum.规范编码, "010503003");
                    tran.Commit();
                    sum += element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// 现浇混凝土板
        /// </summary>
        public double cSlabVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false);
                // Floors are split on whether Name contains 预制. pcSlabVolume keeps the complement,
                // so each floor is counted in exactly one slab total.
                elemens.RemoveAll(p => p.Name.Contains("预制"));
                double sum = 0;
                foreach (Floor floor in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "cSlabVolume");
                    tran.Start();
                    floor.SetElementData<string>(DataEnum.规范编码, "010505003");
                    tran.Commit();
                    sum += floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// 预制混凝土板
        /// </summary>
        public double pcSlabVolume
        {
            get
            {
                List<Element> elemens = wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false);
                elemens.RemoveAll(p => !p.Name.Contains("预制"));
                double sum = 0;
                foreach (Floor floor in elemens)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "pcSlabVolume");
                    tran.Start();
                    floor.SetElementData<string>(DataEnum.规范编码, "010512001");
                    tran.Commit();
                    sum += floor.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                }
                return sum;
            }
        }

        /// <summary>
        /// Get evaluates the eight properties from precast slabs down to straight walls. Each
        /// property is read twice when positive, once for the test and once for the value, so its
        /// query, transactions and summing run twice. strSubsection is set on every call, whatever
        /// the result.
        /// </summary>
        public Dictionary<List<ArrayList>, double> Get(out string strSubsection)
        {
            // Each key is a newly created List, so keys never collide even when two entries share
            // text; a lookup needs the same list instance. A model with nothing to count gives an
            // empty dictionary.
            Dictionary<List<ArrayList>, double> dir = new Dictionary<List<ArrayList>, double>();
            string strCode = null;//编码
            string strName = null;//名称
            string strNote = null;//注释
            strSubsection = "混凝土及钢筋混凝土工程";//插入子目
            if (pcSlabVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                // Each key list holds one ArrayList of name, code and note, in that order. The
                // code matches the string that the property wrote onto its elements.
                ArrayList aList = new ArrayList();
                strName = "预制砼板";
                strCode = "010512001";
                strNote = "预制混凝土板";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, pcSlabVolume);
            }
            if (cSlabVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "现浇砼板";
                strCode = "010505003";
                strNote = "现浇混凝土板";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, cSlabVolume);
            }
            if (abnBeamVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "异形梁";
                strCode = "010503003";
                strNote = "现浇混凝土梁";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, abnBeamVolume);
            }
            if (recBeamVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                // For rectangular beams and columns, the name field is the family name string
                // itself.
                strName = "矩形梁_ZENTANOR";
                strCode = "010503002";
                strNote = "现浇混凝土梁";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, recBeamVolume);
            }
            if (abnColumnVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "异形柱";
                strCode = "010502003";
                strNote = "现浇混凝土柱";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, abnColumnVolume);
            }
            if (recColumnVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "矩形柱_ZENTANOR";
                strCode = "010502001";
                strNote = "现浇混凝土柱";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, recColumnVolume);
            }
            if (arcWallVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "弧形墙";
                strCode = "010504002";
                strNote = "现浇混凝土墙";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, arcWallVolume);
            }
            if (verWallVolume > 0)
            {
                List<ArrayList> ListPannel = new List<ArrayList>();
                ArrayList aList = new ArrayList();
                strName = "直形墙";
                strCode = "010504001";
                strNote = "现浇混凝土墙";
                aList.Add(strName);
                aList.Add(strCode);
                aList.Add(strNote);
                ListPannel.Add(aList);
                dir.Add(ListPannel, verWallVolume);
            }
            // Entries exist only for totals above zero; any class with no elements or zero volume
            // is left out.
            return dir;
        }
    }
}

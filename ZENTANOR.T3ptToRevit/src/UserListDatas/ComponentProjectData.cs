/*
 * Builds a quantity list of walls, floors, structural columns and beams. GetDataDic walks every
 * level and, for each element placed on that level, stores a floor number on the element. It also
 * maps the element to a nine-digit code chosen by category and by family name, type name, material
 * or wall shape, then sorts the result by code. FullData writes one grid row per element with
 * sequence number, code, display name, stored floor number, unit and volume in cubic metres. Floor
 * numbers come from a LevelData string list kept in extensible storage on the project information.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// 构件工程量
    /// </summary>
    public class ComponentProjectData : BaseListData
    {
        public ComponentProjectData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {
        }

        public ComponentProjectData()
            : base()
        {
        }

        /// <summary>
        /// 获取梁，墙，板，柱
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<Element, string> GetDataDic()
        {
            // k counts levels other than the one named 室外地坪 and is passed to GetFloorNum as the
            // LevelData index.
            var k = 0;
            var dic = new Dictionary<Element, string>();
            // The false argument is passed the same way for all four categories; the four lists
            // are joined and then filtered together.
            var elements = wrapper.Doc.FilterElements(BuiltInCategory.OST_Walls, false)
                .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false))
                .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false))
                .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false))
                .ToList();
            // Elements whose name contains 平台梁 are dropped here, so they never get a code or a
            // floor number.
            elements.RemoveAll(p => p.Name.Contains("平台梁"));
            var levels = wrapper.Doc.GetLevels();
            // The SetElementData writes below all happen inside this transaction, which is
            // committed once after every level is done.
            Transaction x = new Transaction(wrapper.Doc, "FloorProject");
            x.Start();
            // Each element matches at most one level id, so dic.Add never receives the same
            // element twice.
            foreach (var level in levels) // 楼层循环
            {
                var floorNum = GetFloorNum(level, k);
                foreach (var element in elements) // 构件循环
                {
                    switch (element.Category.Id.IntegerValue)
                    {
                        case (int)BuiltInCategory.OST_StructuralFraming: // 如果是梁
                            // Beams belong to their reference level; columns use their base level,
                            // floors their level parameter and walls their base constraint.
                            if ((element.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Level).Id == level.Id)
                            {
                                element.SetElementData(DataEnum.TotalLevel, floorNum);
                                var name = element.GetFamilySymbol().Family.Name;
                                if (name == "矩形梁_ZENTANOR") // 如果是矩形梁_ZENTANOR
                                {
                                    // A family named exactly "矩形梁_ZENTANOR" gets 010503002; any
                                    // other beam family gets 010503003. FullData repeats this test
                                    // to choose the display name, so both places must stay in
                                    // step.
                                    dic.Add(element, "010503002");
                                }
                                else // 如果不是矩形梁_ZENTANOR
                                {
                                    dic.Add(element, "010503003");
                                }
                            }
                            break;
                        case (int)BuiltInCategory.OST_StructuralColumns: // 如果是柱
                            if (element.GetFamilyInstance().GetBaseLevel().Id == level.Id)
                            {
                                element.SetElementData(DataEnum.TotalLevel, floorNum);
                                var name = element.GetFamilySymbol().Family.Name; // 族
                                if (name == "矩形柱_ZENTANOR") // 如果是矩形柱_ZENTANOR
                                {
                                    dic.Add(element, "010502001");
                                }
                                else // 如果不是矩形柱_ZENTANOR
                                {
                                    dic.Add(element, "010502003");
                                }
                            }
                            break;
                        case (int)BuiltInCategory.OST_Floors: // 如果是板
                            if ((element.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Id == level.Id) // 楼层相等
                            {
                                element.SetElementData(DataEnum.TotalLevel, floorNum);
                                string mark = element.Name;
                                // 预制 in the floor's name picks the precast code, and FullData
                                // repeats the same test to choose 预制砼板.
                                if (mark.Contains("预制"))
                                {
                                    dic.Add(element, "010512001");
                                }
                                else
                                {
                                    dic.Add(element, "010505003");
                                }
                            }
                            break;
                        case (int)BuiltInCategory.OST_Walls: // 如果是墙
                            if ((element.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Id == level.Id) // 楼层相等
                            {
                                // Only walls whose 材料 parameter is exactly 钢筋砼 are listed; other
                                // walls get neither a code nor a floor number.
                                if (element.GetParameterString("材料") == "钢筋砼")
                                {
                                    element.SetElementData(DataEnum.TotalLevel, floorNum);
                                    // A straight location curve gives 010504001 and any other
                                    // curve gives 010504002, matching 直形墙 and 弧形墙 in FullData.
                                    if ((element.Location as LocationCurve).Curve.IsLine())
                                    {
                                        dic.Add(element, "010504001");
                                    }
                                    else
                                    {
                                        dic.Add(element, "010504002");
                                    }
                                }
                            }
                            break;
                    }
                }
                // The level named 室外地坪 does not advance k, so it shares its index with the next
                // level. With levels 室外地坪, 1F and 2F, they read indices 0, 0 and 1.
                if (level.Name != "室外地坪")
                {
                    k = k + 1;
                }
            }
            x.Commit();
            // Sorting by code groups elements of the same kind, and FullData numbers its rows in
            // the order of the returned dictionary.
            var orderedList = dic.OrderBy(p => p.Value);
            return orderedList.ToDictionary(p => p.Key, v => v.Value);
        }

        /// <summary>
        /// 完善数据
        /// </summary>
        /// <param name="dic"></param>
        protected override void FullData(Dictionary<Element, string> dic)
        {
            if (dic.Count > 0)
            {
                var i = 0;
                foreach (var item in dic.Keys)
                {
                    // The i-th element goes to row i+1, leaving row 0 unwritten, and column 0 gets
                    // its 1-based sequence number.
                    dgvView.Rows.Add();
                    dgvView.Rows[i + 1][0] = i + 1;
                    dgvView.Rows[i + 1].TextAlign = TextAlignEnum.CenterCenter;
                    switch (item.Category.Id.IntegerValue)    //构件类别
                    {
                        case (int)BuiltInCategory.OST_StructuralFraming:
                            if (item.GetFamilySymbol().Family.Name != "矩形梁_ZENTANOR")
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "异形梁";
                            }
                            else
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "矩形梁_ZENTANOR";
                            }
                            break;
                        case (int)BuiltInCategory.OST_StructuralColumns:
                            if (item.GetFamilySymbol().Family.Name != "矩形柱_ZENTANOR")
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "异形柱";
                            }
                            else
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "矩形柱_ZENTANOR";
                            }
                            break;
                        case (int)BuiltInCategory.OST_Floors:
                            if (item.Name.Contains("预制"))
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "预制砼板";
                            }
                            else
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "现浇砼板";
                            }
                            break;
                        case (int)BuiltInCategory.OST_Walls:
                            if (((item as Wall).Location as LocationCurve).Curve.IsLine())
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "直形墙";
                            }
                            else
                            {
                                dgvView.Rows[i + 1][1] = dic[item];  //构件编码
                                dgvView.Rows[i + 1][2] = "弧形墙";
                            }
                            break;
                    }
                    // This reads the floor number that GetDataDic stored, so GetDataDic must have
                    // run on these elements first.
                    dgvView.Rows[i + 1][3] = item.GetElementData<int>(DataEnum.TotalLevel);
                    dgvView.Rows[i + 1][4] = "m³";
                    // HOST_VOLUME_COMPUTED comes in Revit internal units; it is converted to cubic
                    // metres and rounded to 4 decimals to match the m³ in column 4.
                    dgvView.Rows[i + 1][5] = Math.Round(item.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)
                                      .ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                    i = i + 1;
                }
                dgvView.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// 写入工程量
        /// </summary>
        /// <returns></returns>
        protected override bool GetCount1(double count, int i)
        {
            // Writes into row i as given, without FullData's +1 offset, so callers pass the grid
            // row index itself.
            dgvView.Rows[i][5] = count;
            return true;
        }

        /// <summary>
        /// 获取楼层号
        /// </summary>
        /// <param name="level"></param>
        /// <param name="levelIndex"></param>
        /// <returns></returns>
        private int GetFloorNum(Level level, int levelIndex)
        {
            int floorNum = 0;
            Schema schema = Schema.Lookup(new Guid("{F6B2E176-A7A7-4d4c-A460-FC97AB1B4598}"));
            // When this schema is not in the document, every level gets floor number 0.
            if (schema != null)
            {
                Entity entity = ExternalDataWrapper.Current.Doc.ProjectInformation.GetEntity(schema);
                Field field = schema.GetField("LevelData");
                IList<string> levelData = entity.Get<IList<string>>(field);
                // The floor number is the part after the first '?' of the entry, e.g. "A?3" gives
                // 3. An index past the end of the list throws inside GetDataDic's open
                // transaction.
                floorNum = levelData[levelIndex].Split('?')[1].ToInt();
            }
            return floorNum;
        }
    }
}

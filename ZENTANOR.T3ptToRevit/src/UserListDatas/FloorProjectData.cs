/*
 * Lists concrete quantities per floor. GetData stamps each wall, floor, structural column and beam
 * with a floor number read from level data stored on the project information, grouping the
 * elements by the level they sit on. FullData writes one row per element with its floor, code,
 * name, unit and computed volume. GetCount1 then receives the summed volume of rows that match in
 * all other columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.Stairies.Service;
using System.Windows.Forms;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    public class FloorProjectData : BaseListData
    {
        public FloorProjectData(ExternalDataWrapper _wrapper) : base(_wrapper) { }
        public FloorProjectData() { }


        protected override List<Element> GetData(string numStr)
        {
            int levelIndex = 0;
            List<Element> listElement = new List<Element>();
            // Walls, floors, structural columns and structural framing are gathered once, and
            // elements whose name contains 平台梁 are dropped before matching.
            List<Element> elelist = (wrapper.Doc.FilterElements(BuiltInCategory.OST_Walls, false)
                    .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_Floors, false))
                    .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns, false))
                    .Concat(wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false))).ToList();
            elelist.RemoveAll(p => p.Name.Contains("平台梁"));
            var levelList = wrapper.Doc.GetLevels();

            // The SetElementData calls for every level run inside this one transaction, which
            // commits only after the last level.
            Transaction trans = new Transaction(wrapper.Doc, "FloorProject");
            trans.Start();
            // Levels are walked in the order GetLevels returns, and each element is added under
            // the level it belongs to, so the list comes out grouped by level.
            foreach (var le in levelList)
            {
                // levelIndex indexes the stored level list, so it must advance in step with the levels
                // that list describes.
                int floorNum = GetFloorNum(le, levelIndex);
                foreach (Element ele in elelist)
                {
                    // Each category finds its level through a different source: a column's base
                    // level, a beam's reference level, a wall's base constraint and a floor's
                    // level parameter. Walls are kept only when their 材料 parameter equals 钢筋砼.
                    switch (ele.Category.Id.IntegerValue)
                    {
                        case (int)BuiltInCategory.OST_StructuralColumns:
                            if (ele.GetFamilyInstance().GetBaseLevel().Id == le.Id)
                            {
                                ele.SetElementData(DataEnum.I_FloorNum, floorNum);
                                listElement.Add(ele);
                            }
                            break;
                        case (int)BuiltInCategory.OST_StructuralFraming:
                            if ((ele.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Level).Id
                                                    == le.Id)
                            {
                                ele.SetElementData(DataEnum.I_FloorNum, floorNum);
                                listElement.Add(ele);
                            }
                            break;
                        case (int)BuiltInCategory.OST_Walls:
                            if ((ele.GetParameterElement(BuiltInParameter.WALL_BASE_CONSTRAINT) as Level).Id == le.Id
                            && ele.GetParameterString("材料") == "钢筋砼")
                            {
                                ele.SetElementData(DataEnum.I_FloorNum, floorNum);
                                listElement.Add(ele);
                            }
                            break;
                        case (int)BuiltInCategory.OST_Floors:
                            if ((ele.GetParameterElement(BuiltInParameter.LEVEL_PARAM) as Level).Id == le.Id)
                            {
                                ele.SetElementData(DataEnum.I_FloorNum, floorNum);
                                listElement.Add(ele);
                            }
                            break;
                        default: break;
                    }
                }
                // A level named 室外地坪 does not advance the index, so it shares an entry with the
                // next level: levels 室外地坪, L1, L2 read entries 0, 0 and 1.
                if (le.Name != "室外地坪") { levelIndex++; }
            }
            trans.Commit();
            return listElement;
        }

        protected override void FullData(List<Element> listElement)
        {
            // Rows are addressed as index + 1, so data starts directly below a single header row;
            // an empty list leaves only the header.
            if (listElement.Count > 0)
            {
                int index = 0;
                foreach (Element item in listElement)
                {
                    //添加一行
                    dgvView.Rows.Add();
                    //序号
                    dgvView.Rows[index + 1][0] = index + 1;
                    //楼层
                    dgvView.Rows[index + 1][1] = item.GetElementData<int>(DataEnum.I_FloorNum);
                    dgvView.Rows[index + 1].TextAlign = TextAlignEnum.CenterCenter;//内容居中
                    switch (item.Category.Id.IntegerValue)
                    {
                        case (int)BuiltInCategory.OST_StructuralColumns:
                            // Columns and beams are split by family name: the named rectangular
                            // family gets one code and its own name, and any other family gets the
                            // other code and name.
                            if (item.GetFamilySymbol().Family.Name != "矩形柱_ZENTANOR")
                            {
                                dgvView.Rows[index + 1][2] = "010502003";
                                dgvView.Rows[index + 1][3] = "异形柱";
                            }
                            else
                            {
                                dgvView.Rows[index + 1][2] = "010502001";
                                dgvView.Rows[index + 1][3] = "矩形柱_ZENTANOR";
                            }
                            break;
                        case (int)BuiltInCategory.OST_StructuralFraming:
                            if (item.GetFamilySymbol().Family.Name != "矩形梁_ZENTANOR")
                            {
                                dgvView.Rows[index + 1][2] = "010503003";
                                dgvView.Rows[index + 1][3] = "异形梁";
                            }
                            else { dgvView.Rows[index + 1][2] = "010503002"; dgvView.Rows[index + 1][3] = "矩形梁_ZENTANOR"; }
                            break;
                        case (int)BuiltInCategory.OST_Walls:
                            // A wall whose location curve is a line gets the first code; any other
                            // curve, such as an arc, gets the second.
                            if (((item as Wall).Location as LocationCurve).Curve.IsLine())
                            {
                                dgvView.Rows[index + 1][2] = "010504001";
                                dgvView.Rows[index + 1][3] = "直形墙";
                            }
                            else { dgvView.Rows[index + 1][2] = "010504002"; dgvView.Rows[index + 1][3] = "弧形墙"; }
                            break;
                        case (int)BuiltInCategory.OST_Floors:
                            // Floors are split by whether the element name contains 预制.
                            if (item.Name.Contains("预制"))
                            {
                                dgvView.Rows[index + 1][2] = "010512001"; dgvView.Rows[index + 1][3] = "预制砼板";
                            }
                            else { dgvView.Rows[index + 1][2] = "010505003"; dgvView.Rows[index + 1][3] = "现浇砼板"; }
                            break;
                        default: break;
                    }
                    dgvView.Rows[index + 1][4] = "m³";
                    // Volume is converted from Revit internal units to cubic metres and rounded to
                    // four places. It is stored as a double, which the unboxing cast in GetCount1
                    // requires.
                    dgvView.Rows[index + 1][5] = Math.Round(item.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED)
                                                                            .ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 4);
                    index++;//下一行
                }
                // Column 1 is typed as int for the floor numbers, and cell merging is switched on
                // in RestrictRows mode.
                dgvView.Cols[1].DataType = typeof(int); dgvView.AllowMerging = AllowMergingEnum.RestrictRows;
                dgvView.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
            }
        }

        /// <summary>
        /// Writes the merged volume into column 5 of each group's first row: two rows for the same
        /// floor, code and name holding 0.36 each leave one row showing 0.72.
        /// </summary>
        protected override bool GetCount1(double count, int i)
        {
            dgvView.Rows[i][5] = count;
            return true;
        }

        /// <summary>
        /// Returns 0 when the schema is not registered. Otherwise it reads the LevelData string
        /// list from the project information of ExternalDataWrapper.Current's document, not the
        /// wrapper field. It takes entry levelIndex, splits it on '?' and converts the second
        /// piece, so an entry like A?3 gives 3. An index past the list end, or an entry without
        /// '?', throws.
        /// </summary>
        private int GetFloorNum(Level level, int levelIndex)
        {
            int floorNum = 0;
            //获取绘图区域的Entity信息DefinePaperInfo
            Schema sc = Schema.Lookup(new Guid("{F6B2E176-A7A7-4d4c-A460-FC97AB1B4598}"));
            if (sc != null)
            {
                Entity entity = ExternalDataWrapper.Current.Doc.ProjectInformation.GetEntity(sc);
                Field fd = sc.GetField("FunType");
                ViewDisciplineT result;
                Enum.TryParse(entity.Get<Int32>(fd).ToString(), out result);
                fd = sc.GetField("LevelData");
                IList<string> strlist = entity.Get<IList<string>>(fd);
                floorNum = strlist[levelIndex].Split('?')[1].ToInt();
            }
            return floorNum;
        }
    }
}

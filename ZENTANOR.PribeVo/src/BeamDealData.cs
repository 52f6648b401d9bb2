/*
 * Static lookup helpers read beam data from three shared tables on ProjectDeal: DtBeam holds beam
 * spans, DtBeamGeneral holds per-floor drawing information and DtBeamProject holds
 * construction-drawing rebar definitions. Each method builds a DataTable filter expression from
 * its arguments and returns what Select gives back, as the raw row array, one row, a scalar, or a
 * small int matrix. String arguments pass through EscapeFilter before being put inside quoted
 * literals. The class keeps no state of its own, so the tables must be loaded on ProjectDeal
 * before any call; only the parameterless getBeamProject checks for a missing table.
 */
using System;
using System.Data;
using System.Linq;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// 梁处理常用静态实用类
    /// </summary>
    public class BeamDealData
    {
        /// <summary>
        /// 转义筛选表达式中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilter(string value)
        {
            // In a DataTable filter a single quote inside a quoted literal is written as two, so
            // "KL1'A" becomes "KL1''A" and the quote cannot end the literal early. A null input
            // stays null, and concatenating null gives an empty string, so the filter then
            // compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 梁详图配筋

        /// <summary>
        /// 根据附加层层号获取附加筋
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <returns></returns>
        public static int GetIsAdd(int intStandardFloor)
        {
            System.Data.DataRow[] drs =
                ProjectDeal.DtBeamGeneral.Select("StandardFloor = " + intStandardFloor);
            // If the floor has no general row, -1 is returned as a marker that cannot be mistaken
            // for a real IsAdd value.
            if (drs == null || drs.Length == 0)
            {
                return -1;
            }

            // Only the first matching row is read; the unboxing cast works only if the column
            // stores an Int32, and a DBNull value throws.
            return (int)(drs[0]["IsAdd"]);
        }

        /// <summary>
        /// 根据梁编号、附加层号获取梁跨
        /// </summary>
        /// <param name="strBeamId"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamStride(string strBeamId, int intIsAdd)
        {
            // The second argument to Select sorts the spans by StrideNo, so callers get them in
            // span order for this beam and layer.
            System.Data.DataRow[] drs =
                ProjectDeal.DtBeam.Select("DefId = '" + EscapeFilter(strBeamId) + "' and IsAdd = " + intIsAdd, "StrideNo");
            return drs;
        }

        /// <summary>
        /// 根据层号、附加层号获取梁跨
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamStride(int intStandardFloor, int intIsAdd)
        {
            // Unlike the DefId overload, no sort order is given here, so the rows are not ordered
            // by StrideNo.
            System.Data.DataRow[] drs =
                ProjectDeal.DtBeam.Select("StandardFloor = " + intStandardFloor + " and IsAdd = " + intIsAdd);
            return drs;
        }

        /// <summary>
        /// 根据层号、附加层号、构件名称、跨号获取梁跨
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="intIsAdd"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intStrideNo"></param>
        /// <returns></returns>
        public static System.Data.DataRow GetBeamStride(int intStandardFloor, int intIsAdd, string strSerialNo, int intStrideNo)
        {
            System.Data.DataRow drResult = null;

            System.Data.DataRow[] drs =
                ProjectDeal.DtBeam.Select("StandardFloor = " + intStandardFloor + " and IsAdd = " + intIsAdd +
                                          " and SerialNo = '" + EscapeFilter(strSerialNo) + "' and StrideNo = " + intStrideNo);
            // The four keys are expected to pick out one span; when several match, the first one
            // Select returns wins, and null means none matched.
            if (drs.Length > 0)
            {
                drResult = drs[0];
            }

            return drResult;
        }

        /// <summary>
        /// 获取梁
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeam()
        {
            // Select with no filter returns every row of the beam table.
            return ProjectDeal.DtBeam.Select();
        }

        /// <summary>
        /// 根据梁编号获取梁
        /// </summary>
        /// <param name="strDefId"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeam(String strDefId)
        {
            return ProjectDeal.DtBeam.Select("DefId='" + EscapeFilter(strDefId) + "'");
        }

        /// <summary>
        /// 根据层号、附加层号获取梁
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeam(int intStandardFloor, int intIsAdd)
        {
            // Same filter as the two-int GetBeamStride overload; both return every span row on the
            // floor and layer.
            System.Data.DataRow[] drs = ProjectDeal.DtBeam.Select(
                "StandardFloor = " + intStandardFloor + " and IsAdd = " + intIsAdd);
            return drs;
        }

        /// <summary>
        /// 根据层号、附加层号、构件名称获取梁
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeam(int intStandardFloor, String strSerialNo, int intIsAdd)
        {
            System.Data.DataRow[] drs = ProjectDeal.DtBeam.Select("StandardFloor = " + intStandardFloor.ToString() +
                                                                      " and IsAdd = " + intIsAdd.ToString() +
                                                                      " and SerialNo='" + EscapeFilter(strSerialNo) + "'");
            return drs;
        }

        /// <summary>
        /// 根据层号、附加层号、跨号获取梁
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="intStrideNo"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeam(int intStandardFloor, int intStrideNo, int intIsAdd)
        {
            // The parameter order here is floor, span number, layer, which differs from the string
            // overload above, where the name comes second.
            System.Data.DataRow[] drs = ProjectDeal.DtBeam.Select("StandardFloor = " + intStandardFloor.ToString() +
                                                                      " and IsAdd = " + intIsAdd.ToString() +
                                                                      " and StrideNo=" + intStrideNo.ToString());
            return drs;
        }

        /// <summary>
        /// 获取梁相同数
        /// </summary>
        /// <returns></returns>
        public static int[,] GetSamCount()
        {
            int[,] intRs = null;
            System.Data.DataRow[] drs = ProjectDeal.DtBeamGeneral.Select();
            // If the general table has no rows, null is returned rather than an empty array.
            if (drs != null && drs.Length > 0)
            {
                // One matrix row per general row, with three columns: floor, layer, same count.
                // For example, two general rows give a 2x3 array such as {{3,0,2},{3,1,1}}.
                intRs = new int[drs.Length, 3];
                for (int i = 0; i < drs.Length; i++)
                {
                    intRs[i, 0] = (int)drs[i]["StandardFloor"];
                    intRs[i, 1] = (int)drs[i]["IsAdd"];
                    intRs[i, 2] = (int)drs[i]["SameCount"];
                }
            }

            return intRs;
        }

        /// <summary>
        /// 获取水平构件
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamWs(int intStandardFloor)
        {
            // The layer and the IsWkl flag are fixed at 1 here; only the floor comes from the
            // caller.
            return ProjectDeal.DtBeam.Select("StandardFloor = " + intStandardFloor + " and IsAdd = 1 and IsWkl = 1");
        }

        /// <summary>
        /// 根据层号、附加层号获取梁图纸信息
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow GetBeamGeneral(int intStandardFloor, int intIsAdd)
        {
            System.Data.DataRow drResult = null;
            System.Data.DataRow[] drs =
                ProjectDeal.DtBeamGeneral.Select("StandardFloor = " + intStandardFloor + "and IsAdd = " + intIsAdd);
            // A row is returned only when exactly one general row matches; zero or several matches
            // both give null.
            if (drs != null && drs.Length == 1)
            {
                drResult = drs[0];
            }

            return drResult;
        }

        /// <summary>
        /// 根据层号、附加层号获取砼标号
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="isAdd"></param>
        /// <returns></returns>
        public static string GetConcreteGrade(int intStandardFloor, int isAdd)
        {
            DataRow[] drs = ProjectDeal.DtBeamGeneral.Select
           ("StandardFloor = " + intStandardFloor + "and IsAdd = " + isAdd);

            // Only the first match is read. A missing row or a DBNull grade both give an empty
            // string, so callers cannot tell the two cases apart.
            if (drs != null && drs.Length > 0 && drs[0]["ConcreteGrade"] != DBNull.Value)
            {
                return drs[0]["ConcreteGrade"].ToString();
            }

            return "";
        }

        /// <summary>
        /// 获取其他梁信息（进行排序）
        /// </summary>
        /// <param name="strSort"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamGeneral(String strSort)
        {
            // An empty filter selects every row, and strSort is passed straight through as the
            // DataTable sort expression, for example "StandardFloor ASC".
            return ProjectDeal.DtBeamGeneral.Select("", strSort);
        }

        /// <summary>
        /// 获取其他梁信息
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamGeneral()
        {
            return ProjectDeal.DtBeamGeneral.Select();
        }

        /// <summary>
        /// 获取构件综合信息
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamGenerals(int intStructFloor)
        {

            // Selects every general row whose floor range contains the structural floor, with both
            // ends included. For example, floor 5 matches a row with StartFloor 3 and EndFloor 5,
            // but not one with StartFloor 6.
            System.Data.DataRow[] drs = ProjectDeal.DtBeamGeneral.Select("StartFloor <= " + intStructFloor +
                                                                             " and EndFloor > = " + intStructFloor);
            return drs;
        }

        #endregion


        #region 梁施工图配筋

        /// <summary>
        /// 获取梁配筋信息
        /// </summary>
        /// <param name="intIsAdd"></param>
        /// <param name="strDefId"></param>
        /// <param name="dRebarDia"></param>
        /// <param name="dPerLength"></param>
        /// <param name="strRebarShape"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamRebarInfo(int intIsAdd, String strDefId, double dRebarDia, double dPerLength, String strRebarShape)
        {
            // The placeholders are filled in argument order; the two strings are escaped and
            // quoted, while the layer, diameter and length are inserted as bare numbers.
            string strFind = "IsAdd = {0} and DefId = '{1}' and RebarDia = {2} and PerLength = {3} and RebarShape = '{4}'";
            // The doubles are turned into text by string.Format's default formatting before the
            // table parses them as numbers, so a diameter of 25 goes into the filter as RebarDia =
            // 25.
            strFind = string.Format(strFind, intIsAdd, EscapeFilter(strDefId), dRebarDia, dPerLength, EscapeFilter(strRebarShape));
            return ProjectDeal.DtBeamProject.Select(strFind);
        }

        /// <summary>
        /// 获取梁配筋信息
        /// </summary>
        /// <param name="objRebar"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamRebarInfo(RebarData objRebar)
        {
            // Forwards the five matching fields of the rebar object to the overload above, so both
            // overloads match rows on the same columns.
            return GetBeamRebarInfo(objRebar.IsAdd, objRebar.DefId, objRebar.RebarDia, objRebar.PerLength, objRebar.RebarShape);
        }

        /// <summary>
        /// 根据标高层、附加层获取梁的施工图定义
        /// </summary>
        /// <param name="intStandardFloor"></param>
        /// <param name="IsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] getBeamProject(int intStandardFloor, int IsAdd)
        {
            // Both values are integers inserted without quotes, so no escaping is needed here.
            System.Data.DataRow[] drs = ProjectDeal.DtBeamProject.Select(string.Format("StandardFloor={0} and IsAdd={1}", intStandardFloor, IsAdd));

            return drs;
        }

        /// <summary>
        /// 根据标高层、附加层、编号日期序号获取梁的施工图定义
        /// </summary>
        /// <param name="strSerialNo"></param>
        /// <param name="intStandardFloor"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetBeamProject(string strSerialNo, int intStandardFloor, int intIsAdd)
        {
            // Only the serial number is a string, so only it is escaped and quoted.
            return ProjectDeal.DtBeamProject.Select(string.Format("SerialNo='{0}' and StandardFloor={1} and IsAdd={2}", EscapeFilter(strSerialNo), intStandardFloor, intIsAdd));
        }

        /// <summary>
        /// 获取梁筋的钢筋类定义顺序号(已废之前为唯一,现通过修改,可能会重复真实筋可判断相同)
        /// </summary>
        /// <param name="strBeamId"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static int GetProjRebarOrder(String strBeamId, int intIsAdd)
        {
            // The order number is derived from the count of definitions this beam already has in
            // the layer. For example, a beam with 3 rows in the project table gets order 4.
            DataRow[] dr = ProjectDeal.DtBeamProject.Select(
                "DefId = '" + EscapeFilter(strBeamId) + "' and IsAdd = " + intIsAdd
                );
            // With no existing rows the result is 1, so numbering starts at one.
            return dr.Length + 1;
        }

        /// <summary>
        /// 获取梁筋的钢筋类定义
        /// </summary>
        /// <param name="strBeamId"></param>
        /// <param name="intIsAdd"></param>
        /// <returns></returns>
        public static System.Data.DataRow[] GetProjRebar(string strBeamId, int intIsAdd)
        {
            // Same filter as GetProjRebarOrder, but the matching rows are returned instead of
            // counted.
            return ProjectDeal.DtBeamProject.Select("DefId = '" + EscapeFilter(strBeamId) + "' and IsAdd = " + intIsAdd);
        }

        /// <summary>
        /// 获取梁的施工图定义
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataRow[] getBeamProject()
        {
            // A table that was never created gives null here, while a created but empty table
            // gives an empty array from Select.
            if (ProjectDeal.DtBeamProject == null)
            {
                return null;
            }

            return ProjectDeal.DtBeamProject.Select();
        }
        #endregion
    }
}

/*
 * Static lookups over project-wide slab DataTables held by ProjectDeal: general parameters, slabs,
 * slab rebars, borders and rebar quantity items. Each filters by structural floor with a
 * DataTable.Select expression built by string concatenation, usually with a sort column.
 * Single-row lookups return null when the match count is not what they accept.
 * GetSlabProjects(slabNo, floor) chains GetSlabRebar and GetSlabRebarProjects, then writes each
 * rebar's count, length and weight into a detached copy of its quantity row. GetConcreteGrate
 * reads ConcreteGrade through GetSlabGeneral.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    public class SlabDealData
    {
        /// <summary>
        /// 获取板通用参数
        /// </summary>
        /// <returns></returns>
        public static DataRow[] GetSlabGeneral()
        {
            // An empty filter selects every row, so this returns the whole table ordered by
            // StructFloor.
            return ProjectDeal.DtSlabGeneral.Select("", "StructFloor");
        }

        /// <summary>
        /// 获取板通用参数
        /// </summary>
        public static DataRow GetSlabGeneral(int intStructFloor)
        {
            DataRow drValue = null;
            // The floor is compared unquoted, as a number, unlike the quoted FloorRange
            // comparisons on the other tables.
            DataRow[] drs = ProjectDeal.DtSlabGeneral.Select("StructFloor = " + intStructFloor);
            // Only a single match counts; no general row or duplicate rows for the floor both give
            // null.
            if (drs != null && drs.Length == 1)
            {
                drValue = drs[0];
            }
            return drValue;
        }
        /// <summary>
        /// 获取当前图层检索排序范围内的已有板信息集
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetSlabs(int intStructFloor)
        {
            // FloorRange is matched as quoted text, so floor 3 becomes '3' and only an exact text
            // match is returned, ordered by DataOrder.
            return ProjectDeal.DtSlab.Select("FloorRange = '" + intStructFloor + "'", "DataOrder");
        }

        /// <summary>
        /// 获取指定构件对应图层号中的指定板号对象
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSlabNo"></param>
        /// <returns></returns>
        public static DataRow GetFloorSlab(int intStructFloor, string strSlabNo)
        {
            DataRow drValue = null;
            DataRow[] drs = ProjectDeal.DtSlab.Select("SlabNo = '" + strSlabNo + "' and FloorRange = '" + intStructFloor + "'");
            // Duplicates are tolerated here: with no sort argument, the first row in table order
            // is returned.
            if (drs.Length > 0)
            {
                drValue = drs[0];
            }
            return drValue;
        }

        /// <summary>
        /// 获取整个工程的板钢筋信息集
        /// </summary>
        /// <returns></returns>
        public static DataRow[] GetSlabRebar()
        {
            return ProjectDeal.DtSlabRebar.Select("", "SerialNo");
        }

        /// <summary>
        /// 获取当前图层检索排序范围内的已有钢筋信息集
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetSlabRebar(int intStructFloor)
        {
            return ProjectDeal.DtSlabRebar.Select("FloorRange = '" + intStructFloor + "'", "SerialNo");
        }

        /// <summary>
        /// 获取当前图层和板号上的钢筋信息集
        /// </summary>
        /// <param name="strLbNo"></param>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetSlabRebar(string strLbNo, int intStructFloor)
        {
            // RefBoard matches when it contains the slab number wrapped in parentheses anywhere,
            // e.g. "B1" matches "(B2)(B1)" but not "(B12)".
            DataRow[] drValue = ProjectDeal.DtSlabRebar.Select("FloorRange = '" +
                                                               intStructFloor + "' and RefBoard like '*(" + strLbNo + ")*' ", "SerialNo");
            return drValue;
        }

        /// <summary>
        /// 获取当前图层指定钢筋的集合
        /// </summary>
        /// <param name="intRebarIndex">钢筋序号</param>
        /// <param name="intStructFloor">楼层号</param>
        /// <returns></returns>
        public static DataRow[] GetSlabRebar(int intRebarIndex, int intStructFloor)
        {
            // SerialNo is compared as quoted text, so rebar index 5 matches the value '5'.
            DataRow[] drValue = ProjectDeal.DtSlabRebar.Select("FloorRange = '" +
                                                               intStructFloor + "' and SerialNo = '" + intRebarIndex + "' ");
            return drValue;
        }

        /// <summary>
        /// 获取边界信息
        /// </summary>
        /// <param name="strSlabNo"></param>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetSlabBorderData(string strSlabNo, int intStructFloor)
        {
            // Surrounding spaces and then leading '(' and trailing ')' characters are removed, so
            // " (B1) " becomes "B1" before matching DefId.
            strSlabNo = strSlabNo.Trim();
            strSlabNo = strSlabNo.TrimStart('(');
            strSlabNo = strSlabNo.TrimEnd(')');
            // Border rows are returned in No order.
            return ProjectDeal.DtSlabBorder.Select("DefId = '" + strSlabNo + "' and FloorRange = '" + intStructFloor + "'", "No");
        }

        /// <summary>
        /// 获取板工程信息
        /// </summary>
        /// <returns></returns>
        public static DataRow[] GetSlabProjects()
        {
            // A missing table yields null here rather than an empty array, so callers must check
            // for null.
            if (ProjectDeal.DtSlabProject == null)
            {
                return null;
            }
            return ProjectDeal.DtSlabProject.Select("", "StructFloor");
        }


        public static DataRow[] GetSlabProjects(string strStructFloor)
        {
            // The floor text goes in unquoted, so it must be numeric text for the expression to
            // parse; rows are ordered by RebarOrder.
            return ProjectDeal.DtSlabProject.Select("StructFloor = " + strStructFloor, "RebarOrder");
        }

        /// <summary>
        /// 获取项目中本构件的某配筋的顺序
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public static int GetProjRebarOrder(int intStructFloor, string strSerialNo)
        {
            DataRow[] drs = ProjectDeal.DtSlabProject.Select("SerialNo = '" + strSerialNo + "' and StructFloor = " + intStructFloor);
            // Returns the next order number: the count of existing rows with this serial number on
            // the floor plus one, e.g. two existing rows give 3.
            return drs.Length + 1;
        }

        /// <summary>
        /// 获取板内钢筋的工程信息
        /// </summary>
        /// <param name="intRebarIndex">板内钢筋定义号</param>
        /// <param name="intFloorNo">指定楼层号</param>
        /// <returns></returns>
        public static DataRow[] GetSlabRebarProjects(string intRebarIndex, int intFloorNo)
        {
            return ProjectDeal.DtSlabProject.Select("DefId='" + intRebarIndex + "' and StructFloor = " + intFloorNo);
        }

        /// <summary>
        /// 根据板内钢筋定义号返回对应的材料表项
        /// </summary>
        /// <param name="strRebarNo">板内钢筋材料定义号</param>
        /// <param name="intFloorNo">指定楼层号</param>
        /// <param name="strRebarId">钢筋标识.钢筋号.直径</param>
        public static DataRow GetSlabRebarProjects(string strRebarNo, int intFloorNo, string strRebarId)
        {
            DataRow drValue = null;
            // The DefId and floor must match and RefRebarId must contain strRebarId in
            // parentheses.
            DataRow[] drs = ProjectDeal.DtSlabProject.Select("DefId='" + strRebarNo + "' and StructFloor = " + intFloorNo + " and RefRebarId like '*(" + strRebarId + ")*' ");
            // Zero or several matches give null, which the caller treats as "skip this rebar".
            if (drs.Length == 1)
            {
                drValue = drs[0];
            }
            return drValue;
        }

        /// <summary>
        /// 计算板内钢筋的工程量
        /// </summary>
        /// <param name="strSlabNo">板号</param>
        /// <param name="intFloorNo">图层号</param>
        public static DataRow[] GetSlabProjects(string strSlabNo, int intFloorNo)
        {
            List<DataRow> projs = new List<DataRow>();
            //获取板对应的钢筋
            DataRow[] drRebars = GetSlabRebar(strSlabNo, intFloorNo);
            foreach (DataRow drRebar in drRebars)
            {
                string strDefId = drRebar["DefId"].ToString();
                string strSerialNo = drRebar["SerialNo"].ToString();

                // The slab rebar SerialNo is passed as the project DefId and the rebar DefId as
                // the RefRebarId part. If the lookup finds zero or several rows, drItem is null
                // and the rebar is skipped.
                DataRow drItem = GetSlabRebarProjects(strSerialNo, intFloorNo, strDefId);
                if (drItem == null)
                {
                    continue;
                }

                // NewRow gives a row with the table's schema that is not added to the table, and
                // copying ItemArray means the edits below leave the stored row unchanged.
                DataRow drtemp = ProjectDeal.DtSlabProject.NewRow();
                drtemp.ItemArray = drItem.ItemArray;

                // int.Parse throws if LayCount is empty or not an integer.
                int rebarCount = int.Parse(drRebar["LayCount"].ToString());
                // Total length is count times per-bar length, rounded to a whole number with
                // Math.Round's default to-even rule, e.g. 12 × 3250.4 = 39004.8 → 39005.
                double dblTotalLength = Math.Round(rebarCount * double.Parse(drItem["PerLength"].ToString()));

                double reinDiameter = double.Parse(drRebar["ReinDia"].ToString());
                // Weight is computed from the diameter and the already rounded total length.
                double rebarWeight = CommonBusData.GetRebarWeight(reinDiameter, dblTotalLength);

                // The paired columns TotalLength2 and TotalWeight2 receive the same values as
                // TotalLength and TotalWeight.
                drtemp["RebarCount"] = rebarCount;
                drtemp["TotalLength"] = dblTotalLength;
                drtemp["TotalLength2"] = dblTotalLength;
                drtemp["TotalWeight"] = rebarWeight;
                drtemp["TotalWeight2"] = rebarWeight;
                projs.Add(drtemp);
            }
            // An empty array is returned when the slab has no rebars or none of them has a single
            // matching quantity row.
            return projs.ToArray();
        }

        /// <summary>
        /// 获取本板的砼强度等级
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static string GetConcreteGrate(int intStructFloor)
        {
            // Falls back to an empty string when GetSlabGeneral finds no single general row for
            // the floor.
            string strValue = "";
            DataRow dr = GetSlabGeneral(intStructFloor);
            if (dr != null)
            {
                strValue = dr["ConcreteGrade"].ToString();
            }
            return strValue;
        }
    }
}

/*
 * Reads wall data from tables held by ProjectDeal, using DataTable.Select filter expressions built
 * by concatenating the arguments: numeric keys such as StructFloor go in unquoted, and string keys
 * such as SerialNo and DefId go inside single quotes. Single-row lookups return null on no match;
 * some require exactly one match, while others take the first. Serial-number prefixes steer
 * requests: GetEntityType maps the first two characters to a type that GetConcreteVolume uses to
 * pick a table, and GetWallProjects filters by prefix with LIKE. The concrete methods reuse the
 * floor lookups to total volumes, either overall or per grade. Every method except the
 * parameterless GetWallProjects uses its ProjectDeal table without a null check, so those tables
 * must be set before any call.
 */
using System.Collections.Generic;
using System.Data;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// Wall interface wrappers
    /// </summary>
    public static class WallDealData
    {
        #region DtWallGeneral
        /// <summary>
        /// Get wall general properties (table 'WallGeneral')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow GetWallGeneralData(int intStructFloor)
        {
            // Stays null both when no row matches and when more than one does, so a result counts
            // only if exactly one WallGeneral row exists for the floor.
            DataRow rtnRow = null;

            // The floor is spliced in unquoted, so the filter compares StructFloor as a number;
            // floor 3 gives "StructFloor = 3".
            DataRow[] drFinds = ProjectDeal.DtWallGeneral.Select("StructFloor = " + intStructFloor);

            if (drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }

        /// <summary>
        /// Get all wall general properties (table 'WallGeneral')
        /// </summary>
        /// <returns></returns>
        public static DataRow[] GetWallGeneralData()
        {
            // Select with no filter returns every row in the table's current order. The array is
            // new, but the rows in it are the table's own rows.
            DataRow[] drFinds = ProjectDeal.DtWallGeneral.Select();

            return drFinds;
        }
        #endregion

        #region DtWallJLQMember
        /// <summary>
        /// Get JLQ members by ID (table 'WallJLQMember')
        /// </summary>
        /// <param name="strJLQId"></param>
        /// <returns></returns>
        public static DataRow[] GetWallJLQMember(string strJLQId)
        {
            // The second Select argument sorts the matched members by DataOrder ascending. No
            // match gives an empty array, not null.
            return ProjectDeal.DtWallJLQMember.Select("DefId = '" + strJLQId + "'", "DataOrder");
        }

        /// <summary>
        /// Get JLQ information (table 'WallJLQ')
        /// </summary>
        /// <param name="StructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public static DataRow GetWallJLQData(int StructFloor, string strSerialNo)
        {
            DataRow[] drFinds =
                ProjectDeal.DtWallJLQ.Select("StructFloor=" + StructFloor + " and SerialNo='" + strSerialNo + "'");

            // When several rows share floor and serial number, the first in table order is
            // returned, since no sort is given.
            if (drFinds != null && drFinds.Length > 0)
            {
                return drFinds[0];
            }

            return null;
        }

        /// <summary>
        /// Get link members by JLQ
        /// </summary>
        /// <param name="drMember"></param>
        /// <returns></returns>
        public static List<object> GetLinkEntity(DataRow drMember)
        {
            // The member's link fields are read as strings and spliced into the filter, with
            // StructFloor unquoted and LinkNo quoted. For example, StructFloor 2 and LinkNo "Q5"
            // give "StructFloor = 2 and SerialNo = 'Q5'".
            var intStructFloor = drMember["StructFloor"].ToString();
            var intLinkType = drMember["LinkType"].ToString();
            var intLinkNo = drMember["LinkNo"].ToString();
            DataRow[] drFinds;
            List<object> rtnList = null;
            // LinkType picks the source table: "0" reads DtWallAZ, "1" reads DtWallQ and "2" reads
            // DtWallLL. Any other value, or a link with no matching row, leaves the result null.
            switch (intLinkType)
            {
                case "0":

                    drFinds =
                        ProjectDeal.DtWallAZ.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                          intLinkNo + "'");

                    if (drFinds.Length > 0)
                    {
                        // Each table fills the same five positions in order: two size columns (B
                        // and H here), a third column (FloorHigh here), ConcreteVolume and
                        // ConcreteGrade. Callers can therefore index by position whatever the link
                        // type.
                        rtnList = new List<object>(4);
                        rtnList.Add(drFinds[0]["B"]);
                        rtnList.Add(drFinds[0]["H"]);
                        rtnList.Add(drFinds[0]["FloorHigh"]);
                        rtnList.Add(drFinds[0]["ConcreteVolume"]);
                        rtnList.Add(drFinds[0]["ConcreteGrade"]);
                    }
                    break;
                case "1":
                    drFinds =
                        ProjectDeal.DtWallQ.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                         intLinkNo + "'");

                    if (drFinds.Length > 0)
                    {
                        rtnList = new List<object>(4);
                        // Same layout as above, with WallThick and WallQLen in the first two
                        // positions and FloorHigh third.
                        rtnList.Add(drFinds[0]["WallThick"]);
                        rtnList.Add(drFinds[0]["WallQLen"]);
                        rtnList.Add(drFinds[0]["FloorHigh"]);
                        rtnList.Add(drFinds[0]["ConcreteVolume"]);
                        rtnList.Add(drFinds[0]["ConcreteGrade"]);
                    }

                    break;
                case "2":
                    drFinds =
                       ProjectDeal.DtWallLL.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                        intLinkNo + "'");

                    if (drFinds.Length > 0)
                    {
                        rtnList = new List<object>(4);
                        // The LL layout puts Width and WallLLLen first and Height, rather than
                        // FloorHigh, in the third position.
                        rtnList.Add(drFinds[0]["Width"]);
                        rtnList.Add(drFinds[0]["WallLLLen"]);
                        rtnList.Add(drFinds[0]["Height"]);
                        rtnList.Add(drFinds[0]["ConcreteVolume"]);
                        rtnList.Add(drFinds[0]["ConcreteGrade"]);
                    }
                    break;
            }

            return rtnList;
        }

        /// <summary>
        /// Get JLQ properties (table 'WallJLQMember')
        /// </summary>
        /// <param name="strJLQId"></param>
        /// <param name="intType"></param>
        /// <returns></returns>
        public static DataRow[] GetWallJLQData(string strJLQId, int intType)
        {
            // Narrows one DefId's members to a single LinkType, using the same 0/1/2 codes
            // GetLinkEntity switches on, ordered by DataOrder.
            return ProjectDeal.DtWallJLQMember.Select(
                "DefId = '" + strJLQId + "' and LinkType = " + intType, "DataOrder");
        }

        /// <summary>
        /// Get JLQ members by floor (table 'WallJLQMember')
        /// </summary>
        /// <param name="intStauctFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetWallMenber(int intStauctFloor)
        {
            // Sorting on "SerialNo,DataOrder" groups the floor's members by serial number and
            // orders each group by DataOrder.
            return ProjectDeal.DtWallJLQMember.Select("StructFloor =" + intStauctFloor, "SerialNo,DataOrder");

        }

        /// <summary>
        /// Reverse lookup: finds the DefId whose member row links to the given floor, link type,
        /// member number and link order. When several rows match, the one with the lowest DataOrder
        /// wins; when none match, the result is an empty string rather than null.
        /// </summary>
        public static string GetWallJLQData(int intStructFloor,int intType, string strMemberNo, int intMemberOrder)
        {
            var strRtnId = "";
            var drFinds =
                ProjectDeal.DtWallJLQMember.Select("StructFloor = " + intStructFloor + " and LinkType = " + intType + " and LinkNo = '" +
                                                        strMemberNo + "' and LinkOrder = " + intMemberOrder + "",
                    "DataOrder");

            if (drFinds.Length>0)
            {
                strRtnId = drFinds[0]["DefId"].ToString();
            }
            

            return strRtnId;
        }
      

        /// <summary>
        /// Get JLQ by ID (table 'WallJLQ')
        /// </summary>
        /// <param name="strDefId"></param>
        /// <returns></returns>
        public static DataRow[] GetWallJLQData(string strDefId)
        {
            // Returns every WallJLQ row with this DefId; GetConcreteVolume reads the first of
            // them.
            return ProjectDeal.DtWallJLQ.Select("DefId = '" + strDefId + "'");
        }

        /// <summary>
        /// Get JLQ by floor (table 'WallJLQ')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetWallJLQData(int intStructFloor)
        {
            // Sorted by the Order column, whereas the AZ floor query below sorts by DataOrder.
            return ProjectDeal.DtWallJLQ.Select("StructFloor = " + intStructFloor,"Order");
        }

        public static DataRow[] GetWallAZData(string strDefId)
        {
            // DefId lookup against DtWallAZ, ordered by DataOrder; GetConcreteVolume uses only the
            // first row.
            return ProjectDeal.DtWallAZ.Select("DefId = '" + strDefId + "'","DataOrder");
        }
     

        /// <summary>
        /// Get AZ information by floor (table 'WallAZ')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetWallAZData(int intStructFloor)
        {
            // Both concrete totals read this; the DataOrder sort does not change their sums.
            return ProjectDeal.DtWallAZ.Select("StructFloor = " + intStructFloor,"DataOrder");
        }

        /// <summary>
        /// AZ by numbers (table 'WallAZ')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public static DataRow GetWallAZData(int intStructFloor, string strSerialNo)
        {
            DataRow rtnRow = null;

            DataRow[] drFinds =
                ProjectDeal.DtWallAZ.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                  strSerialNo + "'");

            // Unlike the three-key overload below, this one accepts any number of matches and
            // returns the first. An AZ serial with several Order rows therefore yields whichever
            // row comes first in table order.
            if (drFinds.Length > 0)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }

        /// <summary>
        /// AZ by serial No and floor (table 'WallAZ')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <returns></returns>
        public static DataRow GetWallAZData(int intStructFloor, string strSerialNo, int intOrder)
        {
            DataRow rtnRow = null;

            DataRow[] drFinds =
                ProjectDeal.DtWallAZ.Select("StructFloor = " + intStructFloor + " and SerialNo = '" + strSerialNo +
                                                  "' and Order = " + intOrder);

            // Needs a unique match on floor, serial and Order; two matching rows give null, just
            // as no match does.
            if (drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }

        /// <summary>
        /// AZ limb by AZ floor (table 'WallAZLimb')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <returns></returns>
        public static DataRow[] GetWallAZLimbData(int intStructFloor, string strSerialNo, int intOrder)
        {
            // Returns one AZ's limbs sorted by LimbNo ascending, including rows with any IsValid
            // value.
            return ProjectDeal.DtWallAZLimb.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                         strSerialNo + "' and Order = " + intOrder + " ", "LimbNo");
        }

        /// <summary>
        /// AZ end information by AZ floor (table 'WallAZEnd')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <returns></returns>
        public static DataRow[] GetWallAZEndData(int intStructFloor, string strSerialNo, int intOrder)
        {
            // End rows come back sorted by SideNo descending, so the highest side number is first.
            return ProjectDeal.DtWallAZEnd.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                        strSerialNo + "' and Order = " + intOrder, "SideNo desc");
        }

        /// <summary>
        /// AZ end information by AZ floor (table 'WallAZEnd')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <param name="intSideNo"></param>
        /// <returns></returns>
        public static DataRow GetWallAZEndData(int intStructFloor, string strSerialNo, int intOrder, int intSideNo)
        {
            DataRow rtnRow = null;

            DataRow[] drFinds =
                ProjectDeal.DtWallAZEnd.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                     strSerialNo + "' and Order = " + intOrder + " and SideNo =" +
                                                     intSideNo);

            // All four keys must identify exactly one end row; otherwise the result is null.
            if (drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }

        /// <summary>
        /// AZ limb by floor (table 'WallAZLimb')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <param name="intLimb"></param>
        /// <returns></returns>
        public static DataRow GetWallAZLimbData(int intStructFloor, string strSerialNo, int intOrder, int intLimb)
        {
            DataRow rtnRow = null;

            DataRow[] drFinds =
                ProjectDeal.DtWallAZLimb.Select("StructFloor = " + intStructFloor + " and SerialNo = '" +
                                                      strSerialNo + "' and Order = " + intOrder + " and LimbNo = " +
                                                      intLimb);

            // All four keys must identify exactly one limb row; otherwise the result is null.
            if (drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }

        /// <summary>
        /// AZ disable limb by floor (table 'WallAZLimb')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <returns></returns>
        public static DataRow GetWallAZHideLimb(int intStructFloor, string strSerialNo, int intOrder)
        {
            DataRow rtnRow = null;

            // Matches only limbs whose IsValid is 0. If an AZ has two or more such limbs, the
            // method returns null as though it had none.
            DataRow[] drFinds =
                ProjectDeal.DtWallAZLimb.Select("StructFloor = " + intStructFloor + " and SerialNo = '" + strSerialNo +
                                                      "' and Order = " + intOrder + " and IsValid = 0");

            if (drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }

            return rtnRow;
        }
        #endregion

        #region QLL
        /// <summary>
        /// QLL of floor (table WallQ/WallLL)
        /// </summary>
        /// <param name="intType"></param>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetWallQLLData(int intType, int intStructFloor)
        {
            DataRow[] rtnRows = null;
            // Only type 1 (DtWallQ) and type 2 (DtWallLL) are handled. Any other type returns null
            // rather than an empty array, so callers passing other values must check before
            // iterating.
            switch (intType)
            {
                case 1:
                    rtnRows = ProjectDeal.DtWallQ.Select("StructFloor = " + intStructFloor);
                    break;
                case 2:
                    rtnRows = ProjectDeal.DtWallLL.Select("StructFloor = " + intStructFloor);
                    break;
            }
            return rtnRows;
        }

        /// <summary>
        /// QLL by floor (table WallQ/WallLL)
        /// </summary>
        /// <param name="intType"></param>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <param name="intOrder"></param>
        /// <returns></returns>
        public static DataRow GetWallQLLData(int intType, int intStructFloor, string strSerialNo, int intOrder)
        {
            DataRow rtnRow = null;
            DataRow[] drFinds = null;
            switch (intType)
            {
                case 1:
                    drFinds = ProjectDeal.DtWallQ.Select("StructFloor = " + intStructFloor + " and SerialNo = '" + strSerialNo + "' and Order = " + intOrder);
                    break;
                case 2:
                    drFinds = ProjectDeal.DtWallLL.Select("StructFloor = " + intStructFloor + " and SerialNo = '" + strSerialNo + "' and Order = " + intOrder);
                    break;
            }
            // drFinds stays null for unsupported types, hence the null test before checking for a
            // single match.
            if (drFinds != null && drFinds.Length == 1)
            {
                rtnRow = drFinds[0];
            }
            return rtnRow;
        }
        #endregion

        #region DtWallProject

        /// <summary>
        /// Get one JLQ/AZ/LL by serial No and floor (table 'WallProject')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public static DataRow[] GetWallProjects(int intStructFloor, string strSerialNo)
        {
            // Can return several rows for one floor and serial, in table order.
            DataRow[] drFinds =
                ProjectDeal.DtWallProject.Select("StructFloor=" + intStructFloor +
                                                       " and SerialNo='" + strSerialNo + "'");
            return drFinds;
        }

        /// <summary>
        /// Get one JLQ/AZ/LL by ID (table 'WallProject')
        /// </summary>
        /// <param name="strDefId"></param>
        /// <returns></returns>
        public static DataRow[] GetWallProjects(string strDefId)
        {
            // DefId lookup on WallProject; gives an empty array when nothing matches.
            return ProjectDeal.DtWallProject.Select("DefId='"+ strDefId +"'");
        }

        /// <summary>
        /// Get all JLQ/AZ/LL by floor (table 'WallProject')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetWallProjects(int intStructFloor)
        {
            // The ascending sort compares strings, so "JLQ10" comes before "JLQ2".
            DataRow[] rtnRow =
                ProjectDeal.DtWallProject.Select("StructFloor=" + intStructFloor, "SerialNo ASC");
            return rtnRow;
        }

        /// <summary>
        /// Get JLQ/AZ/LL by floor (table 'WallProject')
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="iType"></param>
        /// <returns></returns>
        public static DataRow[] GetWallProjects(int intStructFloor, int iType)
        {
            DataRow[] rtnRow = null;

            // iType selects rows by serial prefix with LIKE: 1 for "JLQ", 2 for "AZ" or "GZ", and
            // 3 for "LL". Any other value falls back to the whole floor. For example, floor 4 with
            // iType 2 gives "StructFloor=4 and (SerialNo like 'AZ%' or SerialNo like 'GZ%' )".
            switch (iType)
            {
                case 1:
                    rtnRow = ProjectDeal.DtWallProject.Select("StructFloor=" + intStructFloor + " and SerialNo like 'JLQ%'", "SerialNo ASC");
                    break;
                case 2:
                    rtnRow = ProjectDeal.DtWallProject.Select("StructFloor=" + intStructFloor + " and (SerialNo like 'AZ%' or SerialNo like 'GZ%' )", "SerialNo ASC");
                    break;
                case 3:
                    rtnRow = ProjectDeal.DtWallProject.Select("StructFloor=" + intStructFloor + " and SerialNo like 'LL%'", "SerialNo ASC");
                    break;
                default:
                    rtnRow = GetWallProjects(intStructFloor);
                    break;
            }

            return rtnRow;
        }

        public static DataRow[] GetWallProjects()
        {
            // Returns null instead of dereferencing an unset DtWallProject, so callers must handle
            // null as well as an empty array.
            if (ProjectDeal.DtWallProject==null)
            {
                return null;
            }
            var rtnRow =
                ProjectDeal.DtWallProject.Select();

            return rtnRow;
        }
        #endregion


        #region Concrete
        /// <summary>
        /// Get concrete volume from identification
        /// </summary>
        /// <param name="strDefId"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public static double GetConcreteVolume(string strDefId, string strSerialNo)
        {
            // GetEntityType turns a "JL" prefix into "Q", which reads WallJLQ by DefId, and turns
            // "AZ" or "GZ" into "AZ", which reads WallAZ. "LL" and any unrecognised prefix, which
            // yield "" or "LL", fall through to DtWallLL.
            var strMemberType = GetEntityType(strSerialNo);
            DataRow[] drFinds = null;
            switch (strMemberType)
            {
                case "Q":
                    drFinds = GetWallJLQData(strDefId);
                    break;
                case "AZ":
                    drFinds = GetWallAZData(strDefId);
                    break;
                default:
                    drFinds = ProjectDeal.DtWallLL.Select("DefId='" +strDefId +"'");
                    break;

            }
            
            if (drFinds != null && drFinds.Length > 0)
            {
                // Only the first matching row counts. The unboxing cast requires ConcreteVolume to
                // be stored as a double, so DBNull or another numeric type there throws
                // InvalidCastException. No match returns 0.
                return (double)drFinds[0]["ConcreteVolume"];
            }
            return 0;
        }

        /// <summary>
        /// Get concrete volume from floor
        /// </summary>
        /// <param name="iStructFloor"></param>
        /// <returns></returns>
        public static double GetConcreteVolume(int iStructFloor)
        {
            double dMsges = 0;

            // Adds up ConcreteVolume over the floor's WallJLQ rows and then its WallAZ rows; WallQ
            // and WallLL rows are not part of this total.
            DataRow[] drFinds = GetWallJLQData(iStructFloor);
            foreach (DataRow drFind in drFinds)
            {
                dMsges += (double)drFind["ConcreteVolume"];
            }

            drFinds = GetWallAZData(iStructFloor);
            foreach (DataRow drFind in drFinds)
            {
                dMsges += (double)drFind["ConcreteVolume"];

            }

            // Rounds the total to three decimals; for example, 1.2345 + 2.0001 = 3.2346 becomes
            // 3.235. The per-grade totals of GetConcreteVolumeAll are not rounded.
            return System.Math.Round(dMsges, 3);
        }

        /// <summary>
        /// Get concrete volume type with grade from floor
        /// </summary>
        /// <param name="iStructFloor"></param>
        /// <returns></returns>
        public static Dictionary<string, double> GetConcreteVolumeAll(int iStructFloor)
        {
            // The floor's WallQ, WallLL and WallAZ rows all feed one dictionary in turn, so a
            // grade that appears in several tables ends up as a single combined entry.
            Dictionary<string, double> rtnList = new Dictionary<string, double>();

            // Types 1 and 2 are exactly the cases GetWallQLLData handles, so these two calls get
            // arrays and never null.
            DataRow[] drFinds = GetWallQLLData(1, iStructFloor);
            GetConcreteData(rtnList, drFinds);

            drFinds = GetWallQLLData(2, iStructFloor);
            GetConcreteData(rtnList, drFinds);

            drFinds = GetWallAZData(iStructFloor);
            GetConcreteData(rtnList, drFinds);

            return rtnList;
        }

        /// <summary>
        /// Get concrete data by data sheet
        /// </summary>
        /// <param name="rtnList"></param>
        /// <param name="drConcreteInfos"></param>
        private static void GetConcreteData(Dictionary<string, double> rtnList, DataRow[] drConcreteInfos)
        {
            // Totals are keyed by the grade's string form with the default ordinal, case-sensitive
            // comparer, so "C30" and "c30" stay separate. For example, rows (C30, 1.5), (C35, 2.0)
            // and (C30, 0.5) give C30 = 2.0 and C35 = 2.0.
            string strGrade = "";
            foreach (DataRow drFind in drConcreteInfos)
            {
                strGrade = drFind["ConcreteGrade"].ToString();
                // The first row of a grade creates the key; later rows of that grade add to its
                // total.
                if (rtnList.ContainsKey(strGrade))
                {
                    rtnList[strGrade] += (double) drFind["ConcreteVolume"];
                }
                else
                {
                    rtnList.Add(strGrade,(double)drFind["ConcreteVolume"]);
                }


            }
        }
        #endregion

        /// <summary>
        /// Get entity Type by Serial No
        /// </summary>
        /// <param name="SerialNo"></param>
        /// <returns></returns>
        public static string GetEntityType(string SerialNo)
        {
            var strEntityType = "";

            // Only the first two characters decide: "JL" gives "Q", "LL" gives "LL", and both "AZ"
            // and "GZ" give "AZ". Any other prefix gives an empty string. A serial shorter than
            // two characters makes Substring throw ArgumentOutOfRangeException, and a null serial
            // throws NullReferenceException.
            switch (SerialNo.Substring(0, 2))
            {
                case "JL":
                    strEntityType = "Q";
                    break;
                case "LL":
                    strEntityType = "LL";
                    break;
                case "AZ":
                    strEntityType = "AZ";
                    break;
                case "GZ":
                    strEntityType = "AZ";
                    break;
            }

            return strEntityType;
        }


    }
}

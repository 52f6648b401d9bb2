/*
 * Stores column rebar records in DataTables held by ProjectDeal and reads them back.
 * AddColumnRebarData builds one DtColumn row from a ColumnData holding the geometry and a
 * ColumnData holding the rebar, then appends it. The lookup methods find DtColumn rows by floor,
 * serial number, clear height, position or per-floor id, and find DtColumnProject rows by id and
 * floor. Floor height and concrete grade come from the first matching DtColumnGeneral row. A
 * floor's general row must therefore exist before its columns are added, or FloorHigh and the
 * concrete volumes are stored as 0.
 */
using System;
using System.Data;
 using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    public class ColumnDealData
    {
        /// <summary>
        /// Parses the corner, B-side and H-side rebar strings of a column row with
        /// CommonBusData.GetRebarInfo. It returns the sum of the three bar counts and sets
        /// dMaxRebarDia to the largest of the three diameters. The parsed rebar type is discarded.
        /// Because dMaxRebarDia starts at 0, it stays 0 when no string yields a positive diameter.
        /// </summary>
        public static int GetVerticalRebar(DataRow drColumn, out double dMaxRebarDia)
        {
            dMaxRebarDia = 0;
            int iCount = 0;
            string strConer = drColumn["ConerRebar"].ToString();
            string strB = drColumn["BRebar"].ToString();
            string strH = drColumn["HRebar"].ToString();
            double dRebarDia = 0;
            int iRebarNum = 0;
            string strRebarType = "";
            dRebarDia = CommonBusData.GetRebarInfo(strConer, out iRebarNum, out strRebarType);
            iCount += iRebarNum;
            dMaxRebarDia = Math.Max(dMaxRebarDia, dRebarDia);

            dRebarDia = CommonBusData.GetRebarInfo(strB, out iRebarNum, out strRebarType);
            iCount += iRebarNum;
            dMaxRebarDia = Math.Max(dMaxRebarDia, dRebarDia);

            dRebarDia = CommonBusData.GetRebarInfo(strH, out iRebarNum, out strRebarType);
            iCount += iRebarNum;
            dMaxRebarDia = Math.Max(dMaxRebarDia, dRebarDia);

            return iCount;
        }
        public static DataRow GetFloorColumn(int intStructFloor, int intPerFloorId)
        {
            DataRow dr = null;
            // Each single-row overload returns the first row that Select yields, or null when
            // nothing matches.
            DataRow[] drColumns = ProjectDeal.DtColumn.Select("PerFloorId = " + intPerFloorId + " and StructFloor = " + intStructFloor);
            if (drColumns.Length > 0)
            {
                dr = drColumns[0];
            }
            return dr;
        }
        public static DataRow GetFloorColumn(int intStructFloor, string strSerialNo)
        {
            DataRow dr = null;
            // The serial number is placed between quotes in the filter as given, so it must be
            // plain text that fits inside a quoted literal.
            DataRow[] drColumns = ProjectDeal.DtColumn.Select("SerialNo = '" + strSerialNo + "' and StructFloor = " + intStructFloor);
            if (drColumns.Length > 0)
            {
                dr = drColumns[0];
            }
            return dr;
        }
        public static DataRow[] GetFloorColumns(int intStructFloor, string strSerialNo, double dClearHigh)
        {
            // The clear height must equal the stored value exactly to match, so a value that
            // differs even slightly selects no rows.
            return ProjectDeal.DtColumn.Select("SerialNo = '" + strSerialNo + "' and StructFloor = " + intStructFloor + " and ClearHigh = " + dClearHigh);
        }
        public static DataRow GetFloorColumn(int intStructFloor, string strSerialNo, double dClearHigh, string strPositon )
        {
            DataRow dr = null;
            // Adds PositionType to the serial, floor and clear-height match, to tell apart columns
            // that share those three values.
            DataRow[] drColumns = ProjectDeal.DtColumn.Select("SerialNo = '" + strSerialNo + "' and StructFloor = " + intStructFloor + " and ClearHigh = " + dClearHigh +
                                                            " and PositionType = '"+strPositon+"'");
            if (drColumns.Length > 0)
            {
                dr = drColumns[0];
            }
            return dr;
        }

        public static DataRow GetFloorColumn(int intStructFloor, string strSerialNo, double dClearHigh  )
        {
            DataRow dr = null;

            // Reuses GetFloorColumns and keeps only its first row.
            DataRow[] drColumns = GetFloorColumns(intStructFloor, strSerialNo, dClearHigh);
           
            if (drColumns.Length > 0)
            {
                dr = drColumns[0];
            }
            return dr;
        }

        /// <summary>
        /// 取柱构件层高
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        private static double GetColumnFloorHigh(int intStructFloor)
        {
            double dValue = 0;
            DataRow dr = null;
            DataRow[] drFloors = null;
            // The first general row for the floor supplies the height. The method returns 0 when
            // the floor has no row, and double.Parse fails if FloorHigh is not numeric text.
            drFloors = ProjectDeal.DtColumnGeneral.Select("StructFloor = " + intStructFloor);
            if (drFloors.Length > 0)
            {
                dr = drFloors[0];
                dValue = double.Parse(dr["FloorHigh"].ToString());
            }
            return dValue;
        }

        /// <summary>
        /// 添加柱构件信息
        /// </summary>
        /// <param name="strColId"></param>
        /// <param name="intStructFloor"></param>
        /// <param name="objCol"></param>
        /// <param name="objRebar"></param>
        /// <param name="intCount"></param>
        /// <param name="intDataOrder"></param>
        /// <param name="intCornerCount"></param>
        /// <param name="intMiddleCount"></param>
        /// <param name="intSideCount"></param>
        public static void AddColumnRebarData(string strColId,int intStructFloor, ColumnData objCol, ColumnData objRebar,
                                    int intCount, int intDataOrder, int intCornerCount, int intMiddleCount, int intSideCount)

        {
            DataRow dr = ProjectDeal.DtColumn.NewRow();
            dr["StructFloor"] = intStructFloor;
            dr["DefId"] = strColId;
            dr["SerialNo"] = objCol.SerialNo;
            string strClassType = objCol.SerialNo;
            // The class is taken from the serial-number prefix before the first '-', upper-cased.
            // For example, "kz-3" gives "KZ" and is replaced by its Chinese label. An unknown
            // prefix such as "GZ" is stored as the upper-cased prefix itself.
            string[] arr = strClassType.Split('-');
            strClassType = arr[0].ToUpper();
            switch (strClassType)
            {
                case "KZ":
                    strClassType = "框架柱";
                    break;
                case "KZZ":
                    strClassType = "框支柱";
                    break;
                case "LZ":
                    strClassType = "梁上柱";
                    break;
                case "QZ":
                    strClassType = "墙上柱";
                    break;
            }
            dr["SectType"] = (int)objCol.SectType;
            dr["ClassType"] = strClassType;
            // FloorHigh is read from DtColumnGeneral, not from objCol, and is also used for the
            // volume below.
            double dmFloorHigh = GetColumnFloorHigh(intStructFloor);
            dr["FloorHigh"] = dmFloorHigh;
            dr["B"] = objRebar.B;
            dr["H"] = objRebar.H;
            dr["ClearHigh"] = objCol.ClearHigh;
            dr["PositionType"] = objCol.PositionType;
            dr["IsTopCol"] = objRebar.IsTopCol;
            dr["SpecialCol"] = objRebar.SpecialCol;
            dr["Count"] = intCount;
            dr["ConerRebar"] = objRebar.ConerRebar;
            dr["BRebar"] = objRebar.BRebar;
            dr["HRebar"] = objRebar.HRebar;

            // A hoop section is derived from objCol only when objRebar has none. The derived value
            // is written back into objRebar, so the caller's object changes too.
            if (objRebar.HoopSection.Length == 0 && objCol.HoopRebar.Length > 0)
            {
                string[] arrHoop = objCol.HoopRebar.Split('_');
                string strHoopSection = "";
                string strSectionH = "";

                // Fields 8 and 9 of the '_'-separated hoop string are used, so it must have at
                // least nine fields, and ten when field 8 is non-empty. For example, field 8 "A"
                // with field 9 "600.400" gives "A(600x400)".
                strHoopSection = arrHoop[8];
                if(strHoopSection.Length > 0)
                {
                    strSectionH = arrHoop[9];
                    strSectionH = "(" + strSectionH.Replace(".", "x") + ")";

                    objRebar.HoopSection = strHoopSection + strSectionH;
                }
            }
            dr["HoopSection"] = objRebar.HoopSection;
            dr["HoopRebar"] = objRebar.HoopRebar;
            double dmVol = 0;
            // Only rectangular and circular sections get a volume; any other section type keeps 0.
            switch (objCol.SectType)
            {
                case ZentanorSectionType.SectRect:
                    // Height times B times H, divided by 1e9, turns cubic millimetres into cubic
                    // metres when all three are in millimetres. For example, 3000 × 500 × 500 /
                    // 1e9 = 0.75.
                    dmVol = dmFloorHigh * objRebar.B * objRebar.H / 1e9;
                    break;
                case ZentanorSectionType.SectCircle:
                    dmVol = dmFloorHigh * CommonBusData.GetCircleArea(objRebar.B) / 1e9;
                    break;
            }
            dmVol = Math.Round(dmVol, 3);
            dr["ConcreteVolume"] = dmVol;
            // ConcreteVolume holds one column's rounded volume and ConcreteVolume2 holds that
            // volume times the count. For example, 0.75 × 4 = 3.0.
            dr["ConcreteVolume2"] = dmVol * intCount;
            dr["PerFloorId"] = objCol.PerFloorId;

            dr["ExtMaxPoint"] = objCol.ExtMaxPoint;
            dr["ExtMinPoint"] = objCol.ExtMinPoint;
            dr["UpPoint"] = objCol.UpPoint;
            dr["DownPoint"] = objCol.DownPoint;
            dr["LayerBase"] = objCol.LayerBase;
            dr["UpAZNo"] = objCol.UpAZNo;
            dr["CutB1"] = objCol.CutB1;
            dr["CutH1"] = objCol.CutH1;
            dr["CutB2"] = objCol.CutB2;
            dr["CutH2"] = objCol.CutH2;
            dr["ChangeB1"] = objCol.ChangeB1;
            dr["ChangeH1"] = objCol.ChangeH1;
            dr["ChangeB2"] = objCol.ChangeB2;
            dr["ChangeH2"] = objCol.ChangeH2;
            // GetColumns sorts a floor's rows by this DataOrder value.
            dr["DataOrder"] = intDataOrder;
            dr["CornerCount"] = intCornerCount;
            dr["MiddleCount"] = intMiddleCount;
            dr["SideCount"] = intSideCount;

            // The row is only appended to the in-memory table; nothing here saves it elsewhere.
            ProjectDeal.DtColumn.Rows.Add(dr);
        }

        /// <summary>
        /// 柱抽换筋
        /// </summary>
        /// <param name="strColumnId"></param>
        /// <param name="strStructFloor"></param>
        /// <param name="ClearHigh"></param>
        /// <param name="strPositionType"></param>
        /// <param name="strUpAZNo"></param>
        /// <returns></returns>
        public static DataRow[] GetColumnProject(string strColumnId, string strStructFloor, string ClearHigh, string strPositionType, string strUpAZNo)
        {
            // Floor and clear height are inserted as given without quotes, so they must be numeric
            // text. Id, position and UpAZNo are quoted.
            return ProjectDeal.DtColumnProject.Select("DefId = '" + strColumnId + "' and StructFloor = " + strStructFloor + " and ClearHigh = " + ClearHigh + " and PositionType = '" + strPositionType + "' and UpAZNo = '" + strUpAZNo + "'");
        }
        /// <summary>
        /// 取某层的柱抽换筋
        /// </summary>
        /// <param name="strStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetColumnProjects(string strStructFloor)
        {
            return ProjectDeal.DtColumnProject.Select("StructFloor = " + strStructFloor);
        }
        public static DataRow[] GetColumnProjects()
        {
            // Only this overload checks for a missing DtColumnProject, returning null instead of
            // an array.
            if (ProjectDeal.DtColumnProject == null)
                return null;
            return ProjectDeal.DtColumnProject.Select();
        }
        /// <summary>
        /// 取某层柱钢筋构件
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <returns></returns>
        public static DataRow[] GetColumns(int intStructFloor)
        {
            // Rows come back in ascending DataOrder, the order passed into AddColumnRebarData.
            return ProjectDeal.DtColumn.Select("StructFloor = " + intStructFloor, "DataOrder");
        }

        public static string GetConcreteGrate(int intStructFloor)
        {
           
            DataRow[] drs = ProjectDeal.DtColumnGeneral.Select("StructFloor = " + intStructFloor);
            // The first general row for the floor supplies the grade. An empty string is returned
            // when the floor has no row or the grade is DBNull.
            if (drs != null && drs.Length > 0 && drs[0]["ConcreteGrade"] != DBNull.Value)
            {
                return drs[0]["ConcreteGrade"].ToString ();
            }
            else
            {
                return "";
            }

        }
    }
}

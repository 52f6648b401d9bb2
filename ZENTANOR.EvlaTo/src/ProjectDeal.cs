/*
 * Holds the open project as static state: built-in lookup tables created on first read, member
 * tables loaded from and saved to a project file, a key/value parameter table, and settings read
 * through that table. GetProjData fills every table and file name from a deserialized ProjectData
 * by list position. SaveProjData writes the same positions back, so the two lists must stay in the
 * same order. The settings getters query the parameter table through GetSysParameter on every read
 * and fall back to a cached default when the key is absent or empty. ClearData resets the project
 * state before a new project is started.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// Every member is static, so the process holds one project at a time, and every reader or
    /// writer of these properties shares it.
    /// </summary>
    public class ProjectDeal
    {
        /// <summary>
        /// Cache for DtHoopRebarNn. It stays null until the first read builds it. ClearData never
        /// resets it, so the same table instance is returned for the rest of the process, and any
        /// row edits made by a caller are seen by all later callers.
        /// </summary>
        private static DataTable m_DtHoopRebarNn = null;
        /// <summary>
        /// 箍筋肢数、上纵筋根数、下纵筋根数对应的Nn值
        /// </summary>
        public static DataTable DtHoopRebarNn
        {
            get {
                // Each entry below is one semicolon-separated row in column order
                // LimbCount;UpRebarCount;DownRebarCount;Nn. There are 28 rows: 17 with LimbCount 4
                // and 11 with LimbCount 6. A lookup for a combination not listed, such as
                // LimbCount 6 with UpRebarCount 5, finds no row.
                if (m_DtHoopRebarNn == null)
                {
                    List<string> listHoopRebarNn = new List<string>();
                    listHoopRebarNn.Add("4;4;4;2");
                    listHoopRebarNn.Add("4;5;5;3");

                    listHoopRebarNn.Add("4;6;4;2");
                    listHoopRebarNn.Add("4;6;5;4");
                    listHoopRebarNn.Add("4;6;6;2");

                    listHoopRebarNn.Add("4;7;5;3");
                    listHoopRebarNn.Add("4;7;6;3");
                    listHoopRebarNn.Add("4;7;7;3");

                    listHoopRebarNn.Add("4;8;6;4");
                    listHoopRebarNn.Add("4;8;7;4");
                    listHoopRebarNn.Add("4;8;8;4");

                    listHoopRebarNn.Add("4;9;7;3");
                    listHoopRebarNn.Add("4;9;8;3");
                    listHoopRebarNn.Add("4;9;9;3");

                    listHoopRebarNn.Add("4;10;8;4");
                    listHoopRebarNn.Add("4;10;9;4");
                    listHoopRebarNn.Add("4;10;10;4");

                    listHoopRebarNn.Add("6;7;6;2");
                    listHoopRebarNn.Add("6;7;7;2");

                    listHoopRebarNn.Add("6;8;6;2");
                    listHoopRebarNn.Add("6;8;7;2");
                    listHoopRebarNn.Add("6;8;8;2");

                    listHoopRebarNn.Add("6;9;7;3");
                    listHoopRebarNn.Add("6;9;8;3");
                    listHoopRebarNn.Add("6;9;9;3");

                    listHoopRebarNn.Add("6;10;8;3");
                    listHoopRebarNn.Add("6;10;9;3");
                    listHoopRebarNn.Add("6;10;10;3");

                    // The columns come from ProjTableDef.MakeHoopRebarNnTb. The split strings are
                    // assigned as text, and the DataRow string indexer throws ArgumentException if
                    // one of the column names below is not in that table.
                    m_DtHoopRebarNn = ProjTableDef.MakeHoopRebarNnTb();
                    foreach (string strHoopRebarNn in listHoopRebarNn)
                    {
                        // For example, "4;5;5;3" splits into four parts, giving LimbCount 4,
                        // UpRebarCount 5, DownRebarCount 5 and Nn 3. Every string in the list has
                        // exactly four parts, so indexes 0 to 3 are present for each row.
                        string[] values = strHoopRebarNn.Split(';');
                        DataRow row = m_DtHoopRebarNn.NewRow();
                        row["LimbCount"] = values[0];
                        row["UpRebarCount"] = values[1];
                        row["DownRebarCount"] = values[2];
                        row["Nn"] = values[3];
                        m_DtHoopRebarNn.Rows.Add(row);
                    }
                }
                return m_DtHoopRebarNn;
            }
        }

        /// <summary>
        /// Cache for DtHoopRebarK. It is built once on first read and kept for the process, like
        /// DtHoopRebarNn.
        /// </summary>
        private static DataTable m_DtHoopRebarK = null;
        /// <summary>
        /// 箍筋肢数、箍筋根数对应的K值
        /// </summary>
        public static DataTable DtHoopRebarK
        {
            get
            {
                // Rows are RebarCount;LimbCount;K, so the limb count is the second field here but
                // the first in the Nn table. There are 26 rows. For LimbCount 4, RebarCount runs
                // from 4 to 9. For LimbCount 5 to 8, it runs from the limb count up to the limb
                // count plus 4; for example, LimbCount 7 covers RebarCount 7 to 11. Counts outside
                // these ranges find no row.
                if (m_DtHoopRebarK == null)
                {
                    List<string> listHoopRebarK = new List<string>();
                    listHoopRebarK.Add("4;4;2");

                    listHoopRebarK.Add("5;4;3");
                    listHoopRebarK.Add("6;4;2");
                    listHoopRebarK.Add("7;4;3");
                    listHoopRebarK.Add("8;4;4");
                    listHoopRebarK.Add("9;4;5");

                    listHoopRebarK.Add("5;5;2");
                    listHoopRebarK.Add("6;5;2");
                    listHoopRebarK.Add("7;5;3");
                    listHoopRebarK.Add("8;5;3");
                    listHoopRebarK.Add("9;5;3");

                    listHoopRebarK.Add("6;6;2");
                    listHoopRebarK.Add("7;6;2");
                    listHoopRebarK.Add("8;6;3");
                    listHoopRebarK.Add("9;6;3");
                    listHoopRebarK.Add("10;6;3");

                    listHoopRebarK.Add("7;7;2");
                    listHoopRebarK.Add("8;7;2");
                    listHoopRebarK.Add("9;7;2");
                    listHoopRebarK.Add("10;7;2");
                    listHoopRebarK.Add("11;7;2");

                    listHoopRebarK.Add("8;8;2");
                    listHoopRebarK.Add("9;8;2");
                    listHoopRebarK.Add("10;8;2");
                    listHoopRebarK.Add("11;8;2");
                    listHoopRebarK.Add("12;8;2");

                    m_DtHoopRebarK = ProjTableDef.MakeHoopRebarKTb();
                    foreach (string strHoopRebarK in listHoopRebarK)
                    {
                        // For example, "8;5;3" gives RebarCount 8, LimbCount 5 and K 3. The first
                        // split part goes to RebarCount, not LimbCount.
                        string[] values = strHoopRebarK.Split(';');
                        DataRow row = m_DtHoopRebarK.NewRow();
                        row["RebarCount"] = values[0];
                        row["LimbCount"] = values[1];
                        row["K"] = values[2];
                        m_DtHoopRebarK.Rows.Add(row);
                    }
                }
                return m_DtHoopRebarK;
            }
        }

        /// <summary>
        /// Cache for DtBendSubtractLen. It is built once on first read and never cleared.
        /// </summary>
        private static DataTable m_DtBendSubtractLen = null;
        /// <summary>
        /// 弯折角度、弯曲半径对应的弯折扣减长度
        /// </summary>
        public static DataTable DtBendSubtractLen
        {
            get
            {
                // Rows are BendAngle;BendRadius;SubtractLen, 21 in all. Radius 2.5 has six angles,
                // from 30 up to 180. Radii 4, 6 and 8 stop at 135, so a 180 lookup at those radii
                // finds no row. Within one radius, SubtractLen rises with the angle; at radius 4,
                // for example, it goes from 0.323 at 30 to 3.539 at 135.
                if (m_DtBendSubtractLen == null)
                {
                    List<string> listBendSubtractLen = new List<string>();
                    listBendSubtractLen.Add("30;2.5;0.305");
                    listBendSubtractLen.Add("45;2.5;0.543");
                    listBendSubtractLen.Add("60;2.5;0.900");
                    listBendSubtractLen.Add("90;2.5;2.288");
                    listBendSubtractLen.Add("135;2.5;2.831");
                    listBendSubtractLen.Add("180;2.5;4.576");

                    listBendSubtractLen.Add("30;4;0.323");
                    listBendSubtractLen.Add("45;4;0.608");
                    listBendSubtractLen.Add("60;4;1.061");
                    listBendSubtractLen.Add("90;4;2.931");
                    listBendSubtractLen.Add("135;4;3.539");

                    listBendSubtractLen.Add("30;6;0.348");
                    listBendSubtractLen.Add("45;6;0.694");
                    listBendSubtractLen.Add("60;6;1.276");
                    listBendSubtractLen.Add("90;6;3.790");
                    listBendSubtractLen.Add("135;6;4.484");

                    listBendSubtractLen.Add("30;8;0.373");
                    listBendSubtractLen.Add("45;8;0.780");
                    listBendSubtractLen.Add("60;8;1.491");
                    listBendSubtractLen.Add("90;8;4.648");
                    listBendSubtractLen.Add("135;8;5.428");

                    m_DtBendSubtractLen = ProjTableDef.MakeBendSubtractLenTb();
                    foreach (string strBendSubtractLen in listBendSubtractLen)
                    {
                        // For example, "90;6;3.790" gives BendAngle 90, BendRadius 6 and
                        // SubtractLen 3.790.
                        string[] values = strBendSubtractLen.Split(';');
                        DataRow row = m_DtBendSubtractLen.NewRow();
                        row["BendAngle"] = values[0];
                        row["BendRadius"] = values[1];
                        row["SubtractLen"] = values[2];
                        m_DtBendSubtractLen.Rows.Add(row);
                    }
                }
                return m_DtBendSubtractLen;
            }
        }

        /// <summary>
        /// Backing field for the key/value parameter table. GetProjData replaces it with table 0 of
        /// the file, and ClearData sets it back to null.
        /// </summary>
        private static DataTable m_DtSysParamter = null;
        public static DataTable DtSysParamter
        {
            get
            {
                // An empty table from MakeSysParamterTb is created when nothing has been loaded
                // yet, or after ClearData, so AddSysParameter and GetSysParameter always have a
                // table to query. On an empty table, every GetSysParameter call returns "".
                if (m_DtSysParamter == null)
                {
                    m_DtSysParamter = ProjTableDef.MakeSysParamterTb();
                }
                return m_DtSysParamter;
            }
        }

        /// <summary>
        /// Cache for DtJoinLength. It is built once on first read and never cleared.
        /// </summary>
        private static DataTable m_DtJoinLength = null;
        public static DataTable DtJoinLength
        {
            get
            {
                // Rows are RebarGrade;Kzdj;ConcreteGrade;JoinLength, 102 in all, across four rebar
                // grades and Kzdj values 1, 3 and 4. Concrete grades step by 5 up to 60. HPB300
                // and HRB335 start at 20, while HRB400 and HRB500 start at 25, so a lookup of
                // HRB400 at 20 finds no row. Within each group, JoinLength falls or stays equal as
                // ConcreteGrade rises; for example, HRB335 with Kzdj 1 reads 24 at both 55 and 60.
                if (m_DtJoinLength == null)
                {
                    List<string> listJoinLength = new List<string>();
                    //HPB300	1	20-45
                    listJoinLength.Add("HPB300;1;20;45");
                    listJoinLength.Add("HPB300;1;25;39");
                    listJoinLength.Add("HPB300;1;30;35");
                    listJoinLength.Add("HPB300;1;35;32");
                    listJoinLength.Add("HPB300;1;40;29");
                    listJoinLength.Add("HPB300;1;45;28");
                    listJoinLength.Add("HPB300;1;50;26");
                    listJoinLength.Add("HPB300;1;55;25");
                    listJoinLength.Add("HPB300;1;60;24");
                    //HPB300	3	20-41
                    listJoinLength.Add("HPB300;3;20;41");
                    listJoinLength.Add("HPB300;3;25;36");
                    listJoinLength.Add("HPB300;3;30;32");
                    listJoinLength.Add("HPB300;3;35;29");
                    listJoinLength.Add("HPB300;3;40;26");
                    listJoinLength.Add("HPB300;3;45;25");
                    listJoinLength.Add("HPB300;3;50;24");
                    listJoinLength.Add("HPB300;3;55;23");
                    listJoinLength.Add("HPB300;3;60;22");
                    //HPB300	4	20-39
                    listJoinLength.Add("HPB300;4;20;39");
                    listJoinLength.Add("HPB300;4;25;34");
                    listJoinLength.Add("HPB300;4;30;30");
                    listJoinLength.Add("HPB300;4;35;28");
                    listJoinLength.Add("HPB300;4;40;25");
                    listJoinLength.Add("HPB300;4;45;24");
                    listJoinLength.Add("HPB300;4;50;23");
                    listJoinLength.Add("HPB300;4;55;22");
                    listJoinLength.Add("HPB300;4;60;21");
                    //HRB335	1	20-44
                    listJoinLength.Add("HRB335;1;20;44");
                    listJoinLength.Add("HRB335;1;25;38");
                    listJoinLength.Add("HRB335;1;30;33");
                    listJoinLength.Add("HRB335;1;35;31");
                    listJoinLength.Add("HRB335;1;40;29");
                    listJoinLength.Add("HRB335;1;45;26");
                    listJoinLength.Add("HRB335;1;50;25");
                    listJoinLength.Add("HRB335;1;55;24");
                    listJoinLength.Add("HRB335;1;60;24");
                    //HRB335	3	20-40
                    listJoinLength.Add("HRB335;3;20;40");
                    listJoinLength.Add("HRB335;3;25;35");
                    listJoinLength.Add("HRB335;3;30;31");
                    listJoinLength.Add("HRB335;3;35;28");
                    listJoinLength.Add("HRB335;3;40;26");
                    listJoinLength.Add("HRB335;3;45;24");
                    listJoinLength.Add("HRB335;3;50;23");
                    listJoinLength.Add("HRB335;3;55;22");
                    listJoinLength.Add("HRB335;3;60;22");
                    //HRB335 4 20-38
                    listJoinLength.Add("HRB335;4;20;38");
                    listJoinLength.Add("HRB335;4;25;33");
                    listJoinLength.Add("HRB335;4;30;29");
                    listJoinLength.Add("HRB335;4;35;27");
                    listJoinLength.Add("HRB335;4;40;25");
                    listJoinLength.Add("HRB335;4;45;23");
                    listJoinLength.Add("HRB335;4;50;22");
                    listJoinLength.Add("HRB335;4;55;21");
                    listJoinLength.Add("HRB335;4;60;21");
                    //HRB400 1 25-46
                    listJoinLength.Add("HRB400;1;25;46");
                    listJoinLength.Add("HRB400;1;30;40");
                    listJoinLength.Add("HRB400;1;35;37");
                    listJoinLength.Add("HRB400;1;40;33");
                    listJoinLength.Add("HRB400;1;45;32");
                    listJoinLength.Add("HRB400;1;50;31");
                    listJoinLength.Add("HRB400;1;55;30");
                    listJoinLength.Add("HRB400;1;60;29");
                    //HRB400 3 25-42
                    listJoinLength.Add("HRB400;3;25;42");
                    listJoinLength.Add("HRB400;3;30;37");
                    listJoinLength.Add("HRB400;3;35;34");
                    listJoinLength.Add("HRB400;3;40;30");
                    listJoinLength.Add("HRB400;3;45;29");
                    listJoinLength.Add("HRB400;3;50;28");
                    listJoinLength.Add("HRB400;3;55;27");
                    listJoinLength.Add("HRB400;3;60;26");
                    //HRB400 4 25-40
                    listJoinLength.Add("HRB400;4;25;40");
                    listJoinLength.Add("HRB400;4;30;35");
                    listJoinLength.Add("HRB400;4;35;32");
                    listJoinLength.Add("HRB400;4;40;29");
                    listJoinLength.Add("HRB400;4;45;28");
                    listJoinLength.Add("HRB400;4;50;27");
                    listJoinLength.Add("HRB400;4;55;26");
                    listJoinLength.Add("HRB400;4;60;25");
                    //HRB500 1 25-55
                    listJoinLength.Add("HRB500;1;25;55");
                    listJoinLength.Add("HRB500;1;30;49");
                    listJoinLength.Add("HRB500;1;35;45");
                    listJoinLength.Add("HRB500;1;40;41");
                    listJoinLength.Add("HRB500;1;45;39");
                    listJoinLength.Add("HRB500;1;50;37");
                    listJoinLength.Add("HRB500;1;55;36");
                    listJoinLength.Add("HRB500;1;60;35");
                    //HRB500 3 25-50
                    listJoinLength.Add("HRB500;3;25;50");
                    listJoinLength.Add("HRB500;3;30;45");
                    listJoinLength.Add("HRB500;3;35;41");
                    listJoinLength.Add("HRB500;3;40;38");
                    listJoinLength.Add("HRB500;3;45;36");
                    listJoinLength.Add("HRB500;3;50;34");
                    listJoinLength.Add("HRB500;3;55;33");
                    listJoinLength.Add("HRB500;3;60;32");
                    //HRB500 4 25-48
                    listJoinLength.Add("HRB500;4;25;48");
                    listJoinLength.Add("HRB500;4;30;43");
                    listJoinLength.Add("HRB500;4;35;39");
                    listJoinLength.Add("HRB500;4;40;36");
                    listJoinLength.Add("HRB500;4;45;34");
                    listJoinLength.Add("HRB500;4;50;32");
                    listJoinLength.Add("HRB500;4;55;31");
                    listJoinLength.Add("HRB500;4;60;30");

                    m_DtJoinLength = ProjTableDef.MakeJoinLengthTb();
                    foreach (string strJoinLength in listJoinLength)
                    {
                        // For example, "HRB400;3;30;37" gives RebarGrade HRB400, Kzdj 3,
                        // ConcreteGrade 30 and JoinLength 37. The grade stays as text, and the
                        // other three parts are assigned as strings.
                        string[] values = strJoinLength.Split(';');
                        DataRow row = m_DtJoinLength.NewRow();
                        row["RebarGrade"] = values[0];
                        row["Kzdj"] = values[1];
                        row["ConcreteGrade"] = values[2];
                        row["JoinLength"] = values[3];
                        m_DtJoinLength.Rows.Add(row);
                    }
                }
                return m_DtJoinLength;
            }
        }

        /// <summary>
        /// Cache for DtRebarWeight. It is built once on first read and never cleared.
        /// </summary>
        private static DataTable m_DtRebarWeight = null;
        public static DataTable DtRebarWeight
        {
            get
            {
                // Rows are RebarDia;UnitWeight: 17 diameters in rising order from 6 to 50,
                // including the non-integer 6.5 and 8.2. The table holds listed points only. A
                // diameter not listed, such as 30, finds no row, and nothing here interpolates
                // between neighbours.
                if (m_DtRebarWeight == null)
                {
                    List<string> listRebarWeight = new List<string>();

                    listRebarWeight.Add("6;0.222");
                    listRebarWeight.Add("6.5;0.260");
                    listRebarWeight.Add("8;0.395");
                    listRebarWeight.Add("8.2;0.432");
                    listRebarWeight.Add("10;0.617");
                    listRebarWeight.Add("12;0.888");
                    listRebarWeight.Add("14;1.21");
                    listRebarWeight.Add("16;1.58");
                    listRebarWeight.Add("18;2.00");
                    listRebarWeight.Add("20;2.47");
                    listRebarWeight.Add("22;2.98");
                    listRebarWeight.Add("25;3.85");
                    listRebarWeight.Add("28;4.83");
                    listRebarWeight.Add("32;6.31");
                    listRebarWeight.Add("36;7.99");
                    listRebarWeight.Add("40;9.87");
                    listRebarWeight.Add("50;15.42");

                    m_DtRebarWeight = ProjTableDef.MakeRebarWeightTb();
                    foreach (string strRebarWeight in listRebarWeight)
                    {
                        // For example, "12;0.888" gives RebarDia 12 and UnitWeight 0.888.
                        string[] values = strRebarWeight.Split(';');
                        DataRow row = m_DtRebarWeight.NewRow();
                        row["RebarDia"] = values[0];
                        row["UnitWeight"] = values[1];
                        m_DtRebarWeight.Rows.Add(row);
                    }
                }
                return m_DtRebarWeight;
            }
        }

        #region 梁
        /// <summary>
        /// The beam tables come from fixed file positions in GetProjData: DtBeamProject at 1,
        /// DtBeamGeneral at 4, DtBeam at 8, DtBeamStride at 9 and DtBeamSegment at 10. SaveProjData
        /// writes them back to the same slots. ClearData sets them to null, so readers get null
        /// until a project is loaded.
        /// </summary>
        public static DataTable DtBeamGeneral { get; set; }
        public static DataTable DtBeam { get; set; }
        public static DataTable DtBeamStride { get; set; }
        public static DataTable DtBeamSegment { get; set; }
        public static DataTable DtBeamProject { get; set; }
        /// <summary>
        /// DtBeamSeatRebar and DtBeamStrideRebar are not among the tables that GetProjData reads or
        /// SaveProjData writes. ClearData does not touch them either, so they exist only in memory.
        /// </summary>
        public static DataTable DtBeamSeatRebar { get; set; }
        public static DataTable DtBeamStrideRebar { get; set; }
        #endregion

        #region 柱
        /// <summary>
        /// The column tables map to file positions 5 for DtColumnGeneral, 11 for DtColumn and 2 for
        /// DtColumnProject. All three are null after ClearData.
        /// </summary>
        public static DataTable DtColumnGeneral { get; set; }
        public static DataTable DtColumn { get; set; }
        public static DataTable DtColumnProject { get; set; }

        #endregion

        #region 墙
        /// <summary>
        /// The wall tables map to DtWallGeneral at 6, DtWallProject at 3, and DtWallJLQ through
        /// DtWallLL at 12 to 18, in the order declared here.
        /// </summary>
        public static DataTable DtWallGeneral { get; set; }
        public static DataTable DtWallJLQ { get; set; }
        public static DataTable DtWallJLQMember { get; set; }
        public static DataTable DtWallAZ { get; set; }
        public static DataTable DtWallAZLimb { get; set; }
        public static DataTable DtWallAZEnd { get; set; }
        public static DataTable DtWallQ { get; set; }
        public static DataTable DtWallLL { get; set; }
        public static DataTable DtWallProject { get; set; }
        #endregion

        #region 板
        /// <summary>
        /// The slab tables map to DtSlabGeneral at 7, then DtSlab, DtSlabBorder, DtSlabRebar and
        /// DtSlabProject at 19 to 22. The slab project table is therefore last in the file, unlike
        /// the other project tables at 1 to 3.
        /// </summary>
        public static DataTable DtSlabGeneral { get; set; }
        public static DataTable DtSlab { get; set; }
        public static DataTable DtSlabBorder { get; set; }
        public static DataTable DtSlabRebar { get; set; }
        public static DataTable DtSlabProject { get; set; }
        #endregion
        #region 主表
        /// <summary>
        /// These four strings occupy positions 1 to 4 of the file's string list, after the project
        /// name at 0. ClearData sets them to "" rather than null.
        /// </summary>
        public static string BeamFile { get; set; }
        public static string ColumnFile { get; set; }
        public static string WallFile { get; set; }
        public static string SlabFile { get; set; }

        #endregion

        #region 基本数据
        /// <summary>
        /// Default name for a new project, which ClearData restores. GetProjData takes the name
        /// from the file, and SaveProjData replaces it with the file name.
        /// </summary>
        private static string m_ProjectName = "新项目";
        public static string ProjectName
        {
            get { return ProjectDeal.m_ProjectName; }
            set { ProjectDeal.m_ProjectName = value; }
        }
        /// <summary>
        /// Gates SaveProjData: only true lets a save write anything. GetProjData and a successful
        /// SaveProjData both reset it to false. AddSysParameter does not set it, so changing a
        /// parameter alone does not cause a save.
        /// </summary>
        private static bool m_BlnDtChange = false;
        public static bool BlnDtChange
        {
            get { return ProjectDeal.m_BlnDtChange; }
            set { ProjectDeal.m_BlnDtChange = value; }
        }
        /// <summary>
        /// Kept in the parameter table under "BeamScale", where SaveProjData writes it and
        /// GetProjData reads it back.
        /// </summary>
        private static double m_BeamScale = 1.0;
        public static double BeamScale
        {
            get { return ProjectDeal.m_BeamScale; }
            // The setter stores 100 divided by the value, so setting 50 makes the getter return
            // 2.0, and setting 0 stores positive infinity. GetProjData and SaveProjData bypass
            // this conversion and read and write the field directly.
            set { ProjectDeal.m_BeamScale = 100.0 / value; }
        }
        /// <summary>
        /// Stored exactly as given, unlike BeamScale, and kept in the parameter table under
        /// "WallScale".
        /// </summary>
        private static double m_WallScale = 1.0;
        public static double WallScale
        {
            get { return ProjectDeal.m_WallScale; }
            set { ProjectDeal.m_WallScale = value; }
        }
        private static bool m_LinkPrompt = true;
        public static bool LinkPrompt
        {
            get { return ProjectDeal.m_LinkPrompt; }
            set { ProjectDeal.m_LinkPrompt = value; }
        }
        #endregion

        #region 数据函数
        /// <summary>
        /// 清空数据
        /// </summary>
        public static void ClearData()
        {
            // Resets the name, the four file names, the parameter table and the member tables. The
            // lookup tables, image list, scales, BlnDtChange, the settings fields below and the 3D
            // rebar lists all keep their values.
            m_ProjectName = "新项目";
            ProjectDeal.BeamFile = "";
            ProjectDeal.ColumnFile = "";
            ProjectDeal.WallFile = "";
            ProjectDeal.SlabFile = "";

            // Nulling the field rather than clearing its rows makes the next DtSysParamter read
            // build a fresh table. The settings getters then find no keys and return their cached
            // fields.
            ProjectDeal.m_DtSysParamter = null;

            ProjectDeal.DtBeamGeneral = null;
            ProjectDeal.DtBeam = null;
            ProjectDeal.DtBeamStride = null;
            ProjectDeal.DtBeamSegment = null;
            ProjectDeal.DtBeamProject = null;

            ProjectDeal.DtColumnGeneral = null;
            ProjectDeal.DtColumn = null;
            ProjectDeal.DtColumnProject = null;

            ProjectDeal.DtWallGeneral = null;
            ProjectDeal.DtWallJLQ = null;
            ProjectDeal.DtWallJLQMember = null;
            ProjectDeal.DtWallAZ = null;
            ProjectDeal.DtWallAZLimb = null;
            ProjectDeal.DtWallAZEnd = null;
            ProjectDeal.DtWallQ = null;
            ProjectDeal.DtWallLL = null;
            ProjectDeal.DtWallProject = null;

            ProjectDeal.DtSlabGeneral = null;
            ProjectDeal.DtSlab = null;
            ProjectDeal.DtSlabBorder = null;
            ProjectDeal.DtSlabRebar = null;
            ProjectDeal.DtSlabProject = null;
        }
        /// <summary>
        /// Loads a project file and replaces every table and name by position. Indexes 0 to 22 and
        /// 0 to 4 must match the order SaveProjData writes. If the deserialized object is not a
        /// ProjectData, the as cast gives null and the next line throws NullReferenceException. A
        /// list shorter than expected throws ArgumentOutOfRangeException partway through, after the
        /// earlier tables have already been replaced.
        /// </summary>
        public static void GetProjData(string strProjFile)
        {
            // Clearing the flag first means a freshly loaded project is not written again until
            // some code sets BlnDtChange.
            m_BlnDtChange = false;
            ProjectData projData = SerializerHelper.GetProjData(strProjFile) as ProjectData;

            List<DataTable> listDt = projData.ListDtObj;
            // Index 0 is the parameter table. It is assigned to the field directly, so the scale
            // lookups at the end of this method read the values just loaded.
            m_DtSysParamter = listDt[0];

            DtBeamProject = listDt[1];
            DtColumnProject = listDt[2];
            DtWallProject = listDt[3];

            DtBeamGeneral = listDt[4];
            DtColumnGeneral = listDt[5];
            DtWallGeneral = listDt[6];
            DtSlabGeneral = listDt[7];

            DtBeam = listDt[8];
            DtBeamStride = listDt[9];
            DtBeamSegment = listDt[10];

            DtColumn = listDt[11];

            DtWallJLQ = listDt[12];
            DtWallJLQMember = listDt[13];
            DtWallAZ = listDt[14];
            DtWallAZLimb = listDt[15];
            DtWallAZEnd = listDt[16];
            DtWallQ = listDt[17];
            DtWallLL = listDt[18];

            DtSlab = listDt[19];
            DtSlabBorder = listDt[20];
            DtSlabRebar = listDt[21];
            DtSlabProject = listDt[22];

            List<string> listStr = projData.ListStr;
            m_ProjectName = listStr[0];
            BeamFile = listStr[1];
            ColumnFile = listStr[2];
            WallFile = listStr[3];
            SlabFile = listStr[4];

            // A missing or empty key gives "" and keeps the current field value, which may come
            // from an earlier project. double.Parse uses the current culture and throws
            // FormatException on text that is not a number.
            string strBeamScale = GetSysParameter("BeamScale");
            if (strBeamScale.Length > 0)
            {
                m_BeamScale = double.Parse(strBeamScale);
            }

            string strWallScale = GetSysParameter("WallScale");
            if (strWallScale.Length > 0)
            {
                m_WallScale = double.Parse(strWallScale);
            }
        }
        /// <summary>
        /// Serializes the project as a ProjectData holding 23 tables and 5 strings, in the same
        /// positions that GetProjData reads.
        /// </summary>
        public static void SaveProjData(string strProjFile)
        {
            // Nothing is written unless some code has set BlnDtChange. The flag is cleared once
            // the file is written, so if SaveProjData throws, the next save writes the changes.
            if (!m_BlnDtChange) return;

            // The scales are written into the parameter table first, so table 0 carries them into
            // the file. Both use the current culture's ToString, which is the format GetProjData's
            // double.Parse expects. Going through DtSysParamter also creates the table if
            // ClearData nulled it.
            AddSysParameter("BeamScale", "梁图比例", m_BeamScale.ToString());
            AddSysParameter("WallScale", "墙图比例", m_WallScale.ToString());

            ProjectData projData = new ProjectData();
            List<DataTable> listDt = new List<DataTable>();
            // Each table is added as it stands, so a member table that is still null goes into its
            // slot as null. The slot order must stay in step with the indexes in GetProjData.
            listDt.Add(DtSysParamter);

            listDt.Add(DtBeamProject);
            listDt.Add(DtColumnProject);
            listDt.Add(DtWallProject);

            listDt.Add(DtBeamGeneral);
            listDt.Add(DtColumnGeneral);
            listDt.Add(DtWallGeneral);
            listDt.Add(DtSlabGeneral);

            listDt.Add(DtBeam);
            listDt.Add(DtBeamStride);
            listDt.Add(DtBeamSegment);

            listDt.Add(DtColumn);

            listDt.Add(DtWallJLQ);
            listDt.Add(DtWallJLQMember);
            listDt.Add(DtWallAZ);
            listDt.Add(DtWallAZLimb);
            listDt.Add(DtWallAZEnd);
            listDt.Add(DtWallQ);
            listDt.Add(DtWallLL);

            listDt.Add(DtSlab);
            listDt.Add(DtSlabBorder);
            listDt.Add(DtSlabRebar);
            listDt.Add(DtSlabProject);

            projData.ListDtObj = listDt;

            // The project name follows the file name on each save; a path ending in Tower.prj, for
            // example, gives "Tower". This overwrites any name set before the save.
            m_ProjectName = Path.GetFileNameWithoutExtension(strProjFile);
            List<string> listStr = new List<string>();
            listStr.Add(m_ProjectName);
            listStr.Add(BeamFile);
            listStr.Add(ColumnFile);
            listStr.Add(WallFile);
            listStr.Add(SlabFile);
            projData.ListStr = listStr;

            // The project name and the scale parameters are already updated at this point, so they
            // stay changed even if writing the file throws.
            SerializerHelper.SaveProjData(strProjFile, projData);
            m_BlnDtChange = false;
        }

        /// <summary>
        /// Updates or inserts one parameter. If a row with the same ParaId exists, only its
        /// ParaValue changes; ParaName is used only when a new row is appended. For example,
        /// AddSysParameter("BeamScale", "梁图比例", "2") updates the existing BeamScale row on a second
        /// save instead of adding another.
        /// </summary>
        public static void AddSysParameter(string strParaId, string strParaName, string strParaValue)
        {
            // Single quotes are doubled for DataTable.Select filter syntax, so the id a'b becomes
            // the filter ParaId = 'a''b'. A null id is searched as an empty string.
            DataRow[] rows = DtSysParamter.Select("ParaId = '" + (strParaId ?? "").Replace("'", "''") + "'");
            // Only the first match is updated. Duplicate ids stay as they are, and GetSysParameter
            // likewise reads only the first.
            if (rows.Length > 0)
            {
                rows[0]["ParaValue"] = strParaValue;
                return;
            }
            DataRow newRow = DtSysParamter.NewRow();
            newRow["ParaId"] = strParaId;
            newRow["ParaName"] = strParaName;
            newRow["ParaValue"] = strParaValue;
            DtSysParamter.Rows.Add(newRow);
        }
        /// <summary>
        /// Returns the ParaValue of the first row whose ParaId matches, or "" when there is none. A
        /// DBNull value also gives "" through ToString. Callers treat "" as "not set", so a
        /// parameter stored with an empty value behaves like a missing one.
        /// </summary>
        public static string GetSysParameter(string strParaId)
        {
            string strParaValue = "";
            // Uses the same quote-doubling filter as AddSysParameter, so ids are matched the same
            // way for reading and writing.
            DataRow[] rows = DtSysParamter.Select("ParaId = '" + (strParaId ?? "").Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                strParaValue = rows[0]["ParaValue"].ToString();
            }
            return strParaValue;
        }
        #endregion

        #region 管理文件的函数
        /// <summary>
        /// A plain holder. Neither GetProjData nor SaveProjData reads or sets it, so callers keep
        /// it in step with the file they load or save.
        /// </summary>
        private static string m_CurrentProjFile = "";
        public static string CurrentProjFile
        {
            get { return ProjectDeal.m_CurrentProjFile; }
            set { ProjectDeal.m_CurrentProjFile = value; }
        }

        private static ImageList m_ProjImageList = null;
        public static ImageList ProjImageList
        {
            get
            {
                // The icons are loaded once from the zentanor-bmp folder beside DllRunPath. Their
                // insertion order is the image index used by the project tree: 0 project, 1 floor,
                // 2 beam, 3 column, 4 wall, 5 slab, 6 closed, 7 open, 8 project table, 9 cutting
                // list. Reordering these lines remaps every tree node's icon. Image.FromFile
                // throws if a file is missing. The list is assigned before the adds, so after such
                // a failure, later reads return the partly filled list.
                if (m_ProjImageList == null)
                {
                    string strImgPath = Path.Combine(AppBaseInfo.DllRunPath, @"zentanor-bmp");
                    m_ProjImageList = new ImageList();

                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "项目.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "层.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "梁.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "柱.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "墙.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "板.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "closed.bmp")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "open.bmp")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "工程表.gif")));
                    m_ProjImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(strImgPath, "下料表.gif")));
                }
                return m_ProjImageList;
            }
        }
        #endregion

        #region 梁Win角筋排布设置
        /// <summary>
        /// Defaults for the beam settings below. Each getter overwrites its field with any
        /// non-empty stored parameter. The field therefore holds the last value read from any
        /// project, and a later project without that key gets that value instead of the default
        /// written here.
        /// </summary>
        private static string strBLinkType = "套筒连接";
        private static string strBPercent = "50％";
        private static double dBBindDia = 28.0;
        private static string strBMechanicalLink = "No";
        private static string strBSmooth = "No";
        private static string strBFixedLen = "9";
        private static string strBCLinkType = "梁插柱";
        private static string strBUpRebarTo = "柱筋内侧";
        private static string strBUpAlign = "对齐";
        private static string strBUpSpace = "25";
        private static string strBCSpace = "25";

        /// <summary>
        /// Every settings getter follows this pattern: look up the parameter of the same name on
        /// each read, cache a non-empty value in the field, then return the field. Each read
        /// therefore runs a Select on DtSysParamter.
        /// </summary>
        public static string BLinkType
        {
            get
            {
                string strLinkType = GetSysParameter("BLinkType");
                if (strLinkType.Length > 0)
                {
                    strBLinkType = strLinkType;
                }
                return strBLinkType;
            }
        }

        public static string BPercent
        {
            get
            {
                string strPercent = GetSysParameter("BPercent");
                if (strPercent.Length > 0)
                {
                    strBPercent = strPercent;
                }
                return strBPercent;
            }
        }

        /// <summary>
        /// double.Parse throws FormatException if the stored BBindDia text is not numeric. In that
        /// case the field keeps its previous value, since the assignment never happens.
        /// </summary>
        public static double BBindDia
        {
            get
            {
                string strBindDia = GetSysParameter("BBindDia");
                if (strBindDia.Length > 0)
                {
                    dBBindDia = double.Parse(strBindDia);
                }
                return dBBindDia;
            }
        }

        public static string BMechanicalLink
        {
            get
            {
                string strMechanicalLink = GetSysParameter("BMechanicalLink");
                if (strMechanicalLink.Length > 0)
                {
                    strBMechanicalLink = strMechanicalLink;
                }
                return strBMechanicalLink;
            }
        }

        public static string BSmooth
        {
            get
            {
                string strSmooth = GetSysParameter("BSmooth");
                if (strSmooth.Length > 0)
                {
                    strBSmooth = strSmooth;
                }
                return strBSmooth;
            }
            // The setter writes only the field, not DtSysParamter. The value set here is returned
            // only while the table has no non-empty BSmooth entry; otherwise the next read
            // replaces it.
            set { ProjectDeal.strBSmooth = value; }
        }
        public static string BFixedLen
        {
            get
            {
                string strFixedLen = GetSysParameter("BFixedLen");
                if (strFixedLen.Length > 0)
                {
                    strBFixedLen = strFixedLen;
                }
                return strBFixedLen;
            }
        }
        //梁筋与支座锚固节点 
        public static string BCLinkType
        {
            get
            {
                // The local variable has the same name as the static field, so the field is
                // reached through the ProjectDeal. prefix. Dropping the prefix would assign the
                // local to itself and return the local.
                string strBCLinkType = GetSysParameter("BCLinkType");
                if (strBCLinkType.Length > 0)
                {
                    ProjectDeal.strBCLinkType = strBCLinkType;
                }
                return ProjectDeal.strBCLinkType;
            }
        }
        //上部钢筋弯折至
        public static string BUpRebarTo
        {
            get
            {
                string strBUpRebarTo = GetSysParameter("BUpRebarTo");
                if (strBUpRebarTo.Length > 0)
                {
                    ProjectDeal.strBUpRebarTo = strBUpRebarTo;
                }
                return ProjectDeal.strBUpRebarTo;
            }
        }
        //排列方式
        public static string BUpAlign
        {
            get
            {
                string strBUpAlign = GetSysParameter("BUpAlign");
                if (strBUpAlign.Length > 0)
                {
                    ProjectDeal.strBUpAlign = strBUpAlign;
                }
                return ProjectDeal.strBUpAlign;
            }
        }
        //上部钢筋净距
        public static string BUpSpace
        {
            get
            {
                string strBUpSpace = GetSysParameter("BUpSpace");
                if (strBUpSpace.Length > 0)
                {
                    ProjectDeal.strBUpSpace = strBUpSpace;
                }
                return ProjectDeal.strBUpSpace;
            }
        }
        //底部钢筋净距
        public static string BCSpace
        {
            get
            {
                string strBCSpace = GetSysParameter("BCSpace");
                if (strBCSpace.Length > 0)
                {
                    ProjectDeal.strBCSpace = strBCSpace;
                }
                return ProjectDeal.strBCSpace;
            }
        }
        #endregion

        #region 柱连接与锚固设置
        /// <summary>
        /// Defaults for the column settings, cached and refreshed from the parameter table in the
        /// same way as the beam settings.
        /// </summary>
        private static string strCLinkType = "套筒连接";
        private static string strCPercent = "50％";
        private static double dCBindDia = 28.0;
        private static string strCBLinkType = "梁插柱";
        private static string strCFixedLen = "9";
        private static string strCWCLinkType = "重叠一层";
        private static string strCSmooth = "No";
        private static string strCFoundType = "平板筏基";
        private static string strCFoundHigh = "1.8";
        private static string strCFoundPt = "50";

        public static string CLinkType
        {
            get
            {
                string strLinkType = GetSysParameter("CLinkType");
                if (strLinkType.Length > 0)
                {
                    ProjectDeal.strCLinkType = strLinkType;
                }
                return ProjectDeal.strCLinkType;
            }
        }
        public static string CPercent
        {
            get
            {
                string strPercent = GetSysParameter("CPercent");
                if (strPercent.Length > 0)
                {
                    ProjectDeal.strCPercent = strPercent;
                }
                return ProjectDeal.strCPercent;
            }
        }
        public static double CBindDia
        {
            get
            {
                // Throws FormatException on non-numeric CBindDia text, and the field keeps its
                // previous value.
                string strBindDia = GetSysParameter("CBindDia");
                if (strBindDia.Length > 0)
                {
                    ProjectDeal.dCBindDia = double.Parse(strBindDia);
                }
                return ProjectDeal.dCBindDia;
            }
        }
        //柱筋与梁板锚固节点
        public static string CBLinkType
        {
            get
            {
                string strCBLinkType = GetSysParameter("CBLinkType");
                if (strCBLinkType.Length > 0)
                {
                    ProjectDeal.strCBLinkType = strCBLinkType;
                }
                return ProjectDeal.strCBLinkType;
            }
        }
        public static string CFixedLen
        {
            get
            {
                string strFixedLen = GetSysParameter("CFixedLen");
                if (strFixedLen.Length > 0)
                {
                    ProjectDeal.strCFixedLen = strFixedLen;
                }
                return ProjectDeal.strCFixedLen;
            }
        }

        //柱纵筋连接类型       
        public static string CWCLinkType
        {
            get
            {
                string strCWCLinkType = GetSysParameter("CWCLinkType");
                if (strCWCLinkType.Length > 0)
                {
                    ProjectDeal.strCWCLinkType = strCWCLinkType;
                }
                return ProjectDeal.strCWCLinkType;
            }
        }

        public static string CSmooth
        {
            get
            {
                string strSmooth = GetSysParameter("CSmooth");
                if (strSmooth.Length > 0)
                {
                    ProjectDeal.strCSmooth = strSmooth;
                }
                return ProjectDeal.strCSmooth;
            }
            // Like BSmooth, this writes only the cached field, and a non-empty CSmooth parameter
            // overrides it on the next read.
            set
            {
                ProjectDeal.strCSmooth = value;
            }
        }
        public static string CFoundType
        {
            get
            {
                string strCFoundType = GetSysParameter("CFoundType");
                if (strCFoundType.Length > 0)
                {
                    ProjectDeal.strCFoundType = strCFoundType;
                }
                return ProjectDeal.strCFoundType;
            }
        }
        public static string CFoundHigh
        {
            get
            {
                string strCFoundHigh = GetSysParameter("CFoundHigh");
                if (strCFoundHigh.Length > 0)
                {
                    ProjectDeal.strCFoundHigh = strCFoundHigh;
                }
                return ProjectDeal.strCFoundHigh;
            }
        }
        public static string CFoundPt
        {
            get
            {
                string strCFoundPt = GetSysParameter("CFoundPt");
                if (strCFoundPt.Length > 0)
                {
                    ProjectDeal.strCFoundPt = strCFoundPt;
                }
                return ProjectDeal.strCFoundPt;
            }
        }
        #endregion

        #region 墙连接与锚固设置
        /// <summary>
        /// Defaults for the wall settings, with the same read-and-cache getters as beams and
        /// columns.
        /// </summary>
        private static string strWLinkType = "套筒连接";
        private static string strWPercent = "50％";
        private static double dWBindDia = 28.0;
        private static string strWFixedLen = "9";
        private static string strWFoundHigh = "1.8";
        private static string strWFoundPt = "50";
        private static string strWSmooth = "No";

        public static string WLinkType
        {
            get
            {
                string strLinkType = GetSysParameter("WLinkType");
                if (strLinkType.Length > 0)
                {
                    ProjectDeal.strWLinkType = strLinkType;
                }
                return ProjectDeal.strWLinkType;
            }
        }
        public static string WPercent
        {
            get
            {
                string strPercent = GetSysParameter("WPercent");
                if (strPercent.Length > 0)
                {
                    ProjectDeal.strWPercent = strPercent;
                }
                return ProjectDeal.strWPercent;
            }
        }
        public static double WBindDia
        {
            get
            {
                string strBindDia = GetSysParameter("WBindDia");
                if (strBindDia.Length > 0)
                {
                    // Throws FormatException on non-numeric WBindDia text, and the field keeps its
                    // previous value.
                    ProjectDeal.dWBindDia = double.Parse(strBindDia);
                }
                return ProjectDeal.dWBindDia;
            }
        }
        public static string WFixedLen
        {
            get
            {
                string strFixedLen = GetSysParameter("WFixedLen");
                if (strFixedLen.Length > 0)
                {
                    ProjectDeal.strWFixedLen = strFixedLen;
                }
                return ProjectDeal.strWFixedLen;
            }
        }
        public static string WFoundHigh
        {
            get
            {
                string strWFoundHigh = GetSysParameter("WFoundHigh");
                if (strWFoundHigh.Length > 0)
                {
                    ProjectDeal.strWFoundHigh = strWFoundHigh;
                }
                return ProjectDeal.strWFoundHigh;
            }
        }
        public static string WFoundPt
        {
            get
            {
                string strWFoundPt = GetSysParameter("WFoundPt");
                if (strWFoundPt.Length > 0)
                {
                    ProjectDeal.strWFoundPt = strWFoundPt;
                }
                return ProjectDeal.strWFoundPt;
            }
        }
        public static string WSmooth
        {
            get
            {
                string strSmooth = GetSysParameter("WSmooth");
                if (strSmooth.Length > 0)
                {
                    ProjectDeal.strWSmooth = strSmooth;
                }
                return ProjectDeal.strWSmooth;
            }
            // This writes only the field, and a non-empty WSmooth entry in the parameter table
            // overrides it on the next read.
            set { ProjectDeal.strWSmooth = value; }
        }
        #endregion

        #region 梁柱墙公共设置
        /// <summary>
        /// Default for the one setting shared by beams, columns and walls. It is read and cached
        /// the same way as the others.
        /// </summary>
        private static string strLCornerLink = "转角搭接";

        public static string LCornerLink
        {
            get
            {
                string strCornerLink = GetSysParameter("LCornerLink");
                if (strCornerLink.Length > 0)
                {
                    ProjectDeal.strLCornerLink = strCornerLink;
                }
                return ProjectDeal.strLCornerLink;
            }
            set
            {
                // Like the other setters, this does not touch DtSysParamter, so a stored non-empty
                // LCornerLink value wins on the next read.
                ProjectDeal.strLCornerLink = value;
            }
        }
        #endregion
        #region 三维空间数据
        /// <summary>
        /// These 3D rebar lists start as null. They are not written to or read from the project
        /// file, and ClearData does not reset them.
        /// </summary>
        public static List<RebarData> ColumnRebarList { get; set; }
        public static List<RebarData> BeamRebarList { get; set; }
        public static List<RebarData> SlabRebarList { get; set; }
        #endregion
    }
}   

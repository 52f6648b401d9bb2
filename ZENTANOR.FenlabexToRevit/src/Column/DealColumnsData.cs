/*
 * Turns Revit column family instances into rows of column rebar data and per-floor general data,
 * stored in the static ProjectDeal.DtColumn and ProjectDeal.DtColumnGeneral tables. SaveColumnData
 * fills the column table one row per instance, and SaveColumnGeneral or the parameterless
 * GetColumnGeneralData fills the floor table. DealData reads the floor table and then edits column
 * rows in place, floor by floor: it flags top columns, records section-change offsets and marks
 * cross-floor columns, then splits mixed top-column rows by position. Both tables must be filled
 * before DealData runs. A static progress form and cancel flag are shared by the reading loop and
 * the form's close handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Data;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Column
{
    //处理柱配筋数据
    public class DealColumnsData
    {
        static DTranEventHandler hs;
        /// <summary>
        /// Each pair's key is passed on as the row's Count, and its value is the instance to read.
        /// Null instances are skipped but still advance the progress bar. On cancel the loop stops
        /// early, and the rows read so far still replace DtColumn; only the success message is
        /// suppressed.
        /// </summary>
        public static void SaveColumnData(List<KeyValuePair<int, FamilyInstance>>  columnsList)
        {
            DataTable dtTable = ProjTableDef.MakeColumnTb();
            NewProgressForm(columnsList.Count, string.Format("正在读取配筋柱信息，请稍后...", columnsList.Count));
            foreach (KeyValuePair<int,FamilyInstance> fiColumn in columnsList)
            {
                if (m_cancel) break;
                m_progressForm.UpdateProgressBar();
                if (fiColumn.Value != null)
                    GetColumnData(dtTable, fiColumn.Value, fiColumn.Key);
            }
            m_progressForm.CloseForm();
            ProjectDeal.DtColumn = dtTable;
            if (!m_cancel) MessageShowBase.Infomation("柱配筋信息读取成功！");
        }
        protected static ProgressForm m_progressForm = null;
        protected static bool   m_cancel = false;
        /// <summary>
        /// Clears the cancel flag before each run, so an earlier cancel does not stop a new read.
        /// The form's close event sets the flag, which SaveColumnData checks before each item. With
        /// a count of zero the form is created but not shown.
        /// </summary>
        protected static void NewProgressForm(int intCount, string strMsg)
        {
            m_cancel = false;
            m_progressForm = new ProgressForm(intCount, strMsg);
            m_progressForm.DoFreshParenForm += (e) => {
                m_cancel = true;
                if (m_progressForm != null) { m_progressForm.Close(); }
            };
            if (intCount > 0)
            {
                m_progressForm.Show();
            }
        }

        //处理柱数据
        public static void DealData()
        {
            // Floors are walked through the view sorted on StructFloor. Each row's StructFloor
            // must parse as an integer, or int.Parse throws.
            DataView dv = ProjectDeal.DtColumnGeneral.DefaultView;
            dv.Sort = "StructFloor";
            foreach (DataRowView drd in dv)
            {
                int intFloorNo = int.Parse(drd["StructFloor"].ToString());
                DataRow[] drColumns = ColumnDealData.GetColumns(intFloorNo);
                foreach (DataRow drColumn in drColumns)
                { DealColumn(drColumn, intFloorNo); }
            }
            //全部调整完后，检查所有充当顶层柱进行分类
            //如果存在多类的顶层柱则对其拆分
            DataRow[] drTopColumns = ProjectDeal.DtColumn.Select("IsTopCol = 1");
            // Select returns a fixed array, so adding and removing rows of the same table inside
            // this loop does not disturb it.
            foreach (DataRow drColumn in drTopColumns)
            {
                int intCount        = int.Parse(drColumn["Count"].ToString());
                if (intCount == 1)
                { continue; }
                int intConerCount   = int.Parse(drColumn["CornerCount"].ToString());
                int intMiddleCount  = int.Parse(drColumn["MiddleCount"].ToString());
                int intSideCount    = int.Parse(drColumn["SideCount"].ToString());
                // A row whose instances all share one position type needs no split.
                if (intConerCount == intCount || intMiddleCount == intCount || intSideCount == intCount)
                { continue; }
                // Example: Count 5 with CornerCount 2, MiddleCount 0 and SideCount 3 yields a 角柱
                // copy with Count 2 and a 边柱 copy with Count 3, and the original row is removed.
                // If all three counts are zero, no copy is made and the original row stays.
                bool isChange = false;
                DataRow drNewColumn;
                if (intConerCount > 0)
                {
                    isChange = true;
                    drNewColumn = ProjectDeal.DtColumn.NewRow();
                    drNewColumn.ItemArray = drColumn.ItemArray;
                    drNewColumn["Count"] = intConerCount;
                    drNewColumn["PositionType"] = "角柱";
                    ProjectDeal.DtColumn.Rows.Add(drNewColumn);
                }
                if (intMiddleCount > 0)
                {
                    isChange = true;
                    drNewColumn = ProjectDeal.DtColumn.NewRow();
                    drNewColumn.ItemArray = drColumn.ItemArray;
                    drNewColumn["Count"] = intMiddleCount;
                    drNewColumn["PositionType"] = "中柱";
                    ProjectDeal.DtColumn.Rows.Add(drNewColumn);
                }
                if (intSideCount > 0)
                {
                    isChange = true;
                    drNewColumn = ProjectDeal.DtColumn.NewRow();
                    drNewColumn.ItemArray = drColumn.ItemArray;
                    drNewColumn["Count"] = intSideCount;
                    drNewColumn["PositionType"] = "边柱";
                    ProjectDeal.DtColumn.Rows.Add(drNewColumn);
                }
                if (isChange)
                    ProjectDeal.DtColumn.Rows.Remove(drColumn);
            }
        }
        /// <summary>
        /// Looks up the same SerialNo one floor up and one floor down. A column with nothing above
        /// it is flagged as a top column; otherwise the section change against the upper column is
        /// checked.
        /// </summary>
        private static void DealColumn(DataRow drColumn, int intFloorNo)
        {
            string strSerialNo = drColumn["SerialNo"].ToString();
            double dClearHigh1 = double.Parse(drColumn["ClearHigh"].ToString());
            //处理顶层柱
            DataRow drUpColumn = ColumnDealData.GetFloorColumn(intFloorNo + 1, strSerialNo);
            DataRow drDownDataRow = ColumnDealData.GetFloorColumn(intFloorNo - 1, strSerialNo);
            if (drUpColumn == null)
            {
                //是否顶层柱
                drColumn["IsTopCol"] = 1;
            }
            else
            {
                // CheckChangeSec writes ChangeB/ChangeH values into drColumn when the change is
                // large, so this call is needed for its side effects as well as its result.
                if (!CheckChangeSec(drColumn, drUpColumn))
                {
                    //二次处理这2个柱的信息
                    double dBar1 = 0;
                    int intBarCount1 = ColumnDealData.GetVerticalRebar(drColumn, out dBar1);
                    double dBar2 = 0;
                    int intBarCount2 = ColumnDealData.GetVerticalRebar(drUpColumn, out dBar2);
                }
            }
            //处理变层柱
            drDownDataRow = ColumnDealData.GetFloorColumn(intFloorNo - 1, strSerialNo, dClearHigh1);
            if (drDownDataRow != null)
            {
                double dFloorHigh = double.Parse(drColumn["FloorHigh"].ToString());
                double dFloorHigh2 = double.Parse(drDownDataRow["FloorHigh"].ToString());
                double dClearHigh = double.Parse(drColumn["ClearHigh"].ToString());
                double dClearHigh2 = double.Parse(drDownDataRow["ClearHigh"].ToString());
                // A column counts as 越层柱 only when its clear height exceeds its floor height on
                // both floors and the two clear heights are exactly equal, compared as doubles.
                if (dClearHigh > dFloorHigh && dClearHigh2 > dFloorHigh2 && dClearHigh == dClearHigh2)
                {
                    drColumn["SpecialCol"] = "越层柱";
                }
            }
        }

        //判断是否是变截面柱 并修改下柱的信息
        private static bool CheckChangeSec(DataRow drColumn, DataRow drUpCol)
        {
            // Returns false and writes nothing when B and H both match the upper column. Otherwise
            // the horizontal offset between UpPoint and DownPoint is added to half the size
            // difference, and the result is compared to the lower column's size.
            bool drResult = false;
            double dSecWidth = double.Parse(drColumn["B"].ToString());
            double dSecHeight = double.Parse(drColumn["H"].ToString());
            double dSecWidth2 = double.Parse(drUpCol["B"].ToString());
            double dSecHeight2 = double.Parse(drUpCol["H"].ToString());
            if (dSecWidth == dSecWidth2 && dSecHeight == dSecHeight2)
                return drResult;
            XYZ p1 = drColumn["UpPoint"].ToString().ToXYZ(1, false);
            XYZ p2 = drColumn["DownPoint"].ToString().ToXYZ(1, false);
            double dXLength = Math.Abs(p1.X - p2.X);
            double dYLength = Math.Abs(p1.Y - p2.Y);
            double dResultX = (dSecWidth - dSecWidth2) / 2 + dXLength;
            double dResultY = (dSecHeight - dSecHeight2) / 2 + dYLength;
            double dPRX = dResultX / dSecWidth;
            double dPRY = dResultY / dSecHeight;
            //判断是否大于六分之一宽
            if (dPRX > 0.166667 || dPRY > 0.166667)
            {
                drResult = true;
                if (dPRX > 0.166667)
                {
                    drColumn["ChangeB1"] = dResultX;
                }
                if (dPRY > 0.166667)
                {
                    drColumn["ChangeH1"] = dResultY;
                }

                // Second pass subtracts the offset instead of adding it. With B 700, upper B 400
                // and an X offset of 50, the first pass gives 200 but this pass gives 100/700 ≈
                // 0.14, so ChangeB2 keeps the 0 set in GetColumnData. The return value depends
                // only on the first pass.
                dResultX = (dSecWidth - dSecWidth2) / 2 - dXLength;
                dResultY = (dSecHeight - dSecHeight2) / 2 - dYLength;

                dPRX = dResultX / dSecWidth;
                dPRY = dResultY / dSecHeight;

                //判断是否大于六分之一宽
                if (dPRX > 0.166667)
                {
                    drColumn["ChangeB2"] = dResultX;
                }
                if (dPRY > 0.166667)
                {
                    drColumn["ChangeH2"] = dResultY;
                }
            }
            return drResult;
        }

        #region 柱大样数据 
        //取得柱大样数据信息
        public static void GetColumnGeneralData()
        {
            // Builds one row per level except floor 0 and fills it with fixed defaults. Floor 1 is
            // 底层 and floor number Count-1 is 屋面层; when both hold, the roof label wins because it
            // is assigned last.
            List<DcpLevel> lvs = DcpDataWrap.AllDcpLevel;
            ProjectDeal.DtColumnGeneral = ProjTableDef.MakeColumnGeneralTb();
            foreach (DcpLevel lv in lvs)
            {
                int intFloorNo = lv.FloorNo;
                if (intFloorNo == 0)
                { continue; }
                DataRow dr = ProjectDeal.DtColumnGeneral.NewRow();
                dr["StructFloor"] = intFloorNo;
                string strFloorType = "中间层";
                if (intFloorNo == 1)
                {
                    strFloorType = "底层";
                }
                if (intFloorNo == lvs.Count - 1)
                {
                    strFloorType = "屋面层";
                }
                dr["FloorType"] = strFloorType;
                dr["FloorHigh"] = lv.Height;
                dr["StandardFloor"] = intFloorNo;
                dr["ConcreteGrade"] = "C35";
                dr["MainRebarGrade"] = "HRB335";
                dr["HoopRebarGrade"] = "HPB300";
                dr["Elevation"] = lv.Elevation;
                dr["PaperName"] = lv.Name;
                dr["Kzdj"] = 3;
                dr["ProtectThick"] = 35;
                dr["RebarMaterial"] = "普通钢筋";
                dr["RebarDensity"] = "78";
                dr["ConcreteDensity"] = "25";
                ProjectDeal.DtColumnGeneral.Rows.Add(dr);
            }
        }
        //获取柱基础信息
        public static void SaveColumnGeneral(List<FamilyInstance> columns)
        {
            // Adds one row per instance with no merging, so several columns on one level produce
            // several rows for that floor. The new table replaces DtColumnGeneral.
            DataTable dtTable = ProjTableDef.MakeColumnGeneralTb();
            foreach (FamilyInstance fi in columns)
            {
                GetColumnGeneralData(dtTable, fi);
            }
            ProjectDeal.DtColumnGeneral = dtTable;
        }

        private static void GetColumnGeneralData(DataTable dtTable, FamilyInstance fi)
        {
            DataRow dr = dtTable.NewRow();
            DcpLevel lv = DcpDataWrap.GetDcpLevel(fi);
            // The level name with 层 removed becomes the floor number, for example "3层" gives "3".
            // Because DealData parses StructFloor as an integer, level names must reduce to a
            // number here. The defaults differ from the level-based overload: C25, Kzdj 2 and
            // cover 20 instead of C35, 3 and 35.
            string strFloorName = lv.Name.Replace("层", "");
            dr["StandardFloor"] = strFloorName;
            dr["StructFloor"] = strFloorName;
            dr["FloorType"] = strFloorName == "1" ? "底层" : "中间层";
            dr["Elevation"] = lv.Elevation;
            dr["FloorHigh"] = lv.Height;
            dr["PaperName"] = strFloorName + "层柱平面标注图";
            dr["Kzdj"] = 2;
            dr["ConcreteGrade"] = "C25";
            dr["ProtectThick"] = 20;
            dr["MainRebarGrade"] = "HRB335";
            dr["HoopRebarGrade"] = "HPB300";
            dr["ConcreteDensity"] = 25;
            dr["RebarDensity"] = 78;
            dr["RebarMaterial"] = "普通";
            dtTable.Rows.Add(dr);
        }
        #endregion

        #region
        //获取柱信息
        public static void GetColumnData(DataTable dtTable,FamilyInstance fi,int intSameCount)
        {
            // Change, cut and position-count columns start at 0, and IsTopCol starts at 0,
            // SpecialCol at 标准柱. DealData and CheckChangeSec overwrite these later, and the split
            // step only acts on nonzero position counts.
            ColumnInfo info = new ColumnInfo(fi);
            DataRow dr = dtTable.NewRow();
            dr["DefId"] = fi.Id;
            dr["StructFloor"] = info.LevelNo;
            dr["SerialNo"] = info.No;
            dr["ClassType"] = "框架柱";
            dr["SectType"] = 0;
            dr["FloorHigh"] = info.FloorHigh;
            dr["Elevation"] = info.Elevation;
            dr["B"] = info.B.ConvertFromAPI();
            dr["H"] = info.H.ConvertFromAPI();
            dr["ClearHigh"] = info.ClearHigh;
            dr["ColumnHigh"] = info.ColumnHigh;
            dr["PositionType"] = info.Postion.ToString();
            dr["IsTopCol"] = 0;
            dr["SpecialCol"] = "标准柱";
            dr["Count"] = intSameCount;
            dr["ConerRebar"] = info.ConnerRebar;
            dr["BRebar"] = info.BMidRebar;
            dr["HRebar"] = info.HMidRebar;
            dr["HoopSection"] = info.HoopRebar;
            dr["HoopRebar"] = info.HRebar;
            dr["ConcreteVolume"] = info.Volume;
            // Total volume for all identical columns, for example 0.36 × 4 = 1.44.
            dr["ConcreteVolume2"] = info.Volume * intSameCount;
            dr["PerFloorId"] = 0;
            dr["ExtMinPoint"] = info.VRebar;
            dr["UpPoint"] = info.UpPoint;
            dr["DownPoint"] = info.DownPoint;
            dr["CutB1"] = 0;
            dr["CutH1"] = 0;
            dr["CutB2"] = 0;
            dr["CutH2"] = 0;
            dr["ChangeB1"] = 0;
            dr["ChangeH1"] = 0;
            dr["ChangeB2"] = 0;
            dr["ChangeH2"] = 0;
            dr["CornerCount"] = 0;
            dr["MiddleCount"] = 0;
            dr["SideCount"] = 0;
            dtTable.Rows.Add(dr);
        }
        #endregion
    }
}

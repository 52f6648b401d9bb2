/*
 * Reads a Revit column family instance into a flat record of section size, reinforcement text,
 * volume, heights, level data and end points, and can also attach detailed rebar records. The
 * one-argument constructor fills everything from instance and symbol parameters. It derives corner
 * and mid-side rebar text either by splitting one longitudinal spec or by merging per-side specs
 * through GetCombinRebar. The two-argument constructor runs the first one, then GetRebarInfo
 * filters ProjectDeal.ColumnRebarList by No and LevelNo, so those two values must already be set.
 * Postion is recomputed on every read from BeamVector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit.Column
{
    /// <summary>
    /// 柱信息
    /// </summary>
    public class ColumnInfo
    {
        /// <summary>
        ///设计ElmentID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 层高度
        /// </summary>
        public double ClearHigh { get; set; }
        /// <summary>
        /// 柱高
        /// </summary>
        public double ColumnHigh { get; set; }
        /// <summary>
        /// 柱宽
        /// </summary>
        public double B { get; set; }
        /// <summary>
        /// 柱高
        /// </summary>
        public double H { get; set; }
        /// <summary>
        /// V向钢筋
        /// </summary>
        public RebarInfo VRebarInfo { get; set; }
        /// <summary>
        /// V向钢筋
        /// </summary>
        public string VRebar { get; set; }
        /// <summary>
        /// H向钢筋
        /// </summary>
        public string HRebar { get; set; }
        /// <summary>
        /// 截面H向钢筋
        /// </summary>
        public RebarInfo HRebarInfo { get; set; }
        /// <summary>
        /// 截面B边中部筋
        /// </summary>
        public string BMidRebar { get; set; }
        /// <summary>
        /// 截面B边中部筋信息
        /// </summary>
        public List<RebarInfo> BMidRebarInfo { get; set; }
        /// <summary>
        /// 截面H边中部筋
        /// </summary>
        public string HMidRebar { get; set; }
        /// <summary>
        /// 截面H边中部筋信息
        /// </summary>
        public List<RebarInfo> HMidRebarInfo { get; set; }
        /// <summary>
        /// 柱角筋 
        /// </summary>
        public string ConnerRebar { get; set; }
        /// <summary>
        /// 柱角筋信息
        /// </summary>
        public List<RebarInfo> ConnerRebarInfo { get; set; }
        /// <summary>
        /// 保护层厚度
        /// </summary>
        public double Thick { get; set; }
        /// <summary>
        /// 柱名称
        /// </summary>
        public string No { get; set; }
        /// <summary>
        /// 体 积
        /// </summary>
        public double Volume { get; set; }
        /// <summary>
        /// 箍筋
        /// </summary>
        public string HoopRebar { get; set; }
        /// <summary>
        /// 箍筋类型
        /// </summary>
        public List<RebarData> HoopRebarInfo { get; set; }
        /// <summary>
        /// 层号
        /// </summary>
        public string LevelNo { get; set; }
        /// <summary>
        /// 层高
        /// </summary>
        public double FloorHigh { get; set; }
        /// <summary>
        /// 顶部
        /// </summary>
        public string UpPoint { get; set; }
        /// <summary>
        /// 标高
        /// </summary>
        public string Elevation { get; set; }
        /// <summary>
        /// 底部
        /// </summary>
        public string DownPoint { get; set; }
        /// <summary>
        /// 梁柱关系
        /// </summary>
        public List<XYZ> BeamVector { get; set; }
        /// <summary>
        /// 截面B边中部筋排数
        /// </summary>
        public int BCount { get; set; }
        /// <summary>
        /// 截面H边中部筋排数
        /// </summary>
        public int HCount { get; private set; }
        /// <summary>
        /// 柱位置
        /// </summary>
        public ColumnPostion Postion
        {
            get
            {
                // A null BeamVector is treated the same as an unmatched count and yields
                // ColumnPostion.中柱.
                if (BeamVector == null)
                {
                    return ColumnPostion.中柱;
                }
                else
                {
                    // Exactly 2 vectors gives 角柱 and exactly 3 gives 边柱; 0, 1, 4 or more all fall
                    // to 中柱.
                    switch (BeamVector.Count)
                    {
                        case 2: return ColumnPostion.角柱;
                        case 3: return ColumnPostion.边柱;
                        default: return ColumnPostion.中柱;
                    }
                }
            }
        }

        /// <summary>
        /// 柱信息
        /// </summary>
        /// <param name="fi"></param>
        public ColumnInfo(FamilyInstance fi)
        {
            Id = fi.Id.ToString();
            // No joins the two parameters with "-", and GetRebarInfo matches this exact text
            // against RebarData.SerialNo.
            No = fi.GetParameterString("柱编号") + "-" + fi.GetParameterString("柱序号");

            B = fi.GetFamilySymbol().GetParameterDouble("B");
            H = fi.GetFamilySymbol().GetParameterDouble("H");
            // An empty spec after trimming sends construction to the per-side parameter branch
            // below instead of splitting one total count.
            string rebar = fi.GetParameterString("柱纵筋").Trim();
            BeamVector = ColumnDataWrap.GetColumnUpBeamVector(fi);

            int RebarCount = 0; //钢筋根数
            string unit = null;     //直径单位
            string Grade = null;    //钢筋级别

            if (rebar.Length > 0)
            {
                VRebar = rebar;
                RebarCount = 0;
                // The call returns the diameter and fills the bar count and grade, which are then
                // concatenated into rebar text.
                double dias = CommonBusData.GetRebarInfo(rebar, out RebarCount, out unit, out Grade);

                // Four corner bars are fixed. Each side's mid count is (total − 4) / 4 in integer
                // division. For example, 12 bars of diameter 20 give "4"+Grade+"20" for corners
                // and "2"+Grade+"20" for each side; 14 bars also give 2 per side.
                ConnerRebar = 4 + Grade + dias;
                BMidRebar = (RebarCount - 4) / 4 + Grade + dias;
                HMidRebar = (RebarCount - 4) / 4 + Grade + dias;
            }
            else
            {
                ConnerRebar = fi.GetParameterString("柱角筋");
                BMidRebar = fi.GetParameterString("截面B边中部筋");
                HMidRebar = fi.GetParameterString("截面H边中部筋");

                // Per-side values may describe two rows joined by '+', and are collapsed into a
                // single count-grade-diameter string.
                BMidRebar = GetCombinRebar(BMidRebar);
                HMidRebar = GetCombinRebar(HMidRebar);
            }

            HRebar = fi.GetParameterString("柱箍筋");
            HoopRebar = fi.GetParameterString("柱箍筋类型");
            // The computed host volume is converted from internal units to cubic meters and
            // rounded to 3 decimals.
            Volume = Math.Round(fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS), 3);
            ClearHigh = Math.Round(ColumnDataWrap.GetClearHeight(fi), 2);
            ColumnHigh = fi.GetElementHeight();

            Level baseLevel = fi.GetParameterElement(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM) as Level;
            Level topLevel = fi.GetParameterElement(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM) as Level;
            if (baseLevel != null && topLevel != null)
            {
                // Elevation is "base～top" in converted units and stays null unless both levels
                // resolve.
                Elevation = baseLevel.Elevation.ConvertFromAPI() + "～" + topLevel.Elevation.ConvertFromAPI();
            }

            DcpLevel level = DcpDataWrap.GetDcpLevel(fi);
            if (level != null)
            {
                LevelNo = level.FloorNo + "";
                FloorHigh = level.Height;
                if (ClearHigh > FloorHigh)//当构件高超出一个层高时，需要定位信息获得结构层号
                {
                    // In this case LevelNo is replaced with the base level's structural floor
                    // number plus one, while FloorHigh keeps the DcpLevel height.
                    Level lb = fi.GetBaseLevel();
                    if (lb != null)
                    {
                        LevelNo = (DcpDataWrap.GetStructFloorNo(lb) + 1) + "";
                    }
                }
            }

            DownPoint = fi.Location.GetPoint().ToString();
            // The top point is the location point raised by FloorHigh, not ColumnHigh. When no
            // DcpLevel was found, FloorHigh is 0 and UpPoint equals DownPoint.
            UpPoint = (fi.Location.GetPoint() + FloorHigh.ConvertToAPI() * XYZ.BasisZ).ToString();
        }
        /// <summary>
        /// 获得底角筋信息
        /// </summary>
        /// <param name="fi"></param>
        public ColumnInfo(FamilyInstance fi, bool isFoot)
            : this(fi)
        {
            // This runs only after this(fi) has set No and LevelNo, which the rebar filter depends
            // on.
            GetRebarInfo(isFoot);
        }

        /// <summary>
        /// Turns a two-row spec into one string of total count, grade and the dominant diameter;
        /// any other layout is returned unchanged.
        /// </summary>
        private string GetCombinRebar(string strRebar)
        {
            string strResult = "";

            int layout;//钢筋行数
            //获取钢筋的行数 1:单排 2:双排
            layout = CommonBusData.GetRebarLayout(strRebar);
            if (layout == 2)
            {
                // Only the first two '+'-separated parts are read.
                string[] rebars = strRebar.Split('+');
                string rebar1 = rebars[0];
                string rebar2 = rebars[1];

                int RebarCount = 0; //钢筋根数
                string unit = null;     //直径单位
                string Grade = null;    //钢筋级别
                double dia;
                int RebarCount1 = 0; //钢筋根数
                double dia1;

                dia = CommonBusData.GetRebarInfo(rebar1, out RebarCount, out unit, out Grade);
                // Grade is overwritten by the second part, so the result carries the second row's
                // grade.
                dia1 = CommonBusData.GetRebarInfo(rebar2, out RebarCount1, out unit, out Grade);

                double dis = 0;
                // The diameter comes from the row with more bars, and a tie picks the second row.
                // For example, counts 3 and 2 with diameters 25 and 20 give 5 + Grade + 25.
                if (RebarCount > RebarCount1)
                {
                    dis = dia;
                }
                else
                {
                    dis = dia1;
                }

                int number = RebarCount + RebarCount1;
                strResult = number + Grade + dis;
            }
            else
            {
                strResult = strRebar;
            }
            return strResult;
        }

        /// <summary>
        /// 获得钢筋信息
        /// </summary>
        /// <param name="isFoot"></param>
        private void GetRebarInfo(bool isFoot = false)
        {
            if (ProjectDeal.ColumnRebarList != null)
            {
                List<RebarData> datas;

                // isFoot selects the sub-insert rebar records instead of the main rebar records;
                // both use the same SerialNo and floor match.
                if (isFoot == false)
                {
                    datas = ProjectDeal.ColumnRebarList.Where(r => r.SerialNo == No && r.StructFloor.ToString() == LevelNo
                        && r.RebarFunction == ZentanorRebarFunType.ColMainRebar).ToList();
                }
                else
                {
                    datas = ProjectDeal.ColumnRebarList.Where(r => r.SerialNo == No && r.StructFloor.ToString() == LevelNo
                        && r.RebarFunction == ZentanorRebarFunType.ColSubInsertRebar).ToList();
                }

                if (datas.Count > 0)
                {
                    // Cover thickness comes from the first matching record only and is converted
                    // to internal units.
                    Thick = ((double)datas[0].ProtectThick).ConvertToAPI();
                    // Corner and H-side records are passed through Distinct, which relies on
                    // RebarData equality; B-side records are not.
                    ConnerRebarInfo = datas.Where(t => t.RebarPostion == ZentanorRebarPosType.ColRebarC).Distinct().Select(t => new RebarInfo(t)).ToList();
                    HMidRebarInfo = datas.Where(t => t.RebarPostion == ZentanorRebarPosType.ColRebarH).Distinct().Select(t => new RebarInfo(t)).ToList();
                    BMidRebarInfo = datas.Where(t => t.RebarPostion == ZentanorRebarPosType.ColRebarB).Select(t => new RebarInfo(t)).ToList();
                    // Hoop records are filtered from the full list by function and ignore isFoot,
                    // so they are the same for both constructor paths.
                    HoopRebarInfo = ProjectDeal.ColumnRebarList.Where(r => r.SerialNo == No && r.StructFloor.ToString() == LevelNo
                        && r.RebarFunction == ZentanorRebarFunType.ColHoopRebar).ToList();
                    if (ConnerRebarInfo == null || BMidRebarInfo == null || HMidRebarInfo == null)
                    {
                        Globals.Log(string.Format("ID为{0}的柱，角筋，H边中部筋，B边中部筋为空，请检查！", Id));
                    }
                    else
                    {
                        // Both counts halve the summed bar counts with integer division; BCount
                        // adds 2 and HCount does not. For example, B-side counts 2 and 2 give
                        // BCount 4, and an H-side sum of 4 gives HCount 2.
                        BCount = 2 + BMidRebarInfo.Sum(r => r.Count) / 2;
                        HCount = HMidRebarInfo.Sum(r => r.Count) / 2;
                    }
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.EvlaTo;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// 梁钢筋工程量计算,生成梁配筋表
    /// </summary>
    public class BeamRebar : MemberRebar
    {
        // 计算过程中用到的通用数据
        // 保存梁钢筋种类信息
        private List<RebarData> m_BeamRebarList = new List<RebarData>();

        /// <summary>
        /// 梁钢筋信息表
        /// </summary>
        public List<RebarData> BeamRebarList
        {
            // Hands out the list instance itself, not a copy. Every AddBeamReabr call in this
            // class is followed by an Add of a Clone to this list, so the list holds one entry per
            // emitted bar even when AddBeamReabr merged that bar into an existing schedule row.
            // BeamProjectCount trims the list back when a beam fails, so readers see only beams
            // that completed.
            get { return m_BeamRebarList; }
        }
        /// <summary>
        /// 梁构件个数计算
        /// </summary>
        public void BeamProjectCount()
        {
            // The project table is rebuilt on every run, so AddBeamReabr always starts summing
            // from an empty schedule.
            ProjectDeal.DtBeamProject = ProjTableDef.MakeBeamProjectTb();
            ProjectDeal.LinkPrompt = true;
            // Maps each DefId/IsAdd pair to the first DtBeam row seen for it. The columns read
            // later from that row (UpThroughRebar, StandardFloor, SerialNo, Count) therefore come
            // from the first row only; Count is copied onto every schedule row and never
            // multiplies a length here.
            Dictionary<string, DataRow> dtBeam = new Dictionary<string, DataRow>();
            string key = null;
            foreach (DataRow dr in ProjectDeal.DtBeam.Rows)
            {
                // The key is DefId followed by IsAdd, and IsAdd is read back as the last character
                // further down, so it must stay a single digit.
                key = dr["DefId"].ToString() + dr["IsAdd"].ToString();
                if (dtBeam.ContainsKey(key) == false)
                {
                    // Only the first row for each DefId/IsAdd pair is kept; later duplicates are
                    // skipped.
                    dtBeam.Add(key, dr);
                }
            }
            // The form is given one step per distinct beam. UpdateProgressBar runs at the top of
            // each pass, before anything in the beam can throw, so a failing beam still advances
            // the bar, and CloseForm runs once after the loop.
            NewProgressForm("梁工程量计算", dtBeam.Count);
            foreach (KeyValuePair<string, DataRow> kvp in dtBeam)
            {
                this.m_ProgressForm.UpdateProgressBar();
                // Row count of the schedule table and length of the bar list before this beam
                // starts. The catch block cuts both back to these values, so they must be taken
                // before the first AddBeamReabr call for the beam; rows appended by this beam are
                // removed, rows it only merged into stay as they are.
                int intBeamRows = ProjectDeal.DtBeamProject.Rows.Count, intBeamBars = m_BeamRebarList.Count;
                try
                {
                    // A key is empty only when both DefId and IsAdd are empty strings; a key of
                    // one character passes this test and gives an empty DefId below.
                    if (kvp.Key.Length == 0)
                    {
                        continue;
                    }
                    // Splits the key back into DefId and the one-character IsAdd. For example
                    // "1230" gives DefId "123" and isAdd 0.
                    string strDefId = kvp.Key.Substring(0, kvp.Key.Length - 1);
                    // int.Parse throws when the last character of the key is not a digit; the
                    // catch below then drops the whole beam and names it in a message box.
                    int isAdd = int.Parse(kvp.Key.Substring(kvp.Key.Length - 1));
                    DataRow drBeam = kvp.Value;
                    // The top through-bar notation comes from the beam row, not from a span row,
                    // so a single notation governs the through bars of every span of the beam.
                    string strUpThroughRebar = drBeam["UpThroughRebar"].ToString();
                    // StandardFloor selects the general settings row below and is also the floor
                    // on which GetBeamWith looks up crossing beams for the suspended bars.
                    int intStandardFloor = int.Parse(drBeam["StandardFloor"].ToString());
                    // Spans are indexed as arr[StrideNo - 1] throughout this class, so the rows
                    // are expected in StrideNo order starting at 1.
                    System.Data.DataRow[] arrDrBeamStride = BeamDealData.GetBeamStride(strDefId, isAdd);
                    // 加密钢筋复制时, StrideNo=0
                    // 为了计算时不被影响, 保留了原来的构件跨数
                    int intBeamStrides = arrDrBeamStride.Length;

                    #region 计算梁构件的标高突变信息

                    // 同一标准版下,梁的高差大于1:6的标高突变点位置
                    List<string> listHeightMutation = new List<string>();
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        // StrideNo is parsed from text on every pass; an empty or non-numeric
                        // value throws, and the catch drops the whole beam.
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        // Rows with a StrideNo past the row count are the copied densified-stirrup
                        // rows, and the last span has no next span to compare with, so both are
                        // skipped.
                        if (intStrideNo > arrDrBeamStride.Length || intStrideNo == intBeamStrides)
                        {
                            continue;
                        }
                        // T3+T4 is the right-end support length used as the run over which the
                        // drop happens; zero falls back to 200 so the slope test below never
                        // divides by zero.
                        double dStrideArcLen = double.Parse(drBeamStride["T3"].ToString()) + double.Parse(drBeamStride["T4"].ToString());
                        if (dStrideArcLen == 0)
                        {
                            dStrideArcLen = 200;
                        }
                        // The next span is read as arr[StrideNo]; the two skip conditions above
                        // keep StrideNo below the array length, so this index always stays inside
                        // the array.
                        double dHeightLower = double.Parse(drBeamStride["HeightLower"].ToString());
                        // arr[intStrideNo] is the next span, because StrideNo is 1-based.
                        double dHeightLowerNext = double.Parse(arrDrBeamStride[intStrideNo]["HeightLower"].ToString());
                        // HeightLower is stored in metres and the support length in millimetres,
                        // so the difference is scaled by 1000 first.
                        double dHeightOff = Math.Abs(dHeightLower - dHeightLowerNext) * 1000.0;
                        // 0.166667 is a 1:6 slope. For example a 50 mm drop over a 200 mm support
                        // gives 0.25, which counts as a level change.
                        if (dHeightOff / dStrideArcLen > 0.166667)
                        {
                            string strMutation = "";
                            // The slope test above already needs a non-zero difference, so the
                            // else branch below always means the next span's HeightLower is the
                            // larger one.
                            if (dHeightLower > dHeightLowerNext)
                            {
                                strMutation = "High";
                            }
                            else
                            {
                                strMutation = "Lower";
                            }
                            // Stored as "span-High" or "span-Lower" and split on '-' when the top
                            // through bar is cut into segments.
                            listHeightMutation.Add(intStrideNo.ToString() + "-" + strMutation);
                        }
                    }

                    #endregion 计算梁构件的标高突变信息

                    bool blnValidRebar = false;
                    // One RebarData carries the whole beam. Each bar type overwrites the fields it
                    // needs; fields it does not touch, such as ClassType, Kzdj, RebarString,
                    // LeftSeat or SeatExtLenLeft, keep whatever the previous bar type left. Each
                    // emitted bar is appended to m_BeamRebarList as a Clone right after
                    // AddBeamReabr.
                    RebarData objRebar = new RebarData();
                    objRebar.BelongType = MemberType.Beam;
                    objRebar.DefId = strDefId;
                    objRebar.StandardFloor = intStandardFloor;
                    objRebar.SerialNo = drBeam["SerialNo"].ToString();
                    // Count is copied onto every schedule row by AddBeamReabr; TotalLength and
                    // TotalWeight there are worked out from PerLength and RebarCount only, without
                    // Count.
                    objRebar.Count = int.Parse(drBeam["Count"].ToString());
                    // IsAdd also keys the general settings row below and the RebarOrder lookup in
                    // AddBeamReabr, so the two IsAdd values of one DefId get separate settings and
                    // separate numbering.
                    objRebar.IsAdd = isAdd;
                    // 梁抗震等级、保护层厚度、混凝土强度等级
                    DataRow drBeamGeneral = BeamDealData.GetBeamGeneral(intStandardFloor, isAdd);
                    if (drBeamGeneral != null)
                    {
                        // Kzdj, ProtectThick, ConcreteGrade and RebarMaterial are set only when a
                        // general row exists; otherwise they keep the RebarData defaults, which
                        // then feed every later anchorage and cover calculation.
                        objRebar.Kzdj = int.Parse(drBeamGeneral["Kzdj"].ToString());
                        // ProtectThick is used in millimetres as the cover: it is taken off twice
                        // from widths and heights in the stirrup, tie and arc-bar calculations,
                        // and it is the internal cover in GetLinkLength when the support is a
                        // beam.
                        objRebar.ProtectThick = int.Parse(drBeamGeneral["ProtectThick"].ToString());
                        objRebar.ConcreteGrade = drBeamGeneral["ConcreteGrade"].ToString();
                        objRebar.RebarMaterial = drBeamGeneral["RebarMaterial"].ToString();
                    }
                    // 获取构件当前信息
                    if (objRebar.SerialNo == "KL6" && objRebar.StandardFloor == 1)
                    {
                        Console.WriteLine(objRebar.SerialNo);
                    }
                    if (objRebar.SerialNo.IndexOf('-') > -1)
                    {
                        // A serial with a prefix before '-' takes that prefix as its class type.
                        // "WKL" is tested after "KL" and "L", so it is only reached when neither
                        // of those matches the start of the serial.
                        objRebar.ClassType = objRebar.SerialNo.Split('-')[0];
                    }
                    else if (objRebar.SerialNo.StartsWith("KL"))
                    {
                        objRebar.ClassType = "KL";
                    }
                    else if (objRebar.SerialNo.StartsWith("L"))
                    {
                        objRebar.ClassType = "L";
                    }
                    else if (objRebar.SerialNo.StartsWith("WKL"))
                    {
                        objRebar.ClassType = "WKL";
                    }
                    // RebarType is read by GetLinkLength: when a KL beam with IsWKL 1 gets a bent
                    // end, only UpThroughRebar and SeatUpRebar bars take the vertical chosen by
                    // the BCLinkType setting; every other bar type of that class gets 15 times the
                    // largest diameter.
                    objRebar.RebarType = "UpThroughRebar";
                    #region 梁的上部通长筋
                    // When the notation fails ValidRebarChar, RebarString is not assigned here and
                    // keeps its initial value; SubRebarData returns a support notation unreduced
                    // when that value is null.
                    blnValidRebar = ComMethod.ValidRebarChar(strUpThroughRebar);
                    if (blnValidRebar)
                    {
                        // The parsed through bars stay on objRebar after this block:
                        // CountSeatRebar subtracts their row counts from every support notation,
                        // so only the bars beyond the through bars are counted as support top
                        // bars.
                        objRebar.RebarString = GetRebarStringData(strUpThroughRebar);
                        // 整根方式配置
                        if (listHeightMutation.Count == 0)
                        {
                            // Without a level change one run covers span 1 to the last span, with
                            // link type 0 at both ends, which lets GetLinkLength choose straight
                            // or bent anchorage from the support width.
                            objRebar.StartStrideNo = 1;
                            objRebar.EndStrideNo = intBeamStrides;
                            objRebar.StartLinkType = 0;
                            objRebar.EndLinkType = 0;
                            AddUpThroughRebar(strUpThroughRebar, arrDrBeamStride, objRebar);
                        }
                        else
                        {
                            // Worked example: six spans with the changes "2-High" and "4-Lower"
                            // give runs 1~2 (start type 0, end type 2), 3~4 (start 1, end 1) and
                            // 5~6 (start 2, end 0); intStartLinkType carries each change over to
                            // the start of the next run.
                            int intStrideNoStart = 1;
                            int intStartLinkType = 0;
                            // Each level change closes the current segment. A higher left side
                            // gives end type 2 here and start type 1 on the next segment, and a
                            // lower left side gives the reverse.
                            for (int j = 0; j < listHeightMutation.Count; j++)
                            {
                                string strMutation = listHeightMutation[j];
                                string[] arrMutation = strMutation.Split(new char[] { '-' });
                                int intStrideNoEnd = int.Parse(arrMutation[0]);
                                string strHighLower = arrMutation[1];
                                objRebar.StartLinkType = intStartLinkType;
                                if (strHighLower == "High")
                                {
                                    objRebar.EndLinkType = 2;
                                    intStartLinkType = 1;
                                }
                                else
                                {
                                    objRebar.EndLinkType = 1;
                                    intStartLinkType = 2;
                                }
                                objRebar.StartStrideNo = intStrideNoStart;
                                objRebar.EndStrideNo = intStrideNoEnd;
                                // AddUpThroughRebar reads StartStrideNo, EndStrideNo and both link
                                // types from objRebar, so all four are set before each call, and
                                // the start of the next run is moved one span past this run's end.
                                AddUpThroughRebar(strUpThroughRebar, arrDrBeamStride, objRebar);
                                intStrideNoStart = intStrideNoEnd + 1;
                            }
                            // The last segment runs from the final change to the last span and
                            // ends with the default connection.
                            objRebar.StartStrideNo = intStrideNoStart;
                            objRebar.EndStrideNo = intBeamStrides;
                            objRebar.StartLinkType = intStartLinkType;
                            objRebar.EndLinkType = 0;
                            // If the last level change is at the second-to-last span, this final
                            // run covers the last span alone.
                            AddUpThroughRebar(strUpThroughRebar, arrDrBeamStride, objRebar);
                        }
                    }
                    #endregion 梁的上部通长筋

                    #region 梁的支座负筋
                    //##梁的支座负筋
                    objRebar.RebarType = "SeatUpRebar";
                    // listStrideNo is never filled in this method, so the support top bars are
                    // always counted over spans 1 to intBeamStrides in one call.
                    List<int> listStrideNo = new List<int>();
                    // Before any support bar is counted, every span that has no SeatThroughRebar
                    // notation is checked. Where the extensions of the support bars from both ends
                    // would meet or overlap within the clear span, or the span cantilevers,
                    // SetStrideLinkJoin fills the span's SeatThroughRebar so the support bars are
                    // treated as running through it.
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        string strSeatThroughRebar = drBeamStride["SeatThroughRebar"].ToString();
                        if (strSeatThroughRebar.Length == 0)
                        {
                            //##判断梁的跨长
                            int intIsHang = int.Parse(drBeamStride["IsHang"].ToString());
                            //##判断梁跨的净距L“
                            double dStrideNoClearSpan = GetStrideNoClearSpan(intStrideNo, arrDrBeamStride);
                            //##判断梁左右端支座锚固伸出长度
                            double LaeLeft = GetSeatLength(intStrideNo, arrDrBeamStride, true, objRebar.ClassType);
                            // Worked example for a KL span of clear length 3000 between spans of
                            // clear length 6000: GetSeatLength gives max(6000, 3000)/3 = 2000 on
                            // each side, and 3000 is less than 4000, so the span is joined.
                            double LaeRight = GetSeatLength(intStrideNo, arrDrBeamStride, false, objRebar.ClassType);
                            //##如梁跨L''小于2Lα或梁是悬挑构件,则无贯通筋的支座要增加“支座两边通长筋”到所在跨
                            if (dStrideNoClearSpan < LaeLeft + LaeRight || intIsHang == 1)
                            {
                                // SetStrideLinkJoin writes into the span DataRow itself; the
                                // shelf-bar test, CountSeatRebar and GetStrideUpRebar read the
                                // SeatThroughRebar column after this point and see the filled
                                // value.
                                SetStrideLinkJoin(intStrideNo, arrDrBeamStride);
                            }
                        }
                    }
                    if (listStrideNo.Count == 0)
                    {
                        // CountSeatRebar collects the left, through and right support notations of
                        // spans 1 to intBeamStrides, reduces each by the through bars held in
                        // RebarString, groups them and emits the support top bars of each group.
                        CountSeatRebar(1, intBeamStrides, objRebar, arrDrBeamStride);
                    }
                    else
                    {
                        int st = 1;
                        int end = 1;
                        foreach (int st1 in listStrideNo)
                        {
                            end = st1;
                            CountSeatRebar(st, end, objRebar, arrDrBeamStride);
                            st = end + 1;
                        }
                        end = intBeamStrides;
                        CountSeatRebar(st, end, objRebar, arrDrBeamStride);
                    }

                    #endregion 梁的支座负筋
                    #region 梁的架立筋
                    //##梁的架立筋
                    objRebar.RebarType = "ShelfRebar";
                    // dRebarDia and strRebarGrade are shared scratch values: the shelf-bar loop
                    // fills strRebarGrade, and the bottom-bar branches further down reuse both for
                    // each row they emit.
                    double dRebarDia = 0;
                    string strRebarGrade = "";
                    // Shelf bars are handled span by span: each runs within one span only, so
                    // StartStrideNo and EndStrideNo are both set to the span number before it is
                    // emitted.
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        // objRebar is reused for every bar type, so shape lengths are cleared
                        // first to stop values leaking in from the previous bar.
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        string strShelfRebar = drBeamStride["ShelfRebar"].ToString();
                        // 首排负筋个数
                        int intUpRebarCount1 = GetUpRebarFirstRowCount(intStrideNo, true, arrDrBeamStride);
                        // GetMaxHoopRebarLimb returns 0 when the span has no stirrup notation or
                        // it starts with E; with 0 legs the later test, first-row top count less
                        // than legs, can never hold, so no shelf bar is added in the covered case.
                        int intMaxHoopRebarLimb = GetMaxHoopRebarLimb(intStrideNo, arrDrBeamStride);
                        // An empty ShelfRebar notation clears grade, count and diameter, which
                        // makes the RebarDia > 0 test below skip the span; that diameter test is
                        // therefore the only has-shelf-bars test.
                        if (strShelfRebar.Length > 0)
                        {
                            //##增加架立钢筋参数数据
                            double dArea = 0;
                            int intCount = 0;
                            dArea = CommonBusData.GetRebarInfo(strShelfRebar, out intCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intCount;
                            // RebarDia holds the first value returned by GetRebarInfo, which
                            // elsewhere is used as the bar diameter.
                            objRebar.RebarDia = dArea;
                        }
                        else
                        {
                            objRebar.RebarGrade = "";
                            objRebar.RebarCount = 0;
                            objRebar.RebarDia = 0;
                        }
                        if (objRebar.RebarDia > 0)
                        {
                            objRebar.RebarFunction = ZentanorRebarFunType.BeamShelfRebar;
                            objRebar.StartStrideNo = intStrideNo;
                            objRebar.EndStrideNo = intStrideNo;
                            int intIsHang = int.Parse(drBeamStride["IsHang"].ToString());
                            double dStrideNoClearSpan = GetStrideNoClearSpan(intStrideNo, arrDrBeamStride);
                            double LaeLeft = GetSeatLength(intStrideNo, arrDrBeamStride, true, objRebar.ClassType);
                            double LaeRight = GetSeatLength(intStrideNo, arrDrBeamStride, false, objRebar.ClassType);
                            string strSeatThroughRebar = drBeamStride["SeatThroughRebar"].ToString();
                            // ClearHigh and both extension lengths are stored on the bar for the
                            // schedule; in the covered case below both extensions are reset to 0
                            // before the bar is emitted, because the bar then runs from support
                            // face to support face.
                            objRebar.ClearHigh = dStrideNoClearSpan;
                            objRebar.SeatExtLenLeft = LaeLeft;
                            objRebar.SeatExtLenRight = LaeRight;
                            // Both verticals and both bend lengths were zeroed at the top of the
                            // loop, so AddBeamReabr treats the shelf bar as a straight MainRebar
                            // with no bend deduction.
                            objRebar.RebarShape = "MainRebar";
                            // Where the support bars already cover the span, a shelf bar is added
                            // only when the first-row top bar count is less than the stirrup leg
                            // count. It then runs between the support faces plus 300.
                            if (dStrideNoClearSpan < LaeLeft + LaeRight || intIsHang == 1 || strSeatThroughRebar.Length > 0)
                            {
                                // For example, with 2 first-row top bars and 4-leg stirrups a
                                // shelf bar is added; with 4 or more first-row top bars under the
                                // same stirrups none is.
                                if (intUpRebarCount1 < intMaxHoopRebarLimb)
                                {
                                    objRebar.SeatExtLenLeft = 0;
                                    objRebar.SeatExtLenRight = 0;
                                    // 紧贴支座边布置
                                    objRebar.PerLength = dStrideNoClearSpan + 300;
                                    // This label is what AddBeamReabr appends to a matching row's
                                    // RebarDivision when it merges the bar into an existing row
                                    // instead of adding a new one.
                                    objRebar.RebarDivision = "第" + intStrideNo + "跨架立筋；";
                                    AddBeamReabr(objRebar);
                                    m_BeamRebarList.Add(objRebar.Clone());
                                }
                            }
                            else
                            {
                                // Otherwise the shelf bar fills the gap between the two support
                                // bar extensions, plus 300. For example a 6000 clear span with
                                // 2000 extension on each side gives 2300.
                                objRebar.PerLength = dStrideNoClearSpan - LaeLeft - LaeRight + 300;
                                objRebar.RebarDivision = "第" + intStrideNo + "跨架立筋；";
                                AddBeamReabr(objRebar);
                                m_BeamRebarList.Add(objRebar.Clone());
                            }
                        }
                    }
                    //##判断梁的下部纵筋
                    int intDownRebarCount1 = 0;
                    double dRowOneDia = 0;
                    int intDownRebarCount2 = 0;
                    double dRowTwoDia = 0;
                    int tmpIndex = 0;
                    // From here on RebarType is DownRebar; for a KL beam a bent end then always
                    // gets the 15d vertical in GetLinkLength, because its roof-frame branch only
                    // applies to the top bar types.
                    objRebar.RebarType = "DownRebar";
                    // BFixedLen is in metres and is used as the stock bar length in mm. Adjacent
                    // spans are only merged while the combined bottom bar still fits within it.
                    double dProt = double.Parse(ProjectDeal.BFixedLen) * 1000.0;
                    // hasCounted lists the span numbers merged into an earlier span's bottom-bar
                    // run; the first span of a run is never in it. The emitting pass and the
                    // waist-bar pass below both rebuild the runs from this list alone.
                    List<int> hasCounted = new List<int>();
                    // Grouping pass: starting from each span not yet merged, it walks forward over
                    // spans whose DownRebar text is identical and keeps merging while the
                    // estimated bar length stays within dProt. The estimate only decides which
                    // spans share one run; no bar is produced in this loop.
                    for (int i = 0; i < arrDrBeamStride.Length; i++)
                    {
                        System.Data.DataRow drBeamStride = arrDrBeamStride[i];
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        // A span already merged into an earlier run is not started again.
                        if (hasCounted.Contains(intStrideNo))
                        {
                            continue;
                        }
                        double dStrideLen = double.Parse(drBeamStride["Span"].ToString());
                        double dTop1ArcLen = double.Parse(drBeamStride["T1"].ToString());
                        double dTop2ArcLen = double.Parse(drBeamStride["T2"].ToString());
                        // T1 + T2 is this span's left support length; for span 1 it is passed to
                        // GetLinkLength as the support width of the left end.
                        double dTopArcLen = dTop1ArcLen + dTop2ArcLen;
                        double dBottomArcLen = 0;
                        double dDownVerticalLeft = 0;
                        double dDownVerticalRight = 0;
                        double dDownLapLenLeft = 0;
                        double dDownLapLenRight = 0;
                        double dDownVertical2 = 0;
                        string strDownRebar = drBeamStride["DownRebar"].ToString();
                        blnValidRebar = ComMethod.ValidRebarChar(strDownRebar);
                        if (blnValidRebar)
                        {
                            double dLaeLeft = 0;
                            double dLaeRight = 0;
                            if (intStrideNo == 1)
                            {
                                // IsWKL is set to 0 before each bottom-bar GetLinkLength call, so
                                // a roof frame flag left on the object by the top bars does not
                                // force the bent link type for a bottom bar.
                                objRebar.IsWKL = 0;
                                // The first span anchors into the left support through
                                // GetLinkLength. Inner spans use the plain Lae instead.
                                GetLinkLength(0, -1, dTopArcLen, objRebar.LeftSeat, objRebar, out dDownLapLenLeft, out dDownVerticalLeft, out dDownVertical2);
                                dLaeLeft += dDownLapLenLeft + dDownVerticalLeft;
                            }
                            else
                            {
                                dLaeLeft = CommonBusData.GetRebarLae(objRebar, false);
                            }
                            // 计算加上左端锚固长度后已经伸出的长度
                            double dTotalLenTemp = dLaeLeft - dTop2ArcLen + dStrideLen;
                            // 用一个循环计算下部筋最大考虑跨数
                            for (int j = i + 1; j < arrDrBeamStride.Length; j++)
                            {
                                System.Data.DataRow drBeamStrideNext = arrDrBeamStride[j];
                                string strDownRebarNext = drBeamStrideNext["DownRebar"].ToString();
                                // 下一跨的下部筋范围与当前配置范围不同,跳出循环
                                if (strDownRebar != strDownRebarNext)
                                {
                                    // The comparison is on the raw text, so even a different way
                                    // of writing the same bars ends the run.
                                    break;
                                }
                                int intStrideNoNext = int.Parse(drBeamStrideNext["StrideNo"].ToString());
                                double dStrideLenNext = double.Parse(drBeamStrideNext["Span"].ToString());
                                double dTop1ArcLenNext = double.Parse(drBeamStrideNext["T3"].ToString());
                                double dTop2ArcLenNext = double.Parse(drBeamStrideNext["T4"].ToString());
                                dBottomArcLen = dTop1ArcLenNext + dTop2ArcLenNext;
                                // Only a candidate that is the beam's last span is anchored into
                                // the right support; for an inner candidate a plain Lae stands in
                                // for the lap at the next support.
                                if (intStrideNoNext == intBeamStrides)
                                {
                                    objRebar.IsWKL = 0;
                                    GetLinkLength(0, -1, dBottomArcLen, objRebar.RightSeat, objRebar, out dDownLapLenRight, out dDownVerticalRight, out dDownVertical2);
                                    dLaeRight += dDownLapLenRight + dDownVerticalRight;
                                }
                                else
                                {
                                    dLaeRight = CommonBusData.GetRebarLae(objRebar, false);
                                }
                                //'加上下一跨的净长度后伸出的总长度
                                double dTotalLenNext = dTotalLenTemp + dStrideLenNext + dLaeRight - dTop1ArcLenNext;
                                // 如果加上去后范围小于配置上限,则可以考虑一起配置
                                if (dTotalLenNext <= dProt)
                                {
                                    // Worked example with BFixedLen 9 (dProt 9000): span 1 of 6000
                                    // with T2 250 and a left anchorage of 600 gives dTotalLenTemp
                                    // 6350; a next span of 3000 with T3 250 and Lae 600 gives 6350
                                    // + 3000 + 600 − 250 = 9700, above 9000, so span 2 starts its
                                    // own run.
                                    dTotalLenTemp += dStrideLenNext;
                                    // 计算完计算个数的跨数也加到后面去
                                    hasCounted.Add(intStrideNoNext);
                                }
                                else
                                {
                                    // The first span that does not fit ends the walk; later spans
                                    // are not tried even if they are shorter.
                                    break;
                                }
                            }
                        }
                    }
                    // 下部纵筋直径有变化的跨，下部前后两跨不能计算在一起；  
                    Dictionary<int, string> tmpStrideNo = new Dictionary<int, string>();
                    // Second level-change pass, used only for the bottom-bar connections; the list
                    // from the top-bar pass above is not reused here, and each entry is keyed by
                    // the span on the left of the stepped support.
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length || intStrideNo == intBeamStrides)
                        {
                            continue;
                        }
                        double dStrideArcLen = double.Parse(drBeamStride["T3"].ToString()) + double.Parse(drBeamStride["T4"].ToString());
                        if (dStrideArcLen == 0)
                        {
                            dStrideArcLen = 200;
                        }
                        double dHeightLower = double.Parse(drBeamStride["HeightLower"].ToString());
                        double dHeightLowerNext = double.Parse(arrDrBeamStride[intStrideNo]["HeightLower"].ToString());
                        double dHeight = double.Parse(drBeamStride["Height"].ToString());
                        double dHeightNext = double.Parse(arrDrBeamStride[intStrideNo]["Height"].ToString());
                        // Compares the bottom faces: Height is in mm and HeightLower in m, so the
                        // bottom level is Height - HeightLower*1000 for each span.
                        double dHeightOff = Math.Abs(dHeight - dHeightLower * 1000.0 - (dHeightNext - dHeightLowerNext * 1000.0));
                        if (dHeightOff / dStrideArcLen > 0.166667)
                        {
                            string strMutation = "";
                            // High is chosen by comparing the two section Heights, not the bottom
                            // levels used in the slope test, so a deeper section on the left
                            // records High.
                            if (dHeight > dHeightNext)
                            {
                                strMutation = "High";
                            }
                            else
                            {
                                strMutation = "Lower";
                            }
                            // Keyed by the left span number of each stepped support, for use as
                            // the start and end connection of the bottom bars.
                            tmpStrideNo.Add(intStrideNo, strMutation);
                        }
                    }

                    // Emitting pass: each span not merged into an earlier run starts a run, and
                    // the bars of that run are produced once, with StartStrideNo and EndStrideNo
                    // covering the whole run.
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        string strDownRebar = drBeamStride["DownRebar"].ToString();
                        blnValidRebar = ComMethod.ValidRebarChar(strDownRebar);
                        if (blnValidRebar)
                        {
                            objRebar.StartStrideNo = intStrideNo;
                            objRebar.EndStrideNo = intStrideNo;
                            if (!hasCounted.Contains(intStrideNo))
                            {
                                string strStride = objRebar.StartStrideNo.ToString();
                                // A run that starts here extends over every following span
                                // recorded in hasCounted. For example if 2 and 3 were merged into
                                // 1, the run is 1~3.
                                if (hasCounted.Contains(intStrideNo + 1))
                                {
                                    // Worked example: with hasCounted {2, 3} and five spans, the
                                    // run starting at span 1 extends to 3 because 4 is not in the
                                    // list, and the label becomes "1~3".
                                    int intIndex = intStrideNo + 1;
                                    for (int ii = intIndex + 1; ii <= intBeamStrides; ii++)
                                    {
                                        if (!hasCounted.Contains(ii))
                                        {
                                            break;
                                        }
                                        intIndex = ii;
                                    }
                                    objRebar.EndStrideNo = intIndex;
                                    strStride = objRebar.StartStrideNo + "~" + objRebar.EndStrideNo;
                                }
                                // Default connections: the start type is 0 only when the run
                                // starts at span 1 and 1 otherwise; the end type is 0 only when
                                // the run's first span is the last span and 1 otherwise. Both
                                // tests use intStrideNo, the run's first span.
                                if (intStrideNo == 1)
                                {
                                    objRebar.StartLinkType = 0;
                                }
                                else
                                {
                                    objRebar.StartLinkType = 1;
                                }
                                if (intStrideNo == intBeamStrides)
                                {
                                    objRebar.EndLinkType = 0;
                                }
                                else
                                {
                                    objRebar.EndLinkType = 1;
                                }
                                // A level change at the left support (keyed by the previous span)
                                // or at the right support overrides the default inner connection
                                // type 1.
                                if (tmpStrideNo.ContainsKey(intStrideNo - 1))
                                {
                                    // At the left support a High record, meaning the previous
                                    // section is deeper, gives start type 1, and Lower gives start
                                    // type 2.
                                    string tttt = tmpStrideNo[intStrideNo - 1];
                                    if (tttt == "High")
                                    {
                                        objRebar.StartLinkType = 1;
                                    }
                                    else
                                    {
                                        objRebar.StartLinkType = 2;
                                    }
                                }
                                // At the right support the mapping is reversed: High, this section
                                // deeper, gives end type 2 and Lower gives end type 1, the same
                                // pairing the top-bar segments use.
                                if (tmpStrideNo.ContainsKey(intStrideNo))
                                {
                                    string tttt = tmpStrideNo[intStrideNo];
                                    if (tttt == "High")
                                    {
                                        objRebar.EndLinkType = 2;
                                    }
                                    else
                                    {
                                        objRebar.EndLinkType = 1;
                                    }
                                }
                                //出错----可能是某跨被重复配置
                                if (objRebar.EndStrideNo <= arrDrBeamStride.Length)
                                {
                                    //下部纵筋
                                    objRebar.RebarFunction = ZentanorRebarFunType.BeamDownRebar;

                                    // 判断下部纵筋形式
                                    int intRebarLayout = CommonBusData.GetRebarLayout(strDownRebar);
                                    // These three diameters feed the length helpers: MaxRebarDia
                                    // gives the 12d straight anchorage at a cantilever end in
                                    // GetDownRebarLength, and UpFirstMaxDia and DownFirstMaxDia
                                    // set the row offsets in GetLinkLength.
                                    double dRebarDiaFirst = 0.0;
                                    objRebar.MaxRebarDia = GetRebarMaxDia(strDownRebar, out dRebarDiaFirst);
                                    objRebar.DownFirstMaxDia = dRebarDiaFirst;
                                    // UpFirstMaxDia is read from the span row's own UpThroughRebar
                                    // column, while the through bars were computed from the beam
                                    // row's notation.
                                    objRebar.UpFirstMaxDia = GetUpTFirstMaxDia(drBeamStride["UpThroughRebar"].ToString());
                                    // The layout code comes from CommonBusData.GetRebarLayout.
                                    // Each branch below splits the notation in the matching way
                                    // and emits row 1 (-1) and, where present, row 2 (-2).
                                    switch (intRebarLayout)
                                    {
                                        // Layout 0 is a single group in one row; GetRebarInfo
                                        // returns the diameter and hands back count and grade
                                        // through its out parameters.
                                        case 0:
                                            {
                                                objRebar.BelongRowNo = 1;
                                                dRebarDia = CommonBusData.GetRebarInfo(strDownRebar, out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount1;
                                                objRebar.RebarDia = dRebarDia;
                                                // The label carries the run text, so a merged run
                                                // appears as, for example, "第1~3跨下部纵筋；".
                                                objRebar.RebarDivision = "第" + strStride + "跨下部纵筋；";
                                                bool blnWaise = false;
                                                GetDownRebarLength(-1, objRebar, arrDrBeamStride, blnWaise);
                                                break;
                                            }
                                        case 1:
                                            {
                                                // 下部纵筋两排配单一直径
                                                // 取得配筋数据
                                                string[] strDownRebars = strDownRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                                // With a space the notation is a group followed by
                                                // "count/count"; without one it is two full groups
                                                // joined by '/', each parsed by GetRebarInfo.
                                                if (strDownRebars.Length > 1)
                                                {
                                                    #region 录入形式为2 4当2 0/3
                                                    string s1 = strDownRebars[0];
                                                    string s2 = strDownRebars[1];
                                                    dRebarDia = CommonBusData.GetRebarInfo(s1, out intDownRebarCount1, out strRebarGrade);
                                                    objRebar.RebarGrade = strRebarGrade;
                                                    objRebar.RebarDia = dRebarDia;
                                                    // 2 0/4 录入格式
                                                    strDownRebars = s2.Split(new char[] { '/' });
                                                    // For a "count/count" suffix, the number after '/'
                                                    // is used as the first-row count and the one before
                                                    // '/' as the second-row count; both rows share one
                                                    // diameter.
                                                    objRebar.RebarCount = int.Parse(strDownRebars[1]);
                                                    // Worked example: a suffix "2/4" gives 4 bars in row
                                                    // 1 and 2 bars in row 2, both at the diameter and
                                                    // grade of the group before the space.
                                                    intDownRebarCount1 = objRebar.RebarCount;
                                                    objRebar.BelongRowNo = 1;
                                                    objRebar.RebarDivision = "第" + strStride + "跨第一排下部纵筋；";
                                                    bool blnWaise1 = false;
                                                    GetDownRebarLength(-1, objRebar, arrDrBeamStride, blnWaise1);
                                                    objRebar.RebarCount = int.Parse(strDownRebars[0]);
                                                    intDownRebarCount2 = objRebar.RebarCount;
                                                    dRowTwoDia = objRebar.RebarDia;
                                                    objRebar.BelongRowNo = 2;
                                                    objRebar.RebarDivision = "第" + strStride + "跨第二排下部纵筋；";
                                                    bool blnWaise2 = false;
                                                    // Row 2 is passed as −2, which in GetLinkLength
                                                    // stacks it above row 1 by the first-row bottom
                                                    // diameter and the BUpSpace gap, unless BUpAlign is
                                                    // 对齐.
                                                    GetDownRebarLength(-2, objRebar, arrDrBeamStride, blnWaise2);
                                                    #endregion
                                                    break;
                                                }
                                                else
                                                {
                                                    #region 录入形式为3/2 4
                                                    // Without a space each side of '/' is a full group
                                                    // with its own count, diameter and grade; the left
                                                    // side is row 1 and the right side row 2.
                                                    string strRebar = strDownRebar;
                                                    strDownRebars = strRebar.Split(new char[] { '/' });
                                                    string s1 = strDownRebars[0];
                                                    string s2 = strDownRebars[1];
                                                    dRebarDia = CommonBusData.GetRebarInfo(s1, out intDownRebarCount1, out strRebarGrade);
                                                    objRebar.RebarGrade = strRebarGrade;
                                                    objRebar.RebarCount = intDownRebarCount1;
                                                    objRebar.RebarDia = dRebarDia;
                                                    objRebar.BelongRowNo = 1;
                                                    objRebar.RebarDivision = "第" + strStride + "跨第一排下部纵筋；";
                                                    bool blnWaise1 = false;
                                                    GetDownRebarLength(-1, objRebar, arrDrBeamStride, blnWaise1);
                                                    dRowTwoDia = CommonBusData.GetRebarInfo(s2, out intDownRebarCount2, out strRebarGrade);
                                                    objRebar.RebarGrade = strRebarGrade;
                                                    objRebar.RebarCount = intDownRebarCount2;
                                                    objRebar.RebarDia = dRowTwoDia;
                                                    objRebar.BelongRowNo = 2;
                                                    objRebar.RebarDivision = "第" + strStride + "跨第二排下部纵筋；";
                                                    bool blnWaise2 = false;
                                                    GetDownRebarLength(-2, objRebar, arrDrBeamStride, blnWaise2);
                                                    #endregion
                                                }
                                                break;
                                            }
                                        case 2:
                                            {
                                                // Two diameters joined by '+' are both placed in the
                                                // first row (-1).
                                                string[] arrs = strDownRebar.Split(new char[] { '+' });
                                                // Both groups keep BelongRowNo 1 and offset −1, so
                                                // they are anchored as one row and differ only in
                                                // count, grade and diameter.
                                                string s1 = arrs[0];
                                                string s2 = arrs[1];
                                                objRebar.BelongRowNo = 1;
                                                dRebarDia = CommonBusData.GetRebarInfo(s1, out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount1;
                                                objRebar.RebarDia = dRebarDia;
                                                objRebar.RebarDivision = "第" + strStride + "跨下部纵筋；";
                                                bool blnWaise1 = false;
                                                GetDownRebarLength(-1, objRebar, arrDrBeamStride, blnWaise1);
                                                dRowTwoDia = CommonBusData.GetRebarInfo(s2, out intDownRebarCount2, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount2;
                                                objRebar.RebarDia = dRowTwoDia;
                                                objRebar.RebarDivision = "第" + strStride + "跨下部纵筋；";
                                                bool blnWaise2 = false;
                                                GetDownRebarLength(-1, objRebar, arrDrBeamStride, blnWaise2);
                                                break;
                                            }
                                        case 5:
                                            {
                                                // Layout 5 reads a group, a space, then "total(sign
                                                // n)/second-row count": the group gives diameter and
                                                // grade, the bracket removes n bars from the first
                                                // row, and the number after '/' is the second-row
                                                // count.
                                                string[] strDownRebars = strDownRebar.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                                string s1 = strDownRebars[0];
                                                string strTemp = strDownRebars[1];
                                                dRebarDia = CommonBusData.GetRebarInfo(s1, out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarDia = dRebarDia;
                                                strDownRebars = strTemp.Split(new char[] { '/' });
                                                string strDown = strDownRebars[0];
                                                tmpIndex = strDown.IndexOf('(');
                                                // The part before '(' is the row total and the
                                                // number inside the brackets is subtracted from it.
                                                // For example "6(-2)" gives 6 - 2 = 4 full-length
                                                // bars. The substring from tmpIndex+2 skips '(' and
                                                // the sign character.
                                                objRebar.RebarCount = int.Parse(strDown.Substring(0, tmpIndex));
                                                intDownRebarCount1 = int.Parse(strDown.Substring(tmpIndex + 2, strDown.Length - tmpIndex - 3));
                                                objRebar.RebarCount -= intDownRebarCount1;
                                                objRebar.BelongRowNo = 1;
                                                objRebar.RebarDivision = "第" + strStride + "跨第一排下部纵筋；";
                                                if (objRebar.RebarCount > 0)
                                                {
                                                    // When no full-length bars remain, the bracketed
                                                    // count is emitted as short bars at 0.8 of the clear
                                                    // span by GetDownRebarLength2.
                                                    GetDownRebarLength(-1, objRebar, arrDrBeamStride, false);
                                                }
                                                else
                                                {
                                                    objRebar.RebarCount = intDownRebarCount1;
                                                    GetDownRebarLength2(intStrideNo, objRebar, arrDrBeamStride);
                                                }
                                                // Row 2 keeps the diameter and grade of row 1; only
                                                // the count changes, taken from the number after
                                                // '/'.
                                                objRebar.RebarCount = int.Parse(strDownRebars[1]);
                                                intDownRebarCount2 = objRebar.RebarCount;
                                                dRowTwoDia = objRebar.RebarDia;
                                                objRebar.BelongRowNo = 2;
                                                objRebar.RebarDivision = "第" + strStride + "跨第二排下部纵筋；";
                                                GetDownRebarLength(-2, objRebar, arrDrBeamStride, false);
                                                break;
                                            }
                                        case 6:
                                            {
                                                // Layout 6 reads "group+group(sign n)/group": the
                                                // first group is a full first-row set, the bracketed
                                                // group adds to the first row less n bars, and the
                                                // group after '/' is the second row with its own
                                                // diameter and grade.
                                                string[] strDownRebars = strDownRebar.Split(new char[] { '+' });
                                                string s1 = strDownRebars[0];
                                                string strTemp = strDownRebars[1];
                                                dRebarDia = CommonBusData.GetRebarInfo(s1, out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount1;
                                                objRebar.RebarDia = dRebarDia;
                                                objRebar.BelongRowNo = 1;
                                                objRebar.RebarDivision = "第" + strStride + "跨第一排下部纵筋；";
                                                GetDownRebarLength(-1, objRebar, arrDrBeamStride, false);
                                                strDownRebars = strTemp.Split(new char[] { '/' });
                                                string strDown = strDownRebars[0];
                                                tmpIndex = strDown.IndexOf('(');
                                                // The bracketed group is parsed up to '(' for its
                                                // count, diameter and grade; the number after the
                                                // sign inside the brackets is then taken off that
                                                // count.
                                                dRebarDia = CommonBusData.GetRebarInfo(strDown.Substring(0, tmpIndex), out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount1;
                                                objRebar.RebarDia = dRebarDia;
                                                intDownRebarCount1 = int.Parse(strDown.Substring(tmpIndex + 2, strDown.Length - tmpIndex - 3));
                                                objRebar.RebarCount -= intDownRebarCount1;
                                                objRebar.BelongRowNo = 1;
                                                objRebar.RebarDivision = "第" + strStride + "跨第一排下部纵筋；";
                                                if (objRebar.RebarCount > 0)
                                                {
                                                    GetDownRebarLength(-1, objRebar, arrDrBeamStride, false);
                                                }
                                                else
                                                {
                                                    objRebar.RebarCount = intDownRebarCount1;
                                                    GetDownRebarLength2(intStrideNo, objRebar, arrDrBeamStride);
                                                }
                                                dRebarDia = CommonBusData.GetRebarInfo(strDownRebars[1], out intDownRebarCount1, out strRebarGrade);
                                                objRebar.RebarGrade = strRebarGrade;
                                                objRebar.RebarCount = intDownRebarCount1;
                                                objRebar.RebarDia = dRebarDia;
                                                objRebar.BelongRowNo = 2;
                                                objRebar.RebarDivision = "第" + strStride + "跨第二排下部纵筋；";
                                                GetDownRebarLength(-2, objRebar, arrDrBeamStride, false);
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                    }
                    // 梁的腰筋
                    objRebar.Remark = "";
                    // Remark is cleared because GetLinkLength leaves its last anchorage result on
                    // the shared object, and AddBeamReabr copies Remark onto every new row it
                    // adds.
                    objRebar.RebarType = "WaistRebar";
                    string strLastWaistRebar = "";
                    // Waist runs reuse the bottom-bar runs: once a waist notation has been read,
                    // spans merged into a bottom-bar run are skipped, and the run end is found
                    // from hasCounted in the same way as for bottom bars.
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }

                        objRebar.StartStrideNo = intStrideNo;
                        objRebar.EndStrideNo = intStrideNo;
                        // A new waist-bar run starts at every span that was not merged into a
                        // bottom-bar run, and also while no waist notation has been read yet.
                        if (!hasCounted.Contains(intStrideNo) || strLastWaistRebar.Length == 0)
                        {
                            string strStride = objRebar.StartStrideNo.ToString();
                            if (hasCounted.Contains(intStrideNo + 1))
                            {
                                int intIndex = intStrideNo + 1;
                                for (int ii = intIndex + 1; ii <= intBeamStrides; ii++)
                                {
                                    if (!hasCounted.Contains(ii))
                                    {
                                        break;
                                    }
                                    intIndex = ii;
                                }
                                objRebar.EndStrideNo = intIndex;
                                strStride = objRebar.StartStrideNo + "~" + objRebar.EndStrideNo;
                            }
                            // 跨数范围限制条件
                            if (objRebar.EndStrideNo <= arrDrBeamStride.Length)
                            {
                                if (intStrideNo == 1)       //左端没有接头连接类型 0
                                {
                                    objRebar.StartLinkType = 0;
                                }
                                else
                                {
                                    objRebar.StartLinkType = 1;
                                }
                                if (intStrideNo == intBeamStrides)
                                {
                                    objRebar.EndLinkType = 0;
                                }
                                else
                                {
                                    objRebar.EndLinkType = 1;
                                }
                                //##梁的腰筋信息
                                objRebar.RebarFunction = ZentanorRebarFunType.BeamWaistRebar;
                                // Only the run's first span supplies the waist notation; a
                                // different notation on a merged span is never read.
                                string strWaistRebar = drBeamStride["WaistRebar"].ToString();
                                strLastWaistRebar = strWaistRebar;
                                // ##根据腰筋类型
                                if (strWaistRebar.StartsWith("G"))
                                {
                                    //##梁构造腰筋
                                    double dRebarDiaWaist1 = 0;
                                    int intCountWaist = 0;
                                    // TrimStart('G') removes the prefix so GetRebarInfo sees plain
                                    // count, grade and diameter.
                                    dRebarDiaWaist1 = CommonBusData.GetRebarInfo(strWaistRebar.TrimStart('G'), out intCountWaist, out strRebarGrade);
                                    objRebar.RebarGrade = strRebarGrade;
                                    objRebar.RebarCount = intCountWaist;
                                    objRebar.RebarDia = dRebarDiaWaist1;
                                    //##两端支座向内扣除
                                    double dDownWaistRebar = 0;
                                    // Uses the right-end support lengths (T3/T4) of the run's last
                                    // span and the left-end ones (T1/T2) of its first span.
                                    double dsideLen1 = double.Parse(arrDrBeamStride[objRebar.StartStrideNo - 1]["T1"].ToString());
                                    double dsideLen2 = double.Parse(arrDrBeamStride[objRebar.StartStrideNo - 1]["T2"].ToString());
                                    double dsideLen3 = double.Parse(arrDrBeamStride[objRebar.EndStrideNo - 1]["T3"].ToString());
                                    double dsideLen4 = double.Parse(arrDrBeamStride[objRebar.EndStrideNo - 1]["T4"].ToString());
                                    for (int j = objRebar.StartStrideNo; j <= objRebar.EndStrideNo; j++)
                                    {
                                        dDownWaistRebar += double.Parse(arrDrBeamStride[j - 1]["Span"].ToString());
                                    }
                                    // The bar runs between the inner support edges: the sum of
                                    // spans less the left T2 and the right T3.
                                    dDownWaistRebar -= dsideLen2 + dsideLen3;
                                    // Worked example for the length set below: spans 6000 and 4000
                                    // with T2 = T3 = 250 and 12 mm bars give 10000 − 500 + 30 × 12
                                    // = 9860.
                                    objRebar.RebarShape = "MainRebar";
                                    //'根据《广联达图形法工程量算量方法-混凝土结构（2008）》规则，搭接长度按15倍来算
                                    objRebar.PerLength = dDownWaistRebar + 30.0 * objRebar.RebarDia;
                                    // The label lists the run span or spans; a merged row
                                    // accumulates such labels in AddBeamReabr.
                                    objRebar.RebarDivision = "第" + strStride + "构造腰筋；";
                                    AddBeamReabr(objRebar);
                                    m_BeamRebarList.Add(objRebar.Clone());
                                }
                                if (strWaistRebar.StartsWith("N"))
                                {
                                    //##梁抗扭腰筋
                                    double dRebarDiaWaist2 = 0;
                                    int intCountWaist = 0;
                                    dRebarDiaWaist2 = CommonBusData.GetRebarInfo(strWaistRebar.TrimStart('N'), out intCountWaist, out strRebarGrade);
                                    objRebar.RebarGrade = strRebarGrade;
                                    objRebar.RebarCount = intCountWaist;
                                    objRebar.RebarDia = dRebarDiaWaist2;
                                    objRebar.RebarDivision = "第" + strStride + "受扭腰筋；";
                                    // MaxRebarDia is set to the waist diameter, so a cantilever
                                    // end of a torsion bar anchors 12 times that diameter in
                                    // GetDownRebarLength.
                                    objRebar.MaxRebarDia = objRebar.RebarDia;
                                    objRebar.StartStrideNo = intStrideNo;
                                    // Torsion waist bars are anchored like bottom bars, with
                                    // blnWaise set so an arc run is split into two bars instead of
                                    // one per bar.
                                    GetDownRebarLength(-1, objRebar, arrDrBeamStride, true);
                                }
                            }
                        }
                    }
                    // 框架梁箍筋
                    double dEndHoopRangeAppend = 10;
                    // Remark is cleared for the same reason as for waist bars.
                    // dEndHoopRangeAppend, set just above to 10, is overwritten by each stirrup
                    // span's diameter, so the tie loop uses the diameter of the last span that had
                    // stirrups.
                    objRebar.Remark = "";
                    objRebar.RebarType = "HoopRebar";
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        //梁宽
                        objRebar.Width = int.Parse(drBeamStride["Width"].ToString());
                        // Width and Height of this span feed ConstructHoopRebar's leg lengths and
                        // the densified-zone length below; both are parsed as integers, so a
                        // decimal value throws.
                        objRebar.Height = int.Parse(drBeamStride["Height"].ToString());
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        string strBeamRebar = drBeamStride["HoopRebar"].ToString();
                        // An empty stirrup notation or one starting with "E" means no stirrups,
                        // and the span is skipped.
                        if (string.IsNullOrEmpty(strBeamRebar) || strBeamRebar.StartsWith("E"))
                        {
                            continue;
                        }
                        // 计算个数
                        objRebar.RebarFunction = ZentanorRebarFunType.BeamHoopRebar;
                        objRebar.RebarDivision = "第" + intStrideNo + "跨箍筋,";
                        objRebar.StartStrideNo = intStrideNo;
                        objRebar.EndStrideNo = intStrideNo;
                        string strRebarGrade1 = "";
                        // dAreaJmCount holds a spacing, not a count: the single spacing, or the
                        // densified-zone spacing in the two-zone case.
                        double dRebarDia1 = 0, dAreaJmDown = 0, dAreaJmCount = 0;
                        double dStrideClearSpan = GetStrideNoClearSpan(intStrideNo, arrDrBeamStride);
                        int intCountJmUp = 0;
                        // The notation is split on '@'; one without '@' makes arrTemp[1] throw,
                        // and the catch drops the whole beam.
                        string[] arrTemp = strBeamRebar.Split('@');
                        string sRebar = arrTemp[0];
                        string sRangTemp = arrTemp[1];
                        // GetRebarGrade gives the grade through its return value and the grade
                        // characters through strRebarGrade1; those characters are trimmed off the
                        // front to leave the diameter digits.
                        strRebarGrade = CommonBusData.GetRebarGrade(sRebar, out strRebarGrade1);
                        objRebar.RebarGrade = strRebarGrade;
                        dRebarDia1 = double.Parse(sRebar.TrimStart(strRebarGrade1.ToCharArray()));
                        objRebar.RebarDia = dRebarDia1;
                        // The stirrup diameter is kept and later subtracted twice from the tie
                        // length.
                        dEndHoopRangeAppend = dRebarDia1;
                        if (sRangTemp.IndexOf("/") < 0)
                        {
                            //200(4)-非加密区
                            //##做数据计算
                            //非加密区
                            int tmpLenIndex = sRangTemp.IndexOf("(");
                            // A format like "200(4)" means spacing 200 and 4 legs. Count =
                            // round((clear span - 100)/spacing) + 1, for example (5100 - 100)/200
                            // + 1 = 26.
                            dAreaJmCount = double.Parse(sRangTemp.Substring(0, tmpLenIndex));
                            intCountJmUp = int.Parse(sRangTemp.Substring(tmpLenIndex + 1, sRangTemp.Length - tmpLenIndex - 2));
                            objRebar.RebarCount = (int)Math.Round((dStrideClearSpan - 100) / dAreaJmCount, MidpointRounding.ToEven) + 1;
                            // HoopRebarArea records the length the count was worked out over, the
                            // clear span less 100, and HoopRebarSpace the spacing; the densified
                            // fields are zeroed because this span has one spacing only.
                            objRebar.HoopRebarArea = dStrideClearSpan - 100;
                            objRebar.HoopRebarCount = objRebar.RebarCount;
                            objRebar.HoopRebarSpace = dAreaJmCount;
                            objRebar.HoopRebarAreaJmUp = 0;
                            objRebar.HoopRebarAreaJmDown = 0;
                            objRebar.HoopRebarCountJmUp = 0;
                            objRebar.HoopRebarCountJmDown = 0;
                            objRebar.HoopRebarSpaceJm = 0;
                            //##构件梁的箍筋
                            ConstructHoopRebar(objRebar, drBeamStride, intCountJmUp);
                        }
                        else
                        {
                            // 获取转角加密区值
                            //100-(5)/(5)加密区/非加密区
                            double dRotateValue = 0;
                            // The densified zone is max(500, 2h) for grade 1 seismic beams and
                            // max(500, 1.5h) for other grades, at each end.
                            if (objRebar.Kzdj == 1)
                            {
                                dRotateValue = 2;
                            }
                            else
                            {
                                // Kzdj 4, which GetLinkLength writes for class L beams, lands in
                                // this branch and takes the 1.5 factor.
                                dRotateValue = 1.5;
                            }

                            //##做数据计算
                            double dSeatValue = Math.Max(500, dRotateValue * objRebar.Height);
                            // Worked example: h = 600 with Kzdj 2 gives max(500, 900) = 900 at
                            // each end, so a 5500 clear span leaves a middle zone of 3700.
                            double dNotSeat = dStrideClearSpan - 2 * dSeatValue;
                            // The part before '/' is the densified spacing, optionally with its
                            // own leg count in brackets; the part after is the middle spacing with
                            // the leg count.
                            string[] arrSeatTemp = sRangTemp.Split('/');
                            string sSeat = arrSeatTemp[0];
                            string sNotSeat = arrSeatTemp[1];
                            int tmpLenIndex = sNotSeat.IndexOf("(");
                            dAreaJmDown = double.Parse(sNotSeat.Substring(0, tmpLenIndex));
                            // The middle zone gets its own stirrup row only when it is longer than
                            // one middle spacing.
                            if (dNotSeat > dAreaJmDown)
                            {
                                intCountJmUp = int.Parse(sNotSeat.Substring(tmpLenIndex + 1, sNotSeat.Length - tmpLenIndex - 2));
                                // Middle zone count is round(middle length / spacing) - 1, because
                                // its end stirrups belong to the densified zones. For example
                                // 3000/200 - 1 = 14.
                                int intCount = (int)Math.Round((dNotSeat / dAreaJmDown), MidpointRounding.ToEven) - 1;
                                objRebar.RebarCount = intCount;
                                objRebar.HoopRebarArea = dNotSeat;
                                objRebar.HoopRebarCount = intCount;
                                objRebar.HoopRebarSpace = dAreaJmDown;
                                objRebar.HoopRebarAreaJmUp = 0;
                                objRebar.HoopRebarAreaJmDown = 0;
                                objRebar.HoopRebarCountJmUp = 0;
                                objRebar.HoopRebarCountJmDown = 0;
                                objRebar.HoopRebarSpaceJm = 0;
                                //##构件梁的箍筋
                                ConstructHoopRebar(objRebar, drBeamStride, intCountJmUp);
                            }
                            // A bracket after the densified spacing sets the densified leg count;
                            // without one the densified stirrups use the middle-zone count read
                            // above, or 0 when the middle zone was skipped, and with 0
                            // ConstructHoopRebar emits only the outer stirrup.
                            tmpLenIndex = sSeat.IndexOf("(");
                            if (tmpLenIndex < 0)
                            {
                                dAreaJmCount = double.Parse(sSeat);
                            }
                            else
                            {
                                dAreaJmCount = double.Parse(sSeat.Substring(0, tmpLenIndex));
                                intCountJmUp = int.Parse(sSeat.Substring(tmpLenIndex + 1, sSeat.Length - tmpLenIndex - 2));
                            }
                            // When the middle length equals the middle spacing exactly, neither
                            // the middle row above nor the whole-span case below applies, and only
                            // the two end zones are counted.
                            int intCountAccount = 0;
                            // When the middle zone is shorter than one spacing, the whole span is
                            // stirruped at the densified spacing.
                            if (dNotSeat < dAreaJmDown)
                            {
                                //100-(5)
                                intCountAccount = (int)Math.Round((dStrideClearSpan - 100) / dAreaJmCount, MidpointRounding.ToEven) + 1;
                                objRebar.HoopRebarArea = dStrideClearSpan - 100;
                                objRebar.HoopRebarCount = intCountAccount;
                                objRebar.HoopRebarSpace = dAreaJmCount;
                                objRebar.HoopRebarAreaJmUp = 0;
                                objRebar.HoopRebarAreaJmDown = 0;
                                objRebar.HoopRebarCountJmUp = 0;
                                objRebar.HoopRebarCountJmDown = 0;
                                objRebar.HoopRebarSpaceJm = 0;
                            }
                            else
                            {
                                //100-(8)+(8)-100
                                intCountAccount = 2 * (int)Math.Round((dSeatValue - 50) / dAreaJmCount, MidpointRounding.ToEven) + 2;
                                objRebar.HoopRebarAreaJmUp = dSeatValue - 50;
                                objRebar.HoopRebarAreaJmDown = dSeatValue - 50;
                                objRebar.HoopRebarCountJmUp = intCountAccount / 2;
                                objRebar.HoopRebarCountJmDown = intCountAccount / 2;
                                objRebar.HoopRebarSpaceJm = dAreaJmCount;
                            }
                            // RebarCount holds the densified total for both ends; the HoopRebar
                            // fields keep the split on objRebar and its clone.
                            objRebar.RebarCount = intCountAccount;
                            //##构件梁的箍筋
                            ConstructHoopRebar(objRebar, drBeamStride, intCountJmUp);
                        }

                    }
                    //梁的拉筋
                    objRebar.Remark = "";
                    // Shape and function are set once for all ties, since nothing inside the loop
                    // changes them.
                    objRebar.RebarType = "DragRebar";
                    objRebar.RebarShape = "DragHoop";
                    objRebar.RebarFunction = ZentanorRebarFunType.BeamDragRebar;
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        //拉筋类型
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        objRebar.Width = int.Parse(drBeamStride["Width"].ToString());
                        objRebar.Height = int.Parse(drBeamStride["Height"].ToString());
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        //判断支座数是否超限
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        objRebar.StartStrideNo = intStrideNo;
                        objRebar.EndStrideNo = intStrideNo;

                        //'读取腰筋数据
                        string strWaistRebar = drBeamStride["WaistRebar"].ToString();
                        string strRebar = drBeamStride["HoopRebar"].ToString();
                        if (string.IsNullOrEmpty(strRebar) || strRebar.StartsWith("E"))
                        {
                            continue;
                        }
                        objRebar.RebarDivision = "第" + intStrideNo + "跨拉筋，";
                        // Ties follow the waist bars of the span: their count comes from a G or N
                        // waist notation, and any other notation leaves it at 0 so no tie is
                        // emitted.
                        int intWaistCount = 0;
                        //'读取腰筋个数
                        if (strWaistRebar.StartsWith("G"))
                        {
                            CommonBusData.GetRebarInfo(strWaistRebar.TrimStart('G'), out intWaistCount, out strRebarGrade);
                        }
                        if (strWaistRebar.StartsWith("N"))
                        {
                            CommonBusData.GetRebarInfo(strWaistRebar.TrimStart('N'), out intWaistCount, out strRebarGrade);
                        }
                        double dHoopSpace = 0;
                        // '取得拉筋间距
                        string[] arrTemp = strRebar.Split('@');
                        string sRebar = arrTemp[0];
                        string sRangTemp = arrTemp[1];
                        // The tie spacing is the single stirrup spacing, or the middle-zone
                        // spacing after '/'; the densified spacing is not used.
                        if (sRangTemp.IndexOf("/") < 0)
                        {
                            //'150-非加密区
                            //'做数据计算
                            //'非加密区
                            int tmpLenIndex = sRangTemp.IndexOf("(");
                            dHoopSpace = double.Parse(sRangTemp.Substring(0, tmpLenIndex));
                        }
                        else
                        {
                            //'100-(5)/(5)加密区
                            string[] tmpSeatTemp = sRangTemp.Split('/');
                            string sRangTempNot = tmpSeatTemp[1];
                            int tmpLenIndex = sRangTempNot.IndexOf("(");
                            dHoopSpace = double.Parse(sRangTempNot.Substring(0, tmpLenIndex));
                        }
                        // Ties are only produced for spans with G or N waist bars; two waist bars
                        // share one tie row.
                        if (intWaistCount > 0)
                        {
                            double dDragRebarDia = 6;
                            // Tie diameter is 6 up to a 350 width and 8 above that.
                            if (objRebar.Width > 350)
                            {
                                dDragRebarDia = 8;
                            }
                            objRebar.RebarDia = dDragRebarDia;
                            // Worked example: width 300 and cover 25 give 250; with 8 mm stirrups
                            // before and a 6 mm tie, the first formula below gives 250 − 16 +
                            // 42.816 + 150 = 426.816.
                            objRebar.HorizontalLength = objRebar.Width - 2 * objRebar.ProtectThick;  
                            if (dDragRebarDia == 6)
                            {
                                objRebar.PerLength = objRebar.HorizontalLength - 2.0 * dEndHoopRangeAppend + 7.136 * objRebar.RebarDia + 150;
                            }
                            else
                            {
                                objRebar.PerLength = objRebar.HorizontalLength - 2.0 * dEndHoopRangeAppend + 27.136 * objRebar.RebarDia;
                            }
                            double dSpan = GetStrideNoClearSpan(intStrideNo, arrDrBeamStride);
                            // Worked example: 4 waist bars, clear span 5500 and stirrup spacing
                            // 200 give a tie spacing of 400 and a count of 2 × (round(13.75) + 1)
                            // = 2 × 15 = 30.
                            int tmpCount = intWaistCount / 2;
                            //非加密区间距
                            double dCountSpace = 2 * dHoopSpace;
                            //梁配拉筋
                            objRebar.RebarCount = tmpCount * ((int)Math.Round((dSpan / dCountSpace)) + 1);
                            AddBeamReabr(objRebar);
                            m_BeamRebarList.Add(objRebar.Clone());
                        }
                    }
                    //梁的附加箍筋
                    objRebar.Remark = "";
                    // Additional stirrups use the span's Width and Height but none of the stirrup
                    // spacing fields; their count comes straight from each notation.
                    objRebar.RebarType = "AddHoopRebar";
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        //梁宽
                        objRebar.Width = int.Parse(drBeamStride["Width"].ToString());
                        objRebar.Height = int.Parse(drBeamStride["Height"].ToString());
                        int intCount = 0;
                        int intLimbCount = 0;
                        //##判断支座数是否超限
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        //##构件名称
                        objRebar.RebarDivision = "第" + intStrideNo + "跨附加箍筋；";
                        string strAddHoopRebar = drBeamStride["AddHoopRebar"].ToString();
                        // '附加箍筋多种规格
                        string[] tempArr = strAddHoopRebar.Split(';');
                        // Each ';'-separated entry is one set with its own count, diameter and
                        // legs; empty entries, such as the one after a trailing ';', are skipped.
                        foreach (string temps in tempArr)
                        {
                            if (string.IsNullOrEmpty(temps))
                            {
                                continue;
                            }
                            //##做数据计算
                            int tmpLenIndex = temps.IndexOf("(");
                            // The part before '(' goes to GetRebarInfo for count, diameter and
                            // grade, and the digits in the brackets give the leg count handed to
                            // ConstructHoopRebar.
                            string sRebar = temps.Substring(0, tmpLenIndex);
                            //##根据表达式取得箍筋肢数
                            intLimbCount = int.Parse(temps.Substring(tmpLenIndex + 1, temps.Length - tmpLenIndex - 2));
                            objRebar.RebarDia = CommonBusData.GetRebarInfo(sRebar, out intCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intCount;
                            //##构件附加筋到表
                            ConstructHoopRebar(objRebar, drBeamStride, intLimbCount);
                        }
                    }
                    //梁的附加吊筋
                    objRebar.Remark = "";
                    objRebar.RebarType = "AddSuspendRebar";
                    objRebar.RebarShape = "AddSuspendRebar";
                    foreach (System.Data.DataRow drBeamStride in arrDrBeamStride)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        // Suspended bars read Width and Height as doubles; the stirrup and tie
                        // loops above read the same columns as integers.
                        objRebar.Width = double.Parse(drBeamStride["Width"].ToString());
                        objRebar.Height = double.Parse(drBeamStride["Height"].ToString());
                        int intCount = 0;
                        //##判断支座数是否超限
                        int intStrideNo = int.Parse(drBeamStride["StrideNo"].ToString());
                        if (intStrideNo > arrDrBeamStride.Length)
                        {
                            continue;
                        }
                        //##构件名称
                        objRebar.RebarDivision = "第" + intStrideNo + "跨附加吊筋；";
                        string strAddSuspendRebar = drBeamStride["AddSuspendRebar"].ToString();
                        string strLBeamSerialNo = drBeamStride["LBeamSerialNo"].ToString();
                        // The j-th suspended-bar entry pairs with the j-th entry of LBeamSerialNo,
                        // split on ';' the same way; an entry without a partner serial throws and
                        // drops the beam.
                        string[] tempArr = strAddSuspendRebar.Split(';');
                        for (int j = 0; j < tempArr.Length; j++)
                        {
                            // GetBeamWith returns 0 when the crossing beam is not found, and the
                            // flat part of the bar then shrinks to 100.
                            string temps = tempArr[j];
                            if (string.IsNullOrEmpty(temps))
                            {
                                continue;
                            }
                            //##做数据计算
                            string sTempLbeamSerialNo = strLBeamSerialNo.Split(';')[j];
                            // ##先获取交于梁宽
                            double dBeamWidth = GetBeamWith(sTempLbeamSerialNo, intStandardFloor);
                            //##做数据计算
                            objRebar.RebarDia = CommonBusData.GetRebarInfo(temps, out intCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intCount;
                            //##弯起角度分母----梁高大于800时取3
                            double dAngle = 4;
                            // dAngle divides π: 4 gives a 45-degree slope and 3, for sections over
                            // 800 high, a 60-degree slope.
                            if (objRebar.Height > 800)
                            {
                                dAngle = 3;
                            }
                            //##垂直尺寸
                            double dVertical = 20 * objRebar.RebarDia;
                            double dHeightL = objRebar.Height - 60;
                            // The sloped leg spans the height less 60. For example h=600 at 45
                            // degrees gives 540/sin 45 ≈ 763.7.
                            double dBevelEdge = dHeightL / (Math.Sin((Math.PI / dAngle)));
                            //##做数据计算
                            double dHorizontal = dBeamWidth + 100;
                            //'90度弯钩25d 135度弯钩47d
                            double dbend = 0;
                            //##如果角度是0度则不用减修正值
                            int intBendRadius = CommonBusData.GetBendRadius(objRebar);
                            // Bend radii other than 4, 6 or 8 leave dbend at 0, so no bend
                            // deduction is made.
                            switch (intBendRadius)
                            {
                                case 4:
                                    // dAngle is only ever 3 or 4, so the dAngle == 2 branches are
                                    // never taken here.
                                    if (dAngle == 2)
                                    {
                                        dbend = 0.172 * objRebar.RebarDia;
                                    }
                                    else
                                    {
                                        dbend = 0.43 * objRebar.RebarDia;
                                    }
                                    break;
                                case 6:
                                    if (dAngle == 2)
                                    {
                                        dbend = 0.259 * objRebar.RebarDia;
                                    }
                                    else
                                    {
                                        dbend = 0.645 * objRebar.RebarDia;
                                    }
                                    break;
                                case 8:
                                    if (dAngle == 2)
                                    {
                                        dbend = 0.344 * objRebar.RebarDia;
                                    }
                                    else
                                    {
                                        dbend = 0.859 * objRebar.RebarDia;
                                    }
                                    break;
                            }
                            // Two vertical ends of 20d, two slopes and the flat part, less four
                            // bend deductions.
                            objRebar.PerLength = (dVertical + dBevelEdge) * 2 + dHorizontal - 4 * dbend;
                            // Worked example: d = 20, h = 600, crossing width 250 and radius 4
                            // give verticals of 400, a slope of 763.7, a flat part of 350 and
                            // dbend 8.6, so PerLength = (400 + 763.7) × 2 + 350 − 34.4 = 2643.0.
                            objRebar.LeftVertical = dVertical;
                            objRebar.HorizontalLength = dHorizontal;
                            AddBeamReabr(objRebar);
                            m_BeamRebarList.Add(objRebar.Clone());
                        }
                    }
                    //梁的四角附加筋
                    objRebar.Remark = "";
                    objRebar.RebarType = "CornerAddRebar";
                    objRebar.RebarShape = "CornerAddRebar";
                    objRebar.RebarDivision = "角部附加筋";
                    // Corner bars look only at the first span's left support and, below, the last
                    // span's right support.
                    DataRow drb = arrDrBeamStride[0];
                    //判断左侧搭梁
                    string blnIsWkl = drb["IsWkl"].ToString();
                    double dLeftSeatWidth = double.Parse(drb["LeftSeatWidth"].ToString());
                    // Both IsWkl equal to "1" and a positive support width are needed; the width
                    // column is parsed before this test, so an empty width throws even when IsWkl
                    // is not "1".
                    if (blnIsWkl == "1" && dLeftSeatWidth > 0)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        objRebar.RebarDia = 10;
                        // One bar per 150 of support width after 60 of cover, at least 3. The cast
                        // truncates the count.
                        objRebar.RebarCount = (int)Math.Max((dLeftSeatWidth - 60) / 150, 3);
                        // Worked example: a 600 support width gives max(540/150, 3) = max(3.6, 3)
                        // = 3.6, cast down to 3 bars of 600 each.
                        objRebar.PerLength = 200 * 3;
                        AddBeamReabr(objRebar);
                        m_BeamRebarList.Add(objRebar.Clone());
                    }

                    //判断右侧搭梁
                    DataRow drr = arrDrBeamStride[intBeamStrides - 1];
                    // intBeamStrides − 1 indexes the last row; with a single span both checks read
                    // the same row and can each add corner bars.
                    blnIsWkl = drr["IsWkl"].ToString();
                    double dRightSeatWidth = double.Parse(drr["RightSeatWidth"].ToString());
                    if (blnIsWkl == "1" && dRightSeatWidth > 0)
                    {
                        objRebar.LeftVertical = 0;
                        objRebar.RightVertical = 0;
                        objRebar.LeftDownBend = 0;
                        objRebar.RightDownBend = 0;
                        objRebar.PerLength = 0;
                        objRebar.RebarDia = 10;
                        objRebar.RebarCount = (int)Math.Max((dRightSeatWidth - 60) / 150, 3);
                        objRebar.PerLength = 200 * 3;
                        AddBeamReabr(objRebar);
                        m_BeamRebarList.Add(objRebar.Clone());
                    }
                    #endregion 梁的其它配筋
                }
                catch (Exception ex)
                {
                    // A beam whose data cannot be counted is left out whole: the rows and bars it
                    // already added are taken back, and the beam is named to the user.
                    while (ProjectDeal.DtBeamProject.Rows.Count > intBeamRows) ProjectDeal.DtBeamProject.Rows.RemoveAt(intBeamRows);
                    m_BeamRebarList.RemoveRange(intBeamBars, m_BeamRebarList.Count - intBeamBars);
                    MessageBox.Show("第" + kvp.Value["StandardFloor"] + "标准层梁" + kvp.Value["SerialNo"] + "的配筋数据无法计算，未计入工程量：" + ex.Message);
                }

            }
            // Closes the progress form once every beam has been processed, including beams that
            // failed and were taken back.
            this.m_ProgressForm.CloseForm();
        }
        /// <summary>
        /// 获取箍筋肢数和左右长度范围
        /// </summary>
        /// <param name="objRebar">钢筋构件</param>
        /// <param name="drBeam">梁数据</param>
        /// <param name="intLimbCount">箍筋肢数</param>
        /// <param name="strRemark">长度不足配置信息</param>
        /// <returns>单肢长度范围</returns>
        public static double GetHoopRebarLb(RebarData objRebar, System.Data.DataRow drBeam, int intLimbCount, out string strRemark)
        {
            // strRemark is the only other output: it is set when the bar spacing is not above the
            // minimum, and the inner width is returned either way.
            strRemark = "";

            // A 如果伸出端头的钢筋比较多，那么梁端箍筋就需要采用封闭箍或者复合箍的形式，
            //  因此梁配筋表应该能够根据伸出端头钢筋的根数确定箍筋类型。

            //  B 当采用的箍筋为复合箍时，就应该将箍筋两个分肢的平直段长度尺寸拆分开并且应该是肢距相同的放开尺寸。
            //  当箍筋为封闭箍时，计算箍筋加密区的平直段长度后应该按照加密区和非加密区个数限制肢距范围
            bool blnUp = true;
            int intUpRebarCount = 0;
            int intDownRebarCount = 0;
            // GetMaxRebarCout picks the face with more bars; blnUp tells which face it is, and the
            // returned diameter belongs to that face.
            double dRebarDia = GetMaxRebarCout(drBeam, out blnUp, out intUpRebarCount, out intDownRebarCount);
            double dShowProt = 0;
            double dSpace = 0;
            // Worked example for the top face: width 300, cover 25, stirrup 8, bar 25 and 4 bars
            // give (300 − 66 − 25)/3 ≈ 69.7, above the minimum max(30, 37.5) = 37.5. A count of 1
            // makes the divisor 0, which in double arithmetic gives a non-finite spacing instead
            // of an exception.
            if (blnUp)
            {
                //sd=（b-2as-d）/(nb-1)
                dShowProt = (objRebar.Width - 2 * (objRebar.ProtectThick + objRebar.RebarDia) - dRebarDia) / (intUpRebarCount - 1);
                //构造要求： 箍筋间距大于1.5d且大于30
                dSpace = Math.Max(30, 1.5 * dRebarDia);
            }
            else
            {
                // sd = (b-2as-d)/(nb-1)
                dShowProt = (objRebar.Width - 2 * (objRebar.ProtectThick + objRebar.RebarDia) - dRebarDia) / (intDownRebarCount - 1);
                // The bottom face uses the smaller minimum, max(25, d).
                dSpace = Math.Max(25, 1.0 * dRebarDia);
            }

            // The test is at most, so a spacing exactly equal to the minimum is also flagged.
            if (dShowProt <= dSpace)
            {
                strRemark = "钢筋净距不符合规范规定";
            }
            //  箍筋的肢数可以小（但不少于2肢）而直径与主筋描述相匹配
            int intHoopCount = CommonBusData.GetHoopRebarNn(intLimbCount, Math.Max(intUpRebarCount, intDownRebarCount), Math.Min(intUpRebarCount, intDownRebarCount));
            // The inner stirrup width spans (legs-1) spacings plus one bar and two stirrup
            // diameters.
            return dShowProt * (intHoopCount - 1) + dRebarDia + 2 * objRebar.RebarDia;
        }

        /// <summary>
        /// 获取据保护层最近一排的上部或者下部钢筋最大数量
        /// </summary>
        /// <param name="drBeam"></param>
        /// <param name="blnUp">上排或者下部</param>
        /// <param name="intUpRebarCount">上排钢筋根数</param>
        /// <param name="intDownRebarCount">下排钢筋根数</param>
        /// <returns>获取满配钢筋直径</returns>
        private static double GetMaxRebarCout(DataRow drBeam, out bool blnUp, out int intUpRebarCount, out int intDownRebarCount)
        {
            blnUp = true;
            double dReturn = 0;
            //上部筋
            string strUpRebar = drBeam["SeatRightRebar"].ToString();
            // The top count is the larger of the right and left support notations, each falling
            // back to UpThroughRebar when empty, and the larger of their two diameters is kept.
            if (strUpRebar.Length == 0)
            {
                strUpRebar = drBeam["UpThroughRebar"].ToString();
            }
            string strUpRebarLeft = drBeam["SeatLeftRebar"].ToString();
            if (strUpRebarLeft.Length == 0)
            {
                strUpRebarLeft = drBeam["UpThroughRebar"].ToString();
            }
            //下部筋
            string strDownRebar = drBeam["DownRebar"].ToString();
            double dUpDia1 = 0;
            double dUpDia2 = 0;
            double dDownDia = 0;
            intUpRebarCount = CommonBusData.GetMaxRebarCout(strUpRebar, out dUpDia1);
            int intUpRebarCount1 = CommonBusData.GetMaxRebarCout(strUpRebarLeft, out dUpDia2);
            intUpRebarCount = Math.Max(intUpRebarCount, intUpRebarCount1);
            dReturn = Math.Max(dUpDia1, dUpDia2);
            // On equal counts blnUp stays true and the top diameter is returned.
            intDownRebarCount = CommonBusData.GetMaxRebarCout(strDownRebar, out dDownDia);
            // The face with more bars decides which spacing rule applies and which diameter is
            // returned.
            if (intUpRebarCount < intDownRebarCount)
            {
                blnUp = false;
                dReturn = dDownDia;
            }
            return dReturn;
        }
        /// <summary>
        /// 获取交梁范围
        /// </summary>
        /// <param name="strSerialNo">交梁编号</param>
        /// <param name="intStandardFloor">当前层范围</param>
        /// <returns>梁宽</returns>
        public static double GetBeamWith(string strSerialNo, int intStandardFloor)
        {
            double dValue = 0;

            // GetBeamStride is called with this floor, the serial and the fixed values 0 and 1;
            // only the Width of the row it returns is used, and a null result leaves 0.
            DataRow drBeam = BeamDealData.GetBeamStride(intStandardFloor, 0, strSerialNo, 1);
            if (drBeam != null)
            {
                dValue = double.Parse(drBeam["Width"].ToString());
            }
            return dValue;
        }
        /// <summary>
        /// 解析配筋字符串，取得各排钢筋的根数、直径和等级
        /// </summary>
        /// <param name="strUpThroughRebar">配筋字符串</param>
        /// <returns>配筋数据，无效配筋时返回null</returns>
        public static RebarStringData GetRebarStringData(string strUpThroughRebar)
        {
            // Fields a layout does not touch stay at zero or empty: layouts 0 and 2 leave
            // DoubleRow false, and layout 3 or any code not listed fills nothing but RebarLayout.
            RebarStringData data = new RebarStringData();
            bool blnDoubleRow = false;
            int intRebarCount1 = 0;
            double dRebarDia1 = 0;
            string strRebarGrade1 = "";
            string strRebarChar1 = "";
            int intRebarCount2 = 0;
            double dRebarDia2 = 0;
            string strRebarGrade2 = "";
            string strRebarChar2 = "";
            //##判断特殊字符
            if (strUpThroughRebar.Length == 0 || strUpThroughRebar.IndexOf('E') > -1)
            {
                // Any 'E' anywhere in the text, not only at the start, makes the result null.
                return null;
            }
            int intRebarLayout = CommonBusData.GetRebarLayout(strUpThroughRebar);
            try
            {
                // Row 1 holds the first group and row 2 the second; DoubleRow is set only for
                // layouts 1 and 4, and CountSeatThroughRebar then emits the second group as row 2,
                // otherwise as another row-1 group.
                switch (intRebarLayout)
                {
                    case 0:
                        {
                            //##整根
                            dRebarDia1 = CommonBusData.GetRebarInfo(strUpThroughRebar, out intRebarCount1, out strRebarGrade1, out strRebarChar1);
                            break;
                        }
                    case 1:
                        {
                            //##一排两种或两排同一直径
                            string[] arrs = strUpThroughRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            // With a space, "group a/b" gives a bars in row 1 and b in row 2 at
                            // the group's diameter and grade; the count parsed from the group
                            // itself is overwritten.
                            if (arrs.Length > 1)
                            {
                                string s1 = arrs[0];
                                string s2 = arrs[1];
                                dRebarDia1 = CommonBusData.GetRebarInfo(s1, out intRebarCount1, out strRebarGrade1, out strRebarChar1);
                                dRebarDia2 = dRebarDia1;
                                arrs = s2.Split(new char[] { '/' });
                                intRebarCount1 = int.Parse(arrs[0]);
                                intRebarCount2 = int.Parse(arrs[1]);
                                strRebarGrade2 = strRebarGrade1;
                                strRebarChar2 = strRebarChar1;
                            }
                            else
                            {
                                // Without a space each side of '/' is a full group with its own
                                // count, diameter, grade and characters.
                                arrs = arrs[0].Split(new char[] { '/' });
                                dRebarDia1 = CommonBusData.GetRebarInfo(arrs[0], out intRebarCount1, out strRebarGrade1, out strRebarChar1);
                                dRebarDia2 = CommonBusData.GetRebarInfo(arrs[1], out intRebarCount2, out strRebarGrade2, out strRebarChar2);
                            }
                            blnDoubleRow = true;
                            break;
                        }
                    case 2:
                        {
                            //##两排两种直径
                            string[] arrs = strUpThroughRebar.Split(new char[] { '+' });
                            // Layout 2 gives two groups joined by '+', each with its own count,
                            // diameter and grade, and leaves DoubleRow false.
                            dRebarDia1 = CommonBusData.GetRebarInfo(arrs[0], out intRebarCount1, out strRebarGrade1, out strRebarChar1);
                            dRebarDia2 = CommonBusData.GetRebarInfo(arrs[1], out intRebarCount2, out strRebarGrade2, out strRebarChar2);
                            break;
                        }
                    case 4:
                        {
                            //##混合套选
                            string[] arrs = strUpThroughRebar.Split(new char[] { '+' });
                            // Only the part after '+' is parsed, split on '/' into the two rows.
                            arrs = arrs[1].Split(new char[] { '/' });
                            dRebarDia1 = CommonBusData.GetRebarInfo(arrs[0], out intRebarCount1, out strRebarGrade1, out strRebarChar1);
                            dRebarDia2 = CommonBusData.GetRebarInfo(arrs[1], out intRebarCount2, out strRebarGrade2, out strRebarChar2);
                            blnDoubleRow = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // A malformed notation shows the exception but still returns the partly filled
                // data.
                MessageBox.Show(ex.ToString());
            }
            // Also reached after a caught exception, with whatever was parsed before the failing
            // step.
            data.DoubleRow = blnDoubleRow;
            data.RebarLayout = intRebarLayout;
            data.RebarCount1 = intRebarCount1;
            data.RebarDia1 = dRebarDia1;
            data.RebarGrade1 = strRebarGrade1;
            data.RebarChar1 = strRebarChar1;
            data.RebarCount2 = intRebarCount2;
            data.RebarDia2 = dRebarDia2;
            data.RebarGrade2 = strRebarGrade2;
            data.RebarChar2 = strRebarChar2;
            return data;
        }

        /// <summary>
        /// 解析梁的上部通长筋根数和直径
        /// </summary>
        /// <param name="strUpThroughRebar">上部通长筋配筋字符串</param>
        /// <returns>是否为一排两种配筋</returns>
        public static bool GetUpThroughRebar(string strUpThroughRebar, out int intUpRebarCount1, out double dUpRebarDia1, out int intUpRebarCount2, out double dUpRebarDia2)
        {
            intUpRebarCount1 = 0;
            dUpRebarDia1 = 0;
            intUpRebarCount2 = 0;
            dUpRebarDia2 = 0;
            //##判断是否为有效钢筋
            bool blnRebarChar = false;
            //##b-1 判断特殊字符
            if (strUpThroughRebar.Length == 0 || strUpThroughRebar.IndexOf('E') > -1)
            {
                return blnRebarChar;
            }
            // Returns true only for layout 1; layout 2 fills both groups but returns false, and
            // every other layout leaves all outputs at 0.
            int intRebarLayout = CommonBusData.GetRebarLayout(strUpThroughRebar);
            switch (intRebarLayout)
            {
                case 0:
                    {
                        //b-2 整根
                        dUpRebarDia1 = CommonBusData.GetRebarDia(strUpThroughRebar, out intUpRebarCount1);
                        break;
                    }
                case 1:
                    {
                        //b-3 一排两种直径
                        string[] arrs = strUpThroughRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        string s1 = arrs[0];
                        string s2 = arrs[1];
                        dUpRebarDia1 = CommonBusData.GetRebarDia(s1, out intUpRebarCount1);
                        dUpRebarDia2 = dUpRebarDia1;
                        arrs = s2.Split(new char[] { '/' });
                        // Row counts come from "a/b" after the space, a for row 1 and b for row 2,
                        // both at the group's diameter.
                        intUpRebarCount1 = int.Parse(arrs[0]);
                        intUpRebarCount2 = int.Parse(arrs[1]);
                        blnRebarChar = true;
                        break;
                    }
                case 2:
                    {
                        //b-4 两排两种直径
                        string[] arrs = strUpThroughRebar.Split(new char[] { '+' });
                        string s1 = arrs[0];
                        string s2 = arrs[1];
                        dUpRebarDia1 = CommonBusData.GetRebarDia(s1, out intUpRebarCount1);
                        dUpRebarDia2 = CommonBusData.GetRebarDia(s2, out intUpRebarCount2);
                        break;
                    }
            }
            return blnRebarChar;
        }
        /// <summary>
        /// 梁的上部通长筋
        /// </summary>
        /// <param name="strUpThroughRebar">梁上部通长筋配筋字符串</param>
        public void AddUpThroughRebar(string strUpThroughRebar, DataRow[] drBeams, RebarData objRebar)
        {
            // Fills objRebar with the support lengths, arc data, cantilever flags and seat types
            // of the run's end spans, then emits the through bars row by row through
            // GetUpRebarLength according to the layout of the notation.
            double dRowOnedia = 0;
            int intCountUpRebarTwo = 0;
            double dRowTwoDia = 0;
            //##取得梁左右端的弧长和锚固长T1+T2+T3+T4
            double T1 = double.Parse(drBeams[objRebar.StartStrideNo - 1]["T1"].ToString());
            // T1 and T2 come from the run's start span and T3 and T4 from its end span, so only
            // the two outer supports of the run are used.
            double T2 = double.Parse(drBeams[objRebar.StartStrideNo - 1]["T2"].ToString());
            double T3 = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T3"].ToString());
            double T4 = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T4"].ToString());
            objRebar.T1 = T1;
            objRebar.T2 = T2;
            objRebar.T3 = T3;
            objRebar.T4 = T4;
            //##取得上部钢筋的配筋信息
            double dLeftSeatVertical = T1 + T2;
            // The full support lengths at each end are passed on as dHcLeft and dHcRight, which
            // GetLinkLength uses as the support width.
            double dRightSeatVertical = T3 + T4;
            double dRebarLong = 0;
            List<ArcStrideData> listArcStrideData = new List<ArcStrideData>();
            for (int j = objRebar.StartStrideNo; j <= objRebar.EndStrideNo; j++)
            {
                // A non-zero Bulge marks an arc span: its angles, radius and width are stored
                // instead of adding its Span, and GetUpRebarLength adds a separate arc length for
                // each bar.
                double dBulge = double.Parse(drBeams[j - 1]["Bulge"].ToString());
                if (dBulge != 0)
                {
                    ArcStrideData arcStrideData = new ArcStrideData();
                    arcStrideData.StartAngle = double.Parse(drBeams[j - 1]["StartAngle"].ToString());
                    arcStrideData.EndAngle = double.Parse(drBeams[j - 1]["EndAngle"].ToString());
                    arcStrideData.Radius = double.Parse(drBeams[j - 1]["Radius"].ToString());
                    arcStrideData.Width = double.Parse(drBeams[j - 1]["Width"].ToString());
                    listArcStrideData.Add(arcStrideData);
                }
                else
                {
                    double dsLen = double.Parse(drBeams[j - 1]["Span"].ToString());
                    dRebarLong += dsLen;
                }
            }
            // Worked example: three straight spans of 6000 with T2 = T3 = 250 give 18000 − 500 =
            // 17500 before the anchorages are added.
            objRebar.ArcStrides = listArcStrideData;
            // The straight length runs between the inner support faces: span sum less the left T2
            // and right T3. Arc spans are added per bar later.
            dRebarLong = dRebarLong - T2 - T3;
            //##判断梁左右端标高是否悬挑
            objRebar.LeftHang = int.Parse(drBeams[objRebar.StartStrideNo - 1]["IsHang"].ToString());
            // The cantilever flags, heights and seat types of both end spans are stored because
            // GetUpRebarLength and GetLinkLength read them from objRebar, not from the rows.
            objRebar.LeftHangHeight = double.Parse(drBeams[objRebar.StartStrideNo - 1]["HangHeight"].ToString());
            objRebar.LeftSeat = drBeams[objRebar.StartStrideNo - 1]["LeftSeat"].ToString();
            objRebar.RightHang = int.Parse(drBeams[objRebar.EndStrideNo - 1]["IsHang"].ToString());
            objRebar.RightHangHeight = double.Parse(drBeams[objRebar.EndStrideNo - 1]["HangHeight"].ToString());
            objRebar.RightSeat = drBeams[objRebar.EndStrideNo - 1]["RightSeat"].ToString();
            //##判断梁配筋是否存在贯通筋
            int intRebarLayout = CommonBusData.GetRebarLayout(strUpThroughRebar);
            string strRebarGrade = "";
            // Layouts 0 to 3 are handled; any other layout code produces no through bar.
            switch (intRebarLayout)
            {
                case 0:
                    {
                        //##单根钢筋
                        int intRebarCount;
                        double dRebarDia = CommonBusData.GetRebarInfo(strUpThroughRebar, out intRebarCount, out strRebarGrade);
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarCount = intRebarCount;
                        objRebar.RebarDia = dRebarDia;
                        objRebar.PerLength = dRebarLong;    //总长度=跨长+位于梁段内的弯弧长+左右直锚固长200
                        objRebar.RebarDivision = "上部通长筋；";
                        GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        break;
                    }
                case 1:
                    {
                        //##一排两种钢筋
                        string[] strUpRebars = strUpThroughRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        string s1 = strUpRebars[0];
                        string s2 = strUpRebars[1];
                        int intRebarCount;
                        double dRebarDia = CommonBusData.GetRebarInfo(s1, out intRebarCount, out strRebarGrade);
                        dRowOnedia = dRebarDia;
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarDia = dRebarDia;
                        strUpRebars = s2.Split(new char[] { '/' });
                        // The count inside the group before the space is replaced: row 1 gets the
                        // number before '/' and row 2 the number after it.
                        objRebar.RebarCount = int.Parse(strUpRebars[0]);
                        intRebarCount = objRebar.RebarCount;
                        objRebar.PerLength = dRebarLong;
                        objRebar.BelongRowNo = 1;
                        objRebar.RebarDivision = "第一排上部通长筋；";
                        GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);

                        objRebar.RebarCount = int.Parse(strUpRebars[1]);
                        intCountUpRebarTwo = objRebar.RebarCount;
                        // PerLength is reset before each call because GetUpRebarLength adds
                        // offsets, bends and anchorages to it in place.
                        objRebar.PerLength = dRebarLong;
                        objRebar.BelongRowNo = 2;
                        objRebar.RebarDivision = "第二排上部通长筋；";
                        GetUpRebarLength(2, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        break;
                    }
                case 2:
                    {
                        //##两排两种钢筋
                        string[] strUpRebars = strUpThroughRebar.Split(new char[] { '+' });
                        string s1 = strUpRebars[0];
                        string s2 = strUpRebars[1];
                        int intRebarCount;
                        // Layout 2 emits both groups as row 1, one after the other, each with its
                        // own diameter and grade.
                        double dRebarDia = CommonBusData.GetRebarInfo(s1, out intRebarCount, out strRebarGrade);
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarCount = intRebarCount;
                        objRebar.RebarDia = dRebarDia;
                        objRebar.PerLength = dRebarLong;
                        objRebar.RebarDivision = "上部通长筋；";
                        GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);

                        dRowOnedia = CommonBusData.GetRebarInfo(s2, out intCountUpRebarTwo, out strRebarGrade);
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarCount = intCountUpRebarTwo;
                        objRebar.RebarDia = dRowOnedia;
                        objRebar.PerLength = dRebarLong;
                        objRebar.RebarDivision = "上部通长筋；";
                        GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        break;
                    }
                case 3:
                    {
                        //##上下两排配不同直径时加密区一排两种钢筋特殊处理
                        string[] strUpRebars = strUpThroughRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        string strPrevRebars = strUpRebars[0];
                        string strLastRebars = strUpRebars[1];
                        //##构建分析
                        strUpRebars = strLastRebars.Split(new char[] { '/' });
                        // Worked example: with a first part of 2 bars before '+' and counts "4/2",
                        // row 1 gets those 2 bars of the first diameter plus 4 − 2 = 2 bars of the
                        // second diameter, and row 2 gets 2 bars of the second diameter.
                        int intFirstCount = int.Parse(strUpRebars[0]);
                        int intSecondCount = int.Parse(strUpRebars[1]);
                        //##1、首先排序
                        strUpRebars = strPrevRebars.Split(new char[] { '+' });
                        string s1 = strUpRebars[0];
                        string s2 = strUpRebars[1];
                        int intCountUpRebarTempOne;
                        int intCountUpRebarTempTwo;
                        dRowOnedia = CommonBusData.GetRebarInfo(s1, out intCountUpRebarTempOne, out strRebarGrade);
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarDia = dRowOnedia;
                        objRebar.RebarCount = intCountUpRebarTempOne;
                        objRebar.PerLength = dRebarLong;
                        objRebar.BelongRowNo = 1;
                        objRebar.RebarDivision = "第一排上部通长筋；";
                        GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        // Without a surplus in the first-row count, row 1 holds only the group
                        // before '+'.
                        if (intFirstCount > intCountUpRebarTempOne)
                        {
                            dRowTwoDia = CommonBusData.GetRebarInfo(s2, out intCountUpRebarTempTwo, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            // The first row is topped up with the second diameter when the '/'
                            // first-row count is larger than the '+' first part.
                            objRebar.RebarCount = intFirstCount - intCountUpRebarTempOne;
                            objRebar.RebarDia = dRowTwoDia;
                            objRebar.PerLength = dRebarLong;
                            objRebar.BelongRowNo = 1;
                            objRebar.RebarDivision = "第一排上部通长筋；";
                            GetUpRebarLength(1, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        }
                        dRowTwoDia = CommonBusData.GetRebarInfo(s2, out intCountUpRebarTempTwo, out strRebarGrade);
                        objRebar.RebarGrade = strRebarGrade;
                        objRebar.RebarCount = intSecondCount;
                        objRebar.RebarDia = dRowTwoDia;
                        objRebar.PerLength = dRebarLong;
                        objRebar.BelongRowNo = 2;
                        objRebar.RebarDivision = "第二排上部通长筋；";
                        GetUpRebarLength(2, dLeftSeatVertical, dRightSeatVertical, objRebar, drBeams);
                        break;
                    }
            }
        }
        /// <summary>
        /// 梁的上部通长筋
        /// </summary>
        /// <param name="intRebarRow">第几排</param>
        /// <param name="dHcLeft">左侧支座宽</param>
        /// <param name="dHcRight">右侧支座宽</param>
        /// <param name="objRebar"></param>
        /// <param name="drBeams"></param>
        public void GetUpRebarLength(int intRebarRow, double dHcLeft, double dHcRight, RebarData objRebar, DataRow[] drBeams)
        {
            // Builds the through bars of one row: both end anchorages or cantilever ends, optional
            // bent-down bars, an optional bar with second verticals, and then one straight bar
            // output for the row, or one per bar on arc runs.
            objRebar.RebarFunction = ZentanorRebarFunType.BeamThroughRebar;
            double dLeftVertical = 0;
            double dRightVertical = 0;
            double dLeftVertical2 = 0;
            double dRightVertical2 = 0;
            double dLeftHorizontal = 0;
            double dRightHorizontal = 0;
            double dLeftDownBend = 0;
            double dRightDownBend = 0;
            double dRowOffset = 0;
            double dSeatFirstMaxDia = 0;
            // Diameters are read for the left support first and used by the left anchorage; they
            // are read again for the right support below, so the values left on objRebar
            // afterwards belong to the right end.
            objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.StartStrideNo, true, drBeams, out dSeatFirstMaxDia);
            objRebar.UpFirstMaxDia = dSeatFirstMaxDia;
            objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.StartStrideNo, drBeams);
            // Non-cantilever ends are anchored through GetLinkLength. Cantilever ends get a
            // vertical drop and, for four or more bars on a span at least four times the
            // cantilever height, a 45 degree bent-down bar.
            if (objRebar.LeftHang == 0)
            {
                // RebarRate and IsWKL are read before GetLinkLength because it forces bent
                // anchorage for IsWKL 1 and compares RebarRate with 0.012 for the second vertical.
                objRebar.RebarRate = GetUpRebarRate(objRebar.StartStrideNo, true, drBeams, objRebar);
                objRebar.IsWKL = GetBeamIsWkl(objRebar.StartStrideNo, drBeams);
                GetLinkLength(objRebar.StartLinkType, intRebarRow, dHcLeft, objRebar.LeftSeat, objRebar, out dLeftHorizontal, out dLeftVertical, out dLeftVertical2);
            }
            else
            {
                // dHigh is the clear span of the cantilever span, not a height; the bent-down test
                // below compares it with four times the cantilever height.
                double dHigh = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams);
                if (intRebarRow == 1)
                {
                    // Worked example: cantilever height 500, cover 25 and largest bar 25 give
                    // max(450, 300) = 450 for the vertical.
                    dLeftVertical = Math.Max(objRebar.LeftHangHeight - 2 * objRebar.ProtectThick, 12 * objRebar.MaxRebarDia);
                    if (objRebar.RebarCount >= 4 && dHigh >= 4 * objRebar.LeftHangHeight)
                    {
                        // 1.4142 is the square root of 2, for a 45 degree slope over the height
                        // plus 10d.
                        dLeftDownBend = 1.4142 * (objRebar.LeftHangHeight + 10 * objRebar.MaxRebarDia);
                        // Worked example: with height 500, d = 25 and cover 25 the straight part
                        // is shortened by 500 + 250 + 25 = 775, and the bent-down part later adds
                        // 1.4142 × 750 ≈ 1060.7.
                        dRowOffset -= (objRebar.LeftHangHeight + 10 * objRebar.MaxRebarDia + objRebar.ProtectThick);
                    }
                    else
                    {
                        dRowOffset -= objRebar.ProtectThick;
                    }
                }
                else
                {
                    // A second-row bar ends at 0.75 of the cantilever span.
                    dRowOffset += -dHigh + 0.75 * dHigh;
                }
            }

            // Re-read for the right end, so the right cantilever vertical and the right
            // GetLinkLength use the diameters of the end span's right support.
            objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.EndStrideNo, false, drBeams, out dSeatFirstMaxDia);
            objRebar.UpFirstMaxDia = dSeatFirstMaxDia;
            objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.EndStrideNo, drBeams);
            // The right end mirrors the left: GetLinkLength for a supported end, otherwise the
            // cantilever vertical and bent-down test.
            if (objRebar.RightHang == 0)
            {
                objRebar.RebarRate = GetUpRebarRate(objRebar.EndStrideNo, false, drBeams, objRebar);
                objRebar.IsWKL = GetBeamIsWkl(objRebar.EndStrideNo, drBeams);
                GetLinkLength(objRebar.EndLinkType, intRebarRow, dHcRight, objRebar.RightSeat, objRebar, out dRightHorizontal, out dRightVertical, out dRightVertical2);
            }
            else
            {
                //##梁悬挑处理
                double dHigh = GetStrideNoClearSpan(objRebar.EndStrideNo, drBeams);
                if (intRebarRow == 1)
                {
                    dRightVertical = Math.Max(objRebar.RightHangHeight - 2 * objRebar.ProtectThick, 12 * objRebar.MaxRebarDia);
                    if (objRebar.RebarCount >= 4 && dHigh >= 4 * objRebar.RightHangHeight)
                    {
                        dRightDownBend = 1.4142 * (objRebar.RightHangHeight + 10 * objRebar.MaxRebarDia);
                        dRowOffset -= (objRebar.RightHangHeight + 10 * objRebar.MaxRebarDia + objRebar.ProtectThick);
                    }
                    else
                    {
                        dRowOffset -= objRebar.ProtectThick;
                    }
                }
                else
                {
                    //##－2：第二排配筋从顶部的配筋算
                    dRowOffset += -dHigh + 0.75 * dHigh;
                }
            }
            //##上部筋长总长度算上偏移量
            objRebar.PerLength += dRowOffset;
            //##根据带不同弯折的情况组织构件信息和输出数据
            //'左右垂直段长度
            objRebar.LeftVertical = dLeftVertical;
            objRebar.RightVertical = dRightVertical;
            objRebar.LeftVertical2 = dLeftVertical2;
            objRebar.RightVertical2 = dRightVertical2;
            objRebar.LeftDownBend = dLeftDownBend;
            objRebar.RightDownBend = dRightDownBend;
            //##创建上部筋
            if (objRebar.LeftDownBend > 0 || objRebar.RightDownBend > 0)
            {
                // Worked example: 5 bars give 5 / 2 = 2 bent-down bars and 5 − 2 = 3 straight bars
                // emitted below.
                objRebar.RebarShape = "DownBend";
                objRebar.PerLength += dLeftDownBend + dRightDownBend;
                // Half the bars, rounded down, are taken as bent-down bars; RebarCount then keeps
                // the rest for the straight bars below.
                int intStraightCount = objRebar.RebarCount - objRebar.RebarCount / 2;
                objRebar.RebarCount /= 2;
                AddBeamReabr(objRebar);
                m_BeamRebarList.Add(objRebar.Clone());
                objRebar.RebarCount = intStraightCount;
            }
            // On arc runs each bar is produced separately with a count of 1; otherwise the loop
            // runs once for all bars of the row.
            int intLength = 1;
            if (objRebar.ArcStrides.Count > 0)
            {
                intLength = objRebar.RebarCount;
            }
            string strRebarName = objRebar.RebarDivision;
            int intRebarCount = objRebar.RebarCount;
            // Saved before the loop because the arc branch overwrites PerLength and RebarDivision
            // for each bar.
            double dPerLength = objRebar.PerLength;
            // On arc spans each bar gets its own length, because its radius steps across the beam
            // width.
            for (int i = 0; i < intLength; i++)
            {
                objRebar.RebarCount = intRebarCount / intLength;
                if (intLength != 1)
                {
                    double dCharandangle = 0;
                    foreach (ArcStrideData drBulge in objRebar.ArcStrides)
                    {
                        double dStartAngle = drBulge.StartAngle;
                        double dEndAngle = drBulge.EndAngle;
                        double dRadius = drBulge.Radius - drBulge.Width / 2 + objRebar.ProtectThick;
                        // Reached only when intLength is more than 1, so intRebarCount − 1 is at
                        // least 1 here.
                        double dOffset = (drBulge.Width - 2 * objRebar.ProtectThick) / (intRebarCount - 1);
                        if (dEndAngle < dStartAngle)
                        {
                            // Angles are in degrees; an end angle below the start wraps once, so
                            // 350 to 20 gives 30 degrees.
                            dEndAngle += 360;
                        }
                        double dCharandangle2 = Math.Abs((dEndAngle - dStartAngle));
                        dCharandangle += ComMethod.GetArcLength(dCharandangle2, dRadius + i * dOffset);
                    }
                    objRebar.PerLength = dPerLength + dCharandangle + dRowOffset;
                    // Each arc bar gets its number in brackets, such as "(1)" or "(2)", so each
                    // carries its own label.
                    objRebar.RebarDivision = strRebarName + "(" + (i + 1) + ")";
                }
                objRebar.HorizontalLength1 = dLeftHorizontal;
                objRebar.HorizontalLength2 = dRightHorizontal;
                if (objRebar.LeftVertical2 > 0 || objRebar.RightVertical2 > 0)
                {
                    // The MainRebar2 bar is built from the current length, which is restored
                    // afterwards, so the ordinary MainRebar bar below starts from the same base.
                    double dBasePerLength = objRebar.PerLength;
                    objRebar.RebarShape = "MainRebar2";
                    // The bend-down lengths were already added to PerLength above and are taken
                    // off again before the straight bar is built.
                    objRebar.PerLength -= dLeftDownBend + dRightDownBend;
                    objRebar.PerLength += dLeftHorizontal + dLeftVertical2;
                    objRebar.PerLength += dRightHorizontal + dRightVertical2;
                    objRebar.LeftDownBend = 0;
                    objRebar.RightDownBend = 0;
                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    objRebar.PerLength = dBasePerLength;
                }
                // The bent-down lengths are taken back off and the GetLinkLength horizontals and
                // verticals are added, giving the straight bar with plain end hooks.
                objRebar.RebarShape = "MainRebar";
                objRebar.PerLength -= dLeftDownBend + dRightDownBend;
                // Worked example for a KL end bent into a 600 column support, row 1 with BCSpace
                // 25 (need 90), d = 25 and Lae above 510: horizontal 510 and vertical 375 add 885
                // at that end.
                objRebar.PerLength += dLeftHorizontal + dLeftVertical;
                objRebar.PerLength += dRightHorizontal + dRightVertical;
                objRebar.LeftDownBend = 0;
                objRebar.RightDownBend = 0;
                objRebar.HorizontalLength = objRebar.PerLength - objRebar.LeftVertical - objRebar.RightVertical;
                AddBeamReabr(objRebar);
                m_BeamRebarList.Add(objRebar.Clone());
            }
        }
        /// <summary>
        /// 构造梁信息
        /// </summary>
        /// <param name="intStrideNo"></param>
        /// <param name="drBeams"></param>
        /// <returns></returns>
        public static int GetBeamIsWkl(int intStrideNo, DataRow[] drBeams)
        {
            // A span whose IsWKL value is empty or not an integer throws here.
            return int.Parse(drBeams[intStrideNo - 1]["IsWKL"].ToString());
        }
        //##梁的支座负筋
        /// <summary>
        /// 当支座负筋带通长筋时，去掉支座负筋的通长筋部分，选出编号最小的支座配筋
        /// </summary>
        /// <param name="strSeatBar"></param>
        /// <param name="strThroughRebar">录入的上部筋数据字符串,</param>
        /// <returns></returns>
        private static string SubSeatRebar(string strSeatBar, string strThroughRebar)
        {
            //##判断是否为有效钢筋
            bool blnRebarChar = ComMethod.ValidRebarChar(strSeatBar);
            // Returns the surplus of a single-group support notation over a single-group through
            // notation as new notation text, or "" when there is none.
            if (!blnRebarChar)
            {
                return "";
            }
            // A support notation written exactly as the through notation has no surplus.
            if (strSeatBar == strThroughRebar)
            {
                return "";
            }
            int intRebarLayout = CommonBusData.GetRebarLayout(strThroughRebar);
            //##只处理整根通长筋
            if (intRebarLayout != 0)
            {
                return "";
            }
            double dspDia = 0;
            int iPNozs = 0;
            string strRebarGrade = "";
            string strLRebarGrade = "";
            dspDia = CommonBusData.GetRebarInfo(strThroughRebar, out iPNozs, out strLRebarGrade);
            double dRebarDia = 0;
            int intRebarCount1 = 0;
            int intRebarCount2 = 0;
            string strRebarGrade2 = "";
            intRebarLayout = CommonBusData.GetRebarLayout(strSeatBar);
            switch (intRebarLayout)
            {
                case 0:
                    {
                        //##整根
                        dRebarDia = CommonBusData.GetRebarInfo(strSeatBar, out intRebarCount1, out strRebarGrade);
                        // Worked example: a support group of 4 bars against a through group of 2
                        // with the same diameter 25 and the same grade gives "2", the grade mark
                        // and "25".
                        if (dRebarDia == dspDia && strLRebarGrade == strRebarGrade && intRebarCount1 > iPNozs)
                        {
                            string strTempzjw = "";
                            CommonBusData.GetRebarGrade(strSeatBar, out strTempzjw);
                            // Returns only the surplus of a single-layout support bar over the
                            // through bar: count difference, grade mark and diameter. Other
                            // layouts fall through to "".
                            return (intRebarCount1 - iPNozs) + strTempzjw + dRebarDia;
                        }
                        break;
                    }
                case 1:
                    {
                        //##一排两种
                        string[] tempArr = strSeatBar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        string s1 = tempArr[0];
                        string s2 = tempArr[1];
                        dRebarDia = CommonBusData.GetRebarInfo(s1, out intRebarCount1, out strRebarGrade);
                        tempArr = s2.Split(new char[] { '/' });
                        intRebarCount1 = int.Parse(tempArr[0]);
                        intRebarCount2 = int.Parse(tempArr[1]);
                        break;
                    }
                case 2:
                    {
                        //##两排两种
                        string[] tempArr = strSeatBar.Split(new char[] { '+' });
                        string s1 = tempArr[0];
                        string s2 = tempArr[1];
                        CommonBusData.GetRebarInfo(s2, out intRebarCount2, out strRebarGrade2);
                        break;
                    }
                case 3:
                    {
                        //##拼接套选
                        string[] tempArr = strSeatBar.Split(new char[] { '+' });
                        string s1 = tempArr[0];
                        string s2 = tempArr[1];
                        tempArr = s2.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        s1 = tempArr[0];
                        string s3 = tempArr[1];
                        dRebarDia = CommonBusData.GetRebarInfo(s1, out intRebarCount1, out strRebarGrade);
                        tempArr = s3.Split(new char[] { '/' });
                        intRebarCount1 = int.Parse(tempArr[0]);
                        intRebarCount2 = int.Parse(tempArr[1]);
                        break;
                    }
                case 4:
                    {
                        //##混合套选
                        string[] tempArr = strSeatBar.Split(new char[] { '+' });
                        string s1 = tempArr[0];
                        string s2 = tempArr[1];
                        tempArr = s2.Split(new char[] { '/' });
                        s1 = tempArr[0];
                        string s3 = tempArr[1];
                        dRebarDia = CommonBusData.GetRebarInfo(s1, out intRebarCount1, out strRebarGrade);
                        CommonBusData.GetRebarInfo(s3, out intRebarCount2, out strRebarGrade2);
                        break;
                    }
            }
            return "";
        }
        /// <summary>
        /// Builds the remainder of support notation objRebarMax after taking off objRebarMin:
        /// grades, characters, row flag, span and position come from objRebarMax, counts are
        /// subtracted row by row and each diameter is the larger of the two. With a null
        /// objRebarMin the original object is returned, not the new one. Counts can go negative;
        /// callers keep only remainders whose summed count is above 0.
        /// </summary>
        private static RebarStringData SubRebarData(RebarStringData objRebarMax, RebarStringData objRebarMin)
        {
            RebarStringData data = new RebarStringData();
            //##支座负筋的函数特殊处理
            data.DoubleRow = objRebarMax.DoubleRow;
            data.StrideNo = objRebarMax.StrideNo;
            data.Position = objRebarMax.Position;
            data.RebarGrade1 = objRebarMax.RebarGrade1;
            data.RebarGrade2 = objRebarMax.RebarGrade2;
            data.RebarChar1 = objRebarMax.RebarChar1;
            data.RebarChar2 = objRebarMax.RebarChar2;
            if (objRebarMin == null)
            {
                return objRebarMax;
            }
            // Counts are reduced by the through bars already provided; the diameter is the larger
            // of the two.
            data.RebarCount1 = objRebarMax.RebarCount1 - objRebarMin.RebarCount1;
            data.RebarCount2 = objRebarMax.RebarCount2 - objRebarMin.RebarCount2;
            data.RebarDia1 = Math.Max(objRebarMax.RebarDia1, objRebarMin.RebarDia1);
            data.RebarDia2 = Math.Max(objRebarMax.RebarDia2, objRebarMin.RebarDia2);
            return data;
        }
        /// <summary>
        /// Collects support notations span by span in the order left, through, right, reduces each
        /// by the through bars in objRebar.RebarString and keeps those with bars left. A span
        /// without a through notation closes the current group after its left entry, so each group
        /// runs from one gap in the through notations to the next, and the group holding the end
        /// span's right entry is closed there. DealSeatThroughRebar then emits each group.
        /// </summary>
        public void CountSeatRebar(int intStartStrideNo, int intEndStrideNo, RebarData objRebar, DataRow[] drBeams)
        {
            bool blnValidRebar = false;
            List<List<RebarStringData>> listBeamRebarStringData = new List<List<RebarStringData>>();
            //##梁支座负筋参数集
            List<RebarStringData> listRebarString = new List<RebarStringData>();  //##保存支座 （左、中、右）的支座负筋配置信息集合
            //##梁上部通长筋长度信息,比较操作
            int intIsHang = ((drBeams[intStartStrideNo - 1]["IsHang"].ToString())).ToInt();
            // Only the end span's cantilever flag changes where the last group is closed.
            int intisHangEnd = ((drBeams[intEndStrideNo - 1]["IsHang"].ToString())).ToInt();
            for (int j = intStartStrideNo; j <= intEndStrideNo; j++)
            {
                RebarStringData objRebarMin = null;
                RebarStringData objRebarMax = null;
                string strLRebar = drBeams[j - 1]["SeatLeftRebar"].ToString();
                //##判断是否为有效钢筋
                blnValidRebar = ComMethod.ValidRebarChar(strLRebar);
                if (blnValidRebar)
                {
                    objRebarMax = GetRebarStringData(strLRebar);
                    //##取数量队列中的最小数
                    objRebarMin = SubRebarData(objRebarMax, objRebar.RebarString);
                    // Entries that equal the through bars leave a zero remainder and are dropped
                    // here.
                    if (objRebarMin.RebarCount1 + objRebarMin.RebarCount2 > 0)
                    {
                        objRebarMin.StrideNo = j;
                        objRebarMin.Position = "L";
                        listRebarString.Add(objRebarMin);
                    }
                }
                // The M entry comes from SeatThroughRebar, which SetStrideLinkJoin may have filled
                // earlier for short or cantilever spans.
                string strUpThroughRebar = drBeams[j - 1]["SeatThroughRebar"].ToString();
                blnValidRebar = ComMethod.ValidRebarChar(strUpThroughRebar);
                if (blnValidRebar)
                {
                    objRebarMax = GetRebarStringData(strUpThroughRebar);
                    //##取数量队列中的最小数
                    objRebarMin = SubRebarData(objRebarMax, objRebar.RebarString);
                    if (objRebarMin.RebarCount1 + objRebarMin.RebarCount2 > 0)
                    {
                        objRebarMin.StrideNo = j;
                        objRebarMin.Position = "M";
                        listRebarString.Add(objRebarMin);
                    }
                }
                else
                {
                    // A support without a through bar closes the current group of support entries.
                    if (listRebarString.Count > 0)
                    {
                        // Worked example with three spans, no through notations and support bars
                        // at every support: the groups are [L1], [R1, L2], [R2, L3] and [R3]; R1
                        // and L2 describe the same support between spans 1 and 2.
                        listBeamRebarStringData.Add(listRebarString);
                        listRebarString = new List<RebarStringData>();
                    }
                }
                string strRRebar = drBeams[j - 1]["SeatRightRebar"].ToString();
                //##判断是否为有效钢筋
                blnValidRebar = ComMethod.ValidRebarChar(strRRebar);
                if (blnValidRebar)
                {
                    objRebarMax = GetRebarStringData(strRRebar);
                    //##取数量队列中的最小数
                    objRebarMin = SubRebarData(objRebarMax, objRebar.RebarString);
                    if (objRebarMin.RebarCount1 + objRebarMin.RebarCount2 > 0)
                    {
                        objRebarMin.StrideNo = j;
                        objRebarMin.Position = "R";
                        listRebarString.Add(objRebarMin);
                        // For a cantilevered end span the group is closed at the right support of
                        // the span before it, the support where the cantilever span begins.
                        if (intisHangEnd == 0)
                        {
                            if (j == intEndStrideNo)
                            {
                                listBeamRebarStringData.Add(listRebarString);
                            }
                        }
                        else
                        {
                            // For a cantilevered last span the group closes one span early.
                            if (j == intEndStrideNo - 1)
                            {
                                listBeamRebarStringData.Add(listRebarString);
                            }
                        }
                    }
                }
            }
            // Groups are handled in order; each call may emit several bars and recurse.
            foreach (List<RebarStringData> list in listBeamRebarStringData)
            {
                DealSeatThroughRebar(intStartStrideNo, intEndStrideNo, list, objRebar, drBeams);
            }
        }

        /// <summary>
        /// Emits one group of support entries in layers: the entry with the fewest bars is emitted
        /// as a bar running from the group's first to its last entry, it is subtracted from every
        /// entry, and the remainders are split wherever one drops to zero and handled again. The
        /// chosen entry always drops to zero, so each recursive group is shorter than the one
        /// before and the recursion ends.
        /// </summary>
        private void DealSeatThroughRebar(int intStartStrideNo, int intEndStrideNo, List<RebarStringData> listRebar, RebarData objRebar, DataRow[] drBeams)
        {
            if (listRebar.Count == 0)
            {
                return;
            }
            // Only a strictly smaller total replaces the current minimum, so ties keep the earlier
            // entry.
            RebarStringData objRebarMin = listRebar[0];
            for (int j = 1; j < listRebar.Count; j++)
            {
                RebarStringData objRebarMax1 = listRebar[j];
                //##取根数最少的支座配筋
                if (objRebarMin.RebarCount1 + objRebarMin.RebarCount2 > objRebarMax1.RebarCount1 + objRebarMax1.RebarCount2)
                {
                    objRebarMin = objRebarMax1;
                }
            }
            // The range of the bar is taken from the group's first and last entries before the
            // minimum is emitted.
            objRebar.StartStrideNo = listRebar[0].StrideNo;
            objRebar.StartPosition = listRebar[0].Position;
            objRebar.EndStrideNo = listRebar[listRebar.Count - 1].StrideNo;
            objRebar.EndPosition = listRebar[listRebar.Count - 1].Position;
            // Worked example: entries with 4, 2 and 4 bars in one row emit 2 bars over the whole
            // group; the remainders 2, 0 and 2 form two one-entry groups, each emitted as 2 bars
            // at its own support.
            CountSeatThroughRebar(intStartStrideNo, intEndStrideNo, objRebarMin, objRebar, drBeams);
            List<List<RebarStringData>> listBeamRebarStringData = new List<List<RebarStringData>>();
            List<RebarStringData> listTemp = new List<RebarStringData>();
            for (int j = 0; j < listRebar.Count; j++)
            {
                RebarStringData objRebarMax1 = listRebar[j];
                RebarStringData objRebarMax = SubRebarData(objRebarMax1, objRebarMin);
                if (objRebarMax.RebarCount1 + objRebarMax.RebarCount2 > 0)
                {
                    listTemp.Add(objRebarMax);
                    if (j == listRebar.Count - 1)
                    {
                        listBeamRebarStringData.Add(listTemp);
                    }
                }
                else if (listTemp.Count > 0)
                {
                    listBeamRebarStringData.Add(listTemp);
                    listTemp = new List<RebarStringData>();
                }
            }
            foreach (List<RebarStringData> list in listBeamRebarStringData)
            {
                DealSeatThroughRebar(intStartStrideNo, intEndStrideNo, list, objRebar, drBeams);
            }
        }

        /// <summary>
        /// Turns a group's first and last entries into a bar position and a span range, then emits
        /// row 1 and, when present, the second group through GetSeatRebarLength.
        /// </summary>
        public void CountSeatThroughRebar(int intStartStrideNo, int intEndStrideNo, RebarStringData objMin, RebarData objRebar, DataRow[] drBeams)
        {
            string strPosition = "M";

            // A one-entry group keeps its own position L, M or R; a longer group is treated as a
            // running bar, M, except for the adjacent right-to-left case below.
            if (objRebar.StartPosition == objRebar.EndPosition && objRebar.StartStrideNo == objRebar.EndStrideNo)
            {
                strPosition = objRebar.StartPosition;
            }
            // A run from the right support of one span to the left support of the next is the same
            // support, so it is treated as a single-support "L" bar.
            if (objRebar.EndStrideNo - objRebar.StartStrideNo == 1)
            {
                if (objRebar.StartPosition == "R" && objRebar.EndPosition == "L")
                {
                    strPosition = "L";
                    objRebar.StartStrideNo = objRebar.EndStrideNo;
                }
                else
                {
                    strPosition = "M";
                }
            }

            if (strPosition == "M")
            {
                switch (objRebar.StartPosition)
                {
                    // An L start makes the start span count as the range start for
                    // GetSeatRebarLength, so the bar is anchored into that support instead of
                    // extending a third of the span past it.
                    case "L":
                        intStartStrideNo = objRebar.StartStrideNo;
                        break;
                    // An R start moves the start to the next span, and an L end below moves the
                    // end back one span, so the M branch sums the spans between those two
                    // supports.
                    case "R":
                        objRebar.StartStrideNo += 1;
                        break;
                }
                switch (objRebar.EndPosition)
                {
                    case "L":
                        objRebar.EndStrideNo -= 1;
                        break;
                    case "R":
                        intEndStrideNo = objRebar.EndStrideNo;
                        break;
                }
            }

            // Negative or zero counts fail this test and emit nothing for that row.
            if (objMin.RebarCount1 > 0)
            {
                objRebar.RebarGrade = objMin.RebarGrade1;
                objRebar.RebarCount = objMin.RebarCount1;
                objRebar.RebarDia = objMin.RebarDia1;
                GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);
            }

            int intRebarRow = 1;
            // Without DoubleRow the second group is emitted as another row-1 bar, as for a '+'
            // notation with two diameters in one row.
            if (objMin.DoubleRow)
            {
                intRebarRow = 2;
            }
            if (objMin.RebarCount2 > 0)
            {
                objRebar.RebarGrade = objMin.RebarGrade2;
                objRebar.RebarCount = objMin.RebarCount2;
                objRebar.RebarDia = objMin.RebarDia2;
                GetSeatRebarLength(intStartStrideNo, intEndStrideNo, intRebarRow, objRebar, drBeams, strPosition);
            }
        }
        /// <summary>
        /// 完成支座筋间相同判断重复，算上下部筋等实际根数
        /// </summary>
        /// <param name="intStartStrideNo"></param>
        /// <param name="intEndStrideNo"></param>
        /// <param name="objRebar"></param>
        /// <param name="drBeams"></param>
        public void CountSeatRebar1(int intStartStrideNo, int intEndStrideNo, RebarData objRebar, DataRow[] drBeams)
        {
            // Builds support entries as text of the form notation-position-span, with "-More"
            // added for remainders left after the through bar, then parses each entry back and
            // emits its rows through GetSeatRebarLength.
            bool blnThroughStart = false;
            bool blnValidRebar = false;
            List<string> listStrideNo = new List<string>();           //记录符合配筋条件的 [支座筋编号]
            //##获取合理的支座配筋 至除去支座筋中通长筋的影响 获得合理的支座筋配置信息
            for (int j = intStartStrideNo; j <= intEndStrideNo; j++)
            {
                string strUpThroughRebar = drBeams[j - 1]["SeatThroughRebar"].ToString();
                string strLeftRebar = drBeams[j - 1]["SeatLeftRebar"].ToString();
                string strRightRebar = drBeams[j - 1]["SeatRightRebar"].ToString();
                blnValidRebar = ComMethod.ValidRebarChar(strUpThroughRebar);
                if (blnValidRebar)
                {
                    //支座两端去掉通长筋的相同配筋部分，选出编号最小的支座配筋
                    if (strLeftRebar.Length > 0)
                    {
                        strLeftRebar = SubSeatRebar(strLeftRebar, strUpThroughRebar);
                        if (strLeftRebar.Length > 0)
                        {
                            // The "-More" suffix makes the '-' split give four parts; the Length
                            // == 3 tests below use that to tell remainder entries from plain ones.
                            listStrideNo.Add(strLeftRebar + "-L-" + j + "-More");
                        }
                    }
                    //##支座的右端配筋
                    if (strRightRebar.Length > 0)
                    {
                        strRightRebar = SubSeatRebar(strRightRebar, strUpThroughRebar);
                        if (strRightRebar.Length > 0)
                        {
                            if (j == intEndStrideNo)
                            {
                                listStrideNo.Add(strRightRebar + "-R-" + j + "-More");
                            }
                        }
                    }
                    if (!blnThroughStart)
                    {
                        // Only the first span with a through notation adds an M entry;
                        // blnThroughStart stays true until a later span without a through notation
                        // but with a left notation clears it.
                        listStrideNo.Add(strUpThroughRebar + "-M-" + j);
                        blnThroughStart = true;
                    }
                }
                else
                {
                    //##当支座左右有通长筋时
                    blnValidRebar = ComMethod.ValidRebarChar(strLeftRebar);
                    if (blnValidRebar)
                    {
                        if (blnThroughStart)
                        {
                            if (j == intEndStrideNo)
                            {
                                blnValidRebar = ComMethod.ValidRebarChar(strRightRebar);
                                if (!blnValidRebar)
                                {
                                    continue;
                                }
                                else
                                {
                                    listStrideNo.Add(strRightRebar + "-R-" + j);
                                }
                            }
                            //##有通长筋则左右的钢筋都不计算
                            blnThroughStart = false;
                        }
                        else         //'无通长筋左右钢筋都要计算
                        {
                            listStrideNo.Add(strLeftRebar + "-L-" + j);
                            if (j == intEndStrideNo)
                            {
                                blnValidRebar = ComMethod.ValidRebarChar(strRightRebar);
                                if (blnValidRebar)
                                {
                                    listStrideNo.Add(strRightRebar + "-R-" + j);
                                }
                            }
                        }
                    }
                }
            }

            //'计算钢筋长度
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strRebarGrade = "";
            double dRebarDia2 = 0;
            int intRebarCount2 = 0;
            // Through-bar counts and diameters come from span 1's UpThroughRebar column and are
            // subtracted below wherever the diameters match.
            string strThroughRebar = drBeams[0]["UpThroughRebar"].ToString();
            if (strThroughRebar.Length > 0)
            {
                GetUpThroughRebar(strThroughRebar, out intRebarCount, out dRebarDia, out intRebarCount2, out dRebarDia2);
            }
            for (int r = 0; r < listStrideNo.Count; r++)
            {
                string strTemp = listStrideNo[r];
                string[] arrStrideNo = strTemp.Split(new char[] { '-' });
                string strLeftRebar = arrStrideNo[0];
                string strPosition = arrStrideNo[1];
                int intStrideNo = int.Parse(arrStrideNo[2]);
                //##先定全局排列号
                int intMinRebarCount = 0;
                double dMinRebarDia = 0;
                int intMaxRebarCount = 0;
                double dMaxRebarDia = 0;
                objRebar.StartStrideNo = intStrideNo;
                objRebar.EndStrideNo = intStrideNo;
                // For an M entry the run end comes from the next plain entry at span k: k − 1 when
                // k is intEndStrideNo, otherwise k − 2; with no such entry the run stays on its
                // own span.
                if (strPosition == "M")
                {
                    for (int i = r + 1; i < listStrideNo.Count; i++)
                    {
                        strTemp = listStrideNo[i];
                        arrStrideNo = strTemp.Split(new char[] { '-' });
                        if (arrStrideNo.Length == 3)
                        {
                            int intEnd = int.Parse(arrStrideNo[2]);
                            if (intEnd == intEndStrideNo)
                            {
                                objRebar.EndStrideNo = intEnd - 1;
                            }
                            else
                            {
                                objRebar.EndStrideNo = intEnd - 2;
                            }
                            break;
                        }
                    }
                }
                int intLayout = CommonBusData.GetRebarLayout(strLeftRebar);
                switch (intLayout)
                {
                    case 0:
                        {
                            dMinRebarDia = CommonBusData.GetRebarInfo(strLeftRebar, out intMinRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intMinRebarCount;                                   //##称筋根数
                            objRebar.RebarDia = dMinRebarDia;
                            //##判断支座是否有通长筋
                            if (objRebar.RebarDia == dRebarDia && arrStrideNo.Length == 3)
                            {
                                objRebar.RebarCount -= intRebarCount;
                            }
                            if (objRebar.RebarCount > 0)
                            {
                                GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);     //##第一排负筋，初始化数据
                            }
                            break;
                        }
                    case 1:
                        {
                            string[] tempArr = strLeftRebar.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            string s1 = tempArr[0];
                            string s2 = tempArr[1];
                            dMinRebarDia = CommonBusData.GetRebarInfo(s1, out intMinRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarDia = dMinRebarDia;
                            tempArr = s2.Split(new char[] { '/' });
                            objRebar.RebarCount = int.Parse(tempArr[0]);                                           //##第一排配筋的根数
                            //##判断支座是否有通长筋
                            if (objRebar.RebarDia == dRebarDia && tempArr.Length == 3)
                            {
                                objRebar.RebarCount -= intRebarCount;
                            }
                            if (objRebar.RebarCount > 0)
                            {
                                GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);     //##第一排负筋
                            }
                            //##判断支座是否有通长筋
                            objRebar.RebarCount = int.Parse(tempArr[1]);
                            if (objRebar.RebarDia == dRebarDia2)
                            {
                                objRebar.RebarCount -= intRebarCount2;
                            }
                            if (objRebar.RebarCount > 0)
                            {
                                GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 2, objRebar, drBeams, strPosition);     //##第二排负筋
                            }
                            break;
                        }
                    case 2:
                        {
                            //'上下两排配筋
                            string[] tempArr = strLeftRebar.Split(new char[] { '+' });
                            string s1 = tempArr[0];
                            string s2 = tempArr[1];
                            // Layout 2 emits only the group after '+' as row 1.
                            dMaxRebarDia = CommonBusData.GetRebarInfo(s2, out intMaxRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intMaxRebarCount;
                            objRebar.RebarDia = dMaxRebarDia;
                            GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);
                            break;
                        }
                    case 3:
                        {
                            //##上下两排配筋
                            string[] tempArr = strLeftRebar.Split(new char[] { '+' });
                            string s1 = tempArr[0];
                            string s2 = tempArr[1];
                            tempArr = s2.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            s1 = tempArr[0];
                            s2 = tempArr[1];
                            dMinRebarDia = CommonBusData.GetRebarInfo(s1, out intMinRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarDia = dMinRebarDia;
                            tempArr = s2.Split(new char[] { '/' });
                            objRebar.RebarCount = int.Parse(tempArr[0]);
                            GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);      //##第一排配筋根数
                            objRebar.RebarCount = int.Parse(tempArr[1]);
                            GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 2, objRebar, drBeams, strPosition);//##第二排负筋
                            break;
                        }
                    case 4:
                        {
                            //##上下两排配筋
                            string[] tempArr = strLeftRebar.Split(new char[] { '+' });
                            string s1 = tempArr[0];
                            string s2 = tempArr[1];
                            tempArr = s2.Split(new char[] { '/' });
                            s1 = tempArr[0];
                            s2 = tempArr[1];
                            dMinRebarDia = CommonBusData.GetRebarInfo(s1, out intMinRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intMinRebarCount;
                            objRebar.RebarDia = dMinRebarDia;
                            GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 1, objRebar, drBeams, strPosition);       //##第一排负筋
                            dMaxRebarDia = CommonBusData.GetRebarInfo(s2, out intMaxRebarCount, out strRebarGrade);
                            objRebar.RebarGrade = strRebarGrade;
                            objRebar.RebarCount = intMaxRebarCount;
                            objRebar.RebarDia = dMaxRebarDia;
                            GetSeatRebarLength(intStartStrideNo, intEndStrideNo, 2, objRebar, drBeams, strPosition);       //##第二排负筋
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// 获取交于支座的箍筋肢数
        /// </summary>
        /// <param name="intStrideNo"></param>
        /// <param name="drBeams"></param>
        /// <returns></returns>
        public static int GetMaxHoopRebarLimb(int intStrideNo, DataRow[] drBeams)
        {
            // Returns 0 for an empty notation or one starting with E; otherwise the digit after
            // '(' is the leg count.
            int intHoopRebarLimb = 0;
            string strHoopRebar = drBeams[intStrideNo - 1]["HoopRebar"].ToString();
            if (strHoopRebar.Length > 0 && !strHoopRebar.StartsWith("E"))
            {
                int tmpIndex = strHoopRebar.IndexOf("(");
                // Reads just one digit after '(', so a leg count of 10 or more is read as 1.
                intHoopRebarLimb = int.Parse(strHoopRebar.Substring(tmpIndex + 1, 1));
            }
            return intHoopRebarLimb;
        }

        /// <summary>
        /// Emits a straight short bottom bar of 0.8 times the given span's clear span, so 5500
        /// gives 4400; count, grade and diameter come from objRebar as the caller left them.
        /// </summary>
        public void GetDownRebarLength2(int intStrideNo, RebarData objRebar, DataRow[] drBeams)
        {
            objRebar.RebarShape = "MainRebar";
            objRebar.LeftVertical = 0;
            objRebar.RightVertical = 0;
            objRebar.LeftDownBend = 0;
            objRebar.RightDownBend = 0;
            //##按跨净长的0.8倍计算
            objRebar.PerLength = 0.8 * GetStrideNoClearSpan(intStrideNo, drBeams);
            AddBeamReabr(objRebar);
            m_BeamRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 计算下部纵筋长度
        /// </summary>
        /// <param name="intRebarRow"></param>
        /// <param name="drBeams"></param>
        /// <param name="blnWaise"></param>
        public void GetDownRebarLength(int intRebarRow, RebarData objRebar, DataRow[] drBeams, bool blnWaise)
        {
            // Shape fields are cleared first because the previous bar's values stay on the shared
            // object.
            objRebar.LeftVertical = 0;
            objRebar.RightVertical = 0;
            objRebar.LeftDownBend = 0;
            objRebar.RightDownBend = 0;
            objRebar.PerLength = 0;
            // T1 and T2 come from the run's start span and T3 and T4 from its end span; only the
            // outer supports of the run are used.
            double dTop1ArcLen = double.Parse(drBeams[objRebar.StartStrideNo - 1]["T1"].ToString());
            double dTop2ArcLen = double.Parse(drBeams[objRebar.StartStrideNo - 1]["T2"].ToString());
            double dBottom1ArcLen = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T3"].ToString());
            double dBottom2ArcLen = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T4"].ToString());
            objRebar.LeftHang = int.Parse(drBeams[objRebar.StartStrideNo - 1]["IsHang"].ToString());
            objRebar.LeftSeat = drBeams[objRebar.StartStrideNo - 1]["LeftSeat"].ToString();
            objRebar.RightHang = int.Parse(drBeams[objRebar.EndStrideNo - 1]["IsHang"].ToString());
            objRebar.RightSeat = drBeams[objRebar.EndStrideNo - 1]["RightSeat"].ToString();
            int intIsHangStart = ((drBeams[objRebar.StartStrideNo - 1]["IsHang"].ToString())).ToInt();
            int intisHangEnd = ((drBeams[objRebar.EndStrideNo - 1]["IsHang"].ToString())).ToInt();
            double dTopSideLen = dTop1ArcLen + dTop2ArcLen;
            double dBottomSideLen = dBottom1ArcLen + dBottom2ArcLen;
            double dRebarLength = 0;
            double dLeftVertical = 0;
            double dRightVertical = 0;
            double dLaeLeft = 0;
            double dLaeRight = 0;
            double dVertical2 = 0;
            // A cantilever end with no support length loses only the cover.
            if (objRebar.LeftHang == 1 && dTopSideLen == 0)
            {
                // With no support at a cantilever end the bar simply stops at the cover, with no
                // anchorage added.
                dRebarLength -= objRebar.ProtectThick;
            }
            else
            {
                if (intIsHangStart == 0)  //##如果不为悬挑计算伸出长头加勾干长度
                {
                    objRebar.IsWKL = 0;
                    // Negative rows −1 and −2 select the bottom-row offsets in GetLinkLength,
                    // unless BUpAlign is 对齐, which maps them to rows 1 and 2.
                    GetLinkLength(objRebar.StartLinkType, intRebarRow, dTopSideLen, objRebar.LeftSeat, objRebar, out dLaeLeft, out dLeftVertical, out dVertical2);
                }
                else                 //如果为悬挑使用
                {
                    // A cantilever end anchors a straight 12d.
                    dLaeLeft = 12 * objRebar.MaxRebarDia;
                    dLeftVertical = 0;
                }
                // Worked example: a 400 column support for row −1 with BCSpace 25 and
                // UpFirstMaxDia 25 needs 30 + 10 + 25 + 50 = 115; with Lae above 285 the end
                // bends, with horizontal 285 and vertical 15 × 20 = 300 for a largest diameter of
                // 20, adding 585.
                dRebarLength += dLaeLeft + dLeftVertical;
                objRebar.HorizontalLength1 = dLaeLeft;
            }
            if (objRebar.RightHang == 1 && dBottomSideLen == 0)
            {
                dRebarLength -= objRebar.ProtectThick;
            }
            else
            {
                if (intisHangEnd == 0) //##如果不为悬挑计算伸出长头加勾干长度
                {
                    objRebar.IsWKL = 0;
                    GetLinkLength(objRebar.EndLinkType, intRebarRow, dBottomSideLen, objRebar.RightSeat, objRebar, out dLaeRight, out dRightVertical, out dVertical2);
                }
                else
                {
                    dLaeRight = 12 * objRebar.MaxRebarDia;
                    dRightVertical = 0;
                }
                dRebarLength += dLaeRight + dRightVertical;
                objRebar.HorizontalLength2 = dLaeRight;
            }
            int intCount = objRebar.RebarCount;
            // One length per output: a single entry without arc spans, two for waist bars on arc
            // runs, and one per bar for other bars on arc runs.
            List<double> listTemp = GetBeamStrideArcLen(objRebar, drBeams, blnWaise);

            for (int j = 0; j < listTemp.Count; j++)
            {
                double dItemTemp = listTemp[j];
                // Support lengths inside the spans (T2 left, T3 right) are taken off before the
                // end anchorages are added.
                dItemTemp = dItemTemp - dTop2ArcLen - dBottom1ArcLen;
                dItemTemp = dItemTemp + dRebarLength;
                // Integer division splits the bars evenly over the per-bar arc lengths; any
                // remainder is dropped.
                objRebar.RebarCount = intCount / listTemp.Count;
                objRebar.RebarShape = "MainRebar";
                // Worked example: run 1~2 of straight spans 6000 + 6000 with T2 = T3 = 250 and 585
                // at each end gives 12000 − 500 + 1170 = 12670 per bar.
                objRebar.PerLength = dItemTemp;
                objRebar.LeftVertical = dLeftVertical;
                objRebar.RightVertical = dRightVertical;
                AddBeamReabr(objRebar);
                m_BeamRebarList.Add(objRebar.Clone());
            }
        }
        /// <summary>
        /// 获取支座伸出长度
        /// </summary>
        /// <param name="intStrideNo">跨数</param>
        /// <param name="drBeams">Beam数据集</param>
        /// <param name="blnLeft">左侧或右侧</param>
        /// <param name="strClassType">构件类型</param>
        /// <returns>支座伸出长度</returns>
        public static double GetSeatLength(int intStrideNo, DataRow[] drBeams, bool blnLeft, string strClassType)
        {
            //##梁架立筋与支座连接根数
            int pCount = 3;
            //##判断梁类型
            if (strClassType == "L")
            {
                // A class L beam divides by 5, any other class by 3, so an L beam's extension is a
                // fifth of the clear span.
                pCount = 5;
            }
            double dDsLen = 0;
            //##对齐梁跨左右端通长筋的配置长度
            double dThroughArcLen = GetStrideNoClearSpan(intStrideNo, drBeams) / pCount;
            // The previous span is used only from span 2 on, and the next span only before the
            // last row, so the two beam ends use their own span alone.
            double dPrevArcLen = 0;
            if (intStrideNo > 1)
            {
                dPrevArcLen = GetStrideNoClearSpan(intStrideNo - 1, drBeams) / pCount;
            }
            double dLast = 0;
            if (intStrideNo != drBeams.Length)
            {
                dLast = GetStrideNoClearSpan(intStrideNo + 1, drBeams) / pCount;
            }
            if (blnLeft)
            {
                // Worked example: span 2 of a KL with clear spans 6000 and 4000 gives a left
                // length of max(2000, 1333.3) = 2000.
                dDsLen = Math.Max(dPrevArcLen, dThroughArcLen);
            }
            else
            {
                dDsLen = Math.Max(dThroughArcLen, dLast);
            }
            return dDsLen;
        }

        /// <summary>
        /// 获取支座负筋长度
        /// </summary>
        /// <param name="intStartStrideNo"></param>
        /// <param name="intEndStrideNo"></param>
        /// <param name="intRebarRow"></param>
        /// <param name="objRebar"></param>
        /// <param name="drBeams"></param>
        /// <param name="strPosition"></param>
        public void GetSeatRebarLength(int intStartStrideNo, int intEndStrideNo, int intRebarRow, RebarData objRebar, DataRow[] drBeams, string strPosition)
        {
            // SeatRebarPosition records on the bar whether it sits at a left support, runs
            // through, or sits at a right support.
            objRebar.SeatRebarPosition = strPosition;
            //'悬挑构件负筋：弯折角度 * Lhc-保护层:弯折角度可参照15G101.11-1-76
            //##取到当前跨的相关信息
            double dConcreteThick = 10;
            //上部筋弯折值
            objRebar.LeftVertical = 0;
            objRebar.RightVertical = 0;
            objRebar.LeftDownBend = 0;
            objRebar.RightDownBend = 0;
            objRebar.PerLength = 0;
            objRebar.RebarFunction = ZentanorRebarFunType.BeamSeatRebar;
            //## 判断悬挑支座
            int intIsHangStart = ((drBeams[intStartStrideNo - 1]["IsHang"].ToString())).ToInt();
            int intIsHangEnd = ((drBeams[intEndStrideNo - 1]["IsHang"].ToString())).ToInt();
            objRebar.LeftHang = int.Parse(drBeams[objRebar.StartStrideNo - 1]["IsHang"].ToString());
            objRebar.LeftHangHeight = double.Parse(drBeams[objRebar.StartStrideNo - 1]["HangHeight"].ToString());
            objRebar.LeftSeat = drBeams[objRebar.StartStrideNo - 1]["LeftSeat"].ToString();
            objRebar.RightHang = int.Parse(drBeams[objRebar.EndStrideNo - 1]["IsHang"].ToString());
            objRebar.RightHangHeight = double.Parse(drBeams[objRebar.EndStrideNo - 1]["HangHeight"].ToString());
            objRebar.RightSeat = drBeams[objRebar.EndStrideNo - 1]["RightSeat"].ToString();

            // The T values are read from the bar's start span; the M case re-reads T3 and T4 from
            // its end span further down.
            DataRow drBeam = drBeams[objRebar.StartStrideNo - 1];
            double dTop1ArcLen = double.Parse(drBeam["T1"].ToString());
            double dTop2ArcLen = double.Parse(drBeam["T2"].ToString());
            double dBottom1ArcLen = double.Parse(drBeam["T3"].ToString());
            double dBottom2ArcLen = double.Parse(drBeam["T4"].ToString());
            double dTopSideLen = dTop1ArcLen + dTop2ArcLen;
            double dBottomSideLen = dBottom1ArcLen + dBottom2ArcLen;
            double dLinkLength = 0;
            double dDsLen = 0;
            double dLeftVertical = 0;
            double dRightVertical = 0;
            double dLeftVertical2 = 0;
            double dRightVertical2 = 0;
            double dLaeLeft = 0;
            double dLaeRight = 0;
            double dLeftDownBend = 0;
            double dRightDownBend = 0;
            double dFirstMaxDia = 0;
            // Divisor for single-support extensions: 3 for row 1 and 4 for row 2.
            int intRebarRowTemp = 3;
            if (intRebarRow == 2)
            {
                intRebarRowTemp = 4;
            }
            switch (strPosition)
            {
                case "L":
                    {
                        // Here the bar sits at the range's first support, or at the support right
                        // after a cantilevered first span; it is anchored into that support on one
                        // side and extends into the span on the other.
                        if (objRebar.StartStrideNo == intStartStrideNo || (intIsHangStart == 1 && objRebar.StartStrideNo == (intStartStrideNo + 1)))
                        {
                            objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.StartStrideNo, true, drBeams, out dFirstMaxDia);
                            objRebar.UpFirstMaxDia = dFirstMaxDia;
                            objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.StartStrideNo, drBeams);
                            objRebar.IsWKL = GetBeamIsWkl(objRebar.StartStrideNo, drBeams);
                            GetLinkLength(0, intRebarRow, dTopSideLen, objRebar.LeftSeat, objRebar, out dLaeLeft, out dLeftVertical, out dLeftVertical2);
                            dLinkLength = dLaeLeft + dLeftVertical;
                            if (objRebar.ClassType == "L" && objRebar.LeftSeat == "梁")
                            {
                                // A class L beam on a beam support extends a fifth of the clear
                                // span for either row.
                                dDsLen = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams) / 5;
                            }
                            else
                            {
                                // Row 1 extends a third of the clear span and row 2 a quarter.
                                dDsLen = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams) / intRebarRowTemp;
                            }
                            // Worked example: an anchorage of 585 and a 6000 clear span give 585 +
                            // 2000 = 2585 for row 1.
                            objRebar.PerLength = dLinkLength + dDsLen;
                            objRebar.HorizontalLength1 = dLaeLeft;
                            objRebar.SeatExtLenRight = dDsLen;
                        }
                        else
                        {
                            double dItemTemp1 = GetStrideNoClearSpan(objRebar.StartStrideNo - 1, drBeams);
                            double dItemTemp2 = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams);
                            // Inner supports use a third of the longer adjoining clear span on
                            // each side; row 2 uses 0.75 of that.
                            dDsLen = Math.Max(dItemTemp1, dItemTemp2) / 3;
                            if (intRebarRow == 1)
                            {
                                // Worked example: clear spans 6000 and 4000 and a support T1 + T2
                                // of 500 give 2000 + 2000 + 500 = 4500 for row 1 and 3000 + 500 =
                                // 3500 for row 2.
                                objRebar.PerLength = 2 * dDsLen + dTop1ArcLen + dTop2ArcLen;
                                objRebar.SeatExtLenLeft = dDsLen;
                                objRebar.SeatExtLenRight = dDsLen;
                            }
                            else
                            {
                                objRebar.PerLength = 1.5 * dDsLen + dTop1ArcLen + dTop2ArcLen;
                                objRebar.SeatExtLenLeft = 0.75 * dDsLen;
                                objRebar.SeatExtLenRight = 0.75 * dDsLen;
                            }
                        }
                        //##确定行号判断第几排
                        objRebar.BelongRowNo = 1;
                        objRebar.RebarDivision = "支座" + objRebar.StartStrideNo + "负筋；";
                        if (intRebarRow == 2)
                        {
                            objRebar.BelongRowNo = 2;
                            objRebar.RebarDivision = "支座" + objRebar.StartStrideNo + "第二排负筋；";
                        }
                        break;
                    }
                case "M":
                    {
                        // PerLength starts as the sum of the spans the bar runs along; end parts
                        // are added or taken off below.
                        for (int j = objRebar.StartStrideNo; j <= objRebar.EndStrideNo; j++)
                        {
                            objRebar.PerLength += double.Parse(drBeams[j - 1]["Span"].ToString());
                        }
                        if (objRebar.StartStrideNo == intStartStrideNo)
                        {
                            if (objRebar.LeftHang == 1)
                            {
                                double dHigh = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams);
                                if (intRebarRow == 1)
                                {
                                    // Compared with the through bars in GetUpRebarLength, the
                                    // vertical here also allows 10 per face besides the cover, and
                                    // bending down needs only 2 bars.
                                    dLeftVertical = Math.Max(objRebar.LeftHangHeight - 2 * (objRebar.ProtectThick + dConcreteThick), 12 * objRebar.MaxRebarDia);
                                    if (objRebar.RebarCount >= 2 && dHigh >= 4 * objRebar.LeftHangHeight)
                                    {
                                        dLeftDownBend = 1.4142 * (objRebar.LeftHangHeight + 10 * objRebar.MaxRebarDia);
                                        objRebar.PerLength = objRebar.PerLength - (objRebar.LeftHangHeight + 10 * objRebar.MaxRebarDia + objRebar.ProtectThick + dConcreteThick);
                                    }
                                    else
                                    {
                                        objRebar.PerLength = objRebar.PerLength - (objRebar.ProtectThick + dConcreteThick);
                                    }
                                }
                                else
                                {
                                    // A second-row bar stops at 0.75 of the cantilever span.
                                    objRebar.PerLength = objRebar.PerLength - dHigh + 0.75 * dHigh;
                                }
                            }
                            else
                            {
                                //## 非悬挑支座
                                objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.StartStrideNo, true, drBeams, out dFirstMaxDia);
                                objRebar.UpFirstMaxDia = dFirstMaxDia;
                                objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.StartStrideNo, drBeams);
                                objRebar.IsWKL = GetBeamIsWkl(objRebar.StartStrideNo, drBeams);
                                GetLinkLength(0, intRebarRow, dTopSideLen, objRebar.LeftSeat, objRebar, out dLaeLeft, out dLeftVertical, out dLeftVertical2);
                                dLinkLength = dLaeLeft + dLeftVertical;
                                objRebar.HorizontalLength1 = dLaeLeft;
                            }
                        }
                        //##非首跨左梁
                        else
                        {
                            // An inner start adds the larger adjoining clear span divided by 3,
                            // stored as SeatExtLenLeft.
                            double dItemTemp1 = GetStrideNoClearSpan(objRebar.StartStrideNo - 1, drBeams);
                            double dItemTemp2 = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams);
                            dLinkLength = Math.Max(dItemTemp1, dItemTemp2) / 3;
                            objRebar.SeatExtLenLeft = dLinkLength;
                        }

                        // An inner end adds the larger of the end span's and the next span's clear
                        // span divided by 3 as the right extension.
                        if (objRebar.EndStrideNo < intEndStrideNo)
                        {
                            double dItemTemp1 = GetStrideNoClearSpan(objRebar.EndStrideNo, drBeams);
                            double dItemTemp2 = GetStrideNoClearSpan(objRebar.EndStrideNo + 1, drBeams);
                            dDsLen = Math.Max(dItemTemp2, dItemTemp1) / 3;
                            dLinkLength = dLinkLength + dDsLen;
                            objRebar.SeatExtLenRight = dDsLen;
                        }
                        else if (objRebar.RightHang == 1)
                        {
                            //##悬挑梁
                            double dHigh = GetStrideNoClearSpan(objRebar.EndStrideNo, drBeams);
                            if (intRebarRow == 1)
                            {
                                dRightVertical = Math.Max(objRebar.RightHangHeight - 2 * (objRebar.ProtectThick + dConcreteThick), 12 * objRebar.MaxRebarDia);
                                if (objRebar.RebarCount >= 2 && dHigh >= 4 * objRebar.RightHangHeight)
                                {
                                    dRightDownBend = 1.4142 * (objRebar.RightHangHeight + 10 * objRebar.MaxRebarDia);
                                    objRebar.PerLength = objRebar.PerLength - (objRebar.RightHangHeight + 10 * objRebar.MaxRebarDia + objRebar.ProtectThick + dConcreteThick);
                                }
                                else
                                {
                                    objRebar.PerLength = objRebar.PerLength - (objRebar.ProtectThick + dConcreteThick);
                                }
                            }
                            else
                            {
                                objRebar.PerLength = objRebar.PerLength - dHigh + 0.75 * dHigh;
                            }
                        }
                        else
                        {
                            //## 非悬挑支座
                            objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.EndStrideNo, false, drBeams, out dFirstMaxDia);
                            objRebar.UpFirstMaxDia = dFirstMaxDia;
                            objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.EndStrideNo, drBeams);
                            objRebar.IsWKL = GetBeamIsWkl(objRebar.EndStrideNo, drBeams);
                            GetLinkLength(0, intRebarRow, dBottomSideLen, objRebar.RightSeat, objRebar, out dLaeRight, out dRightVertical, out dRightVertical2);
                            dLinkLength = dLinkLength + dLaeRight + dRightVertical;
                            objRebar.HorizontalLength2 = dLaeRight;
                        }
                        // Re-read so the end adjustment below uses the end span's T3 and T4.
                        dBottom1ArcLen = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T3"].ToString());
                        dBottom2ArcLen = double.Parse(drBeams[objRebar.EndStrideNo - 1]["T4"].ToString());
                        objRebar.BelongRowNo = 1;
                        // The end support is numbered EndStrideNo + 1, so a bar over spans 2 and 3
                        // is labelled "支座2~4".
                        objRebar.RebarDivision = "支座" + objRebar.StartStrideNo + "~" + (objRebar.EndStrideNo + 1) + "负筋；";
                        if (intRebarRow == 2)
                        {
                            objRebar.BelongRowNo = 2;
                            objRebar.RebarDivision = "支座" + objRebar.StartStrideNo + "~" + (objRebar.EndStrideNo + 1) + "第二排负筋；";
                        }
                        //##如果为梁首或梁尾
                        if (objRebar.StartStrideNo == intStartStrideNo || objRebar.StartStrideNo == intEndStrideNo)
                        {
                            if (objRebar.StartStrideNo == intStartStrideNo && objRebar.StartStrideNo == intEndStrideNo)
                            {
                                objRebar.PerLength += dLinkLength - dTop2ArcLen - dBottom1ArcLen;
                            }
                            else if (objRebar.StartStrideNo == intStartStrideNo)
                            {
                                objRebar.PerLength += dLinkLength - dTop2ArcLen + dBottom2ArcLen;
                            }
                            else
                            {
                                objRebar.PerLength += dLinkLength + dTop1ArcLen - dBottom1ArcLen;
                            }
                        }
                        else
                        {
                            // Worked example for a row-1 bar over inner spans 2 and 3 of 6000
                            // each, with 2000 extensions on both sides and T1 = T4 = 250: 12000 +
                            // 4000 + 250 + 250 = 16500.
                            if (intRebarRow == 1)
                            {
                                objRebar.PerLength = objRebar.PerLength + dLinkLength + dTop1ArcLen + dBottom2ArcLen;
                            }
                            else
                            {
                                objRebar.PerLength = objRebar.PerLength + 0.75 * dLinkLength + dTop1ArcLen + dBottom2ArcLen;
                            }
                        }
                        break;
                    }
                case "R":
                    {
                        // An R bar anchors into the end span's right support and extends into the
                        // span by a third, a quarter for row 2, or a fifth for class L on a beam
                        // support.
                        objRebar.MaxRebarDia = GetSeatUpRebarMaxDia(objRebar.EndStrideNo, false, drBeams, out dFirstMaxDia);
                        objRebar.UpFirstMaxDia = dFirstMaxDia;
                        objRebar.DownFirstMaxDia = GetDownFirstMaxDia(objRebar.EndStrideNo, drBeams);
                        objRebar.IsWKL = GetBeamIsWkl(objRebar.EndStrideNo, drBeams);
                        GetLinkLength(0, intRebarRow, dBottomSideLen, objRebar.RightSeat, objRebar, out dLaeRight, out dRightVertical, out dRightVertical2);
                        dLinkLength += dLaeRight + dRightVertical;
                        double dDsLenR = 0;
                        if (objRebar.ClassType == "L" && objRebar.RightSeat == "梁")
                        {
                            dDsLenR = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams) / 5;
                        }
                        else
                        {
                            dDsLenR = GetStrideNoClearSpan(objRebar.StartStrideNo, drBeams) / intRebarRowTemp;
                        }
                        objRebar.PerLength = dLinkLength + dDsLenR;
                        objRebar.SeatExtLenLeft = dDsLenR;
                        objRebar.HorizontalLength2 = dLaeRight;
                        //##确定行号判断第几排
                        objRebar.BelongRowNo = 1;
                        // Labelled with StartStrideNo + 1, the number of the support at the span's
                        // right end.
                        objRebar.RebarDivision = "支座" + (objRebar.StartStrideNo + 1) + "负筋；";
                        if (intRebarRow == 2)
                        {
                            objRebar.BelongRowNo = 2;
                            objRebar.RebarDivision = "支座" + (objRebar.StartStrideNo + 1) + "第二排负筋；";
                        }
                        break;
                    }
            }
            objRebar.LeftVertical = dLeftVertical;
            objRebar.RightVertical = dRightVertical;
            objRebar.LeftDownBend = dLeftDownBend;
            objRebar.RightDownBend = dRightDownBend;
            //##创建负筋
            if (objRebar.LeftDownBend > 0 || objRebar.RightDownBend > 0)
            {
                // Bent-down lengths are added only here; the shape name makes AddBeamReabr use
                // 45-degree deductions.
                objRebar.RebarShape = "DownBend";
                objRebar.PerLength += dLeftDownBend + dRightDownBend;
                AddBeamReabr(objRebar);
                m_BeamRebarList.Add(objRebar.Clone());
            }
            else
            {
                objRebar.RebarShape = "MainRebar";
                AddBeamReabr(objRebar);
                m_BeamRebarList.Add(objRebar.Clone());
            }

        }
        /// <summary>
        /// 获取跨净长
        /// </summary>
        /// <param name="intStrideNo"></param>
        /// <param name="drBeams"></param>
        /// <returns></returns>
        public static double GetStrideNoClearSpan(int intStrideNo, DataRow[] drBeams)
        {
            //##取梁左右两跨偏移量
            DataRow drBeam = drBeams[intStrideNo - 1];
            double dLeftSeatVertical = double.Parse(drBeam["T2"].ToString());
            double dRightSeatVertical = double.Parse(drBeam["T3"].ToString());
            double dStridelen = double.Parse(drBeam["Span"].ToString());
            // Clear span = span - T2 - T3. For example 6000 - 250 - 250 = 5500.
            return dStridelen - dLeftSeatVertical - dRightSeatVertical;
        }
        /// <summary>
        ///######检查支座是否有通长筋没有，则没有通长筋的支座支座配置相同的通长筋
        /// </summary>
        /// <param name="intStrideNo"></param>
        /// <param name="drBeams"></param>
        public void SetStrideLinkJoin(int intStrideNo, DataRow[] drBeams)
        {
            // Only spans whose SeatThroughRebar is empty are changed; the left notation is used
            // when both sides are equal or the left one exists, otherwise the right one.
            DataRow drBeam = drBeams[intStrideNo - 1];
            string strThroughRebar = drBeam["SeatThroughRebar"].ToString();
            if (strThroughRebar.Length == 0)
            {
                string strLeftRebar = drBeam["SeatLeftRebar"].ToString();
                string strRightRebar = drBeam["SeatRightRebar"].ToString();
                // When both sides are empty the column is set to the empty string, so nothing
                // changes in effect.
                if (strLeftRebar == strRightRebar)
                {
                    drBeam["SeatThroughRebar"] = strLeftRebar;
                    return;
                }
                if (strLeftRebar.Length > 0)
                {
                    drBeam["SeatThroughRebar"] = strLeftRebar;
                    return;
                }
                drBeam["SeatThroughRebar"] = strRightRebar;
            }
        }
        //###上部通长筋和支座负筋的范围优先取支座负筋，支座负筋没有时再取上部通长筋
        /// <summary>
        /// 取得上部有效钢筋（上部通长筋和支座负筋的范围优先取支座负筋，上部无效时再取上部通长筋）
        /// </summary>
        /// <param name="intStrideNo"></param>
        /// <param name="blnLeft">左侧或是右侧</param>
        /// <param name="drBeams"></param>
        /// <returns></returns>
        public static string GetStrideUpRebar(int intStrideNo, bool blnLeft, DataRow[] drBeams)
        {
            //##取得上部筋
            DataRow drBeam = drBeams[intStrideNo - 1];
            string strThroughRebar = drBeam["UpThroughRebar"].ToString();
            string strSeatThroughRebar = drBeam["SeatThroughRebar"].ToString();
            string strLeftRebar = drBeam["SeatLeftRebar"].ToString();
            string strRightRebar = drBeam["SeatRightRebar"].ToString();
            string strRebar = "";
            // Priority: the span's SeatThroughRebar, then the left or right support notation, then
            // UpThroughRebar; a result that fails ValidRebarChar also falls back to
            // UpThroughRebar.
            if (strSeatThroughRebar.Length > 0)
            {
                strRebar = strSeatThroughRebar;
            }
            else
            {
                if (blnLeft)
                {
                    strRebar = strLeftRebar;
                }
                else
                {
                    strRebar = strRightRebar;
                }
                if (strRebar.Length == 0)
                {
                    strRebar = strThroughRebar;
                }
            }
            //##判断是否为有效钢筋
            bool blnRebarChar = ComMethod.ValidRebarChar(strRebar);
            if (!blnRebarChar)
            {
                strRebar = strThroughRebar;
            }
            return strRebar;
        }

        //####获取上部钢筋配筋率
        public static double GetUpRebarRate(int intStrideNo, bool blnLeft, DataRow[] drBeams, RebarData objRebar)
        {
            double dRebarRate = 0;
            //##上部有配纵筋, 则直接通长筋放入
            double dUpRebarDia1 = 0;
            int intfirstRowCount = 0;
            //##取得上部筋
            string strRebar = GetStrideUpRebar(intStrideNo, blnLeft, drBeams);
            // The third value of this GetRebarMaxDia overload is its area output, not a diameter;
            // the rate is that value divided by width × (height − cover).
            GetRebarMaxDia(strRebar, out intfirstRowCount, out dUpRebarDia1);
            // Width and Height of objRebar are overwritten with this span's values as a side
            // effect.
            objRebar.Width = int.Parse(drBeams[intStrideNo - 1]["Width"].ToString());
            objRebar.Height = int.Parse(drBeams[intStrideNo - 1]["Height"].ToString());
            // Worked example: 1963.5, width 300, height 600 and cover 25 give 1963.5 / 172500 ≈
            // 0.0114, below the 0.012 that GetLinkLength compares against.
            dRebarRate = dUpRebarDia1 / (objRebar.Width * (objRebar.Height - objRebar.ProtectThick));
            return dRebarRate;
        }
        //######取得首排上部钢筋根数
        public static int GetUpRebarFirstRowCount(int intStrideNo, bool blnLeft, DataRow[] drBeams)
        {
            // Counts the bars in the first row of the notation chosen by GetStrideUpRebar; the
            // shelf-bar test compares this with the stirrup legs.
            double dUpRebarDia1 = 0;
            int intfirstRowCount = 0;
            //##取得上部筋
            string strRebar = GetStrideUpRebar(intStrideNo, blnLeft, drBeams);
            GetRebarMaxDia(strRebar, out intfirstRowCount, out dUpRebarDia1);
            return intfirstRowCount;
        }
        //##判断支座
        public static double GetSeatUpRebarMaxDia(int intStrideNo, bool blnLeft, DataRow[] drBeams, out double dFirstMaxDia)
        {
            // Returns the largest diameter of the chosen top notation and, through dFirstMaxDia,
            // the largest in its first row.
            dFirstMaxDia = 0;
            string strRebar = GetStrideUpRebar(intStrideNo, blnLeft, drBeams);
            return GetRebarMaxDia(strRebar, out dFirstMaxDia);
        }
        /// <summary>
        /// Largest first-row diameter of the span's bottom notation, used for the bottom-row
        /// offsets in GetLinkLength.
        /// </summary>
        public static double GetDownFirstMaxDia(int intStrideNo, DataRow[] drBeams)
        {
            double dDownFirstMaxDia = 0;
            string strRebar = drBeams[intStrideNo - 1]["DownRebar"].ToString();
            GetRebarMaxDia(strRebar, out dDownFirstMaxDia);
            return dDownFirstMaxDia;
        }
        /// <summary>
        /// 获取通长筋首排中最大直径钢筋
        /// </summary>
        /// <param name="strRebar"></param>
        /// <returns></returns>
        public static double GetUpTFirstMaxDia(string strRebar)
        {
            double dValue = 0;
            GetRebarMaxDia(strRebar, out dValue);
            return dValue;
        }
        /// <summary>
        /// Returns the largest diameter from CommonBusData.GetRebarMaxDia and passes on only its
        /// first-row maximum; the row, count and area outputs are dropped.
        /// </summary>
        public static double GetRebarMaxDia(string strRebar, out double dFirstMaxDia)
        {
            int intRow = 0;
            int intSum = 0;
            double dArea = 0;
            dFirstMaxDia = 0;
            return CommonBusData.GetRebarMaxDia(strRebar, out intRow, out intSum, out dArea, out dFirstMaxDia);
        }
        /// <summary>
        /// Same call, returning only the first-row maximum diameter.
        /// </summary>
        public static double GetRebarFirstDia(string strRebar)
        {
            int intRow = 0;
            int intSum = 0;
            double dArea = 0;
            double dFirstMaxDia = 0;
            CommonBusData.GetRebarMaxDia(strRebar, out intRow, out intSum, out dArea, out dFirstMaxDia);
            return dFirstMaxDia;
        }
        /// <summary>
        /// Same call, passing on the first-row count and the area output besides the largest
        /// diameter.
        /// </summary>
        public static double GetRebarMaxDia(string strRebar, out int intFirstRowCount, out double dArea)
        {
            intFirstRowCount = 0;
            int intSum = 0;
            dArea = 0;
            double dfirstMaxDia = 0;
            return CommonBusData.GetRebarMaxDia(strRebar, out intFirstRowCount, out intSum, out dArea, out dfirstMaxDia);
        }
        //##加载连接数值
        /// <summary>
        /// 按连接规则计算锚固长度
        /// </summary>
        /// <param name="intLinkType">intLinkType:0 取自动连接 1,梁左边搭梁　２梁右边搭梁</param>
        /// <param name="intRebarRow">intRebarRow×弯钩平直段到另一排钢筋底面的距离</param>
        /// <param name="dHc">支座宽度</param>
        /// <param name="strSeatType">支座类型：柱墙梁三种</param>
        /// <param name="objRebar"></param>
        /// <param name="dHorizontal">dHorizontal×水平长度</param>
        /// <param name="dVertical">dVertical- 左侧垂直长度</param>
        /// <param name="dVertical2">dVwertical2-右侧垂直长度</param>
        public void GetLinkLength(int intLinkType, int intRebarRow, double dHc, string strSeatType, RebarData objRebar, out double dHorizontal, out double dVertical, out double dVertical2)
        {
            // Works out the end anchorage of one bar at one support. The result depends on the
            // link type, bar row, support width dHc and support type, on the project settings
            // BUpSpace, BCSpace, BUpAlign, BUpRebarTo and BCLinkType, and on objRebar's class,
            // IsWKL, diameters and rate; dVertical2 is only set in the 梁插柱 case with a rate above
            // 0.012.
            dHorizontal = 0; dVertical = 0; dVertical2 = 0;
            bool blnRebarLink = true;

            bool blnBattk = false;//正常支座配筋 主筋贯通
            //##取得混凝土强度等级和系数
            if (objRebar.ClassType == "L")
            {
                // Sets Kzdj 4 on the shared object for class L beams, so every later Lae lookup
                // and every later Kzdj test for this beam, such as the densified-zone factor, sees
                // 4.
                objRebar.Kzdj = 4;
            }

            //计算锚固长度
            //计算平直段水平长度
            //计算弯起高度（判断能否水平锚固）
            double dRebarUpSpace;
            double dRebarDownSpace;
            //##下部钢筋
            if (ProjectDeal.BUpSpace == "下部纵筋直径")
            {
                // BUpSpace is either the literal 下部纵筋直径, meaning the first-row bottom diameter is
                // the gap, or a number parsed as the gap; any other text throws.
                dRebarDownSpace = objRebar.DownFirstMaxDia;
            }
            else
            {
                dRebarDownSpace = double.Parse(ProjectDeal.BUpSpace);
            }
            dRebarUpSpace = double.Parse(ProjectDeal.BCSpace);
            double dRebarValue = 0;
            // With 对齐 the bottom rows take the top-row offsets.
            if (ProjectDeal.BUpAlign == "对齐")
            {
                switch (intRebarRow)
                {
                    case -1:
                        intRebarRow = 1;
                        break;
                    case -2:
                        intRebarRow = 2;
                        break;
                }
            }
            // Worked example with BCSpace 25, UpFirstMaxDia 25, DownFirstMaxDia 22 and a gap of
            // 25: row 1 gives 25, row 2 gives 75, row −1 gives 50 and row −2 gives 97.
            switch (intRebarRow)
            {
                case 1:
                    //##上部钢筋柱或者墙内侧一排钢筋开始向上偏移
                    dRebarValue = dRebarUpSpace;
                    break;
                case 2:
                    //##上部钢筋第二排钢筋是由第一排上部钢筋由下向上叠排
                    dRebarValue = dRebarUpSpace + objRebar.UpFirstMaxDia + dRebarDownSpace;
                    break;
                case -1:
                    //##下部钢筋第一排钢筋是由上部钢筋第一排由上向下叠排
                    dRebarValue = dRebarUpSpace + objRebar.UpFirstMaxDia;
                    break;
                case -2:
                    //##下部纵筋第二排 以第一排钢筋往上叠加　不考虑下部筋多于两排的情况
                    dRebarValue = dRebarUpSpace + objRebar.UpFirstMaxDia + objRebar.DownFirstMaxDia + dRebarDownSpace;
                    break;
            }
            double dProtectThickInternal = 0;
            double dProtectThickExternal = 0;
            double dProtectThickInterval = 0;
            // Each support type sets internal cover, gap and external cover; a beam support uses
            // the beam's own cover and the largest bar diameter, and an unknown type the fixed
            // defaults.
            switch (strSeatType)
            {
                case "柱":
                    dProtectThickInternal = 30;
                    dProtectThickExternal = 25;
                    dProtectThickInterval = 10;
                    break;
                case "墙":
                    dProtectThickInternal = 20;
                    dProtectThickExternal = 20;
                    dProtectThickInterval = 12;
                    break;
                case "梁":
                    dProtectThickInternal = objRebar.ProtectThick;
                    dProtectThickExternal = objRebar.MaxRebarDia;
                    dProtectThickInterval = 8;
                    break;
                default:
                    dProtectThickInternal = 25;
                    dProtectThickExternal = 20;
                    dProtectThickInterval = 10;
                    break;
            }
            // The space needed at the support is internal cover + gap + external cover + the
            // offset for this bar row.
            double dNeedValue = dProtectThickInternal + dProtectThickInterval + dProtectThickExternal + dRebarValue;
            // Lae is looked up once per call from objRebar's current fields, so the Kzdj written
            // above is already included.
            double dLae14d = CommonBusData.GetRebarLae(objRebar, false);
            // For IsWKL 1 the link type is forced to 2, and with 柱筋齐平 the need drops by the
            // external cover and BCSpace.
            if (objRebar.IsWKL == 1)
            {
                // WKL ends are always forced to the bent anchorage (2).
                intLinkType = 2;
                if (ProjectDeal.BUpRebarTo == "柱筋齐平")
                {
                    dNeedValue -= dProtectThickExternal + dRebarUpSpace;
                }
            }
            switch (intLinkType)
            {
                // Worked example with need 90 and Lae 700: a 600 support leaves 510, below Lae, so
                // the end bends; a 300 support leaves 210, below 0.4 × 700 = 280, so the remark is
                // set as well.
                case 0:
                    // Straight anchorage is used when the support width left over covers Lae.
                    // Under 0.4 Lae the remark "锚固长度不满足要求；" is set.
                    if (dHc - dNeedValue >= dLae14d)
                    {
                        blnBattk = true;
                    }
                    else
                    {
                        blnBattk = false;
                        if (dHc - dNeedValue < 0.4 * dLae14d)
                        {
                            //规定及标准构造详图条文解释【15G101-1图集4-14及4-12】
                            blnRebarLink = false;
                        }
                    }
                    break;
                // Type 1 is always straight, whatever the support width.
                case 1:
                    blnBattk = true;
                    break;
                // Type 2 is always bent, and the remark test uses the same 0.4 Lae limit as type
                // 0.
                case 2:
                    blnBattk = false;
                    if (dHc - dNeedValue < 0.4 * dLae14d)
                    {
                        blnRebarLink = false;
                    }
                    break;
            }
            // A straight end is exactly Lae long, with no vertical.
            if (blnBattk)
            {
                dHorizontal = dLae14d;
                if (objRebar.IsWKL == 1 && intLinkType == 1 && objRebar.RebarType != "DownRebar")
                {
                    dHorizontal = 1.6 * dLae14d;
                }
            }
            else
            {
                // A bent end takes all the room left in the support as its horizontal; the
                // vertical depends on class and settings below.
                dHorizontal = dHc - dNeedValue;
                switch (objRebar.ClassType)
                {
                    case "KL":
                        {
                            //##屋面框架梁上部筋按梁柱连接方式处理
                            if (objRebar.IsWKL == 1 && (objRebar.RebarType == "UpThroughRebar" || objRebar.RebarType == "SeatUpRebar"))
                            {
                                // BCLinkType values other than 梁插柱 and 柱插梁 leave the vertical at
                                // 0.
                                switch (ProjectDeal.BCLinkType)
                                {
                                    case "梁插柱":
                                        dVertical = 1.7 * dLae14d;
                                        // With a rate above 0.012 a second vertical of 1.7 Lae +
                                        // 20d is returned; GetUpRebarLength then emits an extra
                                        // MainRebar2 bar with it.
                                        if (objRebar.RebarRate > 0.012)
                                        {
                                            dVertical2 = 1.7 * dLae14d + 20 * objRebar.MaxRebarDia;
                                        }
                                        break;
                                    case "柱插梁":
                                        // 柱插梁 takes the section height less cover and 10 as the
                                        // vertical.
                                        dVertical = objRebar.Height - (objRebar.ProtectThick + 10);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                dVertical = 15 * objRebar.MaxRebarDia;
                            }
                            break;
                        }
                    case "KZL":
                        // Worked example for KZL: height 800, cover 25 and Lae 700 give 800 − 25 +
                        // 10 + 700 = 1485.
                        dVertical = objRebar.Height - objRebar.ProtectThick + 10 + dLae14d;
                        break;
                    default:
                        dVertical = 15 * objRebar.MaxRebarDia;
                        break;
                }
            }
            // Each call overwrites Remark, so when both ends of a bar are anchored the most recent
            // call decides what AddBeamReabr stores.
            if (!blnRebarLink)
            {
                objRebar.Remark = "锚固长度不满足要求；";
                return;
            }
            objRebar.Remark = "";
        }
        /// <summary>
        /// 构造箍筋信息
        /// </summary>
        /// <param name="objRebar">当前钢筋</param>
        /// <param name="drBeam">drBeam梁信息</param>
        /// <param name="intLimbCount">intLimbCount肢数</param>
        public void ConstructHoopRebar(RebarData objRebar, DataRow drBeam, int intLimbCount)
        {
            // 肢数
            objRebar.TotalLimbCount = intLimbCount;
            //单肢 长度和高度
            double dHorizontal = objRebar.Width - 2 * (objRebar.ProtectThick + 0.5 * objRebar.RebarDia);
            // Worked example: width 300, height 600, cover 25 and d = 8 give 300 − 58 = 242 across
            // and 600 − 58 = 542 up.
            double dLeftVertical = objRebar.Height - 2 * (objRebar.ProtectThick + 0.5 * objRebar.RebarDia);
            // The single leg is height - 2(cover + d), plus 2d and 17.848d, presumably for its two
            // hooks.
            double dLeftVertical2 = objRebar.Height - 2 * (objRebar.ProtectThick + objRebar.RebarDia) + 2 * objRebar.RebarDia + 17.848 * objRebar.RebarDia;
            string strRemark = "";
            objRebar.RebarShape = "HoopRebar";
            objRebar.HoopLimbCount = 2;
            objRebar.HorizontalLength = dHorizontal;
            objRebar.LeftVertical = dLeftVertical;
            // PerLength comes from CommonBusData.GetHoopRebarLength using the leg lengths and
            // HoopLimbCount just set.
            objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);

            // The outer two-leg stirrup is always emitted first; the switch then adds inner parts
            // by leg count.
            AddBeamReabr(objRebar);
            m_BeamRebarList.Add(objRebar.Clone());
            // Two legs add nothing; 3 add a single leg; 4 add an inner closed stirrup whose width
            // comes from GetHoopRebarLb; 5 add both; 6 add the inner closed stirrup at twice the
            // count. Any other count, 0 and 1 included, leaves only the outer stirrup.
            switch (intLimbCount)
            {
                case 2:
                    break;
                case 3:
                    objRebar.HoopLimbCount = 1;
                    objRebar.HorizontalLength = dLeftVertical2;
                    objRebar.LeftVertical = 0;
                    objRebar.PerLength = objRebar.HorizontalLength;

                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    break;
                case 4:
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, drBeam, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dLeftVertical;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    break;
                case 5:
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, drBeam, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dLeftVertical;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    objRebar.HoopLimbCount = 1;
                    objRebar.HorizontalLength = dLeftVertical2;
                    objRebar.LeftVertical = 0;
                    objRebar.PerLength = objRebar.HorizontalLength;

                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    break;
                case 6:
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, drBeam, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dLeftVertical;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    // Six legs are treated as two inner closed stirrups, so their count is
                    // doubled.
                    objRebar.RebarCount *= 2;

                    AddBeamReabr(objRebar);
                    m_BeamRebarList.Add(objRebar.Clone());
                    break;
            }
        }
        /// <summary>
        /// 在构件工程量表中加入梁配筋钢筋信息
        /// </summary>
        /// <param name="objRebar"></param>
        public void AddBeamReabr(RebarData objRebar)
        {
            // Finishes one bar and records it: per shape it derives the flat length, bend
            // deductions, lap data and drawing, then the total length and weight, and finally
            // merges into a matching schedule row or appends a new one.
            double dSubtractLen = 0;
            double dBendRadius = 0;
            int intTieinCount = 0;
            switch (objRebar.RebarShape)
            {
                // The flat part is PerLength less both verticals; each non-zero vertical adds one
                // 90-degree deduction from GetBendSubtractLen at the radius GetBendRadius gives.
                case "MainRebar":
                    //##水平段长度
                    objRebar.HorizontalLength = objRebar.PerLength - objRebar.LeftVertical - objRebar.RightVertical;
                    //##钢筋弯曲半径
                    dBendRadius = CommonBusData.GetBendRadius(objRebar);
                    //##根据梁配筋参数是否存在扣筋情况去减90度弯折长度
                    if (objRebar.LeftVertical > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(90, dBendRadius);
                    }
                    if (objRebar.RightVertical > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(90, dBendRadius);
                    }
                    objRebar.SubtractLen = dSubtractLen;
                    //不用搭接
                    intTieinCount = 0;
                    objRebar.TieinLen = CommonBusData.GetTieinLength(objRebar, 0, out intTieinCount);
                    objRebar.TieinCount = intTieinCount;
                    objRebar.CountImage = CommonBusData.BuildRebarImage(objRebar.HorizontalLength, objRebar.LeftVertical, objRebar.RightVertical);
                    break;
                // Same as MainRebar but with the second verticals LeftVertical2 and
                // RightVertical2.
                case "MainRebar2":
                    //##水平段长度
                    objRebar.HorizontalLength = objRebar.PerLength - objRebar.LeftVertical2 - objRebar.RightVertical2;
                    //##钢筋弯曲半径
                    dBendRadius = CommonBusData.GetBendRadius(objRebar);
                    //##根据梁配筋参数是否存在扣筋情况去减90度弯折长度
                    if (objRebar.LeftVertical2 > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(90, dBendRadius);
                    }
                    if (objRebar.RightVertical2 > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(90, dBendRadius);
                    }
                    objRebar.SubtractLen = dSubtractLen;
                    //不用搭接
                    intTieinCount = 0;
                    objRebar.TieinLen = CommonBusData.GetTieinLength(objRebar, 0, out intTieinCount);
                    objRebar.TieinCount = intTieinCount;
                    //##绘制图片
                    objRebar.CountImage = CommonBusData.BuildRebarImage(objRebar.HorizontalLength, objRebar.LeftVertical2, objRebar.RightVertical2);
                    break;
                // Bent-down bars use 45-degree deductions; the flat part takes off the bent-down
                // length on the bent side and the vertical on the other side.
                case "DownBend":
                    double dDownBendAngle = 45;
                    dBendRadius = CommonBusData.GetBendRadius(objRebar);
                    //##根据梁配筋参数是否存在扣筋情况去减弯折后夹角的长度
                    if (objRebar.LeftDownBend > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(dDownBendAngle, dBendRadius);
                    }
                    if (objRebar.RightDownBend > 0)
                    {
                        dSubtractLen = dSubtractLen + CommonBusData.GetBendSubtractLen(dDownBendAngle, dBendRadius);
                    }
                    objRebar.SubtractLen = dSubtractLen;
                    intTieinCount = 0;
                    objRebar.TieinLen = CommonBusData.GetTieinLength(objRebar, 0, out intTieinCount);
                    objRebar.TieinCount = intTieinCount;
                    if (objRebar.LeftDownBend > 0)
                    {
                        objRebar.HorizontalLength = objRebar.PerLength - objRebar.LeftDownBend - objRebar.RightVertical;
                    }
                    else
                    {
                        objRebar.HorizontalLength = objRebar.PerLength - objRebar.LeftVertical - objRebar.RightDownBend;
                    }
                    if (objRebar.LeftDownBend > 0 && objRebar.RightDownBend > 0)
                    {
                        objRebar.CountImage = CommonBusData.BuildRebarImage6(objRebar.HorizontalLength, 0, true);
                    }
                    else if (objRebar.LeftDownBend > 0)
                    {
                        objRebar.CountImage = CommonBusData.BuildRebarImage6(objRebar.HorizontalLength, objRebar.RightVertical, false);
                    }
                    else
                    {
                        objRebar.CountImage = CommonBusData.BuildRebarImage6(objRebar.HorizontalLength, objRebar.LeftVertical, false);
                    }
                    break;
                // Stirrups and single legs keep the lengths set by ConstructHoopRebar; only the
                // drawing is chosen here, by HoopLimbCount.
                case "HoopRebar":
                    switch (objRebar.HoopLimbCount)
                    {
                        case 1:
                            //##钢筋附图
                            objRebar.CountImage = CommonBusData.BuildRebarImage5(objRebar.HorizontalLength.ToString());
                            break;
                        case 2:
                            //##钢筋附图
                            objRebar.CountImage = CommonBusData.BuildRebarImage4(objRebar.HorizontalLength.ToString(), objRebar.LeftVertical.ToString());
                            break;
                    }
                    break;
                // Ties are drawn from the horizontal length alone.
                case "DragHoop":
                    //##钢筋附图
                    objRebar.CountImage = CommonBusData.BuildRebarImage8(objRebar.HorizontalLength.ToString());
                    break;
                case "CornerAddRebar":
                    objRebar.CountImage = CommonBusData.BuildRebarImage9();
                    break;
                case "AddSuspendRebar":
                    //##钢筋附图
                    objRebar.CountImage = CommonBusData.BuildRebarImage7(objRebar.LeftVertical.ToString(), objRebar.HorizontalLength.ToString());
                    break;
            }
            //总长与重量
            objRebar.TotalLength = objRebar.PerLength * objRebar.RebarCount;
            // Worked example: 12670 per bar × 4 bars gives a TotalLength of 50680; the weight is
            // GetRebarWeight on the diameter and that total.
            objRebar.TotalWeight = CommonBusData.GetRebarWeight(objRebar.RebarDia, objRebar.TotalLength);
            //#相同钢筋自动汇总
            DataRow[] drs = BeamDealData.GetBeamRebarInfo(objRebar);
            // A matching row is merged: counts and lengths add up and the weight is recomputed
            // from the summed length. A label already present is not repeated.
            if (drs.Length > 0)
            {
                // A merged row adds the counts and total lengths and recomputes the weight from
                // the summed length; its PerLength, shape and drawing stay as first written.
                int intCount = int.Parse(drs[0]["RebarCount"].ToString());
                drs[0]["RebarCount"] = intCount + objRebar.RebarCount;
                double dRebarLong = double.Parse(drs[0]["TotalLength"].ToString());
                dRebarLong += objRebar.TotalLength;
                drs[0]["TotalLength"] = Math.Round(dRebarLong);
                drs[0]["TotalWeight"] = CommonBusData.GetRebarWeight(objRebar.RebarDia, dRebarLong);
                string strTemp = drs[0]["RebarDivision"].ToString();

                // The label is appended only when it is not already part of the row's text.
                if (strTemp.IndexOf(objRebar.RebarDivision) < 0)
                {
                    drs[0]["RebarDivision"] = strTemp + objRebar.RebarDivision;
                    return;
                }
            }
            else
            {
                //##排序记录号
                objRebar.RebarOrder = BeamDealData.GetProjRebarOrder(objRebar.DefId, objRebar.IsAdd);
                DataRow dr = ProjectDeal.DtBeamProject.NewRow();
                dr["DefId"] = objRebar.DefId;
                dr["StandardFloor"] = objRebar.StandardFloor;
                dr["IsAdd"] = objRebar.IsAdd;
                dr["SerialNo"] = objRebar.SerialNo;
                dr["RebarOrder"] = objRebar.RebarOrder;
                dr["Count"] = objRebar.Count;
                dr["RebarGrade"] = objRebar.RebarGrade;
                dr["RebarDia"] = objRebar.RebarDia;
                // The drawing is stored as bytes through ComMethod.ImageToByte.
                dr["CountImage"] = ComMethod.ImageToByte(objRebar.CountImage);  //附图
                dr["RebarCount"] = objRebar.RebarCount;
                dr["PerLength"] = objRebar.PerLength;
                dr["HorizontalLength"] = objRebar.HorizontalLength;
                dr["LeftVertical"] = objRebar.LeftVertical;
                dr["RightVertical"] = objRebar.RightVertical;
                dr["TotalLength"] = objRebar.TotalLength;
                dr["TotalWeight"] = objRebar.TotalWeight;
                dr["RebarDivision"] = objRebar.RebarDivision;
                dr["Remark"] = objRebar.Remark;
                dr["RebarShape"] = objRebar.RebarShape;
                dr["SubtractLen"] = objRebar.SubtractLen;
                dr["TieinLen"] = objRebar.TieinLen;
                dr["TieinCount"] = objRebar.TieinCount;
                dr["RebarType"] = objRebar.RebarType;
                // The new row is appended at the end of the table, which is what the rollback in
                // BeamProjectCount relies on when it removes rows from the saved count onward.
                ProjectDeal.DtBeamProject.Rows.Add(dr);
            }
        }
        /// <summary>
        /// 获取每一跨的钢筋有效长度
        /// </summary>
        /// <param name="objRebar"></param>
        /// <param name="drBeams"></param>
        /// <param name="blnWaise"></param>
        /// <returns></returns>
        public static List<double> GetBeamStrideArcLen(RebarData objRebar, DataRow[] drBeams, bool blnWaise)
        {
            List<double> listTemp = new List<double>();
            // Returns one length per bar output over the run's spans: straight spans add their
            // Span, arc spans an arc length whose radius depends on the bar index.
            bool blnHasArc = false;
            for (int j = objRebar.StartStrideNo; j <= objRebar.EndStrideNo; j++)
            {
                double dBulge = double.Parse(drBeams[j - 1]["Bulge"].ToString());
                if (dBulge != 0)
                {
                    blnHasArc = true;
                    break;
                }
            }
            int intLength = 1;
            // Without arcs one length serves all bars; with arcs waist bars get two lengths and
            // other bars one per bar.
            if (blnHasArc)
            {
                if (blnWaise)
                {
                    intLength = 2;
                }
                else
                {
                    intLength = objRebar.RebarCount;
                }
            }

            int intRebarCount = objRebar.RebarCount;
            for (int k = 0; k < intLength; k++)
            {
                double dlaengeweight = 0;
                for (int j = objRebar.StartStrideNo; j <= objRebar.EndStrideNo; j++)
                {
                    double dBulge = double.Parse(drBeams[j - 1]["Bulge"].ToString());
                    if (dBulge != 0)
                    {
                        double dtempAngle = double.Parse(drBeams[j - 1]["StartAngle"].ToString());
                        double tempAngleJ = double.Parse(drBeams[j - 1]["EndAngle"].ToString());
                        double dArcRadius = double.Parse(drBeams[j - 1]["Radius"].ToString());
                        double dArcWidth = double.Parse(drBeams[j - 1]["Width"].ToString());
                        // The first bar sits at the arc radius less half the width and the cover;
                        // later bars step outward by dOffset.
                        double dRadius = dArcRadius - dArcWidth / 2 - objRebar.ProtectThick;
                        // Bars are spread evenly across the arc width; a single bar divides by
                        // zero.
                        double dOffset = (dArcWidth - 2 * objRebar.ProtectThick) / (intRebarCount - 1);
                        if (tempAngleJ < dtempAngle)
                        {
                            tempAngleJ = tempAngleJ + 360.0;
                        }
                        double dAngle = Math.Abs(tempAngleJ - dtempAngle);
                        // Worked example: radius 5000, width 300, cover 25 and 3 bars give radii
                        // 4825, 4950 and 5075.
                        dlaengeweight = dlaengeweight + ComMethod.GetArcLength(dAngle, dRadius + k * dOffset);
                    }
                    else
                    {
                        double dsLen = double.Parse(drBeams[j - 1]["Span"].ToString());
                        dlaengeweight += dsLen;
                    }
                }
                listTemp.Add(dlaengeweight);
            }
            return listTemp;
        }
        //###框架梁箍筋信息
        /// <summary>
        /// 获取箍筋最大直径
        /// </summary>
        /// <param name="drBeamStrides"></param>
        /// <returns></returns>
        public static double GetHoopRebarDia(DataRow[] drBeamStrides)
        {
            // Returns the largest stirrup diameter over all spans, or 0 when no span has a stirrup
            // notation.
            double dRebarDia = 0;
            foreach (DataRow drBeamStride in drBeamStrides)
            {
                string strBeamRebar = drBeamStride["HoopRebar"].ToString();
                if (!string.IsNullOrEmpty(strBeamRebar) && !strBeamRebar.StartsWith("E"))
                {
                    string tempRow = "";

                    double dItemTemp = 0.0;
                    string[] itemtemp = strBeamRebar.Split('@');
                    string s1 = itemtemp[0];
                    // One leading character is dropped as the grade mark, and TrimStart with an
                    // empty array then strips leading white space, leaving the diameter text to
                    // parse.
                    dItemTemp = double.Parse(s1.Substring(1, s1.Length - 1).TrimStart(tempRow.ToCharArray()));
                    if (dItemTemp > dRebarDia)
                    {
                        dRebarDia = dItemTemp;
                    }
                }
            }
            return dRebarDia;
        }
    }
}

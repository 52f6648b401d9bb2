/*
 * Computes column reinforcement quantities. ColumnProjectCount walks every row of
 * ProjectDeal.DtColumn and fills one RebarData from that row, from its floor settings in
 * DtColumnGeneral, and from the columns directly above and below. It then routes the RebarData by
 * floor type, top-column flag and special column type to the dowel, vertical splice,
 * stepped-section or top anchorage routines. Those routines write count, diameter, shape and
 * segment lengths onto the shared RebarData and pass it to AddColumnReabr, which merges it into a
 * matching row of ProjectDeal.DtColumnProject or adds a new numbered row; a clone then goes into
 * m_ColumnRebarList. After the main bars, the hoop spec is parsed into zone counts and
 * CountHoopRebar adds the hoops named by HoopSection. ColumnProjectCount rebuilds the result table
 * first, so AddColumnReabr and GetProjRebarOrder rely on it having run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// 柱配筋类
    /// </summary>
    public class ColumnRebar : MemberRebar
    {
        /// <summary>
        /// 柱钢筋列表
        /// </summary>
        public List<RebarData> ColumnRebarList
        {
            // Returns the list field itself rather than a copy, so callers see entries as they are
            // added. ColumnProjectCount recreates the result table on each run but does not clear
            // this list, so a second run appends to the entries left by the first.
            get { return m_ColumnRebarList; }
        }

        /// <summary>
        /// 计算柱工程量
        /// </summary>
        /// <returns></returns>
        public bool ColumnProjectCount()
        {
            // strFloorType, intIsTopCol and intPerFloorId are reassigned for each row inside the
            // try block. They are declared here only so that they are in scope for the whole loop
            // body.
            string strFloorType = "";
            int intIsTopCol = 0, intPerFloorId = 0;
            int intIndex;
            double dUpMaxRebarDia, dMaxRebarDia, dDeltaLen;
            RebarData objRebar;
            DataRow[] drAllColumn;
            DataRow drFrist, drDownColumn;

            // The result table is replaced with a fresh empty one, so rows from an earlier run are
            // discarded. AddColumnReabr and GetProjRebarOrder both query this table, which means
            // it has to exist before the first column row is processed.
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();

            // The progress form is sized to the number of column rows. UpdateProgressBar runs at
            // the top of each iteration, before the try block, so a row that later fails to parse
            // still advances the bar.
            NewProgressForm("柱工程量计算", ProjectDeal.DtColumn.Rows.Count);

            foreach (DataRow drStructFloor in ProjectDeal.DtColumn.Rows)
            {
                // The bar advances once per row even when that row throws further down. The bar
                // therefore finishes at the full row count regardless of how many rows actually
                // produced results.
                m_ProgressForm.UpdateProgressBar();
                try
                {
                    // A new RebarData is created per row and reused for every bar group of that
                    // column. The helpers overwrite position, shape, count and lengths group by
                    // group, so each group's fields must be set before that group's AddColumnReabr
                    // call.
                    objRebar = new RebarData();
                    objRebar.BelongType = MemberType.Column;
                    objRebar.DefId = drStructFloor["DefId"].ToString();
                    // int.Parse and double.Parse throw on empty or non-numeric cells. The catch at
                    // the end of the loop then drops the rest of this row, and the loop moves on
                    // to the next column.
                    objRebar.StructFloor = int.Parse(drStructFloor["StructFloor"].ToString());
                    objRebar.SerialNo = drStructFloor["SerialNo"].ToString();
                    objRebar.ClassType = drStructFloor["ClassType"].ToString();
                    // The floor type comes from the first DtColumnGeneral row with the same
                    // StructFloor. A floor with no settings row yields an empty string, which
                    // matches no case of the main-bar switch below, so only hoops are produced for
                    // that column.
                    strFloorType = GetColumnFloorType(objRebar.StructFloor);


                    // IsTopCol 0 means the column is spliced into a column above. Any other value
                    // sends the main bars to TopColumnRebar for anchorage instead of to the
                    // vertical splice routines.
                    intIsTopCol = int.Parse(drStructFloor["IsTopCol"].ToString());
                    objRebar.IsTopCol = intIsTopCol;
                    // Count is the number of identical columns the row stands for. AddColumnReabr
                    // multiplies TotalLength and TotalWeight by it to fill TotalLength2 and
                    // TotalWeight2.
                    objRebar.Count = int.Parse(drStructFloor["Count"].ToString());
                    objRebar.ClearHigh = double.Parse(drStructFloor["ClearHigh"].ToString());

                    objRebar.ColumnHigh = StringExt.ToDouble(drStructFloor["ColumnHigh"].ToString());
                    objRebar.FloorHigh = double.Parse(drStructFloor["FloorHigh"].ToString());
                    
                    // Floor height is raised to at least the column height, so that the length
                    // formulas below never use a floor shorter than the member.
                    if (objRebar.FloorHigh < objRebar.ColumnHigh)
                    {
                        objRebar.FloorHigh = objRebar.ColumnHigh;
                    }

                    objRebar.B = double.Parse(drStructFloor["B"].ToString());
                    objRebar.H = double.Parse(drStructFloor["H"].ToString());
                    objRebar.ConerRebar = drStructFloor["ConerRebar"].ToString();
                    objRebar.BRebar = drStructFloor["BRebar"].ToString();
                    objRebar.HRebar = drStructFloor["HRebar"].ToString();
                    objRebar.HoopSection = drStructFloor["HoopSection"].ToString();
                    objRebar.HoopRebar = drStructFloor["HoopRebar"].ToString();
                    objRebar.PositionType = drStructFloor["PositionType"].ToString();
                    objRebar.SpecialCol = drStructFloor["SpecialCol"].ToString();
                    objRebar.UpAZNo = drStructFloor["UpAZNo"].ToString();
                    objRebar.CutB1 = double.Parse(drStructFloor["CutB1"].ToString());
                    objRebar.CutH1 = double.Parse(drStructFloor["CutH1"].ToString());
                    objRebar.CutB2 = double.Parse(drStructFloor["CutB2"].ToString());
                    objRebar.CutH2 = double.Parse(drStructFloor["CutH2"].ToString());
                    // The four step sizes describe how the section changes at this column.
                    // ChangeSectionThis tests them for being greater than zero and sums each pair
                    // into a number of offset bars.
                    objRebar.ChangeB1 = double.Parse(drStructFloor["ChangeB1"].ToString());
                    objRebar.ChangeH1 = double.Parse(drStructFloor["ChangeH1"].ToString());
                    objRebar.ChangeB2 = double.Parse(drStructFloor["ChangeB2"].ToString());
                    objRebar.ChangeH2 = double.Parse(drStructFloor["ChangeH2"].ToString());
                    // PerFloorId is the fallback key for finding the neighbouring columns when the
                    // serial number gives no match on the floor above or below.
                    intPerFloorId = int.Parse(drStructFloor["PerFloorId"].ToString());
                    // Despite the variable name, this holds the larger section side, not a bar
                    // diameter. For example, B 500 and H 600 give 600. It feeds the max(…, larger
                    // side, 500) zone lengths used below.
                    dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
                    // When the floor has no general settings row, Kzdj, ProtectThick,
                    // ConcreteGrade and RebarMaterial keep whatever values a new RebarData starts
                    // with. Only the first matching row is read.
                    drAllColumn = ProjectDeal.DtColumnGeneral.Select("StructFloor = " + objRebar.StructFloor);
                    if (drAllColumn.Length > 0)
                    {
                        objRebar.Kzdj = int.Parse(drAllColumn[0]["Kzdj"].ToString());
                        objRebar.ProtectThick = int.Parse(drAllColumn[0]["ProtectThick"].ToString());
                        objRebar.ConcreteGrade = drAllColumn[0]["ConcreteGrade"].ToString();
                        objRebar.RebarMaterial = drAllColumn[0]["RebarMaterial"].ToString();
                    }

                    // The two upper-column face specs stay empty when there is no column above.
                    // They are compared by CompareRebarCount in the "下柱筋>上柱" branches to size the
                    // extra bars.
                    string strPBRebar = "", strPHRebar = "";
                    // dPNHeight is the upper column's clear height, and it stays 0 without an
                    // upper column. In that case Math.Max(dPNHeight / 6, …) falls back to the
                    // larger side or 500.
                    double dPNHeight = 0;
                    // The upper and lower neighbours are looked up by serial number first, then by
                    // PerFloorId. A null result means the column has no neighbour on that side.
                    drFrist = ColumnDealData.GetFloorColumn(objRebar.StructFloor + 1, objRebar.SerialNo);
                    if (drFrist == null)
                    {
                        drFrist = ColumnDealData.GetFloorColumn(objRebar.StructFloor + 1, intPerFloorId);
                    }
                    if (drFrist != null)
                    {
                        dPNHeight = double.Parse(drFrist["ClearHigh"].ToString());
                        strPBRebar = drFrist["BRebar"].ToString();
                        strPHRebar = drFrist["HRebar"].ToString();
                        // UpMaxRebarDia is the largest vertical bar of the upper column. It feeds
                        // dUpBend35 in the vertical splice helpers. Without an upper column it is
                        // not assigned here and keeps its initial value.
                        dUpMaxRebarDia = 0;
                        ColumnDealData.GetVerticalRebar(drFrist, out dUpMaxRebarDia);
                        objRebar.UpMaxRebarDia = dUpMaxRebarDia;
                        // The upper row is stored on the RebarData so that MiddleVerticalRebar can
                        // read the upper clear height without taking the row as a parameter.
                        objRebar.UpColumnData = drFrist;
                    }

                    string strDownBRebar = "", strDownHRebar = "";
                    drDownColumn = ColumnDealData.GetFloorColumn(objRebar.StructFloor - 1, objRebar.SerialNo);
                    if (drDownColumn == null)
                    {
                        drDownColumn = ColumnDealData.GetFloorColumn(objRebar.StructFloor - 1, intPerFloorId);
                    }
                    if (drDownColumn != null)
                    {
                        strDownBRebar = drDownColumn["BRebar"].ToString();
                        strDownHRebar = drDownColumn["HRebar"].ToString();
                        // DownSpecialCol decides three things. It selects the branch on middle
                        // floors, it selects the branch in the four-argument TopColumnRebar, and
                        // it sets the lower zone to 0 in GetTopStraightLen when it equals
                        // "上柱筋直径>下柱".
                        objRebar.DownSpecialCol = drDownColumn["SpecialCol"].ToString();

                        double dDownMaxRebarDia = 0;
                        ColumnDealData.GetVerticalRebar(drDownColumn, out dDownMaxRebarDia);
                        objRebar.DownMaxRebarDia = dDownMaxRebarDia;
                        objRebar.DownColumnData = drDownColumn;
                    }
                    // This is the extra height when the column spans more than one storey, clamped
                    // at 0. It is added to the dense-hoop zone and to dDeltaLen.
                    double dDeltaHigh = GetFloorHigh(objRebar) - objRebar.ClearHigh;
                    if (dDeltaHigh < 0)
                    {
                        dDeltaHigh = 0;
                    }

                     // dDeltaLen sums the non-connection zones of this column and the one above,
                     // plus the multi-storey excess. A null upper row contributes 0.
                     dDeltaLen = GetUnConnectedLen(drFrist) + GetUnConnectedLen(drStructFloor) + dDeltaHigh;
                     
                    // MaxRebarDia is this column's largest vertical bar diameter. Every 35d
                    // stagger, 12d hook and lap check in the helpers reads it, so it has to be set
                    // before the floor-type switch.
                    double dVerticalMaxDia = 0;
                    ColumnDealData.GetVerticalRebar(drStructFloor, out dVerticalMaxDia);
                    objRebar.MaxRebarDia = dVerticalMaxDia;

                    if (objRebar.SerialNo == "KZ-3")
                    {
                        Console.WriteLine(objRebar.SerialNo);
                    }

                    if (objRebar.SerialNo == "KZ-8")
                    {
                        Console.WriteLine(objRebar.SerialNo);
                    }


                    if (objRebar.SerialNo == "KZ-1" && objRebar.StructFloor == 1)
                    {
                        Console.WriteLine(objRebar.SerialNo);
                    }
                    // CFoundHigh is multiplied by 1000, so it is stored in metres and converted to
                    // the millimetres used elsewhere. CFoundPt is used as stored.
                    double dCFoundHigh = Double.Parse(ProjectDeal.CFoundHigh) * 1000;
                    double dCFoundPt =  Double.Parse(ProjectDeal.CFoundPt);
                    double dSourceLen = 0;

                    // The shape starts as MainRebar for the main bars. BottomVerticalRebar
                    // switches it to InsertRebar for its own groups and restores it afterwards.
                    // The hoop routines set their own shapes later.
                    objRebar.RebarShape = "MainRebar";
                    // Floor types not listed here, including the empty string returned for an
                    // unmatched floor, produce no main bars. Processing then continues with the
                    // hoops.
                    switch (strFloorType)
                    {
                        case "底层":
                            double dStaightLinkLen = 0;

                            // For a raft foundation 2000 or less thick, the dowel runs to the
                            // bottom minus cover. A thicker raft that already provides laE takes
                            // only half its thickness. Foundation types not listed leave the
                            // straight length at 0.
                            switch (ProjectDeal.CFoundType)
                            {
                                case "平板筏基":
                                    if (dCFoundHigh <= 2000)
                                    {
                                        dStaightLinkLen = dCFoundHigh - dCFoundPt;
                                    }
                                    else
                                    {
                                        // For example, a raft 2500 thick with a laE of 800 takes
                                        // 0.5 × 2500 = 1250 as the straight length. A raft 2500
                                        // thick with a laE of 3000 takes 2500 minus the cover.
                                        double dCalLae = CommonBusData.GetRebarLae(objRebar, false);
                                        if (dCFoundHigh >= dCalLae)
                                        {
                                            dStaightLinkLen = 0.5 * dCFoundHigh;
                                        }
                                        else
                                        {
                                            dStaightLinkLen = dCFoundHigh - dCFoundPt;
                                        }
                                    }
                                    break;
                                case "梁板筏基":
                                    dStaightLinkLen = dCFoundHigh - dCFoundPt;
                                    break;
                            }
                            // RebarPostion is set before each face's call, so the groups added for
                            // that face carry the matching position.
                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                            // Dowels take the corner spec at half its count and each face spec at
                            // its full count. The cast in BottomInsertRebar truncates, so a corner
                            // spec of 5 bars gives 2 dowels.
                            BottomInsertRebar(objRebar.ConerRebar, objRebar, dStaightLinkLen, 0.5);
                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                            BottomInsertRebar(objRebar.BRebar, objRebar, dStaightLinkLen, 1);
                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                            BottomInsertRebar(objRebar.HRebar, objRebar, dStaightLinkLen, 1);

                            // Top columns skip vertical splicing and go straight to anchorage.
                            // Bottom-floor dowels are produced for them as well.
                            if (intIsTopCol == 0)
                            {
                                // Special column types not listed, such as columns on beams or
                                // walls, get only the dowels above on the bottom floor and no
                                // vertical splice bars.
                                switch (objRebar.SpecialCol)
                                {
                                    case "标准柱":
                                    case "上柱筋>下柱":
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                        // The vertical bars take the corner spec at full count and
                                        // each face spec doubled, because a face spec covers two
                                        // opposite faces. For example, a BRebar of 3 bars gives 6,
                                        // split 3 and 3 by section.
                                        BottomVerticalRebar(objRebar.ConerRebar, objRebar, drFrist, 1, 0, 0);
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                        BottomVerticalRebar(objRebar.BRebar, objRebar, drFrist, 2, 0, 0);
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                        BottomVerticalRebar(objRebar.HRebar, objRebar, drFrist, 2, 0, 0);
                                        break;
                                    case "变截面柱":
                                        // The source length starts at the top of the lower third
                                        // and runs up through the upper column's zone.
                                        dSourceLen = GetFloorHigh(objRebar) - objRebar.ClearHigh / 3 + Math.Max(dPNHeight / 6, Math.Max(dMaxRebarDia, 500));
                                        ChangeSectionThis(objRebar, dSourceLen, drFrist,strFloorType);
                                        break;
                                    case "下柱筋>上柱":
                                        // The same source length as the stepped case is used here.
                                        // DownMoreUpRebar later removes the storey excess and this
                                        // column's zone from it, so the extra bars end inside this
                                        // column.
                                        dSourceLen = GetFloorHigh(objRebar) - objRebar.ClearHigh / 3 + Math.Max(dPNHeight / 6, Math.Max(dMaxRebarDia, 500));
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                        BottomVerticalRebar(objRebar.ConerRebar, objRebar, drFrist, 1, 0, 0);
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                        // CompareRebarCount returns the absolute difference in
                                        // count. Twice that number is removed from the continuous
                                        // bars and handled separately as extra bars.
                                        intIndex = CompareRebarCount(objRebar.BRebar, strPBRebar);
                                        // For example, 5 bars on this face against 3 above gives
                                        // intIndex 2. The continuous group then has 5 × 2 − 4 = 6
                                        // bars, and DownMoreUpRebar handles the other 4.
                                        if (intIndex > 0)
                                        {
                                            BottomVerticalRebar(objRebar.BRebar, objRebar, drFrist, 2, intIndex * 2, 0);
                                            DownMoreUpRebar(objRebar.BRebar, intIndex, objRebar, dSourceLen);
                                        }
                                        else
                                        {
                                            BottomVerticalRebar(objRebar.BRebar, objRebar, drFrist, 2, 0, 0);
                                        }
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                        // The H face is compared with the upper column's H spec
                                        // independently of the B face. One face can therefore have
                                        // extra bars while the other runs straight.
                                        intIndex = CompareRebarCount(objRebar.HRebar, strPHRebar);
                                        if (intIndex > 0)
                                        {
                                            BottomVerticalRebar(objRebar.HRebar, objRebar, drFrist, 2, intIndex * 2, 0);
                                            DownMoreUpRebar(objRebar.HRebar, intIndex, objRebar, dSourceLen);
                                        }
                                        else
                                        {
                                            BottomVerticalRebar(objRebar.HRebar, objRebar, drFrist, 2, 0, 0);
                                        }
                                        break;
                                    case "上柱筋直径>下柱":
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                        // When the upper diameter is larger, the bars are
                                        // shortened by dDeltaLen. This is presumably because the
                                        // thicker bars from above carry through the joint zone.
                                        BottomVerticalRebar(objRebar.ConerRebar, objRebar, drFrist, 1, 0, -dDeltaLen);
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                        BottomVerticalRebar(objRebar.BRebar, objRebar, drFrist, 2, 0, -dDeltaLen);
                                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                        BottomVerticalRebar(objRebar.HRebar, objRebar, drFrist, 2, 0, -dDeltaLen);
                                        break;

                                }
                            }
                            else
                            {
                                // blnBase true makes GetTopStraightLen use a third of the clear
                                // height as the lower zone, matching the bottom-floor zone used
                                // for the dowels.
                                TopColumnRebar(objRebar, drDownColumn, dDeltaLen, true);
                            }
                            break;
                        case "中间层":
                        case "局部屋面层":
                        case "屋面层":
                        case "转换层":
                            // On these floors the source length is the full floor height, summed
                            // across storeys by GetFloorHigh when the column runs through more
                            // than one.
                            dSourceLen = GetFloorHigh(objRebar);
                            if (intIsTopCol == 0)
                            {
                                // A lower column is required for any of the lower-type branches,
                                // because they read its spec or its change values.
                                if (drDownColumn != null)
                                {
                                    bool blnHadDeal = false;
                                    // The lower column's special type takes precedence. Only when
                                    // it is none of the three handled cases does this column's own
                                    // type decide, through blnHadDeal.
                                    switch (objRebar.DownSpecialCol)
                                    {
                                        case "变截面柱":
                                            blnHadDeal = true;
                                            double dUpDelta = 0;

                                            // The lower column's B steps decide how the H bars are
                                            // treated, and its H steps decide the B bars.
                                            // ChangeSectionThis uses the same pairing when it
                                            // handles this column's own steps.
                                            double dDownChangeB1 = double.Parse(drDownColumn["ChangeB1"].ToString());
                                            double dDownChangeH1 = double.Parse(drDownColumn["ChangeH1"].ToString());
                                            double dDownChangeB2 = double.Parse(drDownColumn["ChangeB2"].ToString());
                                            double dDownChangeH2 = double.Parse(drDownColumn["ChangeH2"].ToString());

                                            // HRebar
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                            // A step on one B side converts half the H bars into
                                            // offset bars. A step on both sides converts all of
                                            // them. dUpDelta records 2 or 4 for the corner
                                            // decision.
                                            if (dDownChangeB1 > 0 || dDownChangeB2 > 0)
                                            {
                                                if (dDownChangeB1 > 0 && dDownChangeB2 > 0)
                                                {
                                                    // A multiplier of 2 sends every H bar on both faces
                                                    // through ChangeSectionUp, so no straight H bars are
                                                    // added for this column.
                                                    ChangeSectionUp(objRebar.HRebar, objRebar, dSourceLen, 0, 2);
                                                    dUpDelta = 4;
                                                }
                                                else
                                                {
                                                    ChangeSectionUp(objRebar.HRebar, objRebar, dSourceLen, 0, 1);
                                                    // With a step on one side only, one face's bars go
                                                    // through ChangeSectionUp and the other face
                                                    // continues straight through MiddleVerticalRebar at
                                                    // multiplier 1.
                                                    MiddleVerticalRebar(objRebar.HRebar, objRebar, 1, 0, 0);
                                                    dUpDelta = 2;
                                                }
                                            }
                                            else
                                            {
                                                MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, 0);
                                            }
                                            // BRebar
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                            if (dDownChangeH1 > 0 || dDownChangeH2 > 0)
                                            {
                                                if (dDownChangeH1 > 0 && dDownChangeH2 > 0)
                                                {
                                                    ChangeSectionUp(objRebar.BRebar, objRebar, dSourceLen, 0, 2);
                                                    dUpDelta = 4;
                                                }
                                                else
                                                {
                                                    ChangeSectionUp(objRebar.BRebar, objRebar, dSourceLen, 0, 1);
                                                    MiddleVerticalRebar(objRebar.BRebar, objRebar, 1, 0, 0);
                                                    dUpDelta = 2;
                                                }
                                            }
                                            else
                                            {
                                                MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, 0);
                                            }

                                            // ConerRebar
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                            // The corner bars are fully offset only when some face
                                            // had steps on both sides. Otherwise half follow the
                                            // step and half run straight.
                                            if (dUpDelta == 4)
                                            {
                                                ChangeSectionUp(objRebar.ConerRebar, objRebar, dSourceLen, 0, 1);
                                            }
                                            else
                                            {
                                                ChangeSectionUp(objRebar.ConerRebar, objRebar, dSourceLen, 0, 0.5);
                                                MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 0.5, 0, 0);
                                            }
                                            break;
                                        case "上柱筋>下柱":
                                            blnHadDeal = true;
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                            // The corner bars continue at full count. Only the
                                            // face bars are compared with the lower column for
                                            // extra bars.
                                            MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, 0);

                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                            // Here the comparison is with the lower column's spec.
                                            // UpMoreDownRebar adds the extra bars that start in
                                            // this column, and they are removed from the
                                            // continuous group first.
                                            intIndex = CompareRebarCount(objRebar.BRebar, strDownBRebar);

                                            if (intIndex > 0)
                                            {
                                                MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, intIndex * 2, 0);
                                                UpMoreDownRebar(objRebar.BRebar, intIndex, objRebar, dSourceLen);
                                            }
                                            else
                                            {
                                                MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, 0);
                                            }
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                            // For example, 6 H bars against 4 below gives intIndex
                                            // 2. The continuous group then takes 6 × 2 − 4 = 8
                                            // bars, and the 4 extra bars go to UpMoreDownRebar.
                                            intIndex = CompareRebarCount(objRebar.HRebar, strDownHRebar);
                                            if (intIndex > 0)
                                            {
                                                MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, intIndex * 2, 0);
                                                UpMoreDownRebar(objRebar.HRebar, intIndex, objRebar, dSourceLen);
                                            }
                                            else
                                            {
                                                MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, 0);
                                            }
                                            break;
                                        case "上柱筋直径>下柱":
                                            blnHadDeal = true;
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                            // The lower column used shortened bars, so these bars
                                            // are lengthened by the same dDeltaLen to meet them.
                                            MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, dDeltaLen);

                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                            MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, dDeltaLen);

                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                            MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, dDeltaLen);
                                            break;
                                    }
                                    // blnHadDeal stays false when the lower column is standard or
                                    // of any type the switch above does not list. Only then does
                                    // this column's own special type decide.
                                    if (!blnHadDeal)
                                    {
                                        switch (objRebar.SpecialCol)
                                        {
                                            case "标准柱":
                                            case "上柱筋>下柱":
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                                MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, 0);
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                                MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, 0);
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                                MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, 0);
                                                break;
                                            case "变截面柱":
                                                // ChangeSectionThis receives the floor type, so its
                                                // straight bars go through MiddleVerticalRebar
                                                // rather than BottomVerticalRebar. ColMainRebarAdd
                                                // inside it indexes the upper row directly, so a
                                                // null drFrist throws and the catch drops the rest
                                                // of this row.
                                                ChangeSectionThis(objRebar, dSourceLen, drFrist, strFloorType);
                                                break;
                                            case "下柱筋>上柱":
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                                MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, 0);
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                                // This branch compares with the upper column's spec,
                                                // unlike the "上柱筋>下柱" branch above, which compares
                                                // with the lower column's.
                                                intIndex = CompareRebarCount(objRebar.BRebar, strPBRebar);
                                                if (intIndex > 0)
                                                {
                                                    MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, intIndex * 2, 0);
                                                    DownMoreUpRebar(objRebar.BRebar, intIndex, objRebar, dSourceLen);
                                                }
                                                else
                                                {
                                                    MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, 0);
                                                }
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                                intIndex = CompareRebarCount(objRebar.HRebar, strPHRebar);
                                                if (intIndex > 0)
                                                {
                                                    MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, intIndex * 2, 0);
                                                    DownMoreUpRebar(objRebar.HRebar, intIndex, objRebar, dSourceLen);
                                                }
                                                else
                                                {
                                                    MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, 0);
                                                }
                                                break;
                                            case "上柱筋直径>下柱":
                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                                // A negative dDeltaLen can push either section to
                                                // zero or below. MiddleVerticalRebar then skips
                                                // recording that section.
                                                MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, -dDeltaLen);

                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                                MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, -dDeltaLen);

                                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                                MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, -dDeltaLen);
                                                break;

                                        }
                                    }
                                }
                                else
                                {
                                    // With no lower column, columns on beams or walls get starter
                                    // bars anchored below. Every other column is spliced as a
                                    // normal middle-floor column.
                                    switch (objRebar.SpecialCol)
                                    {
                                        case "梁上柱":
                                        case "墙上柱":
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                            // ColMainRebarAdd reads the upper row's clear height.
                                            // A column on a beam or wall with no column above
                                            // therefore throws, and the catch drops the rest of
                                            // the row.
                                            ColMainRebarAdd(objRebar.ConerRebar, objRebar, dSourceLen, drFrist, 1, 0);
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                            ColMainRebarAdd(objRebar.BRebar, objRebar, dSourceLen, drFrist, 2, 0);
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                            ColMainRebarAdd(objRebar.HRebar, objRebar, dSourceLen, drFrist, 2, 0);
                                            break;
                                        default:
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                            MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 1, 0, 0);
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                            MiddleVerticalRebar(objRebar.BRebar, objRebar, 2, 0, 0);
                                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                            MiddleVerticalRebar(objRebar.HRebar, objRebar, 2, 0, 0);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // blnBase false makes the lower zone a sixth of the clear height
                                // in GetTopStraightLen.
                                TopColumnRebar(objRebar, drDownColumn, dDeltaLen, false);
                            }
                            break;
                    }

                    // The hoop spec is taken as grade and diameter, then '@', then spacing. An
                    // optional "dense/normal" spacing pair follows, and any text from '(' on is
                    // ignored. A spec without '@' throws, and the row is skipped by the catch.
                    if (objRebar.HoopRebar.Length > 0)
                    {
                        objRebar.RebarFunction = ZentanorRebarFunType.ColHoopRebar;
                        string strHoopRebar = objRebar.HoopRebar;
                        // The check is greater than 0, so a '(' in the first position is not
                        // stripped, and the whole text is parsed as it stands.
                        int intIndex1 = strHoopRebar.IndexOf('(');
                        if (intIndex1 > 0)
                        {
                            strHoopRebar = objRebar.HoopRebar.Substring(0, intIndex1);
                        }
                        objRebar.RebarDivision = "箍筋";
                        string strRebarGradeChar = "";
                        // GetRebarGrade also returns the grade character or characters through its
                        // out parameter. TrimStart then removes them from the front of the
                        // diameter part, leaving only digits to parse.
                        objRebar.RebarGrade = CommonBusData.GetRebarGrade(strHoopRebar, out strRebarGradeChar);

                        // This split assumes exactly one '@'. arrRebarStr[1] has to exist for the
                        // parse to succeed.
                        string[] arrRebarStr = strHoopRebar.Split('@');
                        // For example, with a grade character G, "G8@100/200" gives a diameter
                        // text of "G8", which is trimmed to 8, and a spacing text of "100/200".
                        string strRebarDia = arrRebarStr[0];
                        string strRebarSpace = arrRebarStr[1];
                        objRebar.RebarDia = double.Parse(strRebarDia.TrimStart(strRebarGradeChar.ToCharArray()));
                        arrRebarStr = strRebarSpace.Split('/');
                        double dSpaceFjq = 0;
                        double dSpaceJm = 0 ;
                        // The first spacing is used for the dense zones (dSpaceFjq) and the second
                        // for the middle zone (dSpaceJm). A single value such as "100" sets both
                        // to 100.
                        if (arrRebarStr.Length > 1)
                        {
                             dSpaceFjq = Double.Parse(arrRebarStr[0]);
                             dSpaceJm = double.Parse(arrRebarStr[1]);
                        }
                        else
                        {
                            dSpaceFjq = double.Parse(arrRebarStr[0]);                            
                            dSpaceJm = double.Parse(arrRebarStr[0]);
                        }
                        // intHoopAreaJm counts foundation hoops. It is set only in the
                        // normal-column branch on the bottom floor, so a column that qualifies for
                        // full densification gets no foundation hoops.
                        int intHoopCountFjq = 0, intHoopCountJm = 0, intHoopCountJmUp = 0,intHoopAreaJm=0;
                        double dHoopArea = 0;

                        // For a transfer column, a grade 1–2 corner column, or a short column
                        // (clear height ≤ 4 × larger side), the full height is densified. The
                        // count is (FloorHigh − 50)/spacing + 1.
                        var blnHighQualityCol = IsHighQualityCol(objRebar);
                        if(blnHighQualityCol)
                        {
                            // In this branch only HoopRebarArea, HoopRebarCount and HoopRebarSpace
                            // are set. The zone-specific Jm fields keep their initial values.
                            dHoopArea = (objRebar.FloorHigh - 50);
                            // For example, FloorHigh 3050 at spacing 100 gives (3000/100) + 1 = 31
                            // hoops.
                            intHoopCountFjq = (int)(dHoopArea / dSpaceFjq) + 1;
                            objRebar.HoopRebarArea = dHoopArea;
                            objRebar.HoopRebarCount = intHoopCountFjq;
                            objRebar.HoopRebarSpace = dSpaceFjq;
                        }
                        else
                        {
                            // The dense zone length is max(larger side, clear/6, 500). On the
                            // bottom floor the lower dense zone is a third of the clear height.
                            double dDeltaFrom = Math.Max(dMaxRebarDia, Math.Max(objRebar.ClearHigh / 6, 500));
                            // dDeltaFrom is the upper dense zone and dDeltaTo the lower dense
                            // zone. For example, a larger side of 600 with a clear height of 2700
                            // gives max(600, 450, 500) = 600.
                            double dDeltaTo = 0;
                            if (strFloorType == "底层")
                            {
                                dDeltaTo = objRebar.ClearHigh / 3;
                                // Foundation hoops are (foundation depth − 2·cover)/500 + 1, with
                                // a minimum of 2. For example, depth 1000 with cover 40 gives
                                // 920/500 + 1 = 2.
                                intHoopAreaJm = Math.Max((int)((dCFoundHigh - 2 * dCFoundPt) / 500) + 1, 2);
                            }
                            else
                            {
                                // Above the bottom floor both dense zones have the same length, so
                                // the lower dense zone simply reuses dDeltaFrom.
                                dDeltaTo = dDeltaFrom;
                            }
                            // The upper dense zone also covers the storey excess dDeltaHigh. For
                            // example, 600 + 600 at spacing 100 gives 1200 / 100 + 1 = 13 hoops.
                            intHoopCountFjq = (int)((dDeltaFrom + dDeltaHigh) / dSpaceFjq) + 1;
                            // For example, a lower zone of 600 at spacing 100 gives 7 hoops. On
                            // the bottom floor, a clear height of 3600 gives a lower zone of 1200
                            // and 13 hoops.
                            intHoopCountJm = (int)(dDeltaTo / dSpaceFjq) + 1;
                            // The middle zone at normal spacing is what remains after both dense
                            // zones and a 50 end allowance.
                            intHoopCountJmUp =(int) ((objRebar.FloorHigh - 50-(intHoopCountFjq + intHoopCountJm) * dSpaceFjq) / dSpaceJm) + 1;

                            // The middle count subtracts the dense hoop counts times the spacing,
                            // not the zone lengths. For example, FloorHigh 3300 with 13 + 7 dense
                            // hoops at 100 and 200 in the middle gives (3250 − 2000) / 200 + 1 =
                            // 7.
                            objRebar.HoopRebarAreaJmUp = dDeltaFrom + dDeltaHigh;
                            // If the dense zones use up the floor height, this length goes
                            // negative. The cast in the middle count truncates toward zero, so
                            // −150 / 200 gives 0, and one middle hoop is still counted.
                            objRebar.HoopRebarArea = objRebar.FloorHigh - 50 - (intHoopCountFjq + intHoopCountJm) * dSpaceFjq;
                            objRebar.HoopRebarAreaJmDown = dDeltaTo;

                            // The stored names differ from the local ones: HoopRebarCountJmUp
                            // receives the upper dense count, HoopRebarCount the middle count, and
                            // HoopRebarCountJmDown the lower dense count.
                            objRebar.HoopRebarCountJmUp = intHoopCountFjq;
                            objRebar.HoopRebarCount = intHoopCountJmUp;
                            objRebar.HoopRebarCountJmDown = intHoopCountJm;
                            objRebar.HoopRebarSpace = dSpaceJm;
                            objRebar.HoopRebarSpaceJm = dSpaceFjq;
                        }

                        objRebar.HoopBaseCount = intHoopAreaJm;
                        // The total hoop count sums the upper dense, lower dense, middle and
                        // foundation hoops. CountHoopRebar starts from this total as its base
                        // count.
                        objRebar.RebarCount = intHoopCountFjq + intHoopCountJm + intHoopCountJmUp+ intHoopAreaJm;
                        // CountHoopRebar reads the total set just above as its base count before
                        // the hoop routines overwrite other fields on objRebar.
                        CountHoopRebar(objRebar);
                    }
                }
                catch (Exception ex)
                {
                    // A failure parsing any field drops only this column row. The loop goes on
                    // with the remaining rows, and partial results already added stay in the
                    // table.
                    Console.WriteLine(ex.Message + ex.StackTrace);
                }
            }

            // The method returns true even when rows failed, because failures are only written to
            // the console inside the loop.
            m_ProgressForm.CloseForm();
            return true;

        }

        /// <summary>
        /// 计算箍筋
        /// </summary>
        /// <param name="objRebar"></param>
        private void CountHoopRebar(RebarData objRebar)
        {
            // An empty section, or the "(0x0)" marker, means the column has no hoop layout to
            // compute.
            if (objRebar.HoopSection.Length == 0 || objRebar.HoopSection== "(0x0)")
            {
                // An empty or "(0x0)" section returns before any hoop is recorded, including the
                // outer hoop, even though the counts above were computed.
                return;
            }

            // The first character of HoopSection selects the layout. Type 1 specs have the form
            // "1(x" + limbs + "x" + limbs + ")", and the limb counts are parsed from that.
            int intSolution = int.Parse(objRebar.HoopSection.Substring(0, 1));

            // A first character that is not a digit makes int.Parse throw, which ends this
            // column's row in the caller's catch. A digit outside 1 to 6 matches no case and adds
            // no hoops at all.
            string[] arrRebarGraph;
            string strSectionType, strRebarShape;
            int x, y, intBaseCount;
            switch (intSolution)
            {
                case 1:
                    // For example, "1(4x3)" splits on 'x' into "1(4" and "3)". Splitting those on
                    // '(' and ')' then gives x = 4 and y = 3.
                    arrRebarGraph = objRebar.HoopSection.Split('x');
                    strSectionType = arrRebarGraph[0];
                    strRebarShape = arrRebarGraph[1];
                    arrRebarGraph = strSectionType.Split('(');
                    x = int.Parse(arrRebarGraph[1]);
                    arrRebarGraph = strRebarShape.Split(')');
                    y = int.Parse(arrRebarGraph[0]);
                    // The outer two-limb hoop is recorded first in every case. The inner hoops
                    // that follow reuse objRebar with its count unchanged.
                    BigDoubleHoopRebar(objRebar);
                    // The base count is read after the outer hoop, because inner hoops reuse the
                    // same count and multiply it for wider layouts.
                    intBaseCount = objRebar.RebarCount;
                    // The x limb count uses the B-face position with legs of H minus the cover
                    // allowance. The y count uses the H-face position with legs across B.
                    HoopRebarType1(objRebar, x, true, intBaseCount);
                    HoopRebarType1(objRebar, y, false, intBaseCount);
                    break;
                case 2:
                    BigDoubleHoopRebar(objRebar);
                    break;
                case 3:
                    BigDoubleHoopRebar(objRebar);
                    HoopRebarType3(objRebar);
                    break;
                case 4:
                    BigDoubleHoopRebar(objRebar);
                    HoopRebarType4(objRebar);
                    break;
                case 5:
                    BigDoubleHoopRebar(objRebar);
                    HoopRebarType5(objRebar, true);
                    break;
                case 6:
                    BigDoubleHoopRebar(objRebar);
                    HoopRebarType5(objRebar, false);
                    break;
            }
        }

        /// <summary>
        /// 大双肢箍算量
        /// </summary>
        /// <param name="objRebar"></param>
        private void BigDoubleHoopRebar(RebarData objRebar)
        {
            // The outer hoop is tagged with the corner position, because it encloses the corner
            // bars.
            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
            // The outer hoop is measured to the bar centre line: section side − 2 × (cover + hoop
            // diameter).
            double dPlus = objRebar.ProtectThick + objRebar.RebarDia;
            objRebar.RebarShape = "DoubleHoop";
            objRebar.HoopLimbCount = 2;
            // For example, B 500, H 600, cover 25 and an 8 mm hoop give dPlus 33, so the inner
            // dimensions are 434 by 534.
            objRebar.HorizontalLength = objRebar.B - 2 * dPlus;
            objRebar.LeftVertical = objRebar.H - 2 * dPlus;
            objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// Type1箍算量 
        /// </summary>
        /// <param name="objRebar"></param>
        private void HoopRebarType1(RebarData objRebar, int intLimbCount, bool blnX, int intBaseCount)
        {
            // TotalLimbCount records the requested limb count for this direction before the inner
            // hoop or tie shapes are built from it.
            objRebar.TotalLimbCount = intLimbCount;
            double dDotHeight = 0, dPlus = objRebar.ProtectThick + objRebar.RebarDia;

            if (!blnX)
            {
                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                // For the y direction the inner hoop's leg runs across B, because the hoop crosses
                // the B face bars. The x direction uses H instead.
                dDotHeight = objRebar.B - 2 * dPlus;
            }
            else
            {
                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                dDotHeight = objRebar.H - 2 * dPlus;
            }

            // strRemark receives the bar spacing note from GetHoopRebarLb. It is not copied to
            // objRebar.Remark here.
            string strRemark = "";
            // With 3 limbs, one tie is added. With 4 limbs, one inner hoop. With 5, a hoop plus a
            // tie. With 6 or 7, two hoops (plus a tie for 7). With 8, three hoops. Other limb
            // counts add nothing.
            switch (intLimbCount)
            {
                case 3:
                    objRebar.RebarShape = "DragHoop";
                    objRebar.HoopLimbCount = 1;
                    // A tie has one limb and no legs, so its per-bar length is just the straight
                    // length with hooks from GetDragRebarLen.
                    objRebar.HorizontalLength = GetDragRebarLen(objRebar, blnX);
                    objRebar.LeftVertical = 0;
                    objRebar.PerLength = objRebar.HorizontalLength;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    break;
                case 4:
                    objRebar.RebarShape = "DoubleHoop";
                    objRebar.HoopLimbCount = 2;
                    // GetHoopRebarLb gives the inner hoop's width across the k bars it encloses,
                    // while the leg keeps the full inner height of the section.
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, blnX, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dDotHeight;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    break;
                case 5:
                    objRebar.RebarShape = "DoubleHoop";
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, blnX, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dDotHeight;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());

                    objRebar.RebarShape = "DragHoop";
                    objRebar.HoopLimbCount = 1;
                    objRebar.HorizontalLength = GetDragRebarLen(objRebar, blnX);
                    objRebar.LeftVertical = 0;
                    objRebar.PerLength = objRebar.HorizontalLength;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    break;
                case 6:
                    objRebar.RebarShape = "DoubleHoop";
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, blnX, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dDotHeight;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    // The count stored on objRebar is doubled for this group only and is
                    // restored afterwards.
                    objRebar.RebarCount = intBaseCount * 2;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    objRebar.RebarCount = intBaseCount;
                    break;
                case 7:
                    objRebar.RebarShape = "DoubleHoop";
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, blnX, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dDotHeight;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    objRebar.RebarCount = intBaseCount * 2;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    objRebar.RebarCount = intBaseCount;

                    objRebar.RebarShape = "DragHoop";
                    objRebar.HoopLimbCount = 1;
                    objRebar.HorizontalLength = GetDragRebarLen(objRebar, blnX);
                    objRebar.LeftVertical = 0;
                    objRebar.PerLength = objRebar.HorizontalLength;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    break;
                case 8:
                    objRebar.RebarShape = "DoubleHoop";
                    objRebar.HoopLimbCount = 2;
                    objRebar.HorizontalLength = GetHoopRebarLb(objRebar, blnX, intLimbCount, out strRemark);
                    objRebar.LeftVertical = dDotHeight;
                    objRebar.PerLength = CommonBusData.GetHoopRebarLength(objRebar);
                    // Eight limbs use three inner hoops, so the count is tripled for this group
                    // and then put back to the base count.
                    objRebar.RebarCount = intBaseCount * 3;
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                    objRebar.RebarCount = intBaseCount;
                    break;
            }
        }

        /// <summary>
        /// 菱形箍计算
        /// </summary>
        /// <param name="objRebar"></param>
        private void HoopRebarType3(RebarData objRebar)
        {
            // The diamond is measured with the hoop's own cover allowance but spans between
            // main-bar centres, which is why MaxRebarDia is removed from each span below.
            double dPlus = objRebar.ProtectThick + objRebar.RebarDia;
            string strMsg = "";
            // Both face counts must be odd for the diamond to pass through a middle bar. If either
            // is even, the remark is set, but the hoop is still computed and recorded.
            bool blnRebarCountOdd = CheckRebarCountOdd(objRebar.BRebar);
            if (blnRebarCountOdd)
                blnRebarCountOdd = CheckRebarCountOdd(objRebar.HRebar);
            if (!blnRebarCountOdd)
            {
                strMsg = "b（h）边纵筋根数不符合配箍要求";
            }
            objRebar.RebarShape = "RhombusHoop";
            objRebar.Remark = strMsg;

            // The diamond angle comes from the clear bar span in H over the span in B. Each span
            // is measured between bar centres, after removing the cover-plus-hoop allowance and
            // one main-bar diameter.
            double dAngle = Math.Atan((objRebar.H - 2 * dPlus - objRebar.MaxRebarDia) / (objRebar.B - 2 * dPlus - objRebar.MaxRebarDia));

            // dHyz is the length of one diamond side, from the vertical half-span and the angle.
            // With equal spans the angle is 45 degrees and a side is 0.5 × span × √2.
            double dHyz = 0.5 * (objRebar.H - 2 * dPlus - objRebar.MaxRebarDia) / Math.Sin(dAngle);
            double dChyL = 18.85 * objRebar.MaxRebarDia * ((Math.PI / 2) - dAngle);
            double dChyR = 18.85 * objRebar.MaxRebarDia * dAngle;
            double dCfyz = 9.425 * objRebar.MaxRebarDia * ((3 * Math.PI / 2) - 2 * dAngle);
            double dEf = 10 * objRebar.MaxRebarDia;

            // The total is four sides plus the bend allowances and two hook ends of 10 ×
            // MaxRebarDia each.
            double dTotalLen = 4 * dHyz + 2 * dChyL + 2 * dChyR + dCfyz + 2 * dEf;
            double dWidth = 3.5 * objRebar.MaxRebarDia * (1 + Math.Tan(dAngle)) + dHyz;
            double dHeigth =18.85 * objRebar.MaxRebarDia * (7 * Math.PI / 8 - dAngle) + dHyz +6.5 * objRebar.MaxRebarDia;

            // HorizontalLength and LeftVertical here are the drawing dimensions passed to
            // BuildRebarImage10 in AddColumnReabr, not straight segments of a bar.
            objRebar.HorizontalLength = dWidth;
            objRebar.LeftVertical = dHeigth;
            objRebar.PerLength = dTotalLen;
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 八角箍算量
        /// </summary>
        /// <param name="objRebar"></param>
        private void HoopRebarType4(RebarData objRebar)
        {
            System.Collections.Generic.Dictionary<int, int> dicRebar = new System.Collections.Generic.Dictionary<int, int>();
            string strMsg = "";

            // Each face needs at least 5 bars for the octagon layout. A shortfall only sets the
            // remark, and the hoop is still computed if the lookup below succeeds.
            bool blnRebarCountOdd = CheckRebarCount(objRebar.BRebar, 5);
            if (blnRebarCountOdd)
                blnRebarCountOdd = CheckRebarCount(objRebar.HRebar, 5);
            if (!blnRebarCountOdd)
                strMsg = "b（h）边纵筋根数不符合配箍要求";


            objRebar.RebarShape = "OctagonHoop";
            objRebar.Remark = strMsg;

            // This maps bars per side to the index of the bar the inner hoop passes through. A
            // side count outside 4–10 gives no inner hoop.
            dicRebar.Add(4, 2);
            dicRebar.Add(5, 3);
            dicRebar.Add(6, 2);
            dicRebar.Add(7, 3);
            dicRebar.Add(8, 4);
            dicRebar.Add(9, 3);
            dicRebar.Add(10, 4);

            // For example, 4 corner bars and 3 H bars give 2 + 3 = 5 bars on the side, and the
            // table gives bar 3 as the pivot.
            int intCornerCount = CommonBusData.GetRebarCount(objRebar.ConerRebar);
            // The bars on a side are the face bars plus one of each pair of corner bars (corner
            // count / 2).
            int intConCol = intCornerCount / 2 + CommonBusData.GetRebarCount(objRebar.HRebar);
            // An unlisted side count returns before anything is added. The remark set above stays
            // on objRebar for later groups.
            if (!dicRebar.ContainsKey(intConCol))
            {
                return;
            }
            int intPConCol = dicRebar[intConCol];
            int intConRow = intCornerCount / 2 + CommonBusData.GetRebarCount(objRebar.BRebar);
            if (!dicRebar.ContainsKey(intConRow))
            {
                return;
            }
            int intPConRow = dicRebar[intConRow];
            double dPlus = objRebar.ProtectThick + objRebar.RebarDia;
            // Each of these is the horizontal or vertical run of the octagon's sloped leg. It is
            // measured in bar spacings, with each spacing equal to the clear span divided by (bars
            // − 1).
            double dB5d = 0.5 * (intConRow - intPConRow) * (objRebar.B - 2 * dPlus - objRebar.MaxRebarDia) / (intConRow - 1);
            double dH5d = 0.5 * (intConCol - intPConCol) * (objRebar.H - 2 * dPlus - objRebar.MaxRebarDia) / (intConCol - 1);
            // The angle of the sloped leg comes from its vertical run over its horizontal run,
            // each expressed in bar spacings.
            double dAngle = Math.Atan(dH5d / dB5d);
            double dHyz = dH5d / Math.Sin(dAngle);
            // dFjcdd is the straight vertical part between the pivot bars. It is measured in
            // (pivot − 1) spacings of the H span.
            double dFjcdd = (intPConCol - 1) * (objRebar.H - 2 * dPlus - objRebar.MaxRebarDia) / (intConCol - 1);
            double dFjcd = 0.5 * (intConRow - intPConRow) * (objRebar.B - 2 * dPlus - objRebar.MaxRebarDia) / (intConRow - 1);
            double dChyL = 9.245 * objRebar.RebarDia * (Math.PI / 2 - dAngle);
            double dChyR = 9.245 * objRebar.RebarDia * dAngle;
            double dCfyz = 9.245 * objRebar.RebarDia * (3 * Math.PI / 2 - dAngle);
            double dEf = 10 * objRebar.RebarDia;
            // The total is four sloped legs, two vertical and two horizontal straight parts, the
            // bend allowances and two hook ends of 10 × RebarDia.
            double dTotalLen = 4 * dHyz + 2 * dFjcdd + 2 * dFjcd + 4 * dChyL + 4 * dChyR + dCfyz + 2 * dEf;
            double dWidth = dFjcd + 7 * objRebar.RebarDia + Math.Tan(0.5 * dAngle);
            double dHeigth = dHyz + 3.5 * objRebar.RebarDia * (Math.Tan(0.5 * dAngle) + Math.Tan(0.5 * (Math.PI / 2 - dAngle)));
            double dThRight = dFjcdd + 7 * objRebar.RebarDia * Math.Tan(0.5 * (Math.PI / 2 - dAngle));

            // Three drawing dimensions are stored for BuildRebarImage12, with RightVertical
            // carrying the width value.
            objRebar.HorizontalLength = dThRight;
            objRebar.LeftVertical = dHeigth;
            objRebar.RightVertical = dWidth;
            objRebar.PerLength = dTotalLen;

            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 六角箍算量
        /// </summary>
        /// <param name="objRebar"></param>
        /// <param name="blnType">true:x方向为单肢矩形方向</param>
        private void HoopRebarType5(RebarData objRebar, bool blnType)
        {
            // X is the direction in which the hexagon acts as a single-limb rectangle. blnType
            // false swaps the faces and sides, so the same formulas serve both orientations.
            string strRebarX = "", strRebarY = "";
            double dRebarX = 0, dRebarY = 0;

            if (blnType)
            {
                strRebarX = objRebar.BRebar;
                strRebarY = objRebar.HRebar;
                dRebarX = objRebar.B;
                dRebarY = objRebar.H;
            }
            else
            {
                strRebarX = objRebar.HRebar;
                strRebarY = objRebar.BRebar;
                dRebarX = objRebar.H;
                dRebarY = objRebar.B;
            }

            string strMsg = "";
            // The X face must have an odd count of at least 3, and the Y face at least 3. A
            // failure only sets the remark, and the computation continues.
            bool blnRebarCountOdd = CheckRebarCountOdd(strRebarX);
            if (blnRebarCountOdd)
            {
                blnRebarCountOdd = CheckRebarCount(strRebarX, 3);
                if (blnRebarCountOdd)
                    blnRebarCountOdd = CheckRebarCount(strRebarY, 3);
            }
            if (!blnRebarCountOdd)
                strMsg = "b（h）边纵筋根数不符合配箍要求";

            objRebar.RebarShape = "HexagonHoop";
            objRebar.Remark = strMsg;

            System.Collections.Generic.Dictionary<int, int> dicRebar = new System.Collections.Generic.Dictionary<int, int>();
            dicRebar.Add(4, 2);
            dicRebar.Add(5, 3);
            dicRebar.Add(6, 2);
            dicRebar.Add(7, 3);
            dicRebar.Add(8, 4);
            dicRebar.Add(9, 3);
            dicRebar.Add(10, 4);

            int intCornerCount = CommonBusData.GetRebarCount(objRebar.ConerRebar);
            // The pivot is looked up on the Y side only. For example, 4 corner bars and 4 Y bars
            // give 6 bars on the side and a pivot at bar 2.
            int intConSide = intCornerCount / 2 + CommonBusData.GetRebarCount(strRebarY);
            if (!dicRebar.ContainsKey(intConSide))
            {
                return;
            }
            int intPConSide = dicRebar[intConSide];

            double dPlus = objRebar.ProtectThick + objRebar.RebarDia;
            // The slope is the ratio of the Y offset between the outer and pivot bars to the full
            // X span.
            double dAngle = Math.Atan((intConSide - intPConSide) * (dRebarY - 2 * dPlus - objRebar.MaxRebarDia) / ((intConSide - 1) * (dRebarX - 2 * dPlus - objRebar.MaxRebarDia)));

            // dHyz is one sloped leg. Its vertical run is half of the Y offset between the outer
            // and pivot bars, divided by the sine of the slope angle.
            double dHyz = 0.5 * (intConSide - intPConSide) * (dRebarY - 2 * dPlus - objRebar.MaxRebarDia) / ((intConSide - 1) * Math.Sin(dAngle));
            double dFjtddot = (intPConSide - 1) * (dRebarY - 2 * dPlus - objRebar.MaxRebarDia) / (intConSide - 1);
            double dChyDotR = 9.425 * objRebar.RebarDia * (Math.PI - dAngle);
            double dChyR = 18.85 * objRebar.RebarDia * dAngle;
            double dCfyz = 9.425 * objRebar.RebarDia * (4.71238898038469 - 2 * dAngle);
            double dEf = 10 * objRebar.RebarDia;
            // The total is four sloped legs, two straight parts between the pivots, the bend
            // allowances and two hook ends of 10 × RebarDia.
            double dTotalLen = 4 * dHyz + 2 * dFjtddot + 4 * dChyDotR + 2 * dChyR + dCfyz + 2 * dEf;
            double dWidth = 3.5 * objRebar.RebarDia * (Math.Tan(dAngle) + Math.Tan(0.5 * (Math.PI / 2 - dAngle))) + dHyz;
            double dHeigth = 7 * objRebar.RebarDia * Math.Tan(0.5 * (Math.PI / 2 - dAngle)) + (intPConSide - 1) * (dRebarY - 2 * dPlus - objRebar.MaxRebarDia) / (intConSide - 1);
            double dTfRDotL = 3.5 * objRebar.RebarDia * Math.Tan(0.5 * (Math.PI / 2 - dAngle)) + (17.06) * objRebar.RebarDia + dHyz;

            // These are the drawing dimensions passed to BuildRebarImage11 in AddColumnReabr.
            objRebar.HorizontalLength = dWidth;
            objRebar.LeftVertical = dHeigth;
            objRebar.RightVertical = dTfRDotL;
            objRebar.PerLength = dTotalLen;

            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 按强度级别筛选钢筋
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="intCount"></param>
        /// <returns></returns>
        private bool CheckRebarCount(string strRebar, int intCount)
        {
            // The check passes when the spec holds at least intCount bars. For example, a spec of
            // 5 bars passes a minimum of 5 but fails a minimum of 6.
            bool blnResult = false;
            int intRebarCount = 0;
            string strGrade = "";

            CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);

            if (intRebarCount >= intCount)
            {
                blnResult = true;
            }
            return blnResult;
        }

        /// <summary>
        /// 判断是否为单数
        /// </summary>
        /// <param name="strRebar"></param>
        /// <returns></returns>
        private bool CheckRebarCountOdd(string strRebar)
        {
            // The check passes only for an odd bar count. A spec that parses to 0 bars counts as
            // even and fails.
            bool blnResult = false;
            int intRebarCount = 0;
            string strGrade = "";

            CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);

            if (intRebarCount % 2 != 0)
            {
                blnResult = true;
            }
            return blnResult;
        }

        /// <summary>
        /// 拉筋算量
        /// </summary>
        /// <param name="objRebar"></param>
        /// <param name="blnX"></param>
        /// <returns></returns>
        private double GetDragRebarLen(RebarData objRebar, bool blnX)
        {
            // The tie is measured over cover + 10 on both sides. Its hooks add 4d plus 27.136d.
            double dHight, dPlus = objRebar.ProtectThick + 10;
            // For the x direction the tie runs across H, and for the y direction across B. This is
            // the opposite of the face being tied.
            if (blnX)
            {
                dHight = objRebar.H;
            }
            else
            {
                dHight = objRebar.B;
            }
            // For example, H 600, cover 25 and d 8 give 600 − 70 + 32 + 217.088 = 779.088.
            return (dHight - 2 * dPlus + 4 * objRebar.RebarDia + 27.136 * objRebar.RebarDia);
        }

        /// <summary>
        /// 小箍筋算量
        /// </summary>
        /// <param name="objRebar"></param>
        /// <param name="blnX"></param>
        /// <returns></returns>
        private double GetHoopRebarLb(RebarData objRebar, bool blnX, int intLimbCount, out string strRemark)
        {
            // The inner hoop width is built from the clear gap between face bars and the number of
            // bars the hoop spans.
            double dResult = 0;
            strRemark = "";
            string strCornerRebar;
            int intCornerRebarCount;
            double dFacingRebarDia;
            int intFacingRebarCount;
            string strRebarFace = "";
            double dLength = 0;
            if (blnX)
            {
                strRebarFace = objRebar.BRebar;
                dLength = objRebar.B;
            }
            else
            {
                strRebarFace = objRebar.HRebar;
                dLength = objRebar.H;
            }
            // Only the corner count is needed from this call. The grade output is overwritten by
            // the next call.
            CommonBusData.GetRebarInfo(objRebar.ConerRebar, out intCornerRebarCount, out strCornerRebar);
            // The face spec gives both the bar diameter used in the gap formula and the face
            // count.
            dFacingRebarDia = CommonBusData.GetRebarInfo(strRebarFace, out intFacingRebarCount, out strCornerRebar);
            // 纵筋根数
            double dPlus = objRebar.ProtectThick + objRebar.RebarDia;
            // A face with only one bar is counted as 2. This keeps the (count − 1) spacing divisor
            // from reaching zero.
            int intFirstBundleCount = intCornerRebarCount / 2 + intFacingRebarCount;
            // Without the raise to 2, a count of 1 would make the gap divisor below zero.
            if (intFirstBundleCount == 1)
            {
                intFirstBundleCount = 2;
            }
            // This is the clear gap between adjacent bars. A value under 50 is flagged, but the
            // length is still computed.
            double dJt = (dLength - 2 * dPlus - intFirstBundleCount * dFacingRebarDia) / (intFirstBundleCount - 1);
            if (dJt < 50)
            {
                strRemark = "钢筋净距不符合规范规定";
            }
            // GetHoopRebarK returns how many bars the inner hoop encloses for this bundle and limb
            // count. For example, a 500 side with dPlus 33 and four 20 mm bars gives a gap of 118,
            // and k = 2 gives 118 + 40 = 158.
            int intHoopK = CommonBusData.GetHoopRebarK(intFirstBundleCount, intLimbCount);
            // An inner hoop spanning k bars covers k − 1 gaps plus k bar diameters.
            dResult = (intHoopK - 1) * dJt + intHoopK * dFacingRebarDia;
            return dResult;
        }

        /// <summary>
        /// 判断是否为高抗震等级箍筋加密区域
        /// </summary>
        /// <param name="objRebar"></param>
        /// <returns></returns>
        private bool IsHighQualityCol(RebarData objRebar)
        {
            // The checks run in order and return on the first match. A transfer column is
            // densified whatever its Kzdj or proportions.
            if (objRebar.ClassType == "框支柱")
            {
                return true;
            }

            // A corner column needs Kzdj 1 or 2. At other values a corner column falls through to
            // the short-column check.
            if (objRebar.Kzdj == 1 || objRebar.Kzdj == 2)
            {
                if (objRebar.PositionType == "角柱")
                {
                    return true;
                }
            }

            // A clear-height to larger-side ratio of 4 or less marks a short column.
            if (objRebar.ClearHigh / Math.Max(objRebar.H, objRebar.B) <= 4)
            {
                return true;
            }

            // For example, a clear height of 2700 with a 600 side gives 4.5, which is over 4, so
            // the column uses normal dense and middle zones.
            return false;

        }

        /// <summary>
        /// 重叠长度
        /// </summary>
        /// <param name="drColumn"></param>
        /// <returns></returns>
        public double GetUnConnectedLen(DataRow drColumn)
        {
            // For example, a clear height of 3000 with B 500 and H 600 gives max(500, 600, 500) =
            // 600.
            double dResult = 0;
            if (drColumn != null)
            {
                var dClearHigh = double.Parse(drColumn["ClearHigh"].ToString());
                var dB = double.Parse(drColumn["B"].ToString());
                var dH = double.Parse(drColumn["H"].ToString());
                var dTempLen =Math.Max(dB, dH);
                // The non-connection zone is max(clear/6, larger side, 500). A null row yields 0,
                // so a missing neighbour adds nothing.
                dResult = Math.Max(dClearHigh / 6, Math.Max(dTempLen, 500));
            }
            return dResult;
        }
        /// <summary>
        /// 顶层差算 
        /// </summary>
        /// <param name="objRebar"></param>
        private void TopColumnRebar(RebarData objRebar, DataRow drDownColumn, double dDeltaLen, bool blnBase)
        {
            // The lower column's face specs are the reference for the extra-bar comparisons in the
            // "上柱筋>下柱" branch. They stay empty without a lower column.
            int intIndex;
            string strBRebar = "", strHRebar = "";
            if (drDownColumn != null)
            {
                strBRebar = drDownColumn["BRebar"].ToString();
                strHRebar = drDownColumn["HRebar"].ToString();
            }

            if (drDownColumn != null)
            {
                string strSpecialCol = objRebar.DownSpecialCol;
                // Lower types not listed here, such as a column on a beam or wall, produce no top
                // anchorage bars for this column.
                switch (strSpecialCol)
                {
                    case "标准柱":
                    case "下柱筋>上柱":
                        // A standard lower column delegates to the three-argument overload with no
                        // length adjustment.
                        TopColumnRebar(objRebar, 0, blnBase);
                        break;
                    case "变截面柱":
                        string strPositionType = objRebar.PositionType;
                        switch (strPositionType)
                        {
                            case "中柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                // Passing "变截面柱" as the special type makes each helper add the
                                // lower zone plus 1.5 laE, as stepped bars need.
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "变截面柱", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "变截面柱", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "变截面柱", 0, 0, blnBase);
                                break;
                            case "边柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "变截面柱", 0, 0, blnBase);

                                // The edge column splits its corner bars in two. One half takes
                                // the stepped extension and the other half the plain top length,
                                // and both stay tagged with the corner position.
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, 0, blnBase);
                                // CompareRebarSize is true when the B face has the larger total
                                // bar area. That face then bends toward the far beam and toward
                                // the side, and the other face anchors toward the beam.
                                bool blnIndex = CompareRebarSize(objRebar.BRebar, objRebar.HRebar);
                                if (blnIndex)
                                {
                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                    FarBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, 0, blnBase);
                                    DirectionSideRebar(objRebar.BRebar, objRebar, 0, "变截面柱", 0, 0, blnBase);

                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                    DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                }
                                else
                                {
                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                    FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                    DirectionSideRebar(objRebar.HRebar, objRebar, 0, "变截面柱", 0, 0, blnBase);

                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                    DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, 0, blnBase);
                                }
                                break;
                            // A corner column uses four rows. The H face bends far at row 1, the B
                            // face far at row 2, and the H and B faces to the side at rows 3 and
                            // 4, each row lowered by its offset.
                            case "角柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                FarBeamRebar(objRebar.BRebar, objRebar, 2, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                DirectionSideRebar(objRebar.HRebar, objRebar, 3, "变截面柱", 0, 0, blnBase);
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                DirectionSideRebar(objRebar.BRebar, objRebar, 4, "变截面柱", 0, 0, blnBase);
                                break;
                        }
                        break;
                    case "上柱筋>下柱":
                        switch (objRebar.PositionType)
                        {
                            case "中柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                // For each face the first call records the continuous bars less
                                // the extras, and the second call, tagged "上柱筋>下柱", records only
                                // the extras with their longer lengths.
                                intIndex = CompareRebarCount(objRebar.BRebar, strBRebar);
                                if (intIndex > 0)
                                {
                                    DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                    DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                }
                                else
                                {
                                    DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, 0, blnBase);
                                }

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                intIndex = CompareRebarCount(objRebar.HRebar, strHRebar);
                                if (intIndex > 0)
                                {
                                    DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                    DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                }
                                else
                                {
                                    DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                }
                                break;
                            case "边柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                bool blnBigger = CompareRebarSize(objRebar.BRebar, objRebar.HRebar);
                                if (blnBigger)
                                {
                                    intIndex = CompareRebarCount(objRebar.BRebar, strBRebar);
                                    if (intIndex > 0)
                                    {
                                        FarBeamRebar(objRebar.BRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                        FarBeamRebar(objRebar.BRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                        DirectionSideRebar(objRebar.BRebar, objRebar, 0, "", intIndex, 0, blnBase);
                                        DirectionSideRebar(objRebar.BRebar, objRebar, 0, "上柱筋>下柱", intIndex, 0, blnBase);
                                    }
                                    else
                                    {
                                        FarBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, 0, blnBase);
                                        DirectionSideRebar(objRebar.BRebar, objRebar, 0, "", 0, 0, blnBase);
                                    }

                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                    intIndex = CompareRebarCount(objRebar.HRebar, strHRebar);
                                    if (intIndex > 0)
                                    {
                                        DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                        DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                    }
                                    else
                                    {
                                        DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                    }
                                }
                                else
                                {
                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                    intIndex = CompareRebarCount(objRebar.HRebar, strHRebar);
                                    if (intIndex > 0)
                                    {
                                        FarBeamRebar(objRebar.HRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                        FarBeamRebar(objRebar.HRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                        DirectionSideRebar(objRebar.HRebar, objRebar, 0, "", intIndex, 0, blnBase);
                                        DirectionSideRebar(objRebar.HRebar, objRebar, 0, "上柱筋>下柱", intIndex, 0, blnBase);
                                    }
                                    else
                                    {
                                        FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                        DirectionSideRebar(objRebar.HRebar, objRebar, 0, "", 0, 0, blnBase);
                                    }

                                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                    intIndex = CompareRebarCount(objRebar.BRebar, strBRebar);
                                    if (intIndex > 0)
                                    {
                                        DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                        DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                    }
                                    else
                                    {
                                        DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, 0, blnBase);
                                    }
                                }
                                break;
                            case "角柱":
                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                                DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, 0, blnBase);

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                                intIndex = CompareRebarCount(objRebar.BRebar, strBRebar);
                                if (intIndex > 0)
                                {
                                    FarBeamRebar(objRebar.BRebar, objRebar, 2, "", intIndex, 0, blnBase);
                                    FarBeamRebar(objRebar.BRebar, objRebar, 2, "上柱筋>下柱", intIndex, 0, blnBase);
                                    DirectionSideRebar(objRebar.BRebar, objRebar, 4, "", intIndex, 0, blnBase);
                                    DirectionSideRebar(objRebar.BRebar, objRebar, 4, "上柱筋>下柱", intIndex, 0, blnBase);
                                }
                                else
                                {
                                    FarBeamRebar(objRebar.BRebar, objRebar, 2, "", 0, 0, blnBase);
                                    DirectionSideRebar(objRebar.BRebar, objRebar, 4, "", 0, 0, blnBase);
                                }

                                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                                intIndex = CompareRebarCount(objRebar.HRebar, strHRebar);
                                if (intIndex > 0)
                                {
                                    FarBeamRebar(objRebar.HRebar, objRebar, 1, "", intIndex, 0, blnBase);
                                    FarBeamRebar(objRebar.HRebar, objRebar, 1, "上柱筋>下柱", intIndex, 0, blnBase);
                                    DirectionSideRebar(objRebar.HRebar, objRebar, 3, "", intIndex, 0, blnBase);
                                    DirectionSideRebar(objRebar.HRebar, objRebar, 3, "上柱筋>下柱", intIndex, 0, blnBase);
                                }
                                else
                                {
                                    FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, 0, blnBase);
                                    DirectionSideRebar(objRebar.HRebar, objRebar, 3, "", 0, 0, blnBase);
                                }
                                break;
                        }
                        break;
                    case "上柱筋直径>下柱":
                        // Only this lower type passes dDeltaLen through, which lengthens the top
                        // bars to meet the bars shortened in the column below.
                        TopColumnRebar(objRebar, dDeltaLen, blnBase);
                        break;

                }
            }
            else
            {
                // Without a lower column, the top anchorage is computed as for a standard column.
                TopColumnRebar(objRebar, 0, blnBase);
            }
        }
        /// <summary>
        /// Returns the height the main bars run through, starting from this storey's FloorHigh and
        /// extended by the floors above when the column spans them. The caller has already raised
        /// FloorHigh to at least ColumnHigh.
        /// </summary>
        public double GetFloorHigh(RebarData objRebar)
        {
            double dFloorHigh = objRebar.FloorHigh;
            // When the clear height exceeds the floor height, the column runs through several
            // storeys. The heights of the floors above are added until no matching column remains.
            if (objRebar.ClearHigh > objRebar.FloorHigh)
            {
                // For example, FloorHigh 3000 with a clear height of 5400 adds the next floor's
                // 3000 for a total of 6000, and then stops when the floor after that returns no
                // row.
                var intStuctFloor = objRebar.StructFloor;
                while (true)
                {
                    intStuctFloor++;
                    // This loop ends only when the lookup returns null for a higher floor.
                    DataRow drTemp = ColumnDealData.GetFloorColumn(intStuctFloor, objRebar.SerialNo, objRebar.ClearHigh);
                    if (drTemp == null)
                    {
                        break;
                    }
                    dFloorHigh += Double.Parse(drTemp["FloorHigh"].ToString());
                }
            }
            return dFloorHigh;
        }
        /// <summary>
        /// 顶层差算 
        /// </summary>
        /// <param name="objRebar"></param>
        private void TopColumnRebar(RebarData objRebar, double dDeltaLen, bool blnBase)
        {
            // The anchorage is skipped entirely when UpAZNo is set.
            if (objRebar.UpAZNo.Length == 0)
            {
                // A position type not listed here, or a set UpAZNo, records nothing.
                string strPositionType = objRebar.PositionType;
                switch (strPositionType)
                {
                    case "中柱":
                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                        // A middle column anchors all of its bars toward the beams. The corners
                        // are taken at half count, because the corner spec lists them for both
                        // directions.
                        DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, dDeltaLen, blnBase);

                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                        DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);

                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                        DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);
                        break;
                    case "边柱":
                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                        DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, dDeltaLen, blnBase);

                        // Only the face with the larger area bends outward. The other face anchors
                        // toward the beam like a middle column.
                        bool blnIndex = CompareRebarSize(objRebar.BRebar, objRebar.HRebar);
                        if (blnIndex)
                        {
                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                            FarBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);
                            DirectionSideRebar(objRebar.BRebar, objRebar, 0, "", 0, dDeltaLen, blnBase);

                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                            DirectionBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);
                        }
                        else
                        {
                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                            FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);
                            DirectionSideRebar(objRebar.HRebar, objRebar, 0, "", 0, dDeltaLen, blnBase);

                            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                            DirectionBeamRebar(objRebar.BRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);
                        }
                        break;
                    case "角柱":
                        // These calls follow the same row layout as the corner case of the
                        // four-argument overload, with dDeltaLen added to every group.
                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
                        DirectionBeamRebar(objRebar.ConerRebar, objRebar, 0.5, "", 0, dDeltaLen, blnBase);

                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                        FarBeamRebar(objRebar.HRebar, objRebar, 1, "", 0, dDeltaLen, blnBase);

                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                        FarBeamRebar(objRebar.BRebar, objRebar, 2, "", 0, dDeltaLen, blnBase);


                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                        DirectionSideRebar(objRebar.HRebar, objRebar, 3, "", 0, dDeltaLen, blnBase);

                        objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                        DirectionSideRebar(objRebar.BRebar, objRebar, 4, "", 0, dDeltaLen, blnBase);
                        break;
                }

            }
        }

        /// <summary>
        /// 变截面算量
        /// </summary>
        /// <param name="objRebar"></param>
        private void ChangeSectionThis(RebarData objRebar, double dSourceLen, DataRow drUpColumn, string strFloorType)
        {
            // dDownDelta is the face multiplier for bars that continue straight: 2 for both faces,
            // 1 for one face, 0 for none. dUpDelta tracks how many faces step, for the corner
            // decision.
            double dUpDelta = 0;
            double dDownDelta = 0;

            // HRebar
            if (objRebar.ChangeB1 > 0 || objRebar.ChangeB2 > 0)
            {
                // Steps on both B sides send every H bar through ColMainRebarAdd and leave
                // dDownDelta at 0, so no straight H bars are added.
                if (objRebar.ChangeB1 > 0 && objRebar.ChangeB2 > 0)
                {
                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                    ColMainRebarAdd(objRebar.HRebar, objRebar, dSourceLen, drUpColumn, 2, 0);
                    dUpDelta = 4;
                }
                else
                {
                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                    ColMainRebarAdd(objRebar.HRebar, objRebar, dSourceLen, drUpColumn, 1, 0);
                    dDownDelta = 1;
                    dUpDelta = 2;
                }
            }
            else
            {
                dDownDelta = 2;
            }
            // Straight H bars are recorded only when at least one face continues. Stepping on the
            // H sides also converts some of them into offset bars.
            if (dDownDelta > 0)
            {
                int intIndex = 0;
                // The H bars cross the H steps, so this sum decides how many of them are moved
                // into the offset group.
                double dChangeHSum = objRebar.ChangeH1 + objRebar.ChangeH2;
                if (dChangeHSum > 0)
                {
                    int intHCount = 0;
                    string strGrade = "";

                    CommonBusData.GetRebarInfo(objRebar.HRebar, out intHCount, out strGrade);
                    // The step width is converted into a number of bar spacings. For example, H
                    // 600, cover 30 and 4 bars give a spacing of 540/5 = 108. A step of 200 then
                    // offsets 200/108 + 1 = 2 bars.
                    double dHColumnSpace = (objRebar.H - 2 * objRebar.ProtectThick) / (intHCount + 1);
                    intIndex = (int)(dChangeHSum / dHColumnSpace) + 1;
                }
                if (intIndex > 0)
                {
                    objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                    // A multiplier of 0 with intAdd records only the intIndex converted bars
                    // through ColMainRebarAdd.
                    ColMainRebarAdd(objRebar.HRebar, objRebar, dSourceLen, drUpColumn, 0, intIndex);
                }

                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarH;
                if (strFloorType == "底层")
                {
                    // The same intIndex is subtracted from the straight bars, so the converted
                    // bars are not counted twice.
                    BottomVerticalRebar(objRebar.HRebar, objRebar, drUpColumn, dDownDelta, intIndex, 0);
                }
                else
                {
                    MiddleVerticalRebar(objRebar.HRebar, objRebar, dDownDelta, intIndex, 0);
                }
            }

            // BRebar
            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
            // dDownDelta is reset for the B face, but dUpDelta carries over from the H face into
            // the corner decision.
            dDownDelta = 0;
            if (objRebar.ChangeH1 > 0 || objRebar.ChangeH2 > 0)
            {
                if (objRebar.ChangeH1 > 0 && objRebar.ChangeH2 > 0)
                {
                    ColMainRebarAdd(objRebar.BRebar, objRebar, dSourceLen, drUpColumn, 2, 0);
                    dUpDelta = 4;
                }
                else
                {
                    ColMainRebarAdd(objRebar.BRebar, objRebar, dSourceLen, drUpColumn, 1, 0);
                    dDownDelta = 1;
                    // If both faces have single-sided steps, dUpDelta becomes 3. This is not 4, so
                    // the corners still split half and half.
                    if (dUpDelta == 0)
                    {
                        dUpDelta = 2;
                    }
                    else
                    {
                        dUpDelta = 3;
                    }
                }
            }
            else
            {
                dDownDelta = 2;
            }


            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
            if (dDownDelta > 0)
            {
                int intIndex = 0;
                double dChangeBSum = objRebar.ChangeB1 + objRebar.ChangeB2;
                if (dChangeBSum > 0)
                {
                    int intBCount = 0;
                    string strGrade = "";

                    CommonBusData.GetRebarInfo(objRebar.BRebar, out intBCount, out strGrade);
                    // For example, B 500, cover 30 and 3 bars give 440 / 4 = 110. A step sum of
                    // 150 then converts 150 / 110 + 1 = 2 bars.
                    double dBColumnSpace = (objRebar.B - 2 * objRebar.ProtectThick) / (intBCount + 1);
                    intIndex = (int)(dChangeBSum / dBColumnSpace) + 1;
                }
                if (intIndex > 0)
                {
                    ColMainRebarAdd(objRebar.BRebar, objRebar, dSourceLen, drUpColumn, 0, intIndex);
                }

                objRebar.RebarPostion = ZentanorRebarPosType.ColRebarB;
                if (strFloorType == "底层")
                {
                    BottomVerticalRebar(objRebar.BRebar, objRebar, drUpColumn, dDownDelta, intIndex, 0);
                }
                else
                {
                    MiddleVerticalRebar(objRebar.BRebar, objRebar, dDownDelta, intIndex, 0);
                }
            }

            // ConerRebar
            objRebar.RebarPostion = ZentanorRebarPosType.ColRebarC;
            // If either face stepped on both sides, every corner bar becomes an offset bar.
            // Otherwise half are offset and half continue straight.
            if (dUpDelta == 4)
            {
                ColMainRebarAdd(objRebar.ConerRebar, objRebar, dSourceLen, drUpColumn, 1, 0);
            }
            else
            {
                ColMainRebarAdd(objRebar.ConerRebar, objRebar, dSourceLen, drUpColumn, 0.5, 0);
                if (strFloorType == "底层")
                {
                    BottomVerticalRebar(objRebar.ConerRebar, objRebar, drUpColumn, 0.5, 0, 0);
                }
                else
                {
                    MiddleVerticalRebar(objRebar.ConerRebar, objRebar, 0.5, 0, 0);
                }
            }
        }

        /// <summary>
        /// 框支柱底部并筋
        /// </summary>
        /// <param name="objRebar"></param>
        private void KZZColBendRebar(RebarData objRebar)
        {
            // This method splits the column's bar count into long and short groups of the same laE
            // hook length. The caller has to set RebarCount, RebarDia and MaxRebarDia beforehand.
            int intShortRebarCount = 0, intLongRebarCount = 0;
            var dLae = CommonBusData.GetRebarLae(objRebar, false);
            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            var dH6 = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
            // The long bar runs from the lower zone up through the whole storey height. For
            // example, 3600 − 600 = 3000, plus laE as the vertical leg.
            var dClh = GetFloorHigh(objRebar) - dH6;
            var intRebarCount = objRebar.RebarCount;
            // Transfer-column bars alternate long and short. The short bars end 35 × MaxRebarDia
            // lower, so the splices are staggered.
            if (intRebarCount % 2 == 0)
            {
                intLongRebarCount = intRebarCount / 2;
                intShortRebarCount = intRebarCount / 2;
            }
            else
            {
                intLongRebarCount = intRebarCount / 2 + 1;
                intShortRebarCount = intRebarCount / 2;
            }
            // For example, 9 bars give 5 long and 4 short. The short group is 35 × MaxRebarDia
            // shorter, which is 700 for 20 mm bars.
            objRebar.RebarCount = intLongRebarCount;
            objRebar.HorizontalLength = dClh;
            objRebar.LeftVertical = dLae;
            objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
            objRebar.RebarDivision = "框支柱长筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarCount = intShortRebarCount;
            objRebar.HorizontalLength = dClh - 35 * objRebar.MaxRebarDia;
            objRebar.LeftVertical = dLae;
            objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
            objRebar.RebarDivision = "框支柱短筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 框支柱上层并筋
        /// </summary>
        /// <param name="objRebar"></param>
        /// <param name="drAz"></param>
        private void KZZColUpRebar(RebarData objRebar, DataRow drAz)
        {
            var dTempLen = Math.Max(objRebar.B, objRebar.H);
            var dH6 = Math.Max(objRebar.ClearHigh / 6, Math.Max(dTempLen, 500));
            // The upper row's FloorHigh, not its clear height, is used for both the span and its
            // zone.
            var dTempUpHigh = double.Parse(drAz["FloorHigh"].ToString());
            var dTempUpH6 = Math.Max(dTempUpHigh / 6, Math.Max(dTempLen, 500));
            // The through bar runs from above the lower zone across the whole storey into the
            // upper zone, less 25.
            var dHt = GetFloorHigh(objRebar) - dH6 + dTempUpHigh + dTempUpH6 - 25;

            // For example, a floor of 3600 with a clear height of 3000 and a 600 side gives a zone
            // of 600. An upper floor of 3600 has a zone of 600, so 3600 − 600 + 3600 + 600 − 25 =
            // 7175.
            objRebar.HorizontalLength = dHt;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "框支柱拉通纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }


        /// <summary>
        /// 上柱筋>下柱筋算量
        /// </summary>
        /// <param name="strRebar">插筋纵筋</param>
        /// <param name="objRebar">柱构件对象</param>
        private void UpMoreDownRebar(string strRebar, int intRebarCount, RebarData objRebar, double dSourceLen)
        {
            // The bar count from the spec is not used. The caller's intRebarCount gives the number
            // of extra bars instead.
            double dRebarDia = 0;
            int intRebarCountTemp = 0, intRebarCountOther = 0;
            string strGrade = "";
            double dLae = 0;

            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCountTemp, out strGrade);

            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            var dH6 = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
            // The extra bars start from the source length plus this column's non-connection zone.
            // The long half is lengthened by 35 × MaxRebarDia more.
            dSourceLen = dSourceLen + dH6;
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            // The count difference per side is doubled for the two opposite faces before it is
            // split into long and short halves.
            intRebarCount = intRebarCount * 2;
            // laE is computed after RebarDia and RebarGrade are set from this spec, so it reflects
            // the extra bars' own diameter.
            dLae = CommonBusData.GetRebarLae(objRebar, false);
            intRebarCountTemp = 0;
            intRebarCountOther = 0;
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }
            // For example, a source of 3000 plus a zone of 600 gives 3600. A laE of 800 adds 960,
            // so the long half is 4560 + 700 = 5260 for 20 mm bars and the short half is 4560.
            objRebar.RebarCount = intRebarCountTemp;
            objRebar.HorizontalLength = dSourceLen + 1.2 * dLae + 35 * objRebar.MaxRebarDia;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "上柱筋>下柱；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarCount = intRebarCountOther;
            objRebar.HorizontalLength = dSourceLen + 1.2 * dLae;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "上柱筋>下柱；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 下柱筋>上柱筋算量
        /// </summary>
        /// <param name="strRebar">插筋纵筋</param>
        /// <param name="objRebar">柱构件对象</param>
        private void DownMoreUpRebar(string strRebar, int intRebarCount, RebarData objRebar, double dSourceLen)
        {
            double dRebarDia = 0;
            int intRebarCountTemp = 0, intRebarCountOther = 0;
            string strGrade = "";
            double dLae = 0;

            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCountTemp, out strGrade);

            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            var dH6 = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
            // The storey excess and the zone are removed, so the extra bars end inside this
            // column. The short half ends max(35d, 500) lower.
            dSourceLen = dSourceLen - (GetFloorHigh(objRebar) - objRebar.ClearHigh) - dH6;
            // Diameter and grade come from the face spec, so laE below matches the extra bars.
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            intRebarCount = intRebarCount * 2;
            dLae = CommonBusData.GetRebarLae(objRebar, false);

            intRebarCountTemp = 0;
            intRebarCountOther = 0;
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }

            // For example, a source of 3800, a storey excess of 600 and a zone of 600 leave 2600.
            // A laE of 800 gives 2600 + 960 = 3560 for one half and 3560 − 700 = 2860 for the
            // other with 20 mm bars.
            objRebar.RebarCount = intRebarCountTemp;
            objRebar.HorizontalLength = dSourceLen + 1.2 * dLae;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "下柱筋>上柱；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarCount = intRebarCountOther;
            objRebar.HorizontalLength = dSourceLen + 1.2 * dLae - Math.Max(35 * objRebar.MaxRebarDia, 500);
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "下柱筋>上柱；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 底层插筋算量
        /// </summary>
        /// <param name="strRebar">插筋纵筋</param>
        /// <param name="objRebar">柱构件对象</param>
        /// <param name="dStraightLinkLen">插入基础直线段的长度</param>
        /// <param name="dMultiply">个数乘子</param>
        private void BottomInsertRebar(string strRebar, RebarData objRebar, double dStraightLinkLen, double dMultiply)
        {
            // Each face's dowels are tagged as insert bars. The groups stay tagged with the shape
            // MainRebar set by the caller.
            objRebar.RebarFunction = ZentanorRebarFunType.ColSubInsertRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            double dLae = 0, dLaeShort = 0, dLaeLong = 0;
            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            // The multiplier sets how much of the spec's count this face takes. Corner specs use
            // 0.5, presumably because each corner bar is listed in both directions. The cast
            // truncates, so 5 × 0.5 gives 2.
            objRebar.RebarCount = (int)(intRebarCount * dMultiply);
            objRebar.RebarGrade = strGrade;

            // laE is computed after the diameter and count are set, so it depends on this spec's
            // bars.
            dLae = CommonBusData.GetRebarLae(objRebar, false);

            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            // dLaeApart is the lap length derived from the project's lap percentage CPercent and
            // laE.
            double dLaeApart = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLae);
            double dH6;

            // Kzdj values outside 1–5 leave both lap lengths at 0. In that case the dowels consist
            // only of the straight anchorage and the hook.
            switch (objRebar.Kzdj)
            {
                case 1:
                case 2:
                case 3:
                    // For example, a clear height of 3600 gives 1200. This is larger than a 600
                    // side or 500, so the short dowel stands 1200 above the foundation.
                    dH6 = Math.Max(objRebar.ClearHigh / 3, Math.Max(dMaxRebarDia, 500));
                    // Lap splicing applies only when the project link type is "绑扎搭接" and the
                    // column's largest bar is thinner than CBindDia. Otherwise the joint stagger
                    // is max(35d, 500).
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        // For example, a zone of 1200 and a lap of 900 give a short dowel of 2100
                        // and a long dowel of 1200 + 2070 = 3270.
                        dLaeShort = dH6 + dLaeApart;
                        dLaeLong = dH6 + 2.3 * dLaeApart;
                    }
                    else
                    {
                        dLaeShort = dH6;
                        dLaeLong = dH6 + Math.Max(35 * objRebar.MaxRebarDia, 500);
                    }
                    break;
                case 4:
                case 5:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        dLaeShort = dLaeApart;
                        dLaeLong = 2.3 * dLaeApart;
                    }
                    else
                    {
                        // Kzdj 4 and 5 use a fixed 500 above the foundation instead of a
                        // clear-height zone.
                        dLaeShort = 500;
                        dLaeLong = 500 + Math.Max(35 * objRebar.MaxRebarDia, 500);
                    }
                    break;
            }
            // An anchorage shorter than half of laE is still computed. It is flagged only through
            // the Remark, which stays set on objRebar for every later group.
            if (dStraightLinkLen < 0.5 * dLae)
            {
                objRebar.Remark = "锚入基础长度不符合要求；";
            }

            // Short dowels are always emitted as section 1 and long dowels as section 2, and both
            // use the same hook.
            objRebar.RebarSection = 1;
            // The hook is chosen once from the straight anchorage ratio and shared by both groups.
            double dBendLen = GetBottomBendLen(dStraightLinkLen, dLae, objRebar.MaxRebarDia);

            // HorizontalLength1 is the part inside the foundation and HorizontalLength2 the part
            // above it. Their sum is HorizontalLength.
            objRebar.HorizontalLength = dLaeShort + dStraightLinkLen;
            objRebar.HorizontalLength1 = dStraightLinkLen;
            objRebar.HorizontalLength2 = dLaeShort;
            objRebar.LeftVertical = dBendLen;
            objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
            objRebar.RebarDivision = "底层短插筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            // The long group reuses every field of the short group except the section, lengths and
            // label.
            objRebar.RebarSection = 2;
            objRebar.HorizontalLength = dLaeLong + dStraightLinkLen;
            objRebar.HorizontalLength1 = dStraightLinkLen;
            objRebar.HorizontalLength2 = dLaeLong;
            objRebar.LeftVertical = dBendLen;
            objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
            objRebar.RebarDivision = "底层长插筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 底层插筋算量
        /// </summary>
        /// <param name="strRebar">插筋纵筋</param>
        /// <param name="objRebar">柱构件对象</param>
        /// <param name="dMultiply">个数乘子</param>
        private void BottomVerticalRebar(string strRebar, RebarData objRebar, DataRow drUpColumn, double dMultiply, int intSubtract, double dDeltaLen)
        {
            // These bars are the bottom-floor main bars above the dowels. They run from the dowel
            // stagger up into the upper column's zone.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            double dUpHigh = 0;
            // Without an upper column there is nothing to splice into, so no vertical bars are
            // produced for this face.
            if (drUpColumn == null)
            {
                return;
            }
            // Only the upper clear height is read from the row. It sets the zone in which the bars
            // stop inside the upper column.
            dUpHigh = double.Parse(drUpColumn["ClearHigh"].ToString());

            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            // For example, a spec of 4 bars at multiplier 2 with 2 subtracted gives 6 bars.
            intRebarCount = (int)(intRebarCount * dMultiply) - intSubtract;
            objRebar.RebarGrade = strGrade;
            double dLsLong = 0, dLsShort = 0;
            // Two laE values are formed, one from each flag value, with a lap length for each. The
            // long bar uses the second lap and the short bar's stagger uses the first.
            double dLae = CommonBusData.GetRebarLae(objRebar, false);
            double dLaeApart = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLae);
            double dLaeShort = CommonBusData.GetRebarLae(objRebar, true);
            double dLaeShortApart = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLaeShort);
            // For example, 20 mm bars give max(700, 500) = 700, and 12 mm bars give 500.
            double dBend35 = Math.Max(35 * objRebar.MaxRebarDia, 500);
            double dUpBend35 = Math.Max(35 * objRebar.UpMaxRebarDia, 500);

            double dBendMargin = GetFloorHigh(objRebar);

            if (dBendMargin < objRebar.ColumnHigh)
            {
                dBendMargin = objRebar.ColumnHigh;
            }

            // Kzdj values outside 1 to 5 leave both lengths at 0, so the bars are recorded with
            // only dDeltaLen as their length.
            switch (objRebar.Kzdj)
            {
                case 1:
                case 2:
                case 3:
                    // On grades 1–3, the bottom-floor non-connection zone is a third of the clear
                    // height. The upper column's zone is a sixth of its own clear height.
                    double dH6 = objRebar.ClearHigh / 3;
                    double dUpH6 = dUpHigh / 6;
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        // Under lap splicing, the long bar reaches one lap length past the upper
                        // zone. The short bar is staggered down by 1.3 laps and runs on to 2.3
                        // laps. Mechanical or welded joints instead stagger by max(35d, 500).
                        dLsLong = dBendMargin - dH6 + dUpH6 + dLaeShortApart;
                        dLsShort = dBendMargin - (dH6 + 1.3 * dLaeApart) + dUpH6 + 2.3 * dLaeShortApart;
                    }
                    else
                    {
                        // For example, a margin of 4500, a clear height of 3900 (zone 1300) and an
                        // upper zone of 500 give 3700. With equal diameters of 20, the other
                        // length is 4500 − 2000 + 500 + 700 = 3700 as well.
                        dLsLong = dBendMargin - dH6 + dUpH6;
                        dLsShort = dBendMargin - (dH6 + dBend35) + dUpH6 + dUpBend35;
                    }
                    break;
                case 4:
                case 5:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        // Grades 4 and 5 have no non-connection zone subtraction, so the bars
                        // start from the full floor height.
                        dLsLong = dBendMargin + dLaeShortApart;
                        dLsShort = dBendMargin - 1.3 * dLaeApart + 2.3 * dLaeShortApart;
                    }
                    else
                    {
                        dLsLong = dBendMargin;
                        dLsShort = dBendMargin - dBend35 + dUpBend35;
                    }
                    break;
            }

            int intShortRebarCount = 0, intLongRebarCount = 0;

            // When the count is odd, the extra bar goes to section 1. For example, 7 bars split
            // into 4 in section 1 and 3 in section 2.
            if (intRebarCount % 2 == 0)
            {
                intShortRebarCount = intRebarCount / 2;
                intLongRebarCount = intRebarCount / 2;
            }
            else
            {
                intShortRebarCount = intRebarCount / 2 + 1;
                intLongRebarCount = intRebarCount / 2;
            }
            objRebar.RebarShape = "InsertRebar";
            objRebar.RebarSection = 1;
            objRebar.RebarCount = intShortRebarCount;
            // Section 1 carries the dLsLong length and section 2 the dLsShort length. dDeltaLen is
            // added to both, so a negative value shortens both.
            objRebar.HorizontalLength = dLsLong + dDeltaLen;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "底层框架柱下纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarSection = 2;
            objRebar.RebarCount =  intLongRebarCount;
            objRebar.HorizontalLength = dLsShort + dDeltaLen;
            objRebar.LeftVertical = 0;
            objRebar.PerLength = objRebar.HorizontalLength;
            objRebar.RebarDivision = "底层框架柱上纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            // The shape is restored, so the following groups for this column are recorded as
            // MainRebar again.
            objRebar.RebarShape = "MainRebar";
        }

        /// <summary>
        /// 中间层插筋算量
        /// </summary>
        /// <param name="strRebar">插筋纵筋</param>
        /// <param name="objRebar">柱构件对象</param>
        /// <param name="dMultiply">个数乘子</param>
        private void MiddleVerticalRebar(string strRebar, RebarData objRebar, double dMultiply, int intSubtract, double dDeltaLen)
        {
            // These bars run from above this column's lower zone to the matching point inside the
            // column above, with the two sections staggered.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            // For example, a spec of 5 at multiplier 2 less 2 gives 8 bars, which split into 4 and
            // 4.
            objRebar.RebarCount = (int)( intRebarCount * dMultiply)- intSubtract;
            intRebarCount = objRebar.RebarCount;
            objRebar.RebarGrade = strGrade;

            // The floor height includes any storeys the column passes through, so tall columns get
            // the full span.
            var dTempClaer = GetFloorHigh(objRebar);
            double dLs = 0, dLs2 = 0;
            double dLae = CommonBusData.GetRebarLae(objRebar, false);

            double dLaeApart = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLae);
            var dLaeShort = CommonBusData.GetRebarLae(objRebar, true);
            // The second lap length, built from the laE with true, is the one added at the upper
            // end of both sections.
            var dbucoveLapErl5 = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLaeShort);

            double dBend35 = Math.Max(35 * objRebar.MaxRebarDia, 500);
            double dUpBend35 = Math.Max(35 * objRebar.UpMaxRebarDia, 500);

            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            // The non-connection zone is max(clear height/6, larger side, 500). For example, clear
            // 3000 with a 600 side gives max(500, 600, 500) = 600.
            var dH6 = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
            double dTempUpH6 = 0, dUpHigh2 = 0;

            // If there is no upper column, the upper zone is taken as zero. The bars then stop at
            // the floor height.
            if (objRebar.UpColumnData != null)
            {
                // The upper zone uses the upper clear height but this column's larger side. A
                // taller upper column therefore changes the zone only through its clear height.
                dUpHigh2 = double.Parse((objRebar.UpColumnData as DataRow)["ClearHigh"].ToString());
                dTempUpH6 = Math.Max(dUpHigh2 / 6, Math.Max(dMaxRebarDia, 500));
            }
            switch (objRebar.Kzdj)
            {
                case 1:
                case 2:
                case 3:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        dLs = dTempClaer - dH6 + dTempUpH6 + dbucoveLapErl5;
                        dLs2 = dTempClaer - (dH6 + 1.3 * dLaeApart) + dTempUpH6 + 2.3 * dbucoveLapErl5;
                    }
                    else
                    {
                        // For example, a floor of 3300, a zone of 600 and an upper zone of 600
                        // give 3300. With 20 mm bars above and below, the second section is 3300 −
                        // 1300 + 600 + 700 = 3300 as well.
                        dLs = dTempClaer - dH6 + dTempUpH6;
                        dLs2 = dTempClaer - (dH6 + dBend35) + dTempUpH6 + dUpBend35;
                    }
                    break;
                case 4:
                case 5:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        dLs = dTempClaer + dbucoveLapErl5;
                        dLs2 = dTempClaer - 1.3 * dLaeApart + 2.3 * dbucoveLapErl5;
                    }
                    else
                    {
                        dLs = dTempClaer;
                        dLs2 = dTempClaer - dBend35 + dUpBend35;
                    }
                    break;
            }
            int intShortRebarCount = 0, intLongRebarCount = 0;

            // For an odd count, section 1 (the lower, shorter-offset group) receives the extra
            // bar. For example, 5 bars split into 3 and 2.
            if (intRebarCount % 2 == 0)
            {
                intShortRebarCount = intRebarCount / 2;
                intLongRebarCount = intRebarCount / 2;
            }
            else
            {
                intShortRebarCount = intRebarCount / 2 + 1;
                intLongRebarCount = intRebarCount / 2;
            }

            // Section 1 takes the odd bar and the dLs length, and section 2 the dLs2 length.
            objRebar.RebarSection = 1;
            objRebar.RebarCount = intShortRebarCount;
            objRebar.HorizontalLength = dLs + dDeltaLen;
            // A section is recorded only when its computed length is positive. A negative
            // dDeltaLen can remove either section entirely.
            if (objRebar.HorizontalLength > 0)
            {
                objRebar.LeftVertical = 0;
                objRebar.PerLength = objRebar.HorizontalLength;
                objRebar.RebarDivision = "中间层柱下纵筋；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
            

            objRebar.RebarSection = 2;
            objRebar.RebarCount = intLongRebarCount;
            objRebar.HorizontalLength = dLs2 + dDeltaLen;
            if (objRebar.HorizontalLength > 0)
            {
                objRebar.LeftVertical = 0;
                objRebar.PerLength = objRebar.HorizontalLength;
                objRebar.RebarDivision = "中间层柱上纵筋；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
        }

        /// <summary>
        /// 顶层方向梁筋直锚
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="objRebar"></param>
        /// <param name="dMultiply"></param>
        /// <param name="strSpecialCol"></param>
        /// <param name="intSubtract"></param>
        /// <param name="blnBase"></param>
        private void DirectionBeamRebar(string strRebar, RebarData objRebar, double dMultiply, string strSpecialCol, int intSubtract, double dDeltaLen, bool blnBase)
        {
            // These bars anchor toward the beam at the top. They go straight when the depth above
            // the clear height exceeds laE, and take a 12d hook otherwise.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            // Diameter and grade are set before laE is computed, so dLse reflects this spec's
            // bars.
            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            // For the "upper more" case, only the extra bars are counted here. For every other
            // case, the extra bars are subtracted from the multiplied count.
            if (strSpecialCol == "上柱筋>下柱")
            {
                objRebar.RebarCount = intSubtract;
            }
            else
            {
                objRebar.RebarCount = (int)(intRebarCount * dMultiply) - intSubtract;
            }
            double dLse = CommonBusData.GetRebarLae(objRebar, false);
            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            double dClh = 0;

            double dFloorHigh = GetFloorHigh(objRebar);

            double dHss = 0, dLL = 0, dLH = 0;
            // GetTopStraightLen returns the lower zone dHss and the two base lengths dLH and dLL.
            // The special-type cases below extend those lengths.
            GetTopStraightLen(objRebar, dFloorHigh, dMaxRebarDia, dLse, out dHss, out dLH, out dLL, blnBase, "向梁筋");

            // dClh2 is the depth available for anchoring above the clear height. When it exceeds
            // laE, the bars anchor straight. Otherwise they take a 12d hook, and depth below half
            // of laE is flagged.
            double dPlus = objRebar.ProtectThick + 10, dClh2 = dFloorHigh - objRebar.ClearHigh - dPlus;
            dLse = CommonBusData.GetRebarLae(objRebar, false);
            // These types keep the base lengths unchanged.
            switch (strSpecialCol)
            {
                case "标准柱":
                case "下柱筋>上柱":
                case "连端柱":
                    break;
                case "变截面柱":
                    // Stepped or extra bars continue past the lower zone by 1.5 laE (stepped) or
                    // 1.2 laE (extra). The short group also staggers by 35d.
                    dLH = dLH + dHss + 1.5 * dLse;
                    dLL = dLL + dHss + 1.5 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋>下柱":
                    dLH = dLH + dHss + 1.2 * dLse;
                    dLL = dLL + dHss + 1.2 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋直径>下柱":
                    break;
                case "梁上柱":
                    // For example, a clear height of 3000 with a 600 side gives a zone of 600, and
                    // the short group is extended by that zone plus the storey excess less the
                    // cover allowance.
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    dLL = dLL + dHss + (dFloorHigh - objRebar.ClearHigh) - dPlus;
                    dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                    dClh = 12 * objRebar.MaxRebarDia;
                    break;
                case "墙上柱":
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    switch (ProjectDeal.CWCLinkType)
                    {
                        case "重叠一层":
                            dLL = dLL + dHss;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 0;
                            break;
                        case "重叠一段":
                            dLL = dLL + dHss + 1.2 * dLse;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 150;
                            break;
                    }
                    break;
            }

            // dDeltaLen is added after the type-specific extensions, so it shifts both groups
            // equally.
            dLH = dLH + dDeltaLen;
            dLL = dLL + dDeltaLen;

            // RightVertical carries the lower leg for columns on beams or walls. It is 0 for the
            // other types.
            objRebar.RightVertical = dClh;

            // With enough depth, the bars anchor straight and take no hook.
            if (dClh2 > dLse)
            {
                objRebar.RebarSection = 1;
                objRebar.HorizontalLength = dLH;
                objRebar.LeftVertical = 0;
                objRebar.PerLength = objRebar.HorizontalLength;
                objRebar.RebarDivision = "顶层柱长纵筋(向梁筋)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());

                objRebar.RebarSection = 2;
                objRebar.HorizontalLength = dLL;
                objRebar.LeftVertical = 0;
                objRebar.PerLength = objRebar.HorizontalLength;
                objRebar.RebarDivision = "顶层柱短纵筋(向梁筋)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
            else
            {
                if (dClh2 < 0.5 * dLse)
                {
                    objRebar.Remark = "锚入基础长度不符合要求；";
                }

                // Non-positive lengths are skipped only in the hooked branch.
                if (dLH > 0)
                {
                    // Section 1 holds the long group and section 2 the short group. Both use the
                    // full count computed above, as no halving is done in this method.
                    objRebar.RebarSection = 1;
                    objRebar.HorizontalLength = dLH;
                    objRebar.LeftVertical = 12 * objRebar.MaxRebarDia;
                    objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
                    objRebar.RebarDivision = "顶层柱长纵筋(向梁筋)；";
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                }

                if (dLL > 0)
                {
                    objRebar.RebarSection = 2;
                    objRebar.HorizontalLength = dLL;
                    objRebar.LeftVertical = 12 * objRebar.MaxRebarDia;
                    objRebar.PerLength = objRebar.HorizontalLength + objRebar.LeftVertical;
                    objRebar.RebarDivision = "顶层柱短纵筋(向梁筋)；";
                    AddColumnReabr(objRebar);
                    m_ColumnRebarList.Add(objRebar.Clone());
                }
            }
        }

        /// <summary>
        /// 顶层方向梁筋弯锚
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="objRebar"></param>
        /// <param name="intRow"></param>
        /// <param name="strSpecialCol"></param>
        /// <param name="intSubtract"></param>
        /// <param name="blnBase"></param>
        private void FarBeamRebar(string strRebar, RebarData objRebar, int intRow, string strSpecialCol, int intSubtract, double dDeltaLen, bool blnBase)
        {
            // These bars bend toward the far beam. Their bend length depends on the beam–column
            // joint type and, for column-into-beam joints, on the reinforcement ratio.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";

            var dLse = CommonBusData.GetRebarLae(objRebar, false);
            double dClh = 0;

            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);

            double dFloorHigh = GetFloorHigh(objRebar);

            double dHss = 0, dLL = 0, dLH = 0;
            // The strRebarType "远梁筋" selects the beam-facing cover deduction in GetTopStraightLen.
            GetTopStraightLen(objRebar, dFloorHigh, dMaxRebarDia, dLse, out dHss, out dLH, out dLL, blnBase, "远梁筋");

            // dClh2 is the depth available above the clear height for anchorage. It is subtracted
            // from 1.5 laE in the bend length below.
            double dPlus = objRebar.ProtectThick + 10, dClh2 = dFloorHigh - objRebar.ClearHigh - dPlus;
            double dRebarPlus = 0;
            // Bars in a second row sit one diameter plus 30 lower. Their straight length is
            // shortened by that offset so the bend clears the first row.
            if (intRow == 2)
            {
                dRebarPlus = objRebar.MaxRebarDia + 30;
            }

            // Diameter and grade are set here, and laE is recomputed just after, so the bend
            // lengths use this spec's laE.
            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            dLse = CommonBusData.GetRebarLae(objRebar, false);
            switch (strSpecialCol)
            {
                case "标准柱":
                case "下柱筋>上柱":
                case "连端柱":
                    break;
                case "变截面柱":
                    dLH = dLH + dHss + 1.5 * dLse;
                    dLL = dLL + dHss + 1.5 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋>下柱":
                    dLH = dLH + dHss + 1.2 * dLse;
                    dLL = dLL + dHss + 1.2 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋直径>下柱":
                    break;
                case "梁上柱":
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    dLL = dLL + dHss + (dFloorHigh - objRebar.ClearHigh) - dPlus;
                    dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                    dClh = 12 * objRebar.MaxRebarDia;
                    break;
                case "墙上柱":
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    switch (ProjectDeal.CWCLinkType)
                    {
                        case "重叠一层":
                            dLL = dLL + dHss;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 0;
                            break;
                        case "重叠一段":
                            dLL = dLL + dHss + 1.2 * dLse;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 150;
                            break;
                    }
                    break;
            }
            // dDeltaLen is added after the type-specific extensions, shifting both groups equally.
            dLH = dLH + dDeltaLen;
            dLL = dLL + dDeltaLen;

            objRebar.RightVertical = dClh;

            double dLbf1 = 0, dLbf = 0;
            bool blnExtend = false;
            // A "beam into column" joint uses a 12d bend. A "column into beam" joint bends at
            // least 1.5 laE, less the available depth, or B + 500.
            switch (ProjectDeal.CBLinkType)
            {
                // 梁插柱
                case "梁插柱":
                    dLbf1 = 12 * objRebar.MaxRebarDia;

                    break;
                // 柱插梁
                case "柱插梁":
                    // This is the reinforcement ratio of this face's bars over B × (H − cover). A
                    // ratio of 1.2% or less uses a single bend length. Above that, the bars split,
                    // and half get an extra 20 × MaxRebarDia.
                    var dA5T = intRebarCount * CommonBusData.GetCircleArea(dRebarDia);
                    // For example, if the bars' total area is 1257 and B is 500 with H less cover
                    // at 575, the ratio is about 0.0044. That is under 0.012, so a single bend
                    // length is used.
                    objRebar.RebarRate = dA5T / (objRebar.B * (objRebar.H - objRebar.ProtectThick));
                    if (objRebar.RebarRate <= 1.2E-2)
                    {
                        // For example, a laE of 800 and a depth of 300 give 1200 − 300 = 900,
                        // which is below 500 + 500 = 1000 for B 500, so the bend is 1000.
                        dLbf1 = Math.Max(1.5 * dLse - dClh2, objRebar.B + 500);
                        break;
                    }
                    else
                    {
                        blnExtend = true;
                        dLbf = Math.Max(1.5 * dLse - dClh2, objRebar.B + 500);
                        dLbf1 = Math.Max(1.5 * dLse - dClh2, objRebar.B + 500) + 20 * objRebar.MaxRebarDia;
                    }
                    break;
            }


            // For the "上柱筋>下柱" tag the count is only the extra bars. Otherwise the extras are
            // removed from the spec count.
            if (strSpecialCol == "上柱筋>下柱")
            {
                intRebarCount = intSubtract;
            }
            else
            {
                intRebarCount -= intSubtract;
            }

            int intRebarCountTemp = 0, intRebarCountOther = 0;
            // Before any extension split, the long group takes the odd bar. For example, 7 bars
            // give 4 long and 3 short.
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }
            // The short-half count is saved here, because the extended branch below overwrites
            // intRebarCountOther before the short bars are emitted.
            int intShortHalfCount = intRebarCountOther;
            // With no extension, the long group gets one bend length. The short group is recorded
            // after the branch below.
            if (!blnExtend)
            {
                objRebar.RebarSection = 1;
                objRebar.RebarCount = intRebarCountTemp;
                // The row offset is subtracted from the straight part only. The bend length stays
                // the same for both rows.
                objRebar.HorizontalLength = dLH - dRebarPlus;
                objRebar.LeftVertical = dLbf1;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf1;
                objRebar.RebarDivision = "顶层柱长纵筋(远梁筋)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
            else
            {
                // With extended bends, each half is split again into long-bend and short-bend
                // bars. For example, 7 bars give 4 and 3, then 2+2 and 2+1.
                intRebarCount = intRebarCountTemp;
                intRebarCountTemp = 0;
                intRebarCountOther = 0;
                if (intRebarCount % 2 == 0)
                {
                    intRebarCountTemp = intRebarCount / 2;
                    intRebarCountOther = intRebarCount / 2;
                }
                else
                {
                    intRebarCountTemp = intRebarCount / 2 + 1;
                    intRebarCountOther = intRebarCount / 2;
                }

                objRebar.RebarSection = 1;
                objRebar.RebarCount = intRebarCountTemp;
                objRebar.HorizontalLength = dLH - dRebarPlus;
                objRebar.LeftVertical = dLbf1;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf1;
                objRebar.RebarDivision = "顶层柱长纵筋(远梁筋)(长弯折段长)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());

                
                // Both sub-groups of the long half keep section 1. They differ only in bend length
                // and label, so AddColumnReabr keeps them in separate rows.
                objRebar.RebarSection = 1;
                objRebar.RebarCount = intRebarCountOther;
                objRebar.HorizontalLength = dLH - dRebarPlus;
                objRebar.LeftVertical = dLbf;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf;
                objRebar.RebarDivision = "顶层柱长纵筋(远梁筋)(短弯折段长)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
            // Without extension, the short half keeps the single bend length and section 2.
            if (!blnExtend)
            {
                objRebar.RebarSection = 2;
                objRebar.RebarCount = intRebarCountOther;
                objRebar.HorizontalLength =  dLL - dRebarPlus;
                objRebar.LeftVertical = dLbf1;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf1;
                objRebar.RebarDivision = "顶层柱短纵筋(远梁筋)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
            else
            {
                intRebarCount = intShortHalfCount;
                intRebarCountTemp = 0;
                intRebarCountOther = 0;
                if (intRebarCount % 2 == 0)
                {
                    intRebarCountTemp = intRebarCount / 2;
                    intRebarCountOther = intRebarCount / 2;
                }
                else
                {
                    intRebarCountTemp = intRebarCount / 2 + 1;
                    intRebarCountOther = intRebarCount / 2;
                }

                objRebar.RebarSection = 2;
                objRebar.RebarCount = intRebarCountTemp;
                objRebar.HorizontalLength = dLL - dRebarPlus;
                objRebar.LeftVertical = dLbf1;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf1;
                objRebar.RebarDivision = "顶层柱短纵筋(远梁筋)(长弯折段长)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());

                objRebar.RebarSection = 2;
                objRebar.RebarCount = intRebarCountOther;
                objRebar.HorizontalLength =  dLL - dRebarPlus;
                objRebar.LeftVertical = dLbf;
                objRebar.PerLength = objRebar.HorizontalLength + dLbf;
                objRebar.RebarDivision = "顶层柱短纵筋(远梁筋)(短弯折段长)；";
                AddColumnReabr(objRebar);
                m_ColumnRebarList.Add(objRebar.Clone());
            }
        }

        /// <summary>
        /// 顶层另一方向筋算量
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="objRebar"></param>
        /// <param name="intRow"></param>
        /// <param name="strSpecialCol"></param>
        /// <param name="intSubtract"></param>
        /// <param name="blnBase"></param>
        private void DirectionSideRebar(string strRebar, RebarData objRebar, int intRow, string strSpecialCol, int intSubtract, double dDeltaLen, bool blnBase)
        {
            // These bars turn to the side at the top with a fixed 12d bend. Lower rows are
            // shortened so that their bends stack below one another.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";

            var dLse = CommonBusData.GetRebarLae(objRebar, false);
            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            double dClh = 0;

            double dFloorHigh = GetFloorHigh(objRebar);

            double dHss = 0, dLL = 0, dLH = 0;
            // The strRebarType "向边筋" selects the larger side-facing deduction, which also clears
            // the beam top bars.
            GetTopStraightLen(objRebar, dFloorHigh, dMaxRebarDia, dLse, out dHss, out dLH, out dLL, blnBase, "向边筋");


            double dRebarPlus = 0;
            // Rows 3 and 4 step down by 2 and 3 diameters, plus 30 per row. Any other row value is
            // treated as the first inner offset, not as zero.
            switch (intRow)
            {
                case 3:
                    dRebarPlus = 2 * objRebar.MaxRebarDia + 60;
                    break;
                case 4:
                    dRebarPlus = 3 * objRebar.MaxRebarDia + 90;
                    break;
                default:
                    dRebarPlus = objRebar.MaxRebarDia + 30;
                    break;
            }

            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            dLse = CommonBusData.GetRebarLae(objRebar, false);


            // dClhY is used only in the "梁上柱" case, in place of the dPlus that the other two top
            // methods use there.
            double dClhY = objRebar.ProtectThick + 10;
            switch (strSpecialCol)
            {
                case "标准柱":
                case "下柱筋>上柱":
                case "连端柱":
                    break;
                case "变截面柱":
                    dLH = dLH + dHss + 1.5 * dLse;
                    dLL = dLL + dHss + 1.5 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋>下柱":
                    dLH = dLH + dHss + 1.2 * dLse;
                    dLL = dLL + dHss + 1.2 * dLse + 35 * objRebar.MaxRebarDia;
                    break;
                case "上柱筋直径>下柱":
                    break;
                case "梁上柱":
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    dLL = dLL + dHss + (dFloorHigh - objRebar.ClearHigh) - dClhY;
                    dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                    dClh = 12 * objRebar.MaxRebarDia;
                    break;
                case "墙上柱":
                    dHss = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    switch (ProjectDeal.CWCLinkType)
                    {
                        case "重叠一层":
                            dLL = dLL + dHss;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 0;
                            break;
                        case "重叠一段":
                            dLL = dLL + dHss + 1.2 * dLse;
                            dLH = dLH + dLL + 35 * objRebar.MaxRebarDia;
                            dClh = 150;
                            break;
                    }
                    break;
            }
            dLH = dLH + dDeltaLen;
            dLL = dLL + dDeltaLen;

            objRebar.RightVertical = dClh;

            // Unlike FarBeamRebar, the bend length here does not depend on the joint type or
            // reinforcement ratio.
            double dLbf = 12 * objRebar.MaxRebarDia;
            // For the "上柱筋>下柱" tag the count is just the extra bars. Otherwise the extras are
            // subtracted before the long and short split.
            if (strSpecialCol == "上柱筋>下柱")
            {
                intRebarCount = intSubtract;
            }
            else
            {
                intRebarCount -= intSubtract;
            }

            int intRebarCountTemp = 0, intRebarCountOther = 0;
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }


            // Section 1 takes the odd bar and the longer straight part. Both sections subtract the
            // same row offset.
            objRebar.RebarSection = 1;
            objRebar.RebarCount = intRebarCountTemp;
            objRebar.HorizontalLength =  dLH - dRebarPlus;
            objRebar.LeftVertical = dLbf;
            objRebar.PerLength = objRebar.HorizontalLength + dLbf;
            objRebar.RebarDivision = "顶层柱长纵筋(向边筋)；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarSection = 2;
            objRebar.RebarCount=intRebarCountOther;
            objRebar.HorizontalLength =  dLL - dRebarPlus;
            objRebar.LeftVertical = dLbf;
            objRebar.PerLength = objRebar.HorizontalLength + dLbf;
            objRebar.RebarDivision = "顶层柱短纵筋(向边筋)；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 添加独柱长插筋
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="objRebar"></param>
        private void ColMainRebarAdd(string strRebar, RebarData objRebar, double dSourceLen, DataRow drUpColumn, double dMultiply, int intAdd)
        {
            // Records the long and short bars that start in this column for stepped columns and
            // for columns on beams or walls, from a source length supplied by the caller.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            // The upper row is read before any type check, so a null upper row throws even for
            // types that do not use its clear height.
            double dUpHigh = double.Parse(drUpColumn["ClearHigh"].ToString());
            double dLse = 0;
            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            dLse = CommonBusData.GetRebarLae(objRebar, false);
            double dLs = 0, dLs2 = 0, dPlus = 0;
            double dLsLong = 0;
            // dAbsPlus is the top cover allowance (cover + 10) removed from lengths that end at
            // the top of the column.
            double dAbsPlus = objRebar.ProtectThick + 10;
            // Special types not listed leave both lengths and the leg at 0. Bars are still
            // recorded with that length if the count is positive.
            switch (objRebar.SpecialCol)
            {
                case "变截面柱":
                    dPlus = Math.Max(dUpHigh / 6, Math.Max(dMaxRebarDia, 500));
                    // For example, a source of 3800, an upper zone of 600 and a cover of 25 give
                    // 3800 − 600 − 35 = 3165, and 3165 − 700 = 2465 for 20 mm bars, each with a
                    // 240 hook.
                    dLs = dSourceLen - dPlus - dAbsPlus;
                    dLs2 = dLs - 35 * objRebar.MaxRebarDia;
                    dLsLong = 12 * objRebar.MaxRebarDia;
                    break;
                case "梁上柱":
                    dPlus = Math.Max(dUpHigh / 6, Math.Max(dMaxRebarDia, 500));
                    // For a column on a beam, the bars run from the source length up through the
                    // upper zone and the storey excess, less the top cover allowance.
                    dLs2 = dSourceLen + dPlus + (GetFloorHigh(objRebar) - objRebar.ClearHigh) - dAbsPlus;
                    dLs = dLs2 + 35 * objRebar.MaxRebarDia;
                    dLsLong = 12 * objRebar.MaxRebarDia;
                    break;
                case "墙上柱":
                    dPlus = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
                    // Link types other than the two listed leave the lengths at 0 for columns on
                    // walls.
                    switch (ProjectDeal.CWCLinkType)
                    {
                        case "重叠一层":
                            dLs2 = dSourceLen + dPlus;
                            dLs = dLs2 + 35 * objRebar.MaxRebarDia;
                            dLsLong = 0;
                            break;
                        case "重叠一段":
                            dLs2 = dSourceLen + dPlus + 1.2 * dLse;
                            dLs = dLs2 + 35 * objRebar.MaxRebarDia;
                            dLsLong = 150;
                            break;
                    }
                    break;
            }
            // For example, a spec of 3 at multiplier 2 with intAdd 0 gives 6 bars, and multiplier
            // 0 with intAdd 2 gives just 2.
            intRebarCount = (int)(intRebarCount * dMultiply) + intAdd;


            int intRebarCountTemp = 0, intRebarCountOther = 0;
            // Long and short bars are split evenly, with an odd bar going to the long group. For
            // example, 9 bars give 5 long and 4 short.
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }

            // Section 1 holds the long group dLs and section 2 the short group dLs2, and both
            // carry the same leg dLsLong.
            objRebar.RebarSection = 1;
            objRebar.RebarCount = intRebarCountTemp;
            objRebar.HorizontalLength =  dLs;
            objRebar.LeftVertical = dLsLong;
            objRebar.PerLength = objRebar.HorizontalLength + dLsLong;
            objRebar.RebarDivision = "长纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarSection = 2;
            objRebar.RebarCount = intRebarCountOther;
            objRebar.HorizontalLength =  dLs2;
            objRebar.LeftVertical = dLsLong;
            objRebar.PerLength = objRebar.HorizontalLength + dLsLong;
            objRebar.RebarDivision = "短纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 上层筋比下层多，该柱筋变截面后算量
        /// </summary>
        /// <param name="strRebar"></param>
        /// <param name="objRebar"></param>
        private void ChangeSectionUp(string strRebar, RebarData objRebar, double dSourceLen, double dL2, double dMultiply)
        {
            // Records bars that start in this column at a section step below. They run from the
            // source length through this column's zone and extend by 1.2 laE.
            objRebar.RebarFunction = ZentanorRebarFunType.ColMainRebar;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            var dMaxRebarDia = Math.Max(objRebar.B, objRebar.H);
            double dLse = 0;
            double dPlus = Math.Max(objRebar.ClearHigh / 6, Math.Max(dMaxRebarDia, 500));
            double dLsLong = dSourceLen + dPlus;
            // The naming is inverted: dLsShort is the longer of the two, 35 × MaxRebarDia beyond
            // dLsLong, and it goes to section 1.
            double dLsShort = dLsLong + 35 * objRebar.MaxRebarDia;

            dRebarDia = CommonBusData.GetRebarInfo(strRebar, out intRebarCount, out strGrade);
            objRebar.RebarDia = dRebarDia;
            objRebar.RebarGrade = strGrade;
            // The cast truncates, so a corner spec of 5 at multiplier 0.5 gives 2 bars.
            intRebarCount = (int)(intRebarCount * dMultiply);
            dLse = CommonBusData.GetRebarLae(objRebar, false);

            int intRebarCountTemp = 0, intRebarCountOther = 0;
            if (intRebarCount % 2 == 0)
            {
                intRebarCountTemp = intRebarCount / 2;
                intRebarCountOther = intRebarCount / 2;
            }
            else
            {
                intRebarCountTemp = intRebarCount / 2 + 1;
                intRebarCountOther = intRebarCount / 2;
            }

            // For example, a source of 3000, a zone of 600 and a laE of 800 give 3600 + 700 + 960
            // = 5260 for section 1 and 4560 for section 2 with 20 mm bars.
            objRebar.RebarSection = 1;
            objRebar.RebarCount = intRebarCountTemp;
            objRebar.HorizontalLength = dLsShort + 1.2 * dLse;
            objRebar.LeftVertical = dL2;
            objRebar.PerLength = objRebar.HorizontalLength + dL2;
            objRebar.RebarDivision = "变截面柱上层长纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());

            objRebar.RebarSection = 2;
            objRebar.RebarCount = intRebarCountOther;
            objRebar.HorizontalLength =  dLsLong + 1.2 * dLse;
            objRebar.LeftVertical = dL2;
            objRebar.PerLength = objRebar.HorizontalLength + dL2;
            objRebar.RebarDivision = "变截面柱上层短纵筋；";
            AddColumnReabr(objRebar);
            m_ColumnRebarList.Add(objRebar.Clone());
        }

        /// <summary>
        /// 从工程数据表中获得按序排列计算结果
        /// </summary>
        /// <param name="intStructFloor"></param>
        /// <param name="strSerialNo"></param>
        /// <returns></returns>
        public int GetProjRebarOrder(int intStructFloor, string strSerialNo)
        {
            // The order counts this column's rows already in the result table on this floor.
            DataTable dt = ProjectDeal.DtColumnProject;
            // Quotes in the serial number are doubled, so the value cannot end the filter literal
            // early.
            DataRow[] drProectColumn = dt.Select("SerialNo = '" + (strSerialNo ?? "").Replace("'", "''") + "' and StructFloor = " + intStructFloor);

            // For example, three rows already stored for the column give order 4. It is read
            // before the new row is added, so each new row gets the next number.
            return (drProectColumn.Length + 1);
        }

        /// <summary>
        /// 添加结果到数据表
        /// </summary>
        /// <param name="objRebar"></param>
        public void AddColumnReabr(RebarData objRebar)
        {
            // Groups whose count works out to zero are dropped here. This is why callers can push
            // zero-count halves without checking first.
            if (objRebar.RebarCount == 0)
            {
                return;
            }

            // Rows are matched on the identifying fields plus diameter, per-bar length and shape,
            // so only bars with identical geometry merge.
            DataRow drNew;
            DataRow[] drRows;

            // TotalLength is per-bar length times bar count for one column; TotalLength2 and
            // TotalWeight2 multiply again by Count, the number of identical columns this row
            // stands for.
            objRebar.TotalLength = objRebar.PerLength * objRebar.RebarCount;
            // The weight is computed from the diameter and total length of this group only. A
            // merge below recomputes it from the summed length.
            objRebar.TotalWeight = CommonBusData.GetRebarWeight(objRebar.RebarDia, objRebar.TotalLength);

            string strWhere = "StructFloor = " + objRebar.StructFloor + 
                " and SerialNo = '" + (objRebar.SerialNo ?? "").Replace("'", "''") +"' and ClearHigh = " + objRebar.ClearHigh +
                " and PositionType = '" + (objRebar.PositionType ?? "").Replace("'", "''") + "' and UpAZNo = '" + (objRebar.UpAZNo ?? "").Replace("'", "''") + "' ";
            // Results merge only when floor, serial number, clear height, position, UpAZNo,
            // diameter, per-bar length and shape all match. Bars differing in any one of these get
            // their own result row.
            drRows = ProjectDeal.DtColumnProject.Select(strWhere + " and RebarDia = " + objRebar.RebarDia + 
                " and PerLength = " + objRebar.PerLength +" and RebarShape = '" + (objRebar.RebarShape ?? "").Replace("'", "''") + "'" );
            // On a merge, RebarCount and TotalLength accumulate. The weights are recomputed from
            // the summed length, and TotalLength alone is rounded in the table. A RebarDivision
            // label is appended only if the row does not already contain it.
            if (drRows.Length > 0)
            {
                // For example, an existing row of 4 bars totalling 12000 plus a new group of 2
                // bars totalling 6000 becomes 6 bars totalling 18000.
                int intCount = int.Parse(drRows[0]["RebarCount"].ToString());
                drRows[0]["RebarCount"] = intCount + objRebar.RebarCount;
                var dTotalLength = double.Parse(drRows[0]["TotalLength"].ToString());
                dTotalLength = dTotalLength + objRebar.TotalLength;
                // Only TotalLength is rounded in the table. The two weights and TotalLength2 use
                // the unrounded sum. Later merges read back the rounded value.
                drRows[0]["TotalLength"] = Math.Round(dTotalLength);
                 drRows[0]["TotalLength2"] = dTotalLength* objRebar.Count;
                drRows[0]["TotalWeight"] = CommonBusData.GetRebarWeight(objRebar.RebarDia, dTotalLength);
                drRows[0]["TotalWeight2"] = CommonBusData.GetRebarWeight(objRebar.RebarDia, dTotalLength* objRebar.Count);
                string strDivision = drRows[0]["RebarDivision"].ToString();
                // A label that already appears in the row text is not added again, so repeated
                // groups of the same kind do not lengthen it.
                if (strDivision.IndexOf(objRebar.RebarDivision) < 0)
                {
                    drRows[0]["RebarDivision"] = strDivision + objRebar.RebarDivision;
                }
            }
            else
            {
                // RebarOrder counts the rows already stored for this column on this floor, plus
                // one. Rows are therefore numbered in the order they are first added.
                objRebar.RebarOrder = GetProjRebarOrder(objRebar.StructFloor, objRebar.SerialNo);

                // Bend deductions, tie-in data and the count image are filled only for new rows. A
                // merged row keeps the ones computed when it was first added.
                switch (objRebar.RebarShape)
                {
                    case "InsertRebar":
                    case "MainRebar":
                        // One 90-degree bend deduction is taken for each hook leg that is present.
                        // A bar with both LeftVertical and RightVertical set loses two.
                        var dSubtractLen1 = 0.0;
                        // The bend radius comes from objRebar's current fields, so it has to be
                        // computed after RebarDia has been set for this group.
                        var dRadius = CommonBusData.GetBendRadius(objRebar);
                        if (objRebar.LeftVertical > 0)
                        {
                            dSubtractLen1 += CommonBusData.GetBendSubtractLen(90,dRadius);
                        }
                        if (objRebar.RightVertical > 0)
                        {
                            dSubtractLen1 += CommonBusData.GetBendSubtractLen(90, dRadius);
                        }
                        objRebar.SubtractLen = dSubtractLen1;

                        int intTieinCount1 = 0;
                        // The tie-in length and count come from GetTopStraightLen-independent data
                        // on objRebar, with 1 as the second argument.
                        objRebar.TieinLen = CommonBusData.GetTieinLength(objRebar, 1, out intTieinCount1);
                        objRebar.TieinCount = intTieinCount1;
                        // The image is built from the three segment lengths, so a bar without legs
                        // is drawn straight.
                        objRebar.CountImage = CommonBusData.BuildRebarImage(objRebar.HorizontalLength, objRebar.LeftVertical, objRebar.RightVertical);
                        break;
                    
                    // Hoop shapes do not recompute SubtractLen, TieinLen or TieinCount here. The
                    // row below records whatever values objRebar holds at this point.
                    case "DoubleHoop":
                        objRebar.CountImage = CommonBusData.BuildRebarImage4(objRebar.HorizontalLength.ToString(), objRebar.LeftVertical.ToString());
                        break;
                    case "DragHoop":
                        objRebar.CountImage = CommonBusData.BuildRebarImage8(objRebar.PerLength.ToString());
                        break;
                    case "RhombusHoop":
                        objRebar.CountImage = CommonBusData.BuildRebarImage10(objRebar.HorizontalLength.ToString(), objRebar.LeftVertical.ToString());
                        break;
                    case "HexagonHoop":
                        objRebar.CountImage = CommonBusData.BuildRebarImage11(objRebar.HorizontalLength.ToString(), objRebar.LeftVertical.ToString(), objRebar.RightVertical.ToString());
                        break;
                    case "OctagonHoop":
                        objRebar.CountImage = CommonBusData.BuildRebarImage12(objRebar.HorizontalLength.ToString(), objRebar.LeftVertical.ToString(), objRebar.RightVertical.ToString());
                        break;
                    default:
                        break;
                }

                // The new row copies every result field from objRebar. The total columns are
                // multiplied by Count to give the values for all identical columns.
                drNew = ProjectDeal.DtColumnProject.NewRow();

                drNew["DefId"] = objRebar.DefId;
                drNew["StructFloor"] = objRebar.StructFloor;
                drNew["SerialNo"] = objRebar.SerialNo;
                drNew["RebarOrder"] = objRebar.RebarOrder;
                drNew["Count"] = objRebar.Count;
                drNew["ClearHigh"] = objRebar.ClearHigh;
                drNew["PositionType"] = objRebar.PositionType;

                drNew["RebarGrade"] = objRebar.RebarGrade;
                drNew["RebarDia"] = objRebar.RebarDia;
                // The image is stored as bytes in the table through ComMethod.ImageToByte.
                drNew["CountImage"] = ComMethod.ImageToByte(objRebar.CountImage);
                drNew["RebarCount"] = objRebar.RebarCount;
                drNew["PerLength"] = objRebar.PerLength;
                drNew["HorizontalLength"] = objRebar.HorizontalLength;
                drNew["LeftVertical"] = objRebar.LeftVertical;
                drNew["RightVertical"] = objRebar.RightVertical;
                drNew["TotalLength"] = objRebar.TotalLength;
                drNew["TotalLength2"] = objRebar.TotalLength * objRebar.Count;
                drNew["TotalWeight"] = objRebar.TotalWeight;
                drNew["TotalWeight2"] = objRebar.TotalWeight * objRebar.Count;
                drNew["RebarDivision"] = objRebar.RebarDivision;
                drNew["Remark"] = objRebar.Remark;
                drNew["RebarShape"] = objRebar.RebarShape;
                drNew["SubtractLen"] = objRebar.SubtractLen;
                drNew["TieinLen"] = objRebar.TieinLen;
                drNew["TieinCount"] = objRebar.TieinCount;
                drNew["RebarType"] = objRebar.RebarType;
                drNew["UpAZNo"] = objRebar.UpAZNo;
                ProjectDeal.DtColumnProject.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// 得到柱所在楼层类型
        /// </summary>
        /// <param name="intStuctFloor"></param>
        /// <returns></returns>
        private string GetColumnFloorType(int intStuctFloor)
        {
            // Only the first settings row for the floor is used. The empty string returned when
            // none exists matches no floor-type case in ColumnProjectCount.
            var drTemp = ProjectDeal.DtColumnGeneral.Select("StructFloor = " + intStuctFloor);
            if (drTemp.Length > 0)
            {
                return drTemp[0]["FloorType"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 顶层算量比较大小
        /// </summary>
        /// <param name="strBRebar"></param>
        /// <param name="strHRebar"></param>
        /// <returns></returns>
        private bool CompareRebarSize(string strBRebar, string strHRebar)
        {
            // The method returns true when the B face's total bar area exceeds the H face's. The
            // top-floor routines use this to pick which face bends outward.
            bool blnResult = false;
            double dRebarDia = 0;
            int intRebarCount = 0;
            string strGrade = "";
            double dXSectionArea = 0, dYSectionArea = 0;

            // Identical specs compare as not larger, so the H face is treated as the beam-side
            // bend.
            if (strBRebar == strHRebar)
            {
                return blnResult;
            }

            // For example, 4 bars of 20 against 3 bars of 22 compare 4 × A(20) with 3 × A(22),
            // where A is the area GetCircleArea gives for one bar.
            dRebarDia = CommonBusData.GetRebarInfo(strBRebar, out intRebarCount, out strGrade);
            dXSectionArea = intRebarCount * CommonBusData.GetCircleArea(dRebarDia);

            dRebarDia = CommonBusData.GetRebarInfo(strHRebar, out intRebarCount, out strGrade);
            dYSectionArea = intRebarCount * CommonBusData.GetCircleArea(dRebarDia);

            // Equal areas return false, like identical specs, so the H face is then the one that
            // bends outward.
            if (dXSectionArea > dYSectionArea)
            {
                blnResult = true;
            }

            return blnResult;
        }

        /// <summary>
        /// 比较钢筋根数
        /// </summary>
        /// <param name="strRebar1"></param>
        /// <param name="strRebar2"></param>
        /// <returns></returns>
        private int CompareRebarCount(string strRebar1, string strRebar2)
        {
            // Both specs are parsed through GetRebarInfo, and only the counts are compared.
            int intResult = 0;
            int intRebarCount1 = 0, intRebarCount2 = 0;
            string strGrade = "";

            CommonBusData.GetRebarInfo(strRebar1, out intRebarCount1, out strGrade);
            CommonBusData.GetRebarInfo(strRebar2, out intRebarCount2, out strGrade);

            // Only the magnitude is returned. Callers decide from context which column holds more
            // bars.
            intResult = Math.Abs(intRebarCount1 - intRebarCount2);

            return intResult;
        }

        /// <summary>
        /// 底层弯钩长度
        /// </summary>
        /// <param name="dStraightLen"></param>
        /// <param name="dLae"></param>
        /// <param name="dRebarDia"></param>
        /// <returns></returns>
        private double GetBottomBendLen(double dStraightLen, double dLae, double dRebarDia)
        {
            // The hook length is stepped by the ratio of straight anchorage to laE, and the
            // boundaries are exclusive. A straight length of exactly 0.8 laE therefore gives 8d,
            // not 6d.
            double dResult = 0;
            // The hook grows as the straight anchorage shrinks relative to laE: 6d, 8d, 10d, 12d,
            // then 15d. It is never less than 150. For example, d = 20 with a straight length of
            // 0.65·laE gives 10 × 20 = 200.
            if (dStraightLen > 0.8 * dLae)
            {
                dResult = 6 * dRebarDia;
            }
            else if (dStraightLen > 0.7 * dLae)
            {
                dResult = 8 * dRebarDia;
            }
            else if (dStraightLen > 0.6 * dLae)
            {
                dResult = 10 * dRebarDia;
            }
            else if (dStraightLen > 0.5 * dLae)
            {
                dResult = 12 * dRebarDia;
            }
            else
            {
                dResult = 15 * dRebarDia;
            }

            // For example, 12 mm bars with a long straight length give 6 × 12 = 72, which is
            // raised to 150.
            if (dResult < 150)
            {
                dResult = 150;
            }


            return dResult;
        }

        /// <summary>
        /// Computes the lower zone and the long and short straight lengths of top-floor bars from
        /// the floor height, the zone, a cover deduction chosen by position and bar direction, and
        /// the stagger for the project's joint type.
        /// </summary>
        public void GetTopStraightLen(RebarData objRebar, double dFloorHigh, double dHc, double dLae, out double dH6,out  double dLlc, out  double dLld, bool blnBase, string strRebarType)
        {
            dLlc = 0;
            dLld = 0;
            if (blnBase)
            {
                // On the bottom floor the lower zone is a third of the clear height, and a sixth
                // elsewhere. It is 0 when the lower column had the larger upper diameter.
                dH6 = objRebar.ClearHigh / 3;
            }
            else
            {
                dH6 = objRebar.ClearHigh / 6;
            }
            // The zone drops to 0 after the "上柱筋直径>下柱" lower type, because dDeltaLen already
            // adjusts the lengths for that case.
            if (objRebar.DownSpecialCol == "上柱筋直径>下柱")
            {
                dH6 = 0;
            }



            // dCol is the deduction at the top end. It stays 0 for position types or bar
            // directions that the switch does not list, so those bars run to the full floor
            // height.
            double dCol = 0;
            double dAbsPlus = objRebar.ProtectThick;
            double dCover35 = 25;
            double dPlus = 10;
            // BUpSpace is parsed on every call, so a non-numeric project setting throws inside the
            // caller's row.
            var dUpSpace = Double.Parse(ProjectDeal.BUpSpace);
            // Bars facing a beam end at cover + 10. Side-facing bars also clear the beam top bars,
            // by 25 plus BUpSpace. Combinations not listed leave the deduction at 0.
            switch (objRebar.PositionType)
            {
                case "中柱":
                    dCol = dAbsPlus + dPlus;
                    break;
                case "边柱":
                    switch (strRebarType)
                    {
                        case "向梁筋":
                            dCol = dAbsPlus + dPlus;
                            break;
                        case "远梁筋":
                            dCol = dAbsPlus + dPlus;
                            break;
                        case "向边筋":
                            dCol = dAbsPlus + dCover35 + dUpSpace;
                            break;
                    }
                    break;
                case "角柱":
                    switch (strRebarType)
                    {
                        case "远梁筋":
                            dCol = dAbsPlus + dPlus;
                            break;
                        case "向边筋":
                            dCol = dAbsPlus + dCover35 + dUpSpace;
                            break;
                    }
                    break;
            }

            // The lap length is derived from the CPercent setting and the laE passed in, so it
            // matches the laE of the calling spec.
            var dLajl = CommonBusData.GetRebarBindLen(ProjectDeal.CPercent, dLae);
            switch (objRebar.Kzdj)
            {
                case 1:
                case 2:
                case 3:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        // For example, a floor of 3300, a clear height of 2700 (zone 450) and a
                        // cover of 25 (dCol 35) give 2815. A lap of 900 then gives 2815 − 1170 =
                        // 1645 for the short bars.
                        dLlc = dFloorHigh - dH6- dCol;
                        dLld = dLlc - 1.3 * dLajl;
                        break;
                    }
                    else
                    {
                        dLlc = dFloorHigh - dH6- dCol;
                        dLld = dLlc - Math.Max(35 * objRebar.MaxRebarDia, 500);
                        break;
                    }
                case 4:
                case 5:
                    if (ProjectDeal.CLinkType == "绑扎搭接" && objRebar.MaxRebarDia < ProjectDeal.CBindDia)
                    {
                        // Under lap splicing at Kzdj 4 and 5, the long bars ignore the zone, while
                        // the short bars still subtract it along with 1.3 laps.
                        dLlc = dFloorHigh - dCol;
                        dLld = dFloorHigh - dH6 - dCol - 1.3 * dLajl;
                        break;
                    }
                    else
                    {
                        // Grades 4 and 5 with mechanical joints use a fixed 500 zone, with the
                        // short bars a further max(35d, 500) lower.
                        dLlc = dFloorHigh - 500 - dCol;
                        dLld = dLlc - Math.Max(35 * objRebar.MaxRebarDia, 500);
                        break;
                    }
            }
        }
        #region Members
        /// <summary>
        /// The list is filled with clones as each group is recorded, including groups that
        /// AddColumnReabr skips for having a zero count.
        /// </summary>
        private List<RebarData> m_ColumnRebarList = new List<RebarData>();
        #endregion
    }
}

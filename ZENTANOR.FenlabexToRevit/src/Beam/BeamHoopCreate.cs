/*
 * Creates Revit rebar for concrete beams from tabular rebar data: closed or single-leg hoops along
 * each span, or straight drag bars across the beam width. The public Execute filters the data by
 * bar kind, opens one transaction and walks the standard floors found in the project table. The
 * private Execute matches each beam number and span in the data to beam family instances, then
 * hands each sorted instance group to CreateBeamHoop or CreateRainforcementBar. Both take the hoop
 * outline from GetTwoLine, which reads an end face of the beam solid, and read span and end
 * deductions from the beam table. Cancelling the progress form sets m_Cancel, which is checked
 * between floors and beam groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// Single-use generator: construct it with the document wrapper, the rebar data and the two
    /// tables, then call Execute once per bar kind; the cached lists and the progress form live on
    /// the instance.
    /// </summary>
    public class BeamHoopCreate
    {
       
        /// <summary>
        /// Document access; every Revit element lookup and creation goes through wrapper.Doc.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Full rebar data set; hoop, waist and drag entries are all filtered from this list by
        /// RebarType and RebarFunction.
        /// </summary>
        private List<RebarData> rebarDataList;
        /// <summary>
        /// Project-level rows; only the StandardFloor column is read, to decide which floors to
        /// process.
        /// </summary>
        private DataTable beamProjectTable = null;
        /// <summary>
        /// Per-span beam rows keyed by StandardFloor, SerialNo and StrideNo, supplying T1, T3 and
        /// Span.
        /// </summary>
        private DataTable beamTable = null;
        /// <summary>
        /// Set by frmPF_DoFreshParenForm when the progress form is cancelled and cleared at the
        /// start of each Execute run.
        /// </summary>
        protected bool m_Cancel = false;
        /// <summary>
        /// Lazily filled caches behind the properties below; null means not yet loaded.
        /// </summary>
        private List<RebarData> hoopRebarList;
        private List<RebarShape> rebarShapeList;
        private List<RebarBarType> rebarTypeList;
        private List<RebarHookType> rebarHookTypeList;
        /// <summary>
        /// Created per Execute run and advanced once per processed rebar data entry.
        /// </summary>
        private ProgressForm progressForm = null;    

        public BeamHoopCreate(ExternalDataWrapper wrapper, List<RebarData> rebarDataList, DataTable table, DataTable beamTable)
        {
            this.wrapper = wrapper;
            this.rebarDataList = rebarDataList;
            this.beamProjectTable = table;
            this.beamTable = beamTable;
        }

        private List<RebarData> HoopRebarList
        {
            get
            {
                // Filtered on first use and then reused, so later changes to rebarDataList are not
                // seen by this property.
                hoopRebarList = hoopRebarList ?? rebarDataList.FindAll(p => p.RebarType == "HoopRebar" && p.RebarFunction == ZentanorRebarFunType.BeamHoopRebar);
                return hoopRebarList;
            }
        }

        //WaistRebar腰筋,HookRebar钩筋,DragRebar拉筋
        private List<RebarData> WaistRebarList
        {
            // Unlike the hoop list this is not cached and is recomputed on every access.
            get { return rebarDataList.FindAll(p => p.RebarType == "WaistRebar" && p.RebarFunction == ZentanorRebarFunType.BeamWaistRebar); }
        }

        private List<RebarShape> RebarShapeList
        {
            get
            {
                // Sorted by name because hoop and drag creation pick shapes by fixed index, which
                // is only meaningful under this ordering.
                rebarShapeList = rebarShapeList ?? RebarExtend.GetRebarShape(wrapper.Doc).OrderBy(p => p.Name).ToList();
                return rebarShapeList;
            }
        }

        private List<RebarBarType> RebarTypeList
        {
            get
            {
                // Loaded once per instance from the document.
                rebarTypeList = rebarTypeList ?? RebarExtend.GetRebarBarType(wrapper.Doc);
                return rebarTypeList;
            }
        }

        private List<RebarHookType> RebarHookTypeList
        {
            get
            {
                // Loaded once per instance from the document.
                rebarHookTypeList = rebarHookTypeList ?? wrapper.Doc.GetElements<RebarHookType>();
                return rebarHookTypeList;
            }
        }

        private RebarHookType HookType
        {
            // Looked up by exact name on every access; returns null when the document has no hook
            // type with that name, and is used for both ends of every bar.
            get { return RebarHookTypeList.Find(p => p.Name == "抗震镫筋/箍筋 - 135 度"); }
        }

        /// <summary>
        /// Tscc梁箍筋拉筋生成。
        /// </summary>        
        public Result Execute(string rebarType)
        {
            // Resets cancellation so a previous cancelled run does not stop this one.
            m_Cancel = false;
            List<int> recordFloors = new List<int>();
            // Any rebarType other than DragRebar keeps the hoop function, so the filter below only
            // matches data whose type and function agree.
            var rebarFun = ZentanorRebarFunType.BeamHoopRebar;
            string title = "正在生成";
            if (rebarType == "HoopRebar")
            {
                title += "梁箍筋...";
            }
            else if (rebarType == "DragRebar")
            {
                title += "梁拉筋...";
                rebarFun = ZentanorRebarFunType.BeamDragRebar;
            }
            var rebarDatas = rebarDataList.FindAll(p => p.RebarType == rebarType && p.RebarFunction == rebarFun);
            // No matching data means nothing to do, and no progress form or transaction is opened.
            if (rebarDatas.Count == 0) return Result.Cancelled;
            progressForm = new ProgressForm(rebarDatas.Count, title);
            // The form's event is the only way m_Cancel becomes true during a run.
            progressForm.DoFreshParenForm += frmPF_DoFreshParenForm;
            progressForm.Show();
            foreach (DataRow dr in beamProjectTable.Rows)
            {
                // Collects each distinct standard floor once, in the order first seen in the
                // table; parsing throws if a value is not an integer.
                int standardFloor = int.Parse(dr["StandardFloor"].ToString());
                if (!recordFloors.Contains(standardFloor))
                {
                    recordFloors.Add(standardFloor);
                }
            }
            // One transaction covers every floor, so a cancel or an exception on any floor
            // discards all rebar created so far in this run.
            Transaction transaction = new Transaction(wrapper.Doc, "CreateRebar");
            transaction.Start();
            try
            {
                foreach (int floorNumber in recordFloors)
                {
                    if (m_Cancel)
                    {
                        // Cancellation is checked only between floors here; the nested Execute
                        // also checks between beam groups.
                        transaction.RollBack();
                        return Result.Cancelled;
                    }
                    List<RebarData> beamList = rebarDatas.FindAll(p => p.StandardFloor == floorNumber);
                    List<Autodesk.Revit.DB.FamilyInstance> portalFrameBeamList = DcpDataWrap.GetFamilyInstance(StructuralType.Beam, floorNumber);
                    // Drops instances whose family name contains the given marker, so those
                    // families receive no rebar.
                    portalFrameBeamList.RemoveAll(p => p.Symbol.Family.Name.Contains("钢"));
                    Execute(portalFrameBeamList, beamList);
                }
                // After the per-floor loops, the commit keeps all created rebar together.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back everything, closes the progress form and shows the exception.
                transaction.RollBack();
                progressForm.Close();
                MessageShow.Show(ex);
            }
            return Result.Succeeded;
        }

        private void Execute(List<Autodesk.Revit.DB.FamilyInstance> beamList, List<RebarData> rebarList)
        {
            if (m_Cancel) return;
            // Instances without a beam number cannot be matched to data and are dropped; this
            // mutates the caller's list.
            beamList.RemoveAll(p => string.IsNullOrEmpty(BeamDataWrap.GetBeamNo(p)));
            // First grouping is by beam serial number, so each group holds all spans of one beam
            // in the data.
            var rebarGroups = rebarList.GroupBy(p => p.SerialNo, (beamNo, rebars) => new { BeamNo = beamNo, Rebars = rebars });
            /*
             * 因为构件表获得箍筋是以一联为单位，而图纸上的联跨与结构整体设计是不一致的，
             * 构件表的联跨依据是原位标注进行计算。图纸上的联跨肯定比构件表的联跨数量多，
             * 所以遍历构件表的联跨数据，与数据库梁表进行比较。判断一个振筋是属于一联上的，
             * 但可以是多跨，而数据库的梁就是一跨一根梁，所以在创建箍筋是从第一跨截往下面创建。
             * 将每联上的箍筋进行分组，根据联跨的箍筋和梁跨比较进行创建。
             * 梁经过上面的处理，已经是一跨一根梁，可对整个梁集合进行创建
             */
            foreach (var item in rebarGroups)
            {
                // Second grouping is by starting span number, giving the data for one span of one
                // beam.
                var rebarsGroup = item.Rebars.ToList().GroupBy(p => p.StartStrideNo, (beamStrideNo, rebars) => new { BeamStrideNo = beamStrideNo, Rebars = rebars });
                foreach (var result in rebarsGroup)
                {
                    /*
                     * 有可能遇到一个梁编号对应二个与梁相同截面的族实例，加了 item.BeamNo + "&"判断。
                     * 也有可能一个梁单元分成二个集合，比如一个梁单元分布在墙体或是门洞正反二边
                     */
                    var beamList2 = beamList.FindAll(p => (BeamDataWrap.GetBeamNo(p).StartsWith(item.BeamNo + "&") || BeamDataWrap.GetBeamNo(p) == item.BeamNo) &&
                        BeamDataWrap.GetBeamStrideNo(p) == result.BeamStrideNo.ToString());
                    // Spans with data but no matching instance are skipped silently.
                    if (beamList2.Count() == 0) continue;
                    // The same span data is passed to every instance group below, so each group
                    // receives the full set of bars.
                    List<RebarData> rebars = result.Rebars.ToList();
                    // Instances matched by prefix keep their full beam number, so each distinct
                    // number forms its own group.
                    var beamGroup = beamList2.GroupBy(p => BeamDataWrap.GetBeamNo(p), (beamNo, beams) => new { BeamNo = beamNo, Beams = beams });
                    foreach (var beamItem in beamGroup)
                    {
                        if (m_Cancel) return;
                        // Sorting decides which instance the create methods use, since both take
                        // only the first instance in the list.
                        List<Autodesk.Revit.DB.FamilyInstance> beamList3 = SortBeam(beamItem.Beams.ToList());
                        // The dispatch uses the first entry of the whole floor list; all entries
                        // share one type because Execute filtered them by a single rebarType.
                        switch (rebarList[0].RebarType)
                        {
                            case "HoopRebar":
                                CreateBeamHoop(beamList3, rebars);
                                break;
                            case "DragRebar":
                                CreateRainforcementBar(beamList3, rebars);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays out every hoop set of one span on the first instance, using the first data entry
        /// for span geometry and the beam table for supports.
        /// </summary>
        private void CreateBeamHoop(List<Autodesk.Revit.DB.FamilyInstance> instanceList, List<RebarData> hoopRebarList)
        {
            double overlapBeamHeight = 0;
            double overlapBeamHeightJm = 0;
            RebarData beamRebarData = hoopRebarList[0];
            // Finds the beam-table row for this floor, serial number and span, escaping quotes in
            // the serial number; the first matching row is used and a missing row throws.
            DataRow[] drBeam = beamTable.Select("StandardFloor=" + beamRebarData.StandardFloor + " and SerialNo='" + (beamRebarData.SerialNo ?? string.Empty).Replace("'", "''") + "' and StrideNo=" + beamRebarData.StartStrideNo);
            // T1 and T3 are deducted from the two ends of Span to get the length available for
            // hoops.
            double t1 = double.Parse(drBeam[0]["T1"].ToString());
            double t3 = double.Parse(drBeam[0]["T3"].ToString());
            double span = double.Parse(drBeam[0]["Span"].ToString());
            //搭接部分的箍筋，加密范围是不同的。
            List<RebarData> jmDatas = hoopRebarList.FindAll(p => p.HoopRebarAreaJmUp > 0);
            // Any entry with a positive HoopRebarAreaJmUp marks a densified zone; its values from
            // the first such entry are treated below as the zone length at each end.
            if (jmDatas.Count > 0)
            {
                overlapBeamHeight = jmDatas[0].HoopRebarAreaJmUp;
                overlapBeamHeightJm = jmDatas[0].HoopRebarAreaJmDown;
            }
            FamilyInstance instance = instanceList.First();
            Curve curve = instance.GetLocationCurve();
            // Arc beams are skipped without creating any hoops or advancing the progress bar.
            if (curve is Arc) return;
            Line curLine = curve as Line;
            //右方向
            XYZ rightNormalize = curLine.EndPoint().Subtract(curLine.StartPoint()).Normalize();
            bool bStartPlane = false;
            double minDistance = 0;
            // Returns two end-face edges meeting at the top corner and reports whether that face
            // lies near the curve start.
            List<Line> twoLineLines = GetTwoLine(instance, ref bStartPlane, ref minDistance);
            if (twoLineLines.Count != 2) return;
            //箍筋应该在宽度线，长度线上创建
            double widthLimb = beamRebarData.Width;
            double heightLimb = beamRebarData.Height;
            Line widthLine = null;
            Line heightLine = null;
            // The edge whose length matches the data width is taken as the width line; otherwise
            // the other edge is, with no further check.
            if (twoLineLines[0].Length.IsEqual(widthLimb.ConvertToAPI()))
            {
                widthLine = twoLineLines[0];
                heightLine = twoLineLines[1];
            }
            else
            {
                widthLine = twoLineLines[1];
                heightLine = twoLineLines[0];
            }

            XYZ widthNormalize = widthLine.EndPoint().Subtract(widthLine.StartPoint()).Normalize();
            // Height direction defaults to start minus end of the height line and is reversed when
            // the width line's end is the height line's start.
            XYZ heightNormalize = heightLine.StartPoint().Subtract(heightLine.EndPoint()).Normalize();
            if (widthLine.EndPoint().IsEqual(heightLine.StartPoint()))
            {
                heightNormalize = heightLine.EndPoint().Subtract(heightLine.StartPoint()).Normalize();
            }
            // Centres the vertical leg within the beam height: Height 600 and LeftVertical 540
            // give an offset of 30.
            double heightSpace = (heightLimb - beamRebarData.LeftVertical) / 2;
            // Fixed clearance from each support face; with T1 200 the first hoop set starts 250
            // from the start of the span.
            double distance = 50;
            foreach (RebarData rebarDatas in hoopRebarList)
            {
                // Entries without a vertical leg or a horizontal length produce no hoops and do
                // not advance the progress bar.
                if (rebarDatas.LeftVertical <= 0 || rebarDatas.HorizontalLength <= 0) continue;
                progressForm.UpdateProgressBar();
                double rebarSpace = 0;
                int rebarCount = 0;
                // origin is near the span start and origin2 near the span end, both at the width
                // midpoint and the centred height.
                XYZ origin = widthLine.MiddlePoint() + heightSpace.ConvertToAPI() * heightNormalize + (t1 + distance).ConvertToAPI() * rightNormalize;
                XYZ origin2 = widthLine.MiddlePoint() + heightSpace.ConvertToAPI() * heightNormalize + (span - distance - t3).ConvertToAPI() * rightNormalize;
                //起始和末端不是完全在一个平面
                if (!bStartPlane)
                {
                    // When the end face found is not close to the curve start, both origins are
                    // pulled back along the beam axis by that distance.
                    origin = origin - minDistance * rightNormalize;
                    origin2 = origin2 - minDistance * rightNormalize;
                }
                //上方箍筋
                if (rebarDatas.HoopRebarAreaJmUp == 0)
                {
                    // A zero HoopRebarAreaJmUp marks the middle, non-densified zone, whose count
                    // is recomputed from the span when densified zones exist.
                    rebarSpace = rebarDatas.HoopRebarSpace;
                    rebarCount = rebarDatas.HoopRebarCount;
                    //阳角开门洞和连梁时，上部有暗梁，梁顶箍筋加密
                    if (overlapBeamHeight > 0)
                    {
                        // Starts one spacing past the start densified zone; zone 500 and spacing
                        // 200 move the origin 700 along the axis.
                        origin += (overlapBeamHeight + rebarSpace).ConvertToAPI() * rightNormalize;
                        // Removes both densified zones and both clearances: Span 6000, T1 and T3
                        // 200, zone 500 give 4500, remainder 100 at spacing 200, so 22 hoops.
                        double length = span - t1 - t3 - overlapBeamHeight * 2 - distance * 2;
                        double remainder = length % rebarSpace;
                        if (remainder == 0)
                        {
                            // An exact fit drops one bar: 4500 at spacing 250 gives 18 minus 1, so
                            // 17 hoops.
                            rebarCount = Convert.ToInt32(length / rebarSpace) - 1;
                        }
                        else
                        {
                            rebarCount = Convert.ToInt32((length - remainder) / rebarSpace);
                        }
                    }
                    else
                    {
                        double length = (span - distance * 2 - t1 - t3);
                        // Without densified zones both ends get a bar: length 6000 minus 100 minus
                        // 400 is 5500, remainder 100 at spacing 200, so 5400 divided by 200 plus 1
                        // gives 28.
                        rebarCount = Convert.ToInt32((length - length % rebarSpace) / rebarSpace) + 1;
                    }
                }
                else
                {
                    // Densified entries use their own spacing and count, laid out once from the
                    // start and, further down, once backwards from the end.
                    rebarSpace = rebarDatas.HoopRebarSpaceJm;
                    rebarCount = rebarDatas.HoopRebarCountJmDown;
                }
                //箍筋直径
                double rebarDia = rebarDatas.RebarDia * 5;
                // Bar type is found by diameter plus a fixed grade suffix; setting its bend
                // diameter changes it for every rebar that uses that bar type.
                RebarBarType rebarType = RebarTypeList.Find(p => p.Name == rebarDatas.RebarDia + " HPB300");
                rebarType.SetParameter(BuiltInParameter.REBAR_BAR_STIRRUP_BEND_DIAMETER, rebarDia.ConvertToAPI());
                // Shapes are chosen by position in the name-sorted list, index 32 for closed hoops
                // and index 35 for single-leg bars.
                RebarShape rebarShape = RebarShapeList[32];
                if (rebarDatas.HoopLimbCount == 1)
                {
                    rebarShape = RebarShapeList[35];
                }
                //施筋有6肢，和宽度量不等于0
                double diffLength = widthLine.Length.ConvertFromAPI() - rebarDatas.HorizontalLength;
                if (rebarDatas.TotalLimbCount == 6 && diffLength > 100)
                {
                    //圈筋上的水平施筋距离
                    double horConstructBarDistance = (widthLine.Length.ConvertFromAPI() - rebarDatas.HorizontalLength * 2) / 3;
                    XYZ leftOrigin = origin;
                    XYZ leftOrigin2 = origin;
                    //如果肢边数是2，另一边还有一个钩筋
                    if (rebarDatas.HoopLimbCount == 2)
                    {
                        // For two-limb hoops one set moves toward the start of the width line and
                        // the other past the midpoint; other limb counts place both sets at
                        // origin.
                        leftOrigin = origin - widthNormalize * (rebarDatas.HorizontalLength / 2 - rebarDatas.RebarDia / 2 + horConstructBarDistance).ConvertToAPI();
                        leftOrigin2 = origin + widthNormalize * (rebarDatas.RebarDia / 2 + horConstructBarDistance).ConvertToAPI();
                    }
                    CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, leftOrigin, rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                    CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, leftOrigin2, rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                    // Densified zones are repeated from the span end with the axis reversed so the
                    // set runs back toward the middle.
                    if (rebarDatas.HoopRebarAreaJmUp != 0)
                    {
                        XYZ origin3 = origin2;
                        XYZ origin4 = origin2;
                        //如果肢边数是2，另一边还有一个钩筋
                        if (rebarDatas.HoopLimbCount == 2)
                        {
                            origin3 = origin2 - widthNormalize * (rebarDatas.HorizontalLength / 2 - rebarDatas.RebarDia / 2 + horConstructBarDistance).ConvertToAPI();
                            origin4 = origin2 + widthNormalize * (rebarDatas.RebarDia / 2 + horConstructBarDistance).ConvertToAPI();
                        }
                        CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, origin3, -rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                        CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, origin4, -rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                    }
                }
                else
                {
                    //如果肢边数是2，另一边还有一个钩筋
                    if (rebarDatas.HoopLimbCount == 2)
                    {
                        // Moves a two-limb hoop back by half its length less half a bar:
                        // HorizontalLength 300 and diameter 10 shift it 145.
                        origin -= widthNormalize * (rebarDatas.HorizontalLength / 2 - rebarDatas.RebarDia / 2).ConvertToAPI();
                        origin2 -= widthNormalize * (rebarDatas.HorizontalLength / 2 - rebarDatas.RebarDia / 2).ConvertToAPI();
                    }
                    CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, origin, rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                    if (rebarDatas.HoopRebarAreaJmUp != 0)
                    {
                        // The end densified set uses origin2 and the reversed axis so it lays out
                        // toward the span middle.
                        CreateBeamHoop(instance, rebarDatas, rebarShape, rebarType, origin2, -rightNormalize, widthNormalize, heightNormalize, rebarCount, rebarSpace);
                    }
                }
            }
        }

        /// <summary>
        /// 创建Tscc梁箍筋。
        /// </summary>        
        private void CreateBeamHoop(FamilyInstance instance, RebarData rebarDatas, RebarShape rebarShape, RebarBarType rebarType, XYZ origion, XYZ norm, XYZ bNorm, XYZ hNorm, int rebarCount, double rebarSpace)
        {
            // Outline comes from the limb count; any count other than 1 or 2 returns null.
            List<Curve> curveList = GetHoopLines(rebarDatas, origion, bNorm, hNorm);
            try
            {
                // The rebar is hosted on the given instance with norm as the layout direction and
                // HookType at both ends.
                Rebar rebar = Rebar.CreateFromCurvesAndShape(wrapper.Doc, rebarShape, rebarType, HookType, HookType, instance, norm, curveList, RebarHookOrientation.Left, RebarHookOrientation.Right);
                // Layout by number and spacing is set only when more than one bar is needed; a
                // single bar keeps the default single layout.
                if (rebarCount > 1)
                    rebar.SetLayoutAsNumberWithSpacing(rebarCount, rebarSpace.ConvertToAPI(), true, true, true);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Places drag bars for one span, spaced from the hoop data and stacked at the heights of
        /// the waist bars found for the same beam, span and floor.
        /// </summary>
        private void CreateRainforcementBar(List<Autodesk.Revit.DB.FamilyInstance> instanceList, List<RebarData> rainforcementBarList)
        {
            // Companion hoop and waist data are found by matching serial number, start span and
            // floor of the first drag entry.
            List<RebarData> hoops = HoopRebarList.FindAll(p => p.SerialNo == rainforcementBarList[0].SerialNo && p.StartStrideNo == rainforcementBarList[0].StartStrideNo && p.StandardFloor == rainforcementBarList[0].StandardFloor);
            List<RebarData> waist = WaistRebarList.FindAll(p => p.SerialNo == rainforcementBarList[0].SerialNo && p.StartStrideNo == rainforcementBarList[0].StartStrideNo && p.StandardFloor == rainforcementBarList[0].StandardFloor);
            // Without waist bars or a non-densified hoop entry the progress bar advances once and
            // the whole drag list of this span is skipped.
            if (waist.Count == 0)
            {
                progressForm.UpdateProgressBar();
                return;
            }
            //拉筋间距放二倍
            double rebarDia = waist[0].RebarDia;
            RebarData data = hoops.Find(p => p.HoopRebarAreaJmUp == 0);
            if (data == null)
            {
                progressForm.UpdateProgressBar();
                return;
            }
            // Drag bars use twice the normal hoop spacing along the span, for example 200 becomes
            // 400.
            double giveRebarDia = data.HoopRebarSpace * 2;
            // One drag bar row per pair of waist bars, for example 4 waist bars give 2 rows.
            double rebarCount = waist[0].RebarCount / 2;
            // Same beam-table lookup as in hoop creation; a missing row throws here and rolls back
            // the whole run.
            DataRow[] dr = beamTable.Select("StandardFloor=" + rainforcementBarList[0].StandardFloor + " and SerialNo='" + (rainforcementBarList[0].SerialNo ?? string.Empty).Replace("'", "''") + "' and StrideNo=" + rainforcementBarList[0].StartStrideNo);
            double t1 = double.Parse(dr[0]["T1"].ToString());
            double t3 = double.Parse(dr[0]["T3"].ToString());
            double span = double.Parse(dr[0]["Span"].ToString());
            double effectSpan = span - t3 - t1;
            // Both ends get a bar: Span 6000 with T1 and T3 200 gives 5600, and at spacing 400
            // that is 14 plus 1, so 15 bars per row.
            int barCount = System.Convert.ToInt32((effectSpan - effectSpan % giveRebarDia) / giveRebarDia + 1);
            double rebarWidth = 0;
            double protextThick = rainforcementBarList[0].ProtectThick;
            // Bar length is the beam width less cover on both sides, for example 300 minus 40
            // gives 260.
            rebarWidth = rainforcementBarList[0].Width - protextThick * 2;
            FamilyInstance instance = instanceList.First();
            Curve curve = instance.GetLocationCurve();
            if (curve is Arc) return;
            Line curLine = curve as Line;
            //右方向
            XYZ rightNormalize = curLine.EndPoint().Subtract(curLine.StartPoint()).Normalize();
            bool bStartPlane = false;
            double minDistance = 0;
            List<Line> twoLineLines = GetTwoLine(instance, ref bStartPlane, ref minDistance);
            if (twoLineLines.Count != 2) return;
            double widthLimb = rainforcementBarList[0].Width;
            double heightLimb = rainforcementBarList[0].Height;
            Line widthLine = null;
            Line heightLine = null;
            if (twoLineLines[0].Length.IsEqual(widthLimb.ConvertToAPI()))
            {
                widthLine = twoLineLines[0];
                heightLine = twoLineLines[1];
            }
            else
            {
                widthLine = twoLineLines[1];
                heightLine = twoLineLines[0];
            }
            XYZ widthNormalize = widthLine.EndPoint().Subtract(widthLine.StartPoint()).Normalize();
            XYZ heightNormalize = heightLine.StartPoint().Subtract(heightLine.EndPoint()).Normalize();
            if (widthLine.EndPoint().IsEqual(heightLine.StartPoint()))
                heightNormalize = heightLine.EndPoint().Subtract(heightLine.StartPoint()).Normalize();
            // Drag bars start at the T1 offset along the axis, with no extra clearance as used for
            // hoops.
            XYZ originDrag = widthLine.MiddlePoint() + t1.ConvertToAPI() * rightNormalize;
            //起始和末端不是完全在一个平面
            if (!bStartPlane)
            {
                originDrag -= minDistance * rightNormalize;
            }
            // Vertical pitch between rows and the height of the first row both come from the first
            // waist entry.
            double perRebarSpace = GetConstructionBarVerSpace(waist[0], heightLimb);
            double originHeight = GetVerticalStartPosition(waist[0], perRebarSpace);
            foreach (RebarData rainforcementBar in rainforcementBarList)
            {
                progressForm.UpdateProgressBar();
                // Bar type is found by diameter plus a fixed grade suffix that differs from the
                // hoop one.
                RebarBarType rebarType = RebarTypeList.Find(p => p.Name == rainforcementBar.RebarDia + " HRB400");
                for (int x = 0; x < rebarCount; x++)
                {
                    // Each row runs across the width centred on the width midpoint, raised by the
                    // first-row height less the waist bar diameter plus one pitch per row.
                    XYZ origin = originDrag - widthNormalize * (rebarWidth / 2).ConvertToAPI() + (originHeight - rebarDia + perRebarSpace * x).ConvertToAPI() * heightNormalize;
                    XYZ origin2 = originDrag + widthNormalize * (rebarWidth / 2).ConvertToAPI() + (originHeight - rebarDia + perRebarSpace * x).ConvertToAPI() * heightNormalize;
                    List<Curve> curveList = new List<Curve> { origin.CreateBound(origin2) };
                    // Created without the try/catch used for hoops, so a failure here reaches the
                    // outer handler and rolls back the transaction.
                    Rebar rebar = Rebar.CreateFromCurvesAndShape(wrapper.Doc, RebarShapeList[35], rebarType, HookType, HookType, instance, rightNormalize, curveList, RebarHookOrientation.Left, RebarHookOrientation.Right);
                    rebar.SetLayoutAsNumberWithSpacing(barCount, giveRebarDia.ConvertToAPI(), true, true, true);
                    Line curveTemp = curveList[0] as Line;
                    // Rotating the bar direction 90 degrees about the beam axis gives a normal
                    // perpendicular to the bar, so the mirror plane contains the bar.
                    Transform transform = Autodesk.Revit.DB.Transform.CreateRotationAtPoint(rightNormalize, Math.PI / 2, curveTemp.StartPoint());
                    XYZ endPoint2 = transform.OfPoint(curveTemp.EndPoint());
                    XYZ normal = endPoint2.Subtract(curveTemp.StartPoint()).Normalize();
                    Plane plane = new Plane(normal, curveTemp.StartPoint());
                    // Mirroring in that plane leaves the bar in place with its hooks flipped;
                    // DeleteVer is then called on the unmirrored bar.
                    ElementTransformUtils.MirrorElement(wrapper.Doc, rebar.Id, plane);
                    wrapper.Doc.DeleteVer(rebar);
                }
            }
        }

        /// <summary>
        /// 得到箍筋轮廓线。
        /// </summary>        
        private List<Curve> GetHoopLines(RebarData rebarData, XYZ origion, XYZ bNorm, XYZ hNorm)
        {
            // Builds the outline from the origin, bNorm for the horizontal leg and hNorm for the
            // vertical legs.
            switch (rebarData.HoopLimbCount)
            {
                case 2:
                    // Vertical legs are LeftVertical plus half a bar diameter long, for example
                    // 540 plus 5 gives 545.
                    XYZ originPoint = origion + (rebarData.LeftVertical + rebarData.RebarDia / 2).ConvertToAPI() * hNorm;
                    XYZ endPoint = originPoint + rebarData.HorizontalLength.ConvertToAPI() * bNorm;
                    XYZ endPoint2 = endPoint - (rebarData.LeftVertical + rebarData.RebarDia / 2).ConvertToAPI() * hNorm;
                    Line line0 = origion.CreateBound(originPoint);
                    Line line1 = originPoint.CreateBound(endPoint);
                    Line line2 = endPoint.CreateBound(endPoint2);
                    Line line3 = endPoint2.CreateBound(origion);
                    // The four legs form a closed rectangle and are returned starting with the
                    // closing bottom leg.
                    return new List<Curve> { line3, line0, line1, line2 };
                case 1:
                    // A single-leg bar is offset half a diameter against bNorm and runs
                    // LeftVertical along hNorm.
                    XYZ originPoint2 = origion - bNorm * (rebarData.RebarDia / 2).ConvertToAPI();
                    XYZ endPoint3 = originPoint2 + rebarData.LeftVertical.ConvertToAPI() * hNorm;
                    return new List<Curve> { originPoint2.CreateBound(endPoint3) };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Finds two edges of the beam's end face that meet at its highest corner, in world
        /// coordinates, and reports through the refs how far that face is from the curve start.
        /// </summary>
        private List<Line> GetTwoLine(FamilyInstance instance, ref bool bStartPlane, ref double minDistance)
        {
            //起始点是曲线的起始，起始面是箍筋所在的起始面
            //起始点位箍筋起始点与直线的距离
            List<Line> temLines = new List<Line>();
            Transform transform = instance.GetTransform();
            Curve curve = instance.GetLocationCurve();
            Line curLine = curve as Line;
            //右方向
            XYZ rightNormalize = curLine.EndPoint().Subtract(curLine.StartPoint()).Normalize();
            List<Face> faces = instance.GetFaces();
            // Only the first original solid is read, and its edges are mapped to world coordinates
            // with the instance transform.
            Solid solid = instance.GetOriginalSolids()[0];
            EdgeArray edges = solid.Edges;
            List<Line> lines = new List<Line>();
            List<Double> doubleList = new List<double>();
            foreach (Edge edge in edges)
            {
                Curve curveTemp = edge.AsCurve();
                var pt = transform.OfPoint(curveTemp.StartPoint());
                var pt2 = transform.OfPoint(curveTemp.EndPoint());
                lines.Add(pt.CreateBound(pt2));
                // Every edge end height is collected so the highest point of the solid can be
                // found below.
                doubleList.Add(pt.Z);
                doubleList.Add(pt2.Z);
            }
            List<Line> lines1 = new List<Line>();
            for (int i = 0; i < lines.Count; i++)
            {
                int j = i + 1;
                Line line1 = lines[i];
                Line line2 = null;
                if (i == lines.Count - 1)
                {
                    line2 = lines[0];
                    j = 0;
                }
                else
                {
                    line2 = lines[i + 1];
                }
                // Edges are compared in their solid order, wrapping from the last to the first;
                // the first consecutive pair whose cross product is along the beam axis lies in an
                // end face.
                XYZ line1Nor = line1.EndPoint().Subtract(line1.StartPoint());
                XYZ line2Nor = line2.EndPoint().Subtract(line2.StartPoint());
                XYZ crossProduct = line1Nor.CrossProduct(line2Nor);
                crossProduct = crossProduct.Normalize();
                if (crossProduct.IsEqual(rightNormalize) || crossProduct.IsEqual(rightNormalize.Negate()))
                {
                    lines1.Add(line1);
                    lines1.Add(line2);
                    break;
                }
            }
            // Without such a pair an empty list is returned, which callers treat as a reason to
            // skip the beam.
            if (lines1.Count() < 2) return temLines;
            List<Line> lines2 = new List<Line>();
            foreach (Line lineTemp in lines)
            {
                Line lineTemp1 = lineTemp;
                if (lineTemp1.IsEqual(lines1[0], false) || lineTemp1.IsEqual(lines1[1], false))
                {
                    continue;
                }
                // Adds other edges that touch the found pair and are not parallel to the axis,
                // completing the end-face outline.
                if (lineTemp1.IsIntersection(lines1[0]) || lineTemp1.IsIntersection(lines1[1]))
                {
                    XYZ unit = lineTemp1.UnitVector();
                    if (unit.IsEqual(rightNormalize) || unit.IsEqual(rightNormalize.Negate()))
                    {
                        continue;
                    }
                    lines2.Add(lineTemp1);
                }
            }
            lines1 = lines1.Concat(lines2).ToList();
            List<double> doubleList2 = new List<double>();
            foreach (Line temp in lines1)
            {
                Line lineTemp = temp;
                doubleList2.Add(lineTemp.Distance(curLine.StartPoint()));
            }
            // Smallest distance from the curve start to these edges; a ratio below 0.1 of the beam
            // length counts as the face being at the start.
            minDistance = doubleList2.Min();
            if (minDistance / curLine.Length < 0.1)
            {
                bStartPlane = true;
            }
            XYZ startPoint = null;
            foreach (Line lineTemp in lines1)
            {
                Line lineTemp1 = lineTemp;
                // The corner is the start point of the first end-face edge whose start height
                // equals the highest point of the whole solid.
                if (lineTemp1.StartPoint().Z.IsEqual(doubleList.Max()))
                {
                    startPoint = lineTemp1.StartPoint();
                    break;
                }
            }
            foreach (Line temp in lines1)
            {
                Line lineTemp = temp;
                // Returns every end-face edge that begins or ends at that corner, normally the
                // width and the height edge.
                if (lineTemp.StartPoint().IsEqual(startPoint) || lineTemp.EndPoint().IsEqual(startPoint))
                {
                    temLines.Add(lineTemp);
                }
            }
            return temLines;
        }

        /// <summary>
        /// 梁集合按起点坐标排序
        /// </summary>        
        private List<FamilyInstance> SortBeam(List<FamilyInstance> beamList)
        {
            // Orders start points with XYZComparer, then rebuilds the instance list by matching
            // each instance to the sorted points.
            List<XYZ> xyzList = new List<XYZ>();
            beamList.ForEach(beamPair => xyzList.Add(beamPair.GetLocationCurve().StartPoint()));
            xyzList.Sort(new XYZComparer());
            List<FamilyInstance> sortBeamList = new List<FamilyInstance>();
            foreach (XYZ item in xyzList)
            {
                foreach (Autodesk.Revit.DB.FamilyInstance beamPair in beamList)
                {
                    if (beamPair.GetLocationCurve().StartPoint().IsEqual(item))
                    {
                        sortBeamList.Add(beamPair);
                    }
                }
            }
            return sortBeamList;
        }

        /// <summary>
        /// 求第一根构造筋的起始高度
        /// </summary>
        private double GetVerticalStartPosition(RebarData rData, double rebarSpace)
        {
            double hoopDia = BeamRebarBase.GetHoopRebarDia(rData.DefId);
            // First row height is cover plus hoop diameter plus half the bar plus one pitch, for
            // example 20 plus 8 plus 6 plus 177 gives 211.
            return rData.ProtectThick + hoopDia + rData.RebarDia / 2 + rebarSpace;
        }

        private double GetConstructionBarVerSpace(RebarData constructionBar, double beamHeight)
        {
            double hoopRebarDia = BeamRebarBase.GetHoopRebarDia(constructionBar.DefId);
            double throughBarDia = BeamRebarBase.GetThroughRebarDia(constructionBar.DefId);
            // Clear height between cover, hoop and through bar split into pairs plus one: 600
            // minus 40 minus 8 minus 20 is 532, divided by 3 for four bars gives about 177.3.
            return (beamHeight - constructionBar.ProtectThick * 2 - hoopRebarDia - throughBarDia) / (constructionBar.RebarCount / 2 + 1);
        }

        protected void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Only sets the flag; the loops stop at their next check, and Execute rolls back when
            // it sees the flag between floors.
            m_Cancel = true;
            if (progressForm != null)
            {
                progressForm.Close();
            }
        }
    }
}

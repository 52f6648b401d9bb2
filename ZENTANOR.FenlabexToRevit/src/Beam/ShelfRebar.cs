/*
 * Creates shelf and waist rebar in beam family instances from a list of RebarData. Each public
 * Creat method runs in its own Revit transaction and shows a progress form while it works. Each
 * method filters the data by rebar function and type and uses GetElements to pick one beam per run
 * of connected beams. It then computes a start point and two box vectors for a shape from the
 * name-sorted shape list, and creates and scales the bars. RebarData lengths go through
 * ConvertToAPI, while the beam's B and H parameters are read already in API units. Any exception
 * rolls back the transaction and shows the error, yet Result.Succeeded is returned either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.FenlabexToRevit.Column;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// Keeps the RebarData list passed at construction. Both Creat methods read from it and share
    /// the cached shape list, so they can be called in either order.
    /// </summary>
    public class ShelfRebar:BeamRebarBase
    {
        ExternalDataWrapper wrapper;
        List<RebarData> data = null;
        public ShelfRebar(ExternalDataWrapper _wrapper, List<RebarData> _data)
        {
            data = _data;
            wrapper = _wrapper;
        }

        List<RebarShape> m_ShapeList;
        /// <summary>
        /// Loads every RebarShape from ExternalDataWrapper.Current.Doc, not from wrapper.Doc, on
        /// first use, sorts them by name and caches them for this instance. All index lookups into
        /// this list depend on which shapes the document holds and how their names sort, and an
        /// empty list makes any index throw.
        /// </summary>
        private List<RebarShape> ShapeList
        {
            get
            {
                if (m_ShapeList == null)
                {
                    m_ShapeList = ExternalDataWrapper.Current.Doc.GetElements<RebarShape>().ToList();
                    m_ShapeList = m_ShapeList.OrderBy(p => p.Name).ToList();
                }
                return m_ShapeList;
            }
        }

        public Result CreatShelfRebar()
        {
            using (Transaction tr = new Transaction(wrapper.Doc, "CreatShelfRebar"))
            {
                try {
                    tr.Start();
                    // Shelf bars always use the first shape in the name-sorted list. Only the box
                    // vectors set their size.
                    var shape = ShapeList[0];
                    XYZ xVec, yVec;
                    double spaceLength; 
                    var rDataList = GetShelfRebarData();
                    if (rDataList.Count > 0) NewProgressForm(rDataList.Count, "正在生成梁架立筋，请稍候...");
                    foreach (RebarData rData in rDataList)
                    {
                        RebarBarType barType = RebarUtil.GetRebarBarType(rData.RebarDia + "", rData.RebarGrade);

                        // Cancelling breaks out of the loop but still reaches the commit below, so
                        // bars made before the cancel are kept.
                        if (m_Cancel) break;

                        double rebarLength = rData.PerLength;
                        var tempElements = GetElements(rData);
                        foreach (FamilyInstance element in tempElements)
                        {
                            double space = 0;
                            // B comes back in API units and is converted back with ConvertFromAPI
                            // so it can be combined with the RebarData values in the spacing
                            // arithmetic.
                            double beamWidth = ParameterExtend.GetParameterDouble(element.Symbol, "B");
                            XYZ start = GetShelfRebarStartPt(element, rData, rebarLength, out xVec, out yVec, out spaceLength);
                            // The bars span the inner hoop width less one bar and one hoop
                            // diameter. For example, spaceLength 250, bar 20 and hoop 10 with 3
                            // bars gives (250 - 30) / 2 = 110. The guard avoids dividing by zero
                            // when there is a single bar, which then keeps space at 0.
                            if (rData.RebarCount > 1) space = (spaceLength - rData.RebarDia - GetHoopRebarDia(rData.DefId)) / (rData.RebarCount - 1.0);
                            // The start point sits on the side face at -B/2, and this shift
                            // centres the group. With B 300, spaceLength 250, bar 20 and hoop 10,
                            // the shift is (300 - 250 + 30) / 2 = 40. The three bars then land at
                            // -110, 0 and +110 from the axis.
                            start += ((beamWidth.ConvertFromAPI() - spaceLength + rData.RebarDia + GetHoopRebarDia(rData.DefId)) / 2.0).ConvertToAPI() * element.FacingOrientation;
                            for (int i = 0; i < rData.RebarCount; i++)
                            {
                                // The start moves before creation, so a bar that fails to create
                                // still leaves its slot and the later bars keep their positions.
                                if (i > 0) start += space.ConvertToAPI() * element.FacingOrientation;
                                var rebar = Rebar.CreateFromRebarShape(wrapper.Doc, shape, barType, element, start, xVec, yVec);
                                if (rebar == null) continue;
                                rebar.ScaleToBox(start, xVec, yVec);
                            }
                        }
                        // The bar advances once per RebarData item, even when GetElements finds no
                        // beam for it.
                        m_ProgressForm.UpdateProgressBar();
                    }
                    tr.CommitTrans(true);
                    if (rDataList.Count > 0) m_ProgressForm.CloseForm();
                }catch(Exception ex){
                    if (m_ProgressForm != null) m_ProgressForm.CloseForm();
                    tr.RollBack();
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            return Result.Succeeded;
        }

        public Result CreatWaistRebar()
        {
            using (Transaction tr = new Transaction(wrapper.Doc, "CreatShelfRebar"))
            {
                try
                {
                    tr.Start();
                    RebarShape shape;
                    XYZ xVec, yVec;
                    List<string> rebarDivide = new List<string>();
                    /* 根据钢筋数据创建梁腰筋 */
                    var rDataList = GetWaistRebarData();
                    if (rDataList.Count > 0) NewProgressForm(rDataList.Count, "正在生成梁腰筋，请稍候...");
                    foreach (RebarData rData in rDataList) 
                    {
                        if (m_Cancel) break;

                        RebarBarType barType = RebarUtil.GetRebarBarType(rData.RebarDia + "", rData.RebarGrade);
                        var tempElements = GetElements(rData);
                        foreach (FamilyInstance element in tempElements)
                        {
                            // The waist spacing below splits the clear height, which is H less two
                            // covers, one hoop diameter and one through-bar diameter, into
                            // RebarCount / 2 + 1 gaps. Integer division gives half the bars per
                            // side. With H 600, cover 25, hoop 10, through 20 and 4 bars, that is
                            // 520 / 3 ≈ 173.3.
                            double beamHeight = ParameterExtend.GetParameterDouble(element.Symbol, "H");
                            /* 1) 计算腰筋的间距 */
                            double space = (beamHeight - (Convert.ToDouble(rData.ProtectThick) * 2 + GetHoopRebarDia(rData.DefId) + GetThroughRebarDia(rData.DefId)).ConvertToAPI()) / Convert.ToDouble(rData.RebarCount / 2 + 1);
                            /* 2) 获取梁定位线起点 */
                            XYZ start = (element.Location as LocationCurve).Curve.StartPoint();
                            /* 3) 计算起始点 */
                            XYZ startpt = GetWaistRebarStartPt(element, rData, out xVec, out yVec, out shape);
                            if (startpt != null)
                            {
                                /* 4) 创建多根腰筋 */
                                Rebar rebar = Rebar.CreateFromRebarShape(wrapper.Doc, shape, barType, element, startpt, xVec, yVec);
                                if (rebar != null)
                                {
                                    rebar.ScaleToBox(startpt, xVec, yVec);
                                }
                                // Only half of RebarCount is laid out here. The other face's set
                                // comes from the mirror at the end.
                                if (rData.RebarCount / 2 > 1) 
                                {
                                    rebar.SetParameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE, (int)(NumberType.MaxSpacing));
                                    rebar.SetParameter(BuiltInParameter.REBAR_ELEM_QUANTITY_OF_BARS, rData.RebarCount / 2);
                                    rebar.SetParameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING, space);
                                    // The spacing is read back from the element rather than taken
                                    // from space, so the span matches what Revit actually stored.
                                    double totalspace = rebar.GetParameterDouble(BuiltInParameter.REBAR_ELEM_BAR_SPACING) * (rData.RebarCount / 2 - 1);
                                    // The set is shifted by its full span along the Facing × Hand
                                    // axis only when its distribution path rises in Z.
                                    if (rebar.GetDistributionPath().EndPoint().Z > rebar.GetDistributionPath().StartPoint().Z)
                                        wrapper.Doc.MoveElement(rebar.Id, totalspace * element.FacingOrientation.CrossProduct(element.HandOrientation).Normalize());
                                }
                                else 
                                {
                                    rebar.SetParameter(BuiltInParameter.REBAR_ELEM_LAYOUT_RULE, (int)NumberType.Single);
                                    // A single bar per side is shifted by half the beam height
                                    // along the same Facing × Hand axis.
                                    wrapper.Doc.MoveElement(rebar.Id, (beamHeight / 2) * element.FacingOrientation.CrossProduct(element.HandOrientation).Normalize());
                                }
                                // Only nonzero vertical legs are written. A left or a right leg
                                // alone goes to A; with both, left goes to A and right to C; with
                                // neither, the shape's values stay unchanged.
                                if (!rData.LeftVertical.IsEqual(0) && rData.RightVertical.IsEqual(0))
                                    rebar.SetParameter("A", rData.LeftVertical.ConvertToAPI());
                                else if (rData.LeftVertical.IsEqual(0) && !rData.RightVertical.IsEqual(0))
                                    rebar.SetParameter("A", rData.RightVertical.ConvertToAPI());
                                else if (!rData.LeftVertical.IsEqual(0) && !rData.RightVertical.IsEqual(0)) {
                                    rebar.SetParameter("A", rData.LeftVertical.ConvertToAPI());
                                    rebar.SetParameter("C", rData.RightVertical.ConvertToAPI());
                                }
                                /* 5) 镜像腰筋 */
                                var plane = new Autodesk.Revit.DB.Plane(element.FacingOrientation, start);
                                // The mirror plane passes through the beam's location start point
                                // with FacingOrientation as its normal. That is the plane through
                                // the beam axis across its width, so the bars land on the opposite
                                // face.
                                wrapper.Doc.MirrorElement(rebar.Id, plane);
                            }
                        }
                        m_ProgressForm.UpdateProgressBar();
                    }
                    tr.CommitTrans(true);
                    if (rDataList.Count > 0) m_ProgressForm.CloseForm();
                }
                catch (Exception ex)
                {
                    if (m_ProgressForm != null) m_ProgressForm.CloseForm();
                    tr.RollBack();
                    System.Windows.MessageBox.Show(ex.ToString());
                }
            }
            return Result.Succeeded;
        }

        private List<RebarData> GetShelfRebarData()
        {
            List<RebarData> getData = new List<RebarData>();
            if (data != null)
                foreach (RebarData item in data)
                {
                    // Both the function enum and the type string must match. A null data list
                    // gives an empty result.
                    if (item.RebarFunction == ZentanorRebarFunType.BeamShelfRebar && item.RebarType == "ShelfRebar") getData.Add(item);
                }
            return getData;
        }

        private List<RebarData> GetWaistRebarData()
        {
            List<RebarData> getData = new List<RebarData>();
            if (data != null)
                foreach (RebarData item in data)
                {
                    if (item.RebarFunction == ZentanorRebarFunType.BeamWaistRebar && item.RebarType == "WaistRebar") getData.Add(item);
                }
            return getData;
        }

        private List<Element> GetElements(RebarData rData) 
        {
            List<Element> elements = new List<Element>();
            int floorCount = rData.StandardFloor;
            string serialNo = rData.SerialNo;
            int startstride = rData.StartStrideNo;
            // The beams come from GetAllBeam, grouped per dictionary entry, and each entry is
            // treated as one run of connected beams.
            Dictionary<string, List<FamilyInstance>> beamDic = GetAllBeam(serialNo, floorCount, startstride + "");
            foreach (List<FamilyInstance> list in beamDic.Values) 
            {
                List<XYZ> points = new List<XYZ>();
                foreach (FamilyInstance element in list)
                {
                    Curve curve = (element.Location as LocationCurve).Curve;
                    if (curve == null) continue;
                    // Endpoints toggle, so a point shared by two beams cancels out and only the
                    // run's free ends remain. For beams 0→5 and 5→10, the list becomes {0, 5} and
                    // then {0, 10}. A point reached three times comes back.
                    if (points.Exists(p => XYZExtend.IsEqual(p, curve.StartPoint()))) points.RemoveAll(p => XYZExtend.IsEqual(p, curve.StartPoint()));
                    else points.Add(curve.StartPoint());
                    if (points.Exists(p => XYZExtend.IsEqual(p, curve.EndPoint()))) points.RemoveAll(p => XYZExtend.IsEqual(p, curve.EndPoint()));
                    else points.Add(curve.EndPoint());
                }
                points.Sort(new XYZComparer());
                // Only the beam with an end at the first free end in XYZComparer order is returned,
                // so each run yields one beam.
                foreach (FamilyInstance element in list)
                {
                    Curve runCurve = (element.Location as LocationCurve).Curve;
                    // If every endpoint cancels, as in a closed loop, points is empty and
                    // points[0] throws, which sends the calling method to its rollback.
                    if (XYZExtend.IsEqual(runCurve.StartPoint(), points[0]) || XYZExtend.IsEqual(runCurve.EndPoint(), points[0]))
                    {
                        elements.Add(element);
                        break;
                    }
                }
            }
            return elements;
        }

        /// <summary>
        /// 获取梁架立筋起始点
        /// </summary>
        /// <param name="element"></param>
        /// <param name="rData"></param> 
        /// <returns></returns>
        private XYZ GetShelfRebarStartPt(Element element, RebarData rData,double rebarLength,out XYZ xVec, out XYZ yVec,out double spaceLength) {
            XYZ start = null;
            // The inner hoop width is returned through spaceLength for the caller's spacing and
            // centring, since this method only places the first bar.
            spaceLength = GetInterHoopWidth(rData.DefId, rData.StartStrideNo);
            double seatExtLenLeft = rData.SeatExtLenLeft,t1 = rData.T1;
            ///定位线
            FamilyInstance beam = element as FamilyInstance;
            double beamWidth = ParameterExtend.GetParameterDouble(beam.Symbol, "B");
            double beamHeight = ParameterExtend.GetParameterDouble(beam.Symbol, "H");
            // The axis start point is lowered by the cover plus the hoop diameter.
            XYZ startpt = (beam.Location as LocationCurve).Curve.StartPoint().AddZ(-(rData.ProtectThick + GetHoopRebarDia(rData.DefId)).ConvertToAPI());
            XYZ YHandVec = beam.HandOrientation;
            XYZ YFaceOri = beam.FacingOrientation;
            XYZ YfaceVec = YFaceOri.CrossProduct(YHandVec).Normalize();
            // The start moves along the beam by seatExtLenLeft + t1 - 150 and to one side face by
            // -B/2. The B term is already in API units, so it is not converted.
            start = startpt + (seatExtLenLeft + t1 - 150).ConvertToAPI() * YHandVec + (-beamWidth / 2) * YFaceOri;
            // The bar runs PerLength along the beam axis, and the box height is the full beam
            // height along Facing × Hand.
            xVec = rebarLength.ConvertToAPI() * YHandVec;
            yVec = beamHeight * YfaceVec;
            return start;
        }

        private XYZ GetWaistRebarStartPt(Element element, RebarData rData, out XYZ xVec, out XYZ yVec,out RebarShape shape) {
            XYZ start = null;
            // Shape indices 0, 8 and 20 are positions in the name-sorted list, not fixed shape
            // identities.
            shape = ShapeList[0];
            /*水平段伸入长度*/
            double t1 = rData.T1;
            FamilyInstance beam = element as FamilyInstance;
            double beamWidth = ParameterExtend.GetParameterDouble(beam.Symbol, "B");
            double beamHeight =  ParameterExtend.GetParameterDouble(beam.Symbol, "H");
            // This is an offset from the beam axis toward -FacingOrientation: cover plus hoop less
            // half the width, which lands just inside the hoop on one face.
            double protectThick = (Convert.ToDouble(rData.ProtectThick) + GetHoopRebarDia(rData.DefId)).ConvertToAPI() - beamWidth / 2;
            ///定位线
            XYZ startpt = (beam.Location as LocationCurve).Curve.StartPoint();
            // The start is only lowered to the first bar's depth when more than one bar goes on
            // each side. A single bar is instead moved by H/2 in CreatWaistRebar.
            if (rData.RebarCount / 2 > 1) startpt = startpt.AddZ(-GetVerticalStartPosition(rData, beamHeight));
            XYZ YHandVec = beam.HandOrientation;
            XYZ YFaceOri = beam.FacingOrientation;
            XYZ YfaceVec = YFaceOri.CrossProduct(YHandVec).Normalize();
            xVec = rData.HorizontalLength.ConvertToAPI() * YHandVec;
            yVec = beamWidth * YFaceOri;
            string rebarDivision = rData.RebarDivision;
            /*受扭腰筋*/
            if (rebarDivision.Contains("受扭腰筋")) 
            {
                // With only a left leg, the start is pulled back along the axis by
                // HorizontalLength1 - t1, and the box height becomes the left leg length.
                if (!rData.LeftVertical.IsEqual(0) && rData.RightVertical.IsEqual(0))
                {
                    start = startpt - (rData.HorizontalLength1 - t1).ConvertToAPI() * YHandVec + protectThick * YFaceOri;
                    shape = ShapeList[8];
                    yVec = (rData.LeftVertical).ConvertToAPI() * YFaceOri;
                }
                else if (rData.LeftVertical.IsEqual(0) && !rData.RightVertical.IsEqual(0))
                {
                    // With only a right leg, the start is placed toward the far end and xVec is
                    // reversed, so the bar runs back toward the beam start.
                    start = startpt + (rData.HorizontalLength - rData.HorizontalLength1 + t1).ConvertToAPI() * YHandVec + protectThick * YFaceOri;
                    xVec = -xVec;
                    shape = ShapeList[8];
                    yVec = (rData.RightVertical).ConvertToAPI() * YFaceOri;
                }
                else
                {
                    // Both legs present, or neither: the start matches the left-only case. Only
                    // when a left leg exists is shape 20 used. Otherwise shape 0 and a box height
                    // of B remain.
                    start = startpt - (rData.HorizontalLength1 - t1).ConvertToAPI() * YHandVec + protectThick * YFaceOri;
                    if (!rData.LeftVertical.IsEqual(0))
                    {
                        shape = ShapeList[20];
                        yVec = (rData.LeftVertical).ConvertToAPI() * YFaceOri;
                    }
                }
            }
            else
            {
                // Plain waist bars start t1 less 15 bar diameters along the axis. For example, t1
                // 400 and dia 16 give 400 - 240 = 160.
                start = startpt + (t1 - 15 * rData.RebarDia).ConvertToAPI() * YHandVec + protectThick * YFaceOri;
            }
            return start;
        }

        private double GetVerticalStartPosition(RebarData rData, double beamHeight) 
        {
            double start = 0;
            /*保护层厚度*/
            var protectThick = Convert.ToDouble(rData.ProtectThick).ConvertToAPI();
            var hoopDia = GetHoopRebarDia(rData.DefId).ConvertToAPI();
            var throughDia = GetThroughRebarDia(rData.DefId).ConvertToAPI();
            // This must stay equal to the spacing computed in CreatWaistRebar, or the first bar
            // and the laid-out set will disagree.
            double space = (beamHeight - (protectThick * 2 + hoopDia + throughDia)) / Convert.ToDouble(rData.RebarCount / 2 + 1);
            // This is the depth of the first bar's centre below the location line: cover, hoop,
            // half a bar and one gap. For H 600, cover 25, hoop 10, through 20, dia 16 and 4 bars,
            // it is 25 + 10 + 8 + 173.3 ≈ 216.3.
            start = protectThick + hoopDia + rData.RebarDia.ConvertToAPI() / 2 + space;
            return start;
        }

    }
}

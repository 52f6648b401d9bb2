/*
 * Builds slab rebar in Revit from a floor element and a list of RebarData entries by way of area
 * reinforcement. CreatRebar reads the floor's boundary curves and offsets each one by cover values
 * from the data line that crosses it. It then trims the offset curves against each other into a
 * loop, creates an AreaReinforcement on that loop, explodes it into single Rebar elements, and
 * resizes and moves the bars. CreatRebar1 instead takes the curves of elements stored on the floor
 * as protect-layer data and builds a four-sided region for each data line that crosses one.
 * Regions already listed in the caller's listXYZ are skipped; for the rest it runs the same
 * create, explode and adjust sequence and deletes bars that do not run along the data line.
 * SlabCurveData objects are changed in place as they pass through GetNewCurves, GetNewCurve and
 * OrderByCurves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FenlabexToRevit.Column;
using ZENTANOR.FenlabexToRevit.Slab;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    /// <summary>
    /// Keeps the wrapper only for its Doc; the ShapeList cache reads ExternalDataWrapper.Current
    /// instead.
    /// </summary>
    public class SlabRebarCreat
    {
        ExternalDataWrapper wrapper;
        List<RebarShape> m_ShapeList;
        /// <summary>
        /// 族配筋类型
        /// </summary>
        List<RebarShape> ShapeList
        {
            get
            {
                // Filled once on first access and sorted by name, so the index used in CreatRebar1
                // refers to a position in name order.
                if (m_ShapeList == null)
                { m_ShapeList = ExternalDataWrapper.Current.Doc.GetElements<RebarShape>().ToList(); m_ShapeList = m_ShapeList.OrderBy(p => p.Name).ToList(); }
                return m_ShapeList;
            }
        }

        public SlabRebarCreat(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// 绘制 钢筋
        /// </summary>
        public void CreatRebar(Element element,List<RebarData> dataList)
        {

            // One transaction object named with a new GUID is started and committed many times
            // below, so each edit step is committed on its own.
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            //获得
            List<SlabCurveData> curvelist = GetFloorCurveData(element as Floor);
            //计算
            curvelist = GetNewCurves(curvelist, dataList);
            //重新计算
            List<Curve> curveLoop = OrderByCurves(curvelist);
            //计算钢筋走向
            //1.获取配筋方向方向
            XYZ direction = curvelist[0].CreateCurve.UnitVector();
            //创建配筋面域
            AreaReinforcement reinforcement = AreaReinforcement.Create(wrapper.Doc, element, curveLoop, direction);//不计算保护层
            // Direction 1 is switched off in both the bottom and top layers, so only direction 2
            // bars come out; the top direction 2 spacing is set to 30, converted with
            // ConvertToAPI.
            reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_1, 0);
            reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1, 0);
            reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_2_GENERIC, 30d.ConvertToAPI());
            // The area system is committed before it is removed because
            // RemoveAreaReinforcementSystem replaces the committed system with separate Rebar
            // elements and returns their ids.
            trans.CommitTrans();
            trans.Start();
            List<ElementId> rebarIds = AreaReinforcement.RemoveAreaReinforcementSystem(wrapper.Doc, reinforcement).ToList();
            trans.CommitTrans();
            foreach (ElementId id in rebarIds)
            {
                Element ele = wrapper.Doc.GetElement(id);
                // Ids that no longer resolve to an element are skipped.
                if (ele == null)
                    continue;

                // Stays 0 when no data line is parallel to the bar, so such a bar is moved by a
                // zero vector.
                double moveLength = 0.0;
                // Only the first centerline segment of the bar is read and treated as a Line.
                Line line = (ele as Rebar).GetCenterlineCurves(false, false, false)[0] as Line;
                // Bars are shifted against their own direction.
                XYZ direction1 = -line.UnitVector();
                foreach (var rData in dataList)
                {
                 
                    // Every data line parallel to the bar applies its type, length and spacing, so
                    // if several are parallel the last one decides the values and moveLength.
                    if (line.IsParallel( PubMethodR.CreateBound(rData.StartPosition.ToXYZ(), rData.EndPosition.ToXYZ()) ))
                    {
                        trans.Start();
                        // The bar type is changed only when the grade flag maps to a non-empty
                        // grade name; the diameter is passed in as text.
                        if (CommonBusData.GetGradeByFlag(rData.RebarGrade) != "")
                        {
                            RebarBarType rebarBarType = RebarUtil.GetRebarBarType("" + rData.RebarDia, CommonBusData.GetGradeByFlag(rData.RebarGrade));
                            (ele as Rebar).ChangeTypeId(rebarBarType.Id);
                        }
                       
                        // Sets "A" to the bar's length plus T1 + T3 + RebarSpace; for example T1 =
                        // 20, T3 = 20 and RebarSpace = 200 add 240 before conversion.
                        ele.SetParameter("A", line.Length + (rData.T1 + rData.T3 + rData.RebarSpace).ConvertToAPI());

                        // Spacing comes from the first entry whose start position differs from
                        // this entry's, that is, from another data line.
                        ele.SetParameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING, dataList.Find(p=>!p.StartPosition.Equals(rData.StartPosition)).RebarSpace.ConvertToAPI());
                        // Half the gap between PerLength and layLength; for example PerLength 3600
                        // and layLength 3000 give 300, which is converted when the move is
                        // applied.
                        moveLength = (rData.PerLength-rData.layLength) / 2;
                       
                        trans.CommitTrans();
                    }

                   
                }

                if (ele != null)
                {
                    trans.Start();
                    wrapper.Doc.MoveElement(ele.Id, (direction1 * moveLength).ConvertToAPI());
                    trans.CommitTrans();
                }
            }
        }

        /// <summary>
        /// Draws each item's CreateCurve as a detail line, so items need CreateCurve set by
        /// OrderByCurves first.
        /// </summary>
        void CreateDetailCurve(List<SlabCurveData> datas)
        {
            CurveArray curves = new CurveArray();
            foreach (var item in datas)
            {
                curves.Append(item.CreateCurve);
            }
            curves.DrawDetailLines();
        }
        /// <summary>
        /// 获取新的曲线集合
        /// </summary>
        /// <param name="curveList"></param>
        /// <param name="dataList"></param>
        /// <returns></returns>
        List<SlabCurveData> GetNewCurves(List<SlabCurveData> curveList, List<RebarData> dataList)
        {
            foreach (var data in dataList)
            {
                XYZ pt1 = data.StartPosition.ToXYZ();
                XYZ pt2 = data.EndPosition.ToXYZ();
                // The data line is extended by 1000 through ExtendLengthMm so that it reaches
                // boundary curves near its ends.
                Line line = PubMethodR.CreateBound(pt1, pt2).ExtendLengthMm(1000).ToLine();
                // The data line is moved to each boundary curve's own Z before testing. Curves
                // that already have a NewCurve are left out, so the first data line that reaches a
                // curve sets its offset.
                List<SlabCurveData> temp = curveList.FindAll(p => p.NewCurve == null && p.OldCurve.IsIntersection(line.NewZ(p.OldCurve.StartPoint().Z)));
                GetNewCurve(data, line, temp);
            }
            foreach (var l in curveList)
            {
                  if(l.NewCurve ==null)
                  {
                      // Curves that no data line crossed are offset by the larger T1 of the first
                      // two entries, so dataList needs at least two entries here.
                      l.NewCurve =l.OldCurve.Offset((Math.Max(dataList[0].T1,dataList[1].T1).ConvertToAPI()));
                  }
            
            }

            return curveList;
        }
        static void GetNewCurve(RebarData data, Line line, List<SlabCurveData> temp)
        {
            //获得交点对应的线条集合
            Dictionary<XYZ, SlabCurveData> dic = new Dictionary<XYZ, SlabCurveData>();
            //获得交点
            foreach (var t in temp)
            {
                // Each candidate curve is tested against the data line lifted to that curve's
                // height.
                var intersection = t.OldCurve.GetIntersection(line.NewZ(t.OldCurve.StartPoint().Z));
                if (intersection != null)
                {
                    // The crossing point is kept on the curve data, and curves without a crossing
                    // are left for the default offset.
                    t.OldCrossPt = intersection;
                    dic.Add(intersection, t);
                }
            }
            //对两个点排序
            if (dic.Count > 1)
            {
                var pt = dic.Keys.ToList();
                // With two or more crossings the points are sorted by XYZComparer, and only the
                // first two sorted points are used. The curve at the first point is offset by T1 +
                // RebarSpace / 2 and the curve at the second by T3 + RebarSpace / 2. For example
                // T1 = 20 and RebarSpace = 200 give 120.
                pt.Sort(new XYZComparer());

                //具体某一条墙的偏移情况
                dic[pt[0]].NewCurve = dic[pt[0]].OldCurve.Offset((data.T1 + data.RebarSpace / 2).ConvertToAPI());
                dic[pt[1]].NewCurve = dic[pt[1]].OldCurve.Offset((data.T3 + data.RebarSpace / 2).ConvertToAPI());
            }
        }
        /// <summary>
        /// 按照交线 排序，转换为 CurveLoop 不修改底筋，修改下部筋
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        List<Curve> OrderByCurves(List<SlabCurveData> datas)
        {
            List<Curve> resultCurves = new List<Curve>();
            // Reset for each curve below.
            double extension = 1000;
            //延长 花筋线，计算交点
            foreach (var curve in datas)
            {
                // If this offset curve already crosses two or more neighbours, it is trimmed
                // without extension; otherwise both curves are lengthened by 1000 so that they
                // meet.
                List<SlabCurveData> temp = datas.FindAll(p => !p.ID.Equals(curve.ID) && curve.NewCurve.IsIntersection(p.NewCurve));
                if (temp.Count > 1)
                    extension = 0;
                else
                    extension = 1000;

                // Every other curve is extended by the same amount as this one before the
                // intersections are gathered.
                Curve curveUnBound = curve.NewCurve.ExtendLength(extension);
                List<XYZ> pts = new List<XYZ>();
                foreach (var item in datas)
                {
                    if (curve.ID.Equals(item.ID))
                        continue;
                    //延长
                    Curve otherUnBound = item.NewCurve.ExtendLength(extension);
                    //获得交点
                    List<XYZ> points = otherUnBound.GetIntersections(curveUnBound);
                    if (points != null)
                        pts.AddRange(points);

                }
                // A curve enters the result only with at least two intersection points, and the
                // result keeps the order of datas.
                if (pts != null && pts.Count > 1)
                {
                    // CreateCurve is stored on the data object as well; CreatRebar reads the first
                    // one for the reinforcement direction.
                    curve.CreateCurve = GetCurve(curveUnBound, pts);
                    resultCurves.Add(curve.CreateCurve);
                }
            }
            return resultCurves;
        }
        /// <summary>
        /// 计算创建的曲线
        /// </summary>
        /// <param name="cu"></param>
        /// <param name="pts"></param>
        /// <returns></returns>
        Curve GetCurve(Curve cu, List<XYZ> pts)
        {
            Curve resultcurve = null;
            XYZ middlePt = cu.MiddlePoint();
            // Unit vector from the midpoint toward the curve's start, used to split points into a
            // start side and an end side.
            XYZ direction = cu.StartPoint().Subtract(middlePt).Normalize();
            XYZ startPoint = null;
            double distance1 = 0.0;
            XYZ endPoint = null;
            double distance2 = 0.0;
            if (pts.Count > 1)
            {
                // With exactly two points they are used as ends in the order found, with no side
                // check.
                if (pts.Count == 2)
                {
                    startPoint = pts[0];
                    endPoint = pts[1];
                }
                else
                {
                    // With more points, the point nearest the midpoint in the start direction
                    // becomes the start, and the nearest one on any other side becomes the end.
                    foreach (var item in pts)
                    {
                        double dis = item.FindDistance2(middlePt);
                        XYZ temp = item.Subtract(middlePt).Normalize();
                        if (temp.IsEqual(direction))
                        {
                            if (startPoint == null || dis < distance1)
                            {
                                startPoint = item;
                                distance1 = dis;
                            }
                        }
                        else
                        {
                            if (endPoint == null || dis < distance2)
                            {
                                endPoint = item;
                                distance2 = dis;
                            }
                        }

                    }
                }
            }
            // Returns null when either side got no point.
            if (startPoint != null && endPoint != null)
            {
                double bulge = 0.0;
                //判断弧线
                if (cu.IsArc())
                {
                    Arc arc = cu as Arc;
                    // For an arc the bulge is taken from the source arc's centre and ends and
                    // reused for the trimmed ends; a line keeps bulge 0.
                    bulge = XYZExtend.GetArcBulge(arc.Center, arc.StartPoint(), arc.EndPoint());
                }
                //计算bulge
                XYZPair xyzs = new XYZPair(startPoint, endPoint);
                resultcurve = xyzs.NewCurve(bulge);
            }
            return resultcurve;


        }
        /// <summary>
        /// 获得楼板的所有边界曲线及外形曲线
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        List<SlabCurveData> GetFloorCurveData(Floor floor)
        {
            // Returns an empty list when the element is not a Floor.
            List<SlabCurveData> curveList = new List<SlabCurveData>();
            if (floor != null)
            {
                List<Curve> curves = floor.GetBoundarys();
                for (int i = 0; i < curves.Count; i++)
                {
                    
                    SlabCurveData data = new SlabCurveData();
                    // The ID is the boundary index, which OrderByCurves uses to keep a curve from
                    // being compared with itself.
                    data.ID = i;
                    data.OldCurve = curves[i];
                    curveList.Add(data);
                }
              
             
            }

            
            return curveList;
        }
        /// <summary>
        /// 绘制钢筋
        /// </summary>
        /// <param name="element"></param>
        /// <param name="dataList"></param>
        /// <param name="listXYZ"></param>
        public void CreatRebar1(Element element, List<RebarData> dataList, List<List<XYZ>> listXYZ)
        {

            //绘制钢筋
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            // This first transaction only reads data and is committed without edits.
            trans.Start();
            List<Curve> slabCurves = (element as Floor).GetBoundarys();
            // 查找钢筋边界保护层
            IDictionary<int, string> elementDataDic = ElementDataStorage.GetElementData<int, string>(element, DataEnum.FloorProtectLayer);
            List<Curve> curveList = new List<Curve>();
            // Keys of the stored protect-layer data are element ids, and each id's location curve
            // becomes one boundary candidate.
            foreach (int elementId in elementDataDic.Keys)
            {
                Curve curve = (DcpDataWrap.GetElement(elementId).Location as LocationCurve).Curve;
                curveList.Add(curve);
            }
            trans.Commit();
            foreach (RebarData rData in dataList)
            {
                trans.Start();
                List<XYZ> xyzList = new List<XYZ>();
                XYZ pt1 = rData.StartPosition.ToXYZ();
                XYZ pt2 = rData.EndPosition.ToXYZ();
                Line line = PubMethodR.CreateBound(pt1, pt2);    //  墙边的基准直线
                trans.Commit();
                foreach (Curve curve in curveList)              //   遍历保护层边界曲线
                {
                    // The boundary curve is lowered or raised to the data line's start Z so that
                    // both lie in one plane for the crossing test.
                    Curve curveWithZ = curve.NewZ(pt1.Z);
                    if (curveWithZ.IsIntersection(line))  //  边界曲线 与  基准直线存在交点
                    {
                        List<Curve> polygons = GetPolygons(rData, curveWithZ, line, out xyzList);   //  得到4边形
                        CurveLoop curvelist = CurveLoop.Create(polygons);


                        // Regions that are open or have fewer than three edges are skipped.
                        if (curvelist.IsOpen() || polygons.Count <= 2)
                        {
                            continue;
                        }
                        else
                        {
                            // listXYZ is shared across calls; a region is skipped when every
                            // corner of a stored entry matches a corner of this one.
                            if (!listXYZ.Exists(p => CompareXYZList(p, xyzList)))
                            {
                                trans.Start();
                                //记录点位信息
                                listXYZ.Add(xyzList);
                                // The first edge runs from startp1 to endp1, which is parallel to
                                // the data line and sets the bar direction.
                                XYZ direction = polygons[0].UnitVector();

                                AreaReinforcement reinforcement = AreaReinforcement.Create(wrapper.Doc, element, polygons, direction);//不计算保护层
                                // Top direction 1 and bottom direction 2 are switched off, and the
                                // top direction 1 spacing is set to 30.
                                reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_ACTIVE_TOP_DIR_1_GENERIC, 0);
                                reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_ACTIVE_BOTTOM_DIR_2, 0);
                                reinforcement.SetParameter(BuiltInParameter.REBAR_SYSTEM_SPACING_TOP_DIR_1_GENERIC, 30d.ConvertToAPI());
                                trans.CommitTrans();
                                //打散钢筋
                                trans.Start();
                                List<ElementId> rebarIds = AreaReinforcement.RemoveAreaReinforcementSystem(wrapper.Doc, reinforcement).ToList();
                                trans.CommitTrans();
                                //修改配筋图元参数
                                foreach (ElementId id in rebarIds)
                                {
                                    Element ele = wrapper.Doc.GetElement(id);
                                    Line ln = (ele as Rebar).GetCenterlineCurves(false, false, false)[0] as Line;
                                    // Only bars parallel to the data line are kept and adjusted.
                                    if (ln.IsParallel(line, false))
                                    {
                                        trans.Start();

                                        (ele as Rebar).RebarShapeId = ShapeList[4].Id;
                                        //修改钢筋类型
                                        if (CommonBusData.GetGradeByFlag(rData.RebarGrade) != "")
                                        {
                                            RebarBarType rebarBarType = RebarUtil.GetRebarBarType("" + rData.RebarDia, CommonBusData.GetGradeByFlag(rData.RebarGrade));
                                            (ele as Rebar).ChangeTypeId(rebarBarType.Id);
                                        }
                                        // Spacing comes from this entry, and A, B and C take its
                                        // horizontal length and its left and right vertical
                                        // lengths.
                                        ele.SetParameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING, rData.RebarSpace.ConvertToAPI());
                                        ele.SetParameter("A", rData.HorizontalLength.ConvertToAPI());
                                        ele.SetParameter("B", rData.LeftVertical.ConvertToAPI());
                                        ele.SetParameter("C", rData.RightVertical.ConvertToAPI());
                                        trans.CommitTrans();

                                        trans.Start();
                                        // Moves the bar back along its direction by half of
                                        // HorizontalLength minus ClearHigh; for example 3200 and
                                        // 3000 give 100.
                                        wrapper.Doc.MoveElement(ele.Id, ((-ln.UnitVector()) * (rData.HorizontalLength - rData.ClearHigh) / 2).ConvertToAPI());
                                        trans.CommitTrans();
                                    }
                                    else
                                    {
                                        //线条不匹配 删除钢筋
                                        trans.Start();
                                        // Bars in the other direction are deleted, so only bars
                                        // along the data line remain.
                                        wrapper.Doc.DeleteVer(ele);
                                        trans.Commit();
                                    }
                                }
                            }

                        }
                    }
                }

            }
        }

        /// <summary>
        /// 绘制钢筋轮廓
        /// </summary>
        /// <param name="rData"></param>
        /// <param name="curve"></param>
        /// <param name="line"></param>
        /// <param name="xyzList"></param>
        /// <returns></returns>
        List<Curve> GetPolygons(RebarData rData, Curve curve, Line line, out List<XYZ> xyzList)
        {
            List<Curve> cs = new List<Curve>();
            xyzList = new List<XYZ>();
            // Only straight boundary curves get a region; for other curves the list stays empty
            // and the caller skips it.
            if (curve.IsLine())
            {
                //找到 line的start 和end 对应的垂线
                Curve leftStartUnbound = curve.GetLine().GetVUnboundLine(line.StartPoint()).LineToBound().ExtendLength(1000);
                Curve rightEndUnbound = curve.GetLine().GetVUnboundLine(line.EndPoint()).LineToBound().ExtendLength(1000);
                XYZ pt1 = leftStartUnbound.GetIntersection(curve);
                XYZ pt4 = rightEndUnbound.GetIntersection(curve);
                // For example, a 5000 boundary with layLength 3200 and RebarSpace 200 gives le =
                // (5000 - 3000) / 2 = 1000 in matching units.
                double le = (curve.Length - (rData.layLength - rData.RebarSpace).ConvertToAPI()) / 2;
                // Corners are the data line's ends pushed toward the boundary's start and toward
                // its end. The order startp1, endp1, endp2, startp2 traces a closed four-sided
                // loop.
                XYZ startp1 = GetTargetPoint(le, line.StartPoint(), pt1, curve.StartPoint());
                xyzList.Add(startp1);
                XYZ endp1 = GetTargetPoint(le, line.EndPoint(), pt4, curve.StartPoint());
                xyzList.Add(endp1);
                XYZ endp2 = GetTargetPoint(le, line.EndPoint(), pt4, curve.EndPoint());
                xyzList.Add(endp2);
                XYZ startp2 = GetTargetPoint(le, line.StartPoint(), pt1, curve.EndPoint());
                xyzList.Add(startp2);
                // An edge is added only where CreateBound returns a curve, so a collapsed edge
                // leaves the region with fewer sides.
                if (PubMethodR.CreateBound(startp1, endp1) != null)
                    cs.Add(PubMethodR.CreateBound(startp1, endp1));
                if (PubMethodR.CreateBound(endp1, endp2) != null)
                    cs.Add(PubMethodR.CreateBound(endp1, endp2));
                if (PubMethodR.CreateBound(endp2, startp2) != null)
                    cs.Add(PubMethodR.CreateBound(endp2, startp2));
                if (PubMethodR.CreateBound(startp2, startp1) != null)
                    cs.Add(PubMethodR.CreateBound(startp2, startp1));
            }
            return cs;
        }
        /// <summary>
        /// 获得目标点
        /// </summary>
        /// <param name="length"></param>
        /// <param name="sourcePt"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        XYZ GetTargetPoint(double length, XYZ sourcePt, XYZ pt1, XYZ pt2)
        {
            // Moves sourcePt along the unit vector from pt1 to pt2 by their distance minus length.
            // For example, pt2 3000 from pt1 with length 1000 moves it 2000 toward pt2.
            XYZ dir = (pt2 - pt1).Normalize();
            double dis = pt2.FindDistance(pt1) - length;
            return sourcePt.OffsetPoint(dir, dis);
        }
        bool CompareXYZList(List<XYZ> xyzList1, List<XYZ> xyzList2)
        {
            // Returns true when every point in the first list has an IsEqual match in the second.
            // The check runs one way only, and an empty first list returns true.
            foreach (XYZ pt in xyzList1)
            {
                if (xyzList2.Exists(p => p.IsEqual(pt)))
                {
                    continue;
                }
                else
                    return false;
            }
            return true;
        }
    }


}

/*
 * Builds slab rebar rows for a DataTable from Revit rebar family instances and slab floors, using
 * ids and point text kept in element extensible storage. GetDataTable drives the work: for each
 * bar it takes support widths and types from GetElementByFloor, the floors the bar is tagged with
 * from GetRelatedFloor, and an extent from GetORebarDisposeArea for negative bars or
 * GetPRebarDisposeArea for the others, then derives lay length and count. GetFloorRebar writes the
 * per-bar floor tags that GetRelatedFloor later reads. Helpers that touch the document run inside
 * their own transactions, committed on success and rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    public class SlabInfo : Beam.BeamRebarBase
    {
        /// <summary>
        /// Supplies the document used for every transaction and element search in this class.
        /// </summary>
        protected ExternalDataWrapper wrapper;

        public SlabInfo(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }
        /// <summary>
        /// 获取钢筋信息
        /// </summary>
        /// <param name="floor">板</param>
        /// <param name="instances">板钢筋</param>
        public void GetDataTable(int sFloorNum,Floor floor, List<Element> instances, DataTable table, Dictionary<string, string> newDic)
        {
          
            // Every row added by one call carries this same DefId.
            var defId = Guid.NewGuid();
            for (int i = 0; i < instances.Count; i++)
            {
                bool isExists = false;
                DataRow row = table.NewRow();
                string refBoard = "";//相关板钢筋ID
                string leftSeat = "";//支座类型(WALL,BEAM)
                string rightSeat = "";//支座类型(WALL,BEAM)
                double longLayLength = 0;//钢筋延伸范围
                double leftHc = 0;//左支座宽度
                double rightHc = 0;//右支座宽度
                GetElementByFloor(floor, instances[i] as FamilyInstance, out leftHc, out rightHc, out leftSeat, out rightSeat);
                // Characters at index 1 and 2 of the instance name give the bar class, so the name
                // needs at least three characters; the value picks the negative-bar or
                // positive-bar path below.
                var reinClass = instances[i].Name.Substring(1, 2);
                var relatedFloorEles = GetRelatedFloor(instances[i],sFloorNum, out refBoard);
                if (reinClass == "负筋")
                    longLayLength = GetORebarDisposeArea(instances[i], relatedFloorEles);
                else
                    longLayLength = GetPRebarDisposeArea(instances[i], floor);

                row["DefId"] = defId.ToString();
                row["FloorRange"] = sFloorNum.ToString();
                // A null number string becomes 0, while text that is not an integer throws.
                row["SerialNo"] = Convert.ToInt32(instances[i].GetParameterString("钢筋编号"));
                row["ReinClass"] = reinClass;
                row["RebarChar"] = instances[i].GetParameterString("等级") + instances[i].GetParameterString("直径") + "@" +
                                   instances[i].GetParameterString("间距");
                row["ReinDia"] = instances[i].GetParameterString("直径").ToDouble();
                row["ReinSpace"] = instances[i].GetParameterString("间距").ToDouble();
                row["RebarGrade"] = instances[i].GetParameterString("等级");
                row["RefCount"] = relatedFloorEles.Count;
                row["RefBoard"] = refBoard;
                row["Visible"] = "是";
                row["MainRebar"] = "True";
                row["CenterPoint"] = "";
                // Points are stored as XYZ.ToString text, and these exact strings are what the
                // duplicate check and the newDic entries below compare.
                row["StartPoint"] = (instances[i].Location as LocationCurve).Curve.StartPoint().ToString();
                row["EndPoint"] = (instances[i].Location as LocationCurve).Curve.EndPoint().ToString();
                row["ReinMinLength"] = 0;
                row["ReinMaxLength"] = 0;
                // One spacing and half the combined support widths come off the extent: an extent
                // of 3000, supports of 200 and 300 and spacing 150 give 3000 - 250 - 150 = 2600.
                row["LayLength"] = longLayLength - ((leftHc + rightHc)/2) - row["ReinSpace"].ToString().ToDouble();
                // The count is the whole number of spacings in the lay length plus one bar: 2600 /
                // 150 = 17.33, truncated to 17, gives 18.
                row["LayCount"] = (Math.Truncate(row["LayLength"].ToString().ToDouble()/row["ReinSpace"].ToString().ToDouble()) + 1);
                // Negative bars use their own drawn length, while other bars use the extent less
                // half the support widths.
                if (reinClass == "负筋")
                    row["CleanLength"] = Math.Round((instances[i].Location as LocationCurve).Curve.Length.ConvertFromAPI(), 2);
                else
                    row["CleanLength"] = longLayLength - ((leftHc + rightHc)/2);
                row["LeftSeat"] = leftSeat;
                row["RightSeat"] = rightSeat;
                row["LeftHc"] = leftHc;
                row["RightHc"] = rightHc;

                // newDic outlives the call as a record of bars already written: a bar is skipped
                // when an entry has the same start text before '|' and the same end text;
                // otherwise its start text plus loop index becomes a new key.
                if (newDic.Count > 0)
                {
                    foreach (var item in newDic)
                    {
                        if (item.Key.Split('|')[0] == row["StartPoint"].ToString() &&
                            item.Value == row["EndPoint"].ToString())
                        {
                            isExists = true;
                            break;
                        }
                    }
                    if (!isExists)
                        newDic.Add(row["StartPoint"].ToString() + "|" + i.ToString(), row["EndPoint"].ToString());
                }
                else
                {
                    newDic.Add(row["StartPoint"].ToString() + "|" + i.ToString(), row["EndPoint"].ToString());
                }
                if (!isExists)
                    table.Rows.Add(row);
            }
        }

        /// <summary>
        /// 获取对应板的所有板筋
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="sFloorNum"></param>
        /// <param name="slabRebarList"></param>
        /// <returns></returns>
        public List<Element> GetFloorRebar(Floor floor, int sFloorNum,List<Element> slabRebarList)
        {
            var relEles = new List<Element>();
            var xyzs = new List<Curve>();
            // The floor's storage holds bar endpoints as text, the part of each key before '|'
            // being the start and the value the end.
            var dic = ElementDataStorage.GetElementData<string, string>(floor, DataEnum.有剪力墙钢筋);
            //更新BIM数据模型
            var tran = new Transaction(wrapper.Doc,Guid.NewGuid().ToString());
            // Writing storage data needs an open transaction; if any step throws, the tags are
            // rolled back but the bars already matched are still returned.
            tran.Start();
            try
            {
                foreach (var item in dic)
                {
                    // Find returns null when no bar matches the stored points, and such entries
                    // are skipped.
                    var ele = slabRebarList.Find(p => (p.Location as LocationCurve).Curve.StartPoint().IsEqual(item.Key.Split('|')[0].ToXYZ()) &&
                                                      (p.Location as LocationCurve).Curve.EndPoint().IsEqual(item.Value.ToXYZ()));
                    if (ele != null)
                        relEles.Add(ele);
                }
                foreach (var ele in relEles)
                {
                    // With no tag, the tag is set to this floor's id; a tag whose ids do not yet
                    // include this floor's id gets the id appended after ';'.
                    string shown = ElementDataStorage.GetElementData<string>(ele, DataEnum.在哪个楼层显示);
                    string floorId = ElementDataStorage.GetElementData<int>(floor, DataEnum.顺序ID).ToString();
                    if (shown == null)
                        ElementDataStorage.SetElementData<string>(ele, DataEnum.在哪个楼层显示, floorId);
                    else if (!shown.Split(';').Contains(floorId))
                        ElementDataStorage.SetElementData<string>(ele, DataEnum.在哪个楼层显示, shown + ";" + floorId);
                }
                tran.Commit();
            }
            catch
            {
                tran.RollBack();
            }
            return relEles;
        }

        /// <summary>
        /// 找到相关联的板的信息及钢筋引用板钢筋ID集合
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="refBoard"></param>
        /// <returns></returns>
        private List<Floor> GetRelatedFloor(Element instance,int sFloorNum,out string refBoard)
        {
            //利用ExtensibleStorage数据库存储结构，找到这个相关联的板信息，加到表格的相关板钢筋ID字段中
            refBoard = "";
            var floors = new List<Floor>();
            // The tag is a ';'-separated list of floor sequence ids, as written by GetFloorRebar.
            var relatedFloorStr = ElementDataStorage.GetElementData<string>(instance, DataEnum.在哪个楼层显示);//用至此板钢筋绘制的楼层符号
            var relatedFlrStrArray = relatedFloorStr.Split(';');
            foreach (var s in relatedFlrStrArray)
            {
                // Finds on this floor number the floor whose sequence id equals the token; f is
                // null when none matches, and such tokens are skipped.
                var f = wrapper.Doc.FilterElements<Floor>().Find(p =>p.GetDcpLevel().FloorNo ==sFloorNum && ElementDataStorage.GetElementData<int>(p, DataEnum.顺序ID) ==s.ToInt());
                if (f == null)
                    continue;
                // Each matched floor appends '(LB' + its id + ')', so ids 3 and 7 give
                // "(LB3)(LB7)"; the returned list also sets RefCount and feeds
                // GetORebarDisposeArea.
                refBoard += "(LB"+ElementDataStorage.GetElementData<int>(f, DataEnum.顺序ID)+")";
                floors.Add(f);
            }
            return floors;
        }

        /// <summary>
        /// 获取负筋延伸范围(负筋长度方向终点在相关板平面内总长度)
        /// </summary>
        /// <param name="instance">负筋</param>
        /// <param name="eleList">负筋所在板顶部的板</param>
        /// <returns></returns>
        private double GetORebarDisposeArea(Element instance, List<Floor> eleList)
        {
            var result = 0.0;
            var lengths = new List<double>();
            var lc = instance.Location as LocationCurve;
            var l = lc.GetLine();
            var tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();
            try
            {
                foreach (var ele in eleList)
                {
                    //负筋板顶部板的所有板
                    var dic = ElementDataStorage.GetElementData<int, string>(ele, DataEnum.板底筋有关联板钢筋);
                    var eleLocs = new List<Curve>();
                    // Keys are support element ids; each support still in the model contributes
                    // its location curve.
                    foreach (var key in dic.Keys)
                    {
                        // A support that is no longer in the model is skipped.
                        var support = DcpDataWrap.GetElement(key);
                        if (support == null)
                            continue;
                        var c = (support.Location as LocationCurve).Curve;
                        eleLocs.Add(c);
                    }

                    foreach (var curve in eleLocs)
                    {
                        // The support curve is moved to the bar's height so a support at another
                        // level can still register a crossing.
                        var c = curve.NewZ(l.StartPoint().Z);
                        if (l.IsIntersection(c))
                            lengths.Add(c.Length);
                    }
                }
                // After sorting, the shortest crossed support length becomes the extent; with no
                // crossing at all the result stays 0.
                lengths.Sort();
                if (lengths.Count > 0)
                    result = Math.Round(lengths[0].ConvertFromAPI(), 2);
                tran.Commit();
            }
            catch
            {
                tran.RollBack();
            }
            return result;
        }

        /// <summary>
        /// 获取正筋延伸范围(正筋延伸方向在所在板内的总长度)
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="floor"></param>
        /// <returns></returns>
        private double GetPRebarDisposeArea(Element instance, Floor floor)
        {
            var result = 0.0;
            var lengths = new List<double>();
            var lc = instance.Location as LocationCurve;
            // The bar is lengthened 500 mm at each end so edges it reaches only near its ends
            // still count as crossed.
            var l = lc.Curve.ExtendStartMm(500).ExtendEndMm(500) as Line;
            var tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();
            try
            {
                //所在板边界线
                var eleLocs = floor.GetBoundarys();
                // Edges the lengthened bar does not cross are kept and the longest wins: for a
                // 6000 by 4000 rectangle whose 6000 edges are crossed, both kept edges are 4000,
                // giving 4000 after conversion; with every edge crossed the result stays 0.
                foreach (var curve in eleLocs)
                {
                    if (!l.IsIntersection(curve))
                        lengths.Add(curve.Length);
                }
                lengths.Sort();
                if (lengths.Count > 0)
                    result = Math.Round(lengths[lengths.Count-1].ConvertFromAPI(), 2);
                tran.Commit();
            }
            catch
            {
                tran.RollBack();
            }
            return result;
        }

        /// <summary>
        /// 获取所在板边界线
        /// </summary>
        private List<Curve> GetSlabBoundarys(Floor floor)
        {
            // On failure the empty list comes back, which leaves GetElementByFloor with no crossed
            // edges and its zero defaults.
            var curves = new List<Curve>();
            var tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();
            try
            {
                curves = floor.GetBoundarys();
                tran.Commit();
            }
            catch
            {
                tran.RollBack();
            }
            return curves;
        }
        /// <summary>
        /// 获取板筋两端支座宽度及支座类型
        /// </summary>
        /// <param name="floor">板</param>
        /// <param name="instance">板筋</param>
        private void GetElementByFloor(Floor floor, FamilyInstance instance, out double leftHc, out double rightHc, out string leftSeat, out string rightSeat)
        {
            // These defaults are what the caller gets when no support pair is found or the point
            // count is odd.
            leftHc = 0;
            rightHc = 0;
            leftSeat = "";
            rightSeat = "";
            var elementType = "";
            var xyzList = new List<XYZ>();
            // Each stored entry maps a support element id to the "start;end" point text of the
            // slab edge it supports.
            var dic = ElementDataStorage.GetElementData<int, string>(floor, DataEnum.板底筋有关联板钢筋);
            var floorCurves = GetSlabBoundarys(floor);
            var lc = instance.Location as LocationCurve;
            Curve riberCurve;
            // Bars named as positive bars are lengthened by 1000 so they reach the slab edges;
            // other bars get 55 mm at each end.
            if (instance.Name.Contains("板正筋"))
                riberCurve = lc.Curve.ExtendLength(1000);
            else
                riberCurve = lc.Curve.ExtendEndMm(55).ExtendStartMm(55);
            var crossCurves = new List<Curve>();
            foreach (var curve in floorCurves)
            {
                if (riberCurve.IsIntersection(curve))
                    crossCurves.Add(curve);
            }
            var seatType = new Dictionary<string, string>();
            foreach (var curve in crossCurves)
            {
                var relateElements = GetElementList(curve, dic);
                if (relateElements.Count > 0)
                {
                    foreach (var ele in relateElements)
                    {
                        var xyzs = "";
                        // Walls become WALL and any other category becomes BEAM.
                        switch (ele.GetCategory())
                        {
                            case BuiltInCategory.OST_Walls:
                                elementType = "WALL";
                                break;
                            default:
                                elementType = "BEAM";
                                break;
                        }

                        var faces = ele.GetPlanarFaceCurve(-XYZ.BasisZ);
                        var xyz = GetXYZList(riberCurve, ele);
                        // Only supports giving at least two hits are kept; their sorted points
                        // joined with ';' form the seatType key, so one support's pair maps to its
                        // type.
                        if (xyz.Count > 1)
                        {
                            xyz.Sort(new XYZComparer());
                            foreach (var x in xyz)
                            {
                                xyzs = xyzs + x + ";";
                            }
                            seatType.Add(xyzs, elementType);
                            xyzList.AddRange(xyz);
                        }
                    }
                }
            }
            if (xyzList.Count > 0)
            {
                xyzList.Sort(new XYZComparer());
                // After the overall sort, points pair up in order along the bar, one pair per
                // support: an even count of four or more fills left from the first pair and right
                // from the second, further pairs being ignored; exactly two fill only the left.
                if (xyzList.Count > 2 && xyzList.Count % 2 == 0)
                {
                    leftHc = Math.Round(PubMethodR.CreateBound(xyzList[0], xyzList[1]).Length.ConvertFromAPI(), 3);
                    // The key lookup relies on these two points being the same pair one support
                    // produced, so the supports' points must not interleave after sorting.
                    leftSeat = seatType[xyzList[0] + ";" + xyzList[1] + ";"];
                    rightHc = Math.Round(PubMethodR.CreateBound(xyzList[2], xyzList[3]).Length.ConvertFromAPI(), 3);
                    rightSeat = seatType[xyzList[2] + ";" + xyzList[3] + ";"];
                }
                else if (xyzList.Count % 2 == 0)
                {
                    // Points 0 and 1 lying 250 apart give leftHc 250 after conversion and rounding
                    // to three places.
                    leftHc = Math.Round(PubMethodR.CreateBound(xyzList[0], xyzList[1]).Length.ConvertFromAPI(), 3);
                    leftSeat = seatType[xyzList[0] + ";" + xyzList[1] + ";"];
                }
            }
        }

        /// <summary>
        /// 查找与板边界线关联的支座构件
        /// </summary>
        /// <param name="curve">直线</param>
        /// <param name="dic">字典</param>
        /// <returns>构件链表</returns>
        private List<Element> GetElementList(Curve curve, IDictionary<int, string> dic)
        {
            var result = new List<Element>();
            var xyzS = curve.StartPoint();
            var xyzE = curve.EndPoint();
            foreach (var item in dic)
            {
                // The stored value must hold two ';'-separated points, start first.
                var startPoint = item.Value.Split(';')[0].ToString().ToXYZ();
                var endPoint = item.Value.Split(';')[1].ToString().ToXYZ();
                // A support matches when its stored points equal the edge ends in either order;
                // ids whose element no longer exists are skipped.
                if ((xyzS.IsEqual(startPoint) && xyzE.IsEqual(endPoint)) || (xyzS.IsEqual(endPoint) && xyzE.IsEqual(startPoint)))
                {
                    var ele = DcpDataWrap.GetElement(item.Key);
                    if (ele != null)
                        result.Add(ele);
                }
            }
            return result;
        }

        /// <summary>
        /// 钢筋线与支座构件底面平行边线的交点集合
        /// </summary>
        /// <param name="curve">钢筋线</param>
        /// <param name="element">支座构件</param>
        /// <returns>XYZ集合</returns>
        private List<XYZ> GetXYZList(Curve curve, Element element)
        {
            var result = new List<XYZ>();
            // Edges of the support's downward-facing planar face are tested.
            var faces = element.GetPlanarFaceCurve(-XYZ.BasisZ);

            foreach (var face in faces)
            {
                // Only face edges parallel to the support's location line are used, so the hits
                // mark the support's two long sides.
                if (face.IsParallel((element.Location as LocationCurve).Curve))
                {
                    // The edge is lengthened at its start, and both curves are flattened to Z = 0
                    // so differing heights of bar and support do not prevent an intersection.
                    var crv = face.ExtendStartMm(30).ExtendStartMm(30);
                    result.AddRange(curve.NewZ(0).GetIntersections(crv.NewZ(0)));
                }
            }
            return result;
        }
    }
}

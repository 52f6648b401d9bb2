/*
 * Places longitudinal beam bars (top through bars, bottom bars and top support bars) in the active
 * Revit document from a flat list of RebarData records. Each public entry point calls
 * NewCreateRebar, which picks the records of one RebarType and groups them by SerialNo and then by
 * RebarDivision. For each group, OrderCreatePoints finds the beams of the covered spans and builds
 * a transform at the bar start. It then gives each bar a sideways offset across the beam width,
 * and Create and CreateRebar make the Rebar from a shape. The tDic field links the calls:
 * CreateBeamThroughRebar records the offsets used by through bars, and a later
 * CreateBeamSeatUpRebar on the same instance leaves those offsets free.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FenlabexToRevit.Column;

#endregion


namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// Unqualified helpers such as GetHoopRebarData, GetHoopRebarDia, GetAllBeam, m_Cancel and the
    /// progress form are not declared in this class and must come from BeamRebarBase.
    /// </summary>
    public class BeamRebarManage : BeamRebarBase
    {
        /// <summary>
        /// Cache behind ShapeList; it is filled on first use and kept for the life of the instance.
        /// </summary>
        private List<RebarShape> m_ShapeList;

        /// <summary>
        /// 按名称排序的钢筋形状集合
        /// </summary>
        private List<RebarShape> ShapeList
        {
            get
            {
                // Sorting by name fixes the index of each shape. CreateRebar picks shapes by
                // position 0, 8 and 20, so the document needs at least 21 rebar shapes, and which
                // shape each index picks depends on the shape names.
                if (m_ShapeList == null)
                {
                    m_ShapeList = ExternalDataWrapper.Current.Doc.GetElements<RebarShape>();
                    m_ShapeList = m_ShapeList.OrderBy(p => p.Name).ToList();
                }
                return m_ShapeList;
            }
        }

        /// <summary>
        /// The complete input for all bar types; each Create method filters it by the RebarType
        /// string.
        /// </summary>
        List<RebarData> data = null;

        public BeamRebarManage(List<RebarData> _data)
        {
            data = _data; 
            // Refreshes the shared bar-type list from the current document before any bar is
            // created.
            Globals.RebarBarTypeList = ExternalDataWrapper.Current.Doc.FilterElements<RebarBarType>();

        }

        #region 创建梁通长筋
        /// <summary>
        /// 创建梁通长筋
        /// </summary>
        public void CreateBeamThroughRebar()
        {
            // The string must match RebarData.RebarType exactly. Through bars store their sideways
            // offsets in tDic, so this call has to come before CreateBeamSeatUpRebar if support
            // bars are to avoid those positions.
            NewCreateRebar("UpThroughRebar", CRebarType.UpThroughRebar, "正在生成梁上部通长筋，请稍候...");
        }
        #endregion

        #region 创建梁下部纵筋
        /// <summary>
        /// 创建梁下部纵筋
        /// </summary>
        public void CreateBeamDownRebar()
        {
            NewCreateRebar("DownRebar", CRebarType.DownRebar, "正在生成梁下部纵筋，请稍候...");
        }
        #endregion

        #region 创建梁支座筋
        /// <summary>
        /// 创建梁支座筋
        /// </summary>
        public void CreateBeamSeatUpRebar()
        {
            // Support bars read tDic to skip the offsets already taken by through bars of the same
            // SerialNo.
            NewCreateRebar("SeatUpRebar", CRebarType.SeatUpRebar, "正在生成梁支座筋，请稍候...");
        }

        #endregion

        #region PART2 辅助函数，约定美观，其中PART2.1为核心函数  


        #region 1 梁箍筋辅助函数
        /// <summary>
        /// 根据箍筋ID获取宽度值，并返回最大宽度、外侧大箍直径、内侧大箍直径
        /// </summary>
        /// <param name="strBeamId">梁箍筋ID表示</param>
        /// <returns>最小大箍宽度</returns>
        private double getHoopWidth(string strBeamId, int intStrideNo, out double bigWidth, out double outD, out double inD)
        {
            bigWidth = 0;
            double minWdith = 0;
            outD = 0;
            inD = 0;
            // Widths and diameters are converted with ConvertToAPI, so every value returned and
            // every out value except the GetHoopRebarDia fallback is in Revit internal units.
            List<RebarData> list = GetHoopRebarData(strBeamId, intStrideNo);
            foreach (RebarData item in list)
            {
                double width = item.HorizontalLength.ConvertToAPI();
                double d = item.RebarDia.ConvertToAPI();
                // TotalLimbCount is the limb count of the whole hoop set and HoopLimbCount is the
                // limb count of one hoop; only two-limb hoops supply widths.
                switch (item.TotalLimbCount)
                {
                    // A plain two-limb set has one hoop, so its width is both the smallest and the
                    // largest, and the loop stops at once.
                    case 2:
                        bigWidth = width;
                        outD = d;
                        inD = d;
                        return width;
                    // For three limbs, the first record with a two-limb hoop decides the result;
                    // records with another limb count are passed over.
                    case 3:
                        if (item.HoopLimbCount == 2)
                        {
                            outD = d;
                            inD = d;
                            bigWidth = width;
                            return width;
                        }
                        break;
                    // Four, five, six or more limbs: among the two-limb hoops, the narrowest gives
                    // the return value and inD, and the widest gives bigWidth and outD. For
                    // example, widths 200 and 400 return 200 with bigWidth 400.
                    case 6:
                    default:
                        if (item.HoopLimbCount == 2)
                        {
                            if (minWdith == 0 || minWdith > width)
                            {
                                inD = d;
                                minWdith = width;
                            }
                            if (bigWidth < width)
                            {
                                outD = d;
                                bigWidth = width;
                            }
                        }
                        break;
                }
            }
            // When no two-limb hoop was found, every value is still 0 here; the diameters then
            // fall back to GetHoopRebarDia for the beam, and inD copies outD.
            if (bigWidth == 0)
                bigWidth = minWdith;
            if (outD == 0)
                outD = GetHoopRebarDia(strBeamId);
            if (inD == 0)
                inD = outD;
            return minWdith;
        }
        #endregion



        #region 2  获取梁上部通长筋直径
        /// <summary>
        /// 获取某类型上部通长筋直径
        /// </summary>
        /// <param name="DefId"></param>
        /// <returns></returns>
        private double getThroughRebarDia(string DefId, out int throughCount)
        {
            double result = 0;
            throughCount = 0;
            // Only the first through-bar record with the same DefId counts; with none, the
            // diameter and throughCount stay 0.
            RebarData item = data.Find(p => p.RebarType == "UpThroughRebar" && p.DefId.Equals(DefId));
            if (item != null)
            {
                result = item.RebarDia;
                throughCount = item.RebarCount;
            }
            return result;
        }
        #endregion

        #region 3 获取钢筋定位所需Transform
        /// <summary>
        /// 获取钢筋定位所需Transform
        /// </summary>
        /// <param name="list">构件合集</param>
        /// <param name="item">钢筋数据</param>
        /// <param name="oldPt"></param>
        /// <returns></returns>
        private Transform getTransform(List<FamilyInstance> list, RebarData item, CRebarType type, out XYZ oldPt)
        {
            // Support bars (isZZ) use a different start-point rule in getPoint; bottom bars only
            // change the leg direction.
            bool isZZ = type == CRebarType.SeatUpRebar;
            bool isDown = type == CRebarType.DownRebar;
            Transform tf = new Transform(Transform.Identity);
            XYZ vector;
            XYZ pt = getPoint(list, item, out vector, out oldPt, isZZ);
            if (pt != null && vector != null)
            {
                // Identity remains only when getPoint gives no point or no vector; otherwise the
                // local axes follow the beam direction.
                tf = getThroughTransForm(vector);
                // For a beam along +X, getThroughTransForm gives BasisZ (0,1,0) and BasisY
                // (0,0,-1), so top-bar legs point down into the beam. Flipping BasisY makes
                // bottom-bar legs point up.
                if (isDown)
                    tf.BasisY = -tf.BasisY;
                tf.Origin = pt;
            }
            return tf;
        }
        #endregion

        #region 4 创建通长筋钢筋的Transform
        private static Transform getThroughTransForm(XYZ vector)
        {
            Transform tf = new Transform(Transform.Identity);
            tf.BasisX = vector;
            // BasisZ is horizontal and perpendicular to the bar, and BasisY lies in the vertical
            // plane of the bar. For a vertical vector the cross product has no length, which is
            // why OrderCreatePoints skips vertical BasisX.
            tf.BasisZ = XYZ.BasisZ.CrossProduct(tf.BasisX).Normalize();
            tf.BasisY = tf.BasisZ.CrossProduct(tf.BasisX).Normalize();
            return tf;
        }
        #endregion

        #region 5 获取钢筋所需的位置点和方向量
        /// <summary>
        /// 获取钢筋所需的位置点和方向量
        /// </summary>
        /// <param name="list">左到右的构件集合</param>
        /// <param name="item">钢筋数据</param>
        /// <param name="vector">返回方向量</param>
        /// <returns>钢筋所需的位置点</returns>
        private static XYZ getPoint(List<FamilyInstance> list, RebarData item, out XYZ vector, out XYZ oldPt, bool isZZ = false)
        {
            // The points are the beam end points, projected onto one line and sorted, so the first
            // and last points bound the whole run of beams in the group.
            List<XYZ> points = OrderByXyz(list);
            XYZ startPt = points[0];
            oldPt = startPt;
            XYZ endPt = points[points.Count - 1];
            // vector runs from the first sorted point to the last and is the bar direction unless
            // a case below reverses it.
            vector = endPt.Subtract(startPt).Normalize();

            double d, len2;
            // && binds tighter than ||. This branch takes support bars that start and end at a
            // right support, and other bars that have only a right leg; their start is set
            // relative to the last point.
            if (isZZ && item.StartPosition.Equals("R") && item.EndPosition.Equals("R") ||
                !isZZ && item.LeftVertical == 0 && item.RightVertical != 0)//右支座钢筋计算起点
            {
                d = getBeamZZLength(list, endPt);
                len2 = (item.HorizontalLength2 - d).ConvertToAPI();
                oldPt = endPt;
                startPt = endPt + vector * len2;
                // Only a support bar with no right leg can reach this reversal, because the
                // non-support condition above requires RightVertical to be nonzero. The bar then
                // runs back from the right end.
                if (item.RightVertical == 0)//右轴距为0时调整方向量
                {
                    vector = -vector;
                }
                return startPt;
            }
            else if (isZZ && item.StartPosition.Equals("R") && item.EndPosition.Equals("L"))
            {
                // A support bar from a right support to a left support with position "M" is
                // centred on the midpoint of the run; otherwise it is centred on the first point.
                // Either way it starts half its length back.
                if (item.SeatRebarPosition.Equals("M"))
                {
                    startPt = startPt.MiddlePoint(endPt);
                }
                // Example: HorizontalLength 2000 mm starts the bar 1000 mm before the chosen
                // centre.
                startPt = startPt - vector * (item.HorizontalLength / 2).ConvertToAPI();
                return startPt;
            }
            else
            {
                // Default: the bar starts HorizontalLength1 minus the support length before the
                // first point. For example, 500 mm with a 200 mm support part starts 300 mm before
                // it; oldPt stays on the first point.
                d = getBeamZZLength(list, startPt);
                len2 = (item.HorizontalLength1 - d).ConvertToAPI();
                startPt = startPt - vector * len2;
                return startPt;
            }
        }
        #endregion

        #region 6 计算支座筋在柱上的长度
        /// <summary>
        /// 计算支座筋在柱上的长度
        /// </summary>
        /// <param name="eleList"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private static double getBeamZZLength(List<FamilyInstance> eleList, XYZ pt)
        {
            double len = 0;
            FamilyInstance beam;
            // Looks up the support element stored on the beam whose end lies on pt; with no such
            // beam or support the length is 0.
            Element elemZZ = getBeamZZByPoint(eleList, pt, out beam);
            if (elemZZ != null && beam != null)
            {
                len = getBeamZZLength(elemZZ, beam, pt);
            }
            // The 6.1 overload returns internal units, and this converts back so callers can
            // subtract it from the millimetre lengths in RebarData.
            return len.ConvertFromAPI();
        }
        #endregion

        #region 6.1 计算支座筋在柱上的长度
        /// <summary>
        /// 计算支座筋在柱上的长度
        /// </summary>
        /// <param name="elemZZ">柱构件</param>
        /// <param name="beam">梁构件</param>
        /// <param name="pt">并集点位置</param>
        /// <returns>长度</returns>
        private static double getBeamZZLength(Element elemZZ, FamilyInstance beam, XYZ pt)
        {
            Curve beamLine = beam.GetLocationCurve();
            XYZ point;
            // The first curve of the support outline that meets the beam line, after NewZ on both
            // and ExtendLengthMm(1000) on the outline curve, decides the length. The order of
            // GetPlanarFaceCurve results therefore matters when several edges cross.
            foreach (Curve zzLine in elemZZ.GetPlanarFaceCurve(XYZ.BasisZ))
            {
                // The distance from the crossing point to pt is returned; 0 means no outline edge
                // met the beam line.
                point = beamLine.NewZ().GetIntersection(zzLine.ExtendLengthMm(1000).NewZ());
                if (point != null)
                {
                    return point.FindDistance2(pt);
                }
            }
            return 0;
        }
        #endregion

        #region 6.2 获取支座筋所在柱构建
        /// <summary>
        ///  获取支座筋所在柱构建
        /// </summary>
        /// <param name="eleList"></param>
        /// <param name="pt"></param>
        /// <param name="beam"></param>
        /// <returns></returns>
        private static Element getBeamZZByPoint(List<FamilyInstance> eleList, XYZ pt, out FamilyInstance beam)
        {
            Element elemZZ = null;
            beam = null;
            // Beams are checked in list order and the first whose curve start or end equals pt
            // wins. Because the points come from OrderByXyz projections, pt has to coincide with a
            // real beam end to match.
            foreach (FamilyInstance item in eleList)
            {
                if ((item.Location as LocationCurve).Curve.StartPoint().IsEqual(pt))
                {
                    // The start end of a beam keeps its support element id in IntData4 and the far
                    // end keeps it in IntData5.
                    int intID = item.GetElementData<int>(DataEnum.IntData4);
                    elemZZ = DcpDataWrap.GetElement(intID);
                    beam = item;
                    break;
                }
                else if ((item.Location as LocationCurve).Curve.EndPoint().IsEqual(pt))
                {
                    int intID = item.GetElementData<int>(DataEnum.IntData5);
                    elemZZ = DcpDataWrap.GetElement(intID);
                    beam = item;
                    break;
                }
            }
            return elemZZ;
        }
        #endregion


        #region 7 排序方法

        /// <summary>
        /// 梁顶标高平行线上的点
        /// </summary>
        /// <param name="list">梁构件集合</param>
        /// <returns>梁顶标高线上的点</returns>
        private static List<XYZ> OrderByXyz(List<FamilyInstance> list)
        {
            List<XYZ> Result = new List<XYZ>();
            // Keys are NewZ copies of the projected points and values are the projected points, so
            // the sort can run on the keys while the stored points are returned.
            Dictionary<XYZ, XYZ> dic = new Dictionary<XYZ, XYZ>();
            Curve lineH = null;//辅助同向线
            foreach (FamilyInstance item in list)//遍历梁构件
            {
                LocationCurve location = item.Location as LocationCurve;
                if (location != null)//线标记不为空时
                {
                    // The braces below are plain blocks and not the body of this if: the if only
                    // sets lineH from the first beam that has a LocationCurve, and both blocks run
                    // for every beam.
                    if (lineH == null)
                        lineH = location.Curve;//设置线的标记为线
                    {
                        // Each end point is projected onto lineH so that all ends lie on one line;
                        // IsEqual2 drops shared ends of neighbouring beams, so three beams in a
                        // row give four points.
                        XYZ pt = lineH.VerticalPoint(location.Curve.StartPoint());//获取垂直面一点
                        if (!Result.Exists(p => p.IsEqual2(pt)))//判断垂直线上一点是否相同
                        {
                            Result.Add(pt);//添加垂直线一点
                            dic.Add(pt.NewZ(), pt);//添加下标一点
                        }
                    }
                    {
                        //同样方法获取另外一点
                        XYZ pt = lineH.VerticalPoint(location.Curve.EndPoint());
                        if (!Result.Exists(p => p.IsEqual2(pt)))
                        {
                            Result.Add(pt);
                            dic.Add(pt.NewZ(), pt);
                        }
                    }
                }
            }
            //对构件进行排序用于规范钢筋
            List<XYZ> keys = dic.Keys.ToList();
            // XYZComparer sets the order of the NewZ keys; the first and last entries become the
            // run ends used by getPoint.
            keys.Sort(new XYZComparer());
            Result.Clear();
            foreach (XYZ item in keys)
            {
                Result.Add(dic[item]);
            }
            return Result;
        }

        /// <summary>
        /// 将点集合首尾交替重新排列
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private static List<XYZ> ReverseList(List<XYZ> points)
        {
            List<XYZ> temp = new List<XYZ>();
            //1 取首部的数据
            List<XYZ> one = points.GetRange(0, points.Count / 2);
            // Reverse works on the caller's list in place; callers use the returned list instead.
            points.Reverse();
            //2 取尾部的数据
            List<XYZ> two = points.GetRange(0, points.Count / 2);

            for (int i = 0; i < points.Count / 2; i++)
            {
                temp.Add(one[i]);
                temp.Add(two[i]);
            }
            //若出现奇数列
            if (points.Count % 2 != 0)
            {
                // After the reverse, the odd middle element sits at index Count/2, so it is
                // appended last.
                temp.AddRange(points.GetRange(points.Count / 2, points.Count % 2));
            }
            //将temp中的缓存的点给points赋值调用
            points = temp;
            return points;
        }
        #endregion

        #region 8 根据钢筋编号分组

        /// <summary>
        /// 根据钢筋编号分组
        /// </summary>
        /// <param name="data">钢筋数据集合</param>
        /// <returns>分组后的结果</returns>
        private Dictionary<string, List<RebarData>> groupByRebarData2(List<RebarData> data)
        {
            Dictionary<string, List<RebarData>> dic = new Dictionary<string, List<RebarData>>();//数据存储集合调用字典

            foreach (RebarData item in data)//循环钢筋的集合
            {
                // Records keep their input order inside each RebarDivision list.
                if (dic.ContainsKey(item.RebarDivision))//判断是否存在。
                    dic[item.RebarDivision].Add(item);
                else
                    dic.Add(item.RebarDivision, new List<RebarData>() { item });

            }
            return dic;
        }
        /// <summary>
        /// 获得 - 根据钢筋编号分组
        /// </summary>
        /// <param name="data">钢筋数据集合</param>
        /// <returns>分组后的结果</returns>
        private Dictionary<string, List<RebarData>> groupKuaData(List<RebarData> data)
        {
            Dictionary<string, List<RebarData>> dic = new Dictionary<string, List<RebarData>>();//数据存储集合调用字典

            foreach (RebarData item in data)//循环钢筋的集合
            {
                if (dic.ContainsKey(item.SerialNo))//判断是否存在。
                    dic[item.SerialNo].Add(item);
                else
                    dic.Add(item.SerialNo, new List<RebarData>() { item });
            }
            return dic;
        }
        /// <summary>
        /// 根据Kua分组好的数据进行解析
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private List<CDataKua> GetKuaData(List<RebarData> data)
        {
            List<CDataKua> ckuas = new List<CDataKua>();

            // The first level groups records by SerialNo; each group becomes one CDataKua.
            Dictionary<string, List<RebarData>> dic = groupKuaData(data);//获取梁的Kua分组数据

            foreach (var kuaName in dic.Keys)
            {
                CDataKua ckua = new CDataKua();
                ckua.Name = kuaName;
                // Within one SerialNo, records are grouped again by RebarDivision, and each
                // division becomes one CDataRebar, which is one progress step and one Create call.
                Dictionary<string, List<RebarData>> rebarsByDivision = groupByRebarData2(dic[kuaName]);//将查出来的梁按照Kua分组的梁列表利用编号进行编号的分组      
                foreach (var division in rebarsByDivision.Keys)
                {
                    CDataRebar crebar = new CDataRebar();
                    crebar.RebarDivision = division;
                    crebar.Datas = rebarsByDivision[division];
                    ckua.Rebars.Add(crebar);
                }
                ckuas.Add(ckua);
            }
            return ckuas;
        }
        #endregion

        #region 45 新的创建钢筋函数


        /// <summary>
        /// 创建钢筋的通用方法，用于操作钢筋创建的核心代码
        /// </summary>
        /// <param name="rebarType">创建的钢筋类型</param>
        /// <param name="cType">创建钢筋的类型（通长筋，底筋，上筋）</param>
        /// <param name="strMess">钢筋创建的进度条中的提示文字</param>
        private void NewCreateRebar(string rebarType, CRebarType cType, string strMess)
        {
            // With no input, nothing is started and no progress form opens.
            if (data == null || data.Count == 0)
                return;
            Transaction trans = new Transaction(ExternalDataWrapper.Current.Doc, "ZentanorCreateBeamRebar");
            try
            {
                // Only records whose RebarType equals the given string are used; with none, no
                // transaction starts.
                List<RebarData> rlist = data.FindAll(p => p.RebarType == rebarType);
                List<CDataKua> ckuas = GetKuaData(rlist);//将数据分为文档，梁编号的集合
                if (rlist.Count > 0)
                {
                    trans.Start();
                    //开启钢筋创建进度条
                    NewProgressForm(ckuas.Sum(p => p.Rebars.Count), strMess);
                    foreach (CDataKua ckua in ckuas)
                    {
                        foreach (CDataRebar crebar in ckua.Rebars)
                        {
                            // Cancelling throws on purpose so the catch below rolls back every bar
                            // of this call, not just the current division.
                            if (m_Cancel)
                                throw new Exception("esc");
                            List<CDataPRebar> reslut = OrderCreatePoints(crebar.Datas, cType);
                            if (reslut.Count > 0) Create(reslut);
                            m_ProgressForm.UpdateProgressBar();
                        }
                    }
                    m_ProgressForm.CloseForm();
                    trans.CommitTrans();
                }
            }
            catch (Exception)
            {
                // Any failure, including cancel, is swallowed: the transaction is rolled back only
                // if it had started, and the progress form is closed.
                if (trans.HasStarted()) trans.RollBack();
                if (m_ProgressForm != null) m_ProgressForm.CloseForm();
            }
        }
        #region 编号循环全部
        /// <param name="rlist">要创建的数据</param>
        /// <param name="cType">钢筋类型</param>
        private List<CDataPRebar> OrderCreatePoints(List<RebarData> rlist, CRebarType cType)
        {
            // The first phase builds one CDataPRebar per bar per beam group; the second phase
            // gives the bars of each start point their sideways offsets.
            List<CDataPRebar> beamVec = new List<CDataPRebar>();
            if (rlist == null)
                return beamVec;
            List<CDataPRebar> allVec = new List<CDataPRebar>();
            foreach (RebarData item in rlist)
            {
                #region canshu
                //获取根据梁数据根据楼层名称和Kua号和梁编号查询到的所有的梁
                Dictionary<string, List<FamilyInstance>> eachBeamlist = getAllBeamByNumber(item);

                //遍历所有的梁组
                foreach (List<FamilyInstance> list in eachBeamlist.Values)
                {
                    if (list != null && list.Count > 0)
                    {
                        // The section size comes from the first beam in the group and is written
                        // back onto the shared RebarData item; each bar keeps a copy of it, so the
                        // bars of every group keep that group's size.
                        FamilyInstance beam = list[0];
                        //获取梁截面尺寸
                        item.Width = beam.Symbol.GetParameterDoubleMm("B");
                        // B and H are read from the beam type in millimetres; CreateRebar later
                        // uses Height for the bottom-bar drop and the leg box of straight bars.
                        item.Height = beam.Symbol.GetParameterDoubleMm("H");

                        // getTransform is called again for every bar, so each model gets its own
                        // Transform object, and Create can move one origin without moving the
                        // others.
                        for (int i = 0; i < item.RebarCount; i++)//根据不同钢筋类型创建不同数量钢筋
                        {

                            XYZ oldPt;

                            Transform tf = getTransform(list, item, cType, out oldPt);

                            // A vertical run has no usable side axis, so those bars are skipped.
                            if (tf.BasisX.IsEqual(XYZ.BasisZ) || tf.BasisX.IsEqual(-XYZ.BasisZ))
                                continue;


                            // OrderPoint is the run end from getPoint; bars that share it are
                            // placed side by side in the second phase.
                            CDataPRebar model = new CDataPRebar
                            {
                                Number = i,
                                Host = beam,
                                OrderPoint = oldPt,
                                LeftLength = item.LeftVertical.ConvertToAPI(),
                                RightLength = item.RightVertical.ConvertToAPI(),
                                Length = item.HorizontalLength.ConvertToAPI(),
                                RebarD = item.RebarDia.ConvertToAPI(),
                                Trans = tf,
                                m_Data = item.Clone(),
                                Type = cType
                            }; ;
                            allVec.Add(model);
                        }
                    }
                }
                #endregion
            }
            // Each pass takes the first remaining bar, handles every bar with the same OrderPoint,
            // and removes them. The bar itself always matches, so the loop ends.
            while (allVec.Count > 0)
            {
                List<CDataPRebar> result = new List<CDataPRebar>();
                CDataPRebar item = allVec[0];
                //查找同一根梁中间的所有集合
                List<CDataPRebar> tempList = allVec.FindAll(p => p.OrderPoint.IsEqual(item.OrderPoint));
                //按照钢筋数量生成点个数
                List<XYZ> points = getPoints(item.m_Data, item.Trans, item.Type, tempList.Count);
                // Evenly spaced offsets are reordered outermost first, so with four bars the two
                // edge positions go to the first two bars.
                points = ReverseList(points);//获取点的集合


                //赋值给结果集合
                for (int i = 0; i < tempList.Count; i++)
                {
                    CDataPRebar temp = tempList[i];//同一根梁的根据数量生成的点
                    // Bars get offsets in their list order, which is record order and then bar
                    // number.
                    temp.SetOrderVec(points[i]);
                    result.Add(temp);
                }


                // OrderPoints may replace these offsets with the hoop-based positions when the
                // group has more than one bar.
                OrderPoints(result, cType);
                beamVec.AddRange(result);
                // RemoveAll uses the same IsEqual test as FindAll, so exactly the handled bars
                // leave the list.
                allVec.RemoveAll(p => p.OrderPoint.IsEqual(item.OrderPoint));
            }
            return beamVec;
        }
        #endregion
        #region 点排序
        /// <summary>
        /// 点排序
        /// </summary>
        /// <param name="result"></param>
        /// <param name="cType"></param>
        private void OrderPoints(List<CDataPRebar> result, CRebarType cType)
        {
            // A single bar keeps the even-spacing offset from the four-argument getPoints.
            if (result.Count > 1)
            {
                // Distinct hoop-based positions from every bar of the group are gathered; bars
                // with equal hoop data add the same positions only once.
                List<XYZ> realPoints = new List<XYZ>();
                foreach (CDataPRebar cr in result)
                {
                    CDataPRebar item = cr;
                    List<XYZ> points = getPoints(item.m_Data, item.Trans, item.Type);
                    foreach (XYZ pt in points)
                    {
                        if (!realPoints.Exists(p => p.IsEqual(pt)))
                            realPoints.Add(pt);
                    }
                }
                // For support bars, positions already taken by through bars of the same SerialNo
                // are removed before the match below.
                if (cType == CRebarType.SeatUpRebar)
                {
                    foreach (CDataPRebar cr in result)
                    {
                        CDataPRebar item = cr;
                        if (tDic.ContainsKey(item.m_Data.SerialNo))
                        {
                            List<XYZ> tempList = tDic[item.m_Data.SerialNo];
                            realPoints.RemoveAll(p => tempList.Exists(d => d.IsEqual(p)));
                        }
                    }
                }

                // When the number of positions equals the number of bars, they are handed out in
                // order; through bars also record theirs in tDic.
                if (result.Count.Equals(realPoints.Count))
                {
                    for (int i = 0; i < realPoints.Count; i++)
                    {
                        CDataPRebar temp = result[i];//同一根梁的根据数量生成的点
                        temp.SetOrderVec(realPoints[i]);
                        result[i] = temp;
                        // Only through bars write to tDic; the other types only read it or ignore
                        // it.
                        if (cType == CRebarType.UpThroughRebar)
                        {
                            if (tDic.ContainsKey(temp.m_Data.SerialNo))
                                tDic[temp.m_Data.SerialNo].Add(realPoints[i]);
                            else
                                tDic.Add(temp.m_Data.SerialNo, new List<XYZ>() { realPoints[i] });
                        }
                    }
                }
                else
                {
                    // Second-row bars keep the evenly spaced offsets when the counts differ.
                    if (result[0].m_Data.BelongRowNo != 2)//两排时不调整
                    {
                        foreach (XYZ pt in realPoints)
                        {
                            double dis = -1;
                            int index = 0;
                            // Each position is given to the bar whose Origin lies closest,
                            // measured across the line along that bar's BasisZ through OrderPoint
                            // plus the position. A bar can receive more than one position, and the
                            // last one it receives wins.
                            XYZ vector = (result[0].OrderPoint + pt).NewZ();
                            for (int i = 0; i < result.Count; i++)
                            {
                                Line vectorLine = vector.PointToLine(result[i].Trans.BasisZ);
                                XYZ pt2 = ((Curve)vectorLine).VerticalPoint(result[i].Origin.NewZ());
                                double currentDis = pt2.FindDistance2(vector);
                                if (dis == -1 || currentDis < dis)
                                {
                                    dis = currentDis;
                                    index = i;
                                }
                            }
                            // dis stays -1 only if result is empty, which cannot happen inside the
                            // Count > 1 check.
                            if (dis == -1) continue;
                            CDataPRebar temp = result[index];//同一根梁的根据数量生成的点
                            temp.SetOrderVec(pt);
                            result[index] = temp;
                            if (cType == CRebarType.UpThroughRebar)
                            {
                                string serialNo = temp.m_Data.SerialNo;
                                if (tDic.ContainsKey(serialNo))
                                    tDic[serialNo].Add(pt);
                                else
                                    tDic.Add(serialNo, new List<XYZ>() { pt });
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Key is SerialNo and value is the list of sideways offsets taken by through bars. It is
        /// filled in OrderPoints and read for support bars, and it is never cleared while the
        /// instance lives.
        /// </summary>
        Dictionary<string, List<XYZ>> tDic = new Dictionary<string, List<XYZ>>();
        #region 创建根据数量复制的点
        /// <summary>
        /// 创建根据数量复制的点
        /// </summary>
        /// <param name="item">获取构建中的钢筋数据</param>
        /// <param name="tf">箍筋的转换坐标系</param>
        /// <param name="type">钢筋类型</param>
        /// <param name="nowCount">当前机选筋下部数量</param>
        /// <returns></returns>
        private List<XYZ> getPoints(RebarData item, Transform tf, CRebarType type, int nowCount)
        {
            List<XYZ> points = new List<XYZ>();////返回值的定义
            //1 箍筋的数据集合
            double hoopD, outerD;
            double maxWidth = 0;
            // Out values are bound by position: maxWidth gets the widest hoop width, hoopD gets
            // the diameter of the widest hoop, and outerD gets the diameter of the narrowest.
            double hoopWidth1 = getHoopWidth(item.DefId, item.StartStrideNo, out maxWidth, out hoopD, out outerD);

            double protectThick = ((double)item.ProtectThick).ConvertToAPI();
            double width = item.Width.ConvertToAPI();
            double rebarDia = item.RebarDia.ConvertToAPI();
            // hoopWidth is the distance from the beam centre to the centre of an edge bar. For
            // example, width 300, cover 25, hoop 10 and bar 20 give 150 - (25 + 10 + 10) = 105 mm.
            double hoopWidth = width / 2 - (protectThick + hoopD + rebarDia / 2);
            int count = nowCount; //需要创建的数量
            // Continuing the example with 4 bars, the spacing is 210 / 3 = 70, giving offsets
            // -105, -35, 35 and 105. With one bar this division by zero gives a non-finite double,
            // and the value is replaced further down.
            double disWidth = hoopWidth * 2 / (count - 1);

            int topCount;
            // Support bars share the width with through bars, so the slot count adds the
            // through-bar count from the record with the same DefId.
            if (type == CRebarType.SeatUpRebar)
            {
                //根据部数量加一
                double throughRebarDia = getThroughRebarDia(item.DefId, out topCount).ConvertToAPI();
                count = nowCount + topCount;
                disWidth = hoopWidth * 2 / (count - 1);
                // The first slot moves one spacing in from the edge. In the example, 2 support and
                // 2 through bars give spacing 70 and a start at -35.
                hoopWidth = hoopWidth - disWidth;
            }


            // A single slot is placed on the beam centre line.
            if (count == 1)
            {
                disWidth = 0;
                hoopWidth = 0;
            }

            List<XYZ> tempList = new List<XYZ>();
            // Only support bars skip positions taken by through bars; for other types tempList
            // stays empty.
            if (type == CRebarType.SeatUpRebar)
            {
                if (tDic.ContainsKey(item.SerialNo))
                    tempList = tDic[item.SerialNo];
            }

            //2 根据需要创建的数量依次生成等间距的点，跳过已被通长筋占用的点
            List<XYZ> result = new List<XYZ>();
            XYZ pt = -tf.BasisZ * hoopWidth;
            int i = 0;
            // Slots are tried in order from the negative side, and any slot within 0.1 of a taken
            // position is skipped, until nowCount offsets have been collected.
            while (!result.Count.Equals(nowCount))
            {
                XYZ pt1 = tf.BasisZ * (i * disWidth - hoopWidth);
                if (!tempList.Exists(p => p.IsAlmostEqualTo(pt1, 0.1)))
                {
                    result.Add(pt1);
                }
                i++;
            }
            return result;
        }


        /// <summary>
        /// 获取钢筋数量对应的点
        /// </summary>
        /// <param name="item">钢筋数据</param>
        /// <param name="tf">箍筋的转换坐标系</param>
        /// <returns></returns>
        private List<XYZ> getPoints(RebarData item, Transform tf, CRebarType type)
        {
            List<XYZ> points = new List<XYZ>();

            //获取默认箍筋肢数
            List<RebarData> data = GetHoopRebarData(item.DefId, 1);
            // Without hoop records for span 1, two limbs are assumed, so only the two corner
            // positions are produced.
            int count = 2;
            if (data.Count > 0)
                count = data[0].TotalLimbCount;

            double rebarDia = item.RebarDia.ConvertToAPI();
            double maxWidth, outerD, innerD;
            double hoopWidth1 = getHoopWidth(item.DefId, item.StartStrideNo, out maxWidth, out outerD, out innerD);

            // Inner positions depend on the limb count: three gives the centre, four gives a
            // symmetric pair inside the narrow hoop, five gives the pair plus the centre, six
            // gives two pairs, and any other count adds none.
            switch (count)
            {
                case 3:
                    points.Add(XYZ.Zero);
                    break;
                case 4:
                    points.Add(tf.BasisZ * ((hoopWidth1 - innerD - rebarDia) / 2));
                    points.Add(-tf.BasisZ * ((hoopWidth1 - innerD - rebarDia) / 2));
                    break;
                case 5:
                    points.Add(tf.BasisZ * ((hoopWidth1 - innerD - rebarDia) / 2));
                    points.Add(XYZ.Zero);
                    points.Add(-tf.BasisZ * ((hoopWidth1 - innerD - rebarDia) / 2));
                    break;
                case 6:
                    // SubDis is one third of the gap between half the widest hoop and the narrow
                    // hoop width, and it shifts both six-limb pairs outward by half of that.
                    double SubDis = (maxWidth / 2 - hoopWidth1) / 3;
                    points.Add(tf.BasisZ * (SubDis / 2 + (hoopWidth1 - outerD - rebarDia) / 2));
                    points.Add(tf.BasisZ * (SubDis / 2 + (outerD + rebarDia) / 2));
                    points.Add(-tf.BasisZ * (SubDis / 2 + (outerD + rebarDia) / 2));
                    points.Add(-tf.BasisZ * (SubDis / 2 + (hoopWidth1 - outerD - rebarDia) / 2));
                    break;
            }

            // Support bars get the inner positions reversed and no corner positions.
            if (type == CRebarType.SeatUpRebar)
            {
                points.Reverse();
            }
            else
            {
                // Two corner positions are added before the inner ones, negative side first. For
                // example, maxWidth 250, outer hoop 10 and bar 20 give ±110 mm.
                points.Insert(0, tf.BasisZ * ((maxWidth - outerD - rebarDia) / 2));
                points.Insert(0, -tf.BasisZ * ((maxWidth - outerD - rebarDia) / 2));
            }
            // Top bars keep only their first RebarCount positions, so corners come first; bottom
            // bars keep all of them.
            if (type != CRebarType.DownRebar)
                if (item.RebarCount < points.Count)
                {
                    points = points.GetRange(0, item.RebarCount);
                }


            return points;
        }
        #endregion
        #region 创建钢筋
        /// <summary>
        /// 创建钢筋
        /// </summary>
        /// <param name="list">钢筋数据集合</param>
        /// <returns>钢筋</returns>
        private List<Rebar> Create(List<CDataPRebar> list)
        {
            //返回值的定义
            List<Rebar> result = new List<Rebar>();
            foreach (CDataPRebar item in list)
            {
                // The model's own transform is moved by its sideways offset before use, so
                // repeated Create calls on the same models would move it again.
                item.Trans.Origin = item.Trans.Origin + item.OrderVec1;
                // Null results from CreateRebar are still added to the returned list.
                Rebar rebar = CreateRebar(item.Host, item.Trans, item.m_Data, item.Type);
                result.Add(rebar);
            }
            return result;
        }
        #endregion
        #region 创建单个钢筋
        /// <summary>
        /// 创建单个钢筋
        /// </summary>
        /// <param name="elem">梁构件</param>
        /// <param name="tf">钢筋的转换坐标系</param>
        /// <param name="rebarData">钢筋数据</param>
        /// <param name="cType">创建钢筋类型</param>
        /// <returns>返回创建的钢筋</returns>
        private Rebar CreateRebar(Element elem, Transform tf, RebarData rebarData, CRebarType cType)
        {
            // Bars can only be hosted on a family instance here; any other host gives null.
            if (elem == null || !((elem is FamilyInstance)))
                return null;
            // The hoop diameter and cover move the bar legs and straight bars inward from the beam
            // face.
            double hoopD = GetHoopRebarDia(rebarData.DefId).ConvertToAPI();
            double leftLen = rebarData.LeftVertical.ConvertToAPI();
            double rightLen = rebarData.RightVertical.ConvertToAPI();

            //创建钢筋的类型
            //钢筋所需要的其他数据
            RebarBarType rebarType = Column.RebarUtil.GetRebarBarType(rebarData.RebarDia + "", rebarData.RebarGrade);
            double beamH = rebarData.Height.ConvertToAPI();
            double protectThick = ((double)rebarData.ProtectThick).ConvertToAPI();
            // The diameter of the chosen bar type in internal units, used only for the second-row
            // offset.
            double value = rebarType.GetParameterDouble(BuiltInParameter.REBAR_BAR_DIAMETER);
            double len1 = rebarData.HorizontalLength.ConvertToAPI();

            //默认的轴距
            XYZ vecX = tf.Origin;
            // Bottom bars start from the same top-line origin and are dropped by the full section
            // height.
            if (cType == CRebarType.DownRebar)
            {
                vecX = vecX - XYZ.BasisZ * beamH;
            }
            //当钢筋为两排的时存储控制值，
            if (rebarData.BelongRowNo == 2)
            {
                // BasisY points into the beam, so a second row moves inward by one bar diameter
                // plus 25 mm.
                vecX = vecX.OffsetPoint(tf.BasisY, (value + 25.0.ConvertToAPI()));
            }
            // By default the horizontal run goes from the origin along BasisX for
            // HorizontalLength, and the leg side goes along BasisY.
            XYZ vecX1 = vecX + tf.BasisX * len1;
            XYZ vecY1 = vecX + tf.BasisY * (leftLen + (protectThick + hoopD));
            //根据左右的长度返回不同的类型钢筋
            int idx = 20;
            // Shape index 20 is used when both legs are present, 8 when only one leg is present,
            // and 0 for a straight bar.
            if (!leftLen.IsEqual(0) && rightLen.IsEqual(0))
            {
                idx = 8;
                vecY1 = vecX + tf.BasisY * (leftLen + (protectThick + hoopD));
            }
            else if (leftLen.IsEqual(0) && !rightLen.IsEqual(0))
            {
                // A right-only leg is drawn from the other end: the run goes back along BasisX,
                // and the right length is moved to the left slot so one shape covers both one-leg
                // cases.
                idx = 8;
                vecX1 = vecX - tf.BasisX * len1;
                vecY1 = vecX + tf.BasisY * (rightLen + (protectThick + hoopD));
                leftLen = rightLen;
                rightLen = 0;
            }
            else if (leftLen.IsEqual(0) && rightLen.IsEqual(0))
            {
                // A straight bar is moved inward by cover plus hoop diameter; the box height of
                // beamH plus the same amount only sets the second box direction.
                idx = 0;
                vecX += tf.BasisY * (protectThick + hoopD);
                vecX1 = vecX + tf.BasisX * len1;
                vecY1 = vecX + tf.BasisY * (beamH + (protectThick + hoopD));
            }
            // Picks the shape by its position in the name-sorted list, not by name.
            RebarShape rebarShape = ShapeList[idx];

            XYZ subXYZ1 = vecX1 - vecX;
            XYZ subXYZ2 = vecY1 - vecX;
            //创建钢筋
            Rebar rebar = Rebar.CreateFromRebarShape(ExternalDataWrapper.Current.Doc, rebarShape, rebarType, elem, vecX, subXYZ1, subXYZ2);
            if (rebar != null)
            {
                List<KeyValuePair<string, double>> pdic = new List<KeyValuePair<string, double>>();
                // "C" gets the right leg and "A" gets the left leg. The list is reversed when the
                // left leg is longer, so the longer leg is always set first, and a zero leg is
                // never set.
                pdic.Add(new KeyValuePair<string, double>("C", rightLen));
                pdic.Add(new KeyValuePair<string, double>("A", leftLen));
                if (leftLen > rightLen)
                {
                    pdic.Reverse();
                }
                foreach (KeyValuePair<string, double> pd in pdic)
                {
                    if (!pd.Value.Equals(0))
                    {
                        rebar.SetParameter(pd.Key, pd.Value);
                    }
                }
                //缩放至方框
                rebar.ScaleToBox(vecX, subXYZ1, subXYZ2);
            }


            return rebar;
        }
        #endregion

        /// <summary>
        /// 获取各跨号对应的全部梁构件
        /// </summary>
        /// <param name="item">钢筋数据</param>
        /// <returns>返回数据</returns>
        private Dictionary<string, List<FamilyInstance>> getAllBeamByNumber(RebarData item)
        {

            Dictionary<string, List<FamilyInstance>> result = new Dictionary<string, List<FamilyInstance>>();

            //遍历跨号
            for (int count = item.StartStrideNo; count <= item.EndStrideNo; count++)
            {

                //通过原始梁获取数量中的原梁数据
                Dictionary<string, List<FamilyInstance>> curBeamDic = GetAllBeam(item.SerialNo, item.StandardFloor, count.ToString());

                // Beam groups from all spans in the inclusive range StartStrideNo to EndStrideNo
                // are merged by key, so one key's list can hold beams from several spans. When
                // StartStrideNo is greater than EndStrideNo, the result is empty.
                foreach (string key in curBeamDic.Keys)
                {
                    if (result.ContainsKey(key))
                    {
                        result[key].AddRange(curBeamDic[key]);
                    }
                    else
                    {
                        result.Add(key, curBeamDic[key]);
                    }
                }

            }
            return result;

        }
        #endregion

        #endregion

    }
}

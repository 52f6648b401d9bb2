/*
 * Reads reinforcement parameters and geometry from Revit beam segments and flattens them into one
 * editable table row per span. GetTable walks the marks in sList, splits each into beam mark and
 * floor, and fetches the segments through BeamDataWrap.GetBeams. It groups those segments by span
 * number, then calls GetT1T2T3T4 for support widths, length and volume and the Get*Rebar helpers
 * for rebar text. GetSameNum supplies the same-member count from the caller's dictionary. A
 * progress form from the base class is opened before the loop and closed after it. The
 * temporary-segment flag reads the row count of ProjectDeal.DtBeamGeneral, so that table has to
 * exist before GetTable runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Data;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.EvlaTo;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.FenlabexToRevit.Beam
{
    public class BeamInfo:BeamRebarBase
    {
        protected ExternalDataWrapper wrapper;
        
        public BeamInfo(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// 获取上部通长筋
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public string GetUpThroughRebar(List<Element> elementList)
        {
            string upReabr = "";
            string value = "";           
            // The first element with a non-empty "单梁上部通长筋或架立筋" wins and ends the loop. Until then,
            // each element that has only "梁上部通长筋或架立筋" overwrites value, so the last such element
            // is kept. If no element has either, the result is empty.
            foreach (Element element in elementList)
            {
                if (element.GetParameterString("单梁上部通长筋或架立筋") != ""|| element.GetParameterString("梁上部通长筋或架立筋") != "")
                {
                    if (element.GetParameterString("单梁上部通长筋或架立筋") != "")
                    {
                        value = element.GetParameterString("单梁上部通长筋或架立筋");
                        break;
                    }
                    value = element.GetParameterString("梁上部通长筋或架立筋");
                }
            }
            if (value != "")
            {
                // Keeps the text before the first '+', so "2C25+(2C12)" gives "2C25"; a value
                // without '+' is returned whole.
                if (value.Contains("+"))
                    upReabr = value.Split(new char[] { '+' })[0];
                else
                    upReabr = value;
            }
            return upReabr;
        }

        /// <summary>
        /// 上部架立筋
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public string GetShelfRebar(List<Element> elementList)
        {
            string shelfRebar = "";
            string value = "";
            // Uses the same search as GetUpThroughRebar, so both methods read the same source
            // value.
            foreach (Element element in elementList)
            {
                if (element.GetParameterString("单梁上部通长筋或架立筋") != "" || element.GetParameterString("梁上部通长筋或架立筋") != "")
                {
                    if (element.GetParameterString("单梁上部通长筋或架立筋") != "")
                    {
                        value = element.GetParameterString("单梁上部通长筋或架立筋");
                        break;
                    }
                    value = element.GetParameterString("梁上部通长筋或架立筋");
                }
            }
            if (value != "")
            {
                if (value.Contains("+"))
                {
                    // Takes the second '+' part and strips its first and last character, so
                    // "2C25+(2C12)" gives "2C12". A second part shorter than two characters, as in
                    // "2C25+", makes Substring throw, and any text after a second '+' is ignored.
                    shelfRebar = value.Split(new char[] { '+' })[1].Substring(1, value.Split(new char[] { '+' })[1].Length - 2);
                }
                else
                {
                    shelfRebar = "";
                }
            }
            return shelfRebar;
        }

        /// <summary>
        /// 梁腰筋
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public string GetWaistRebar(List<Element> elementList)
        {
            string waisteReabr = "";
            // As in the through-bar search, an element with neither parameter is skipped, so the
            // last shared value is kept unless a "单梁" value is found.
            foreach (Element element in elementList)
            {
                if (element.GetParameterString("单梁构造筋或扭筋") != "" || element.GetParameterString("梁纵向构造筋或扭筋") != "")
                {
                    if (element.GetParameterString("单梁构造筋或扭筋") != "")
                    {
                        waisteReabr = element.GetParameterString("单梁构造筋或扭筋");
                        break;
                    }                 
                    waisteReabr = element.GetParameterString("梁纵向构造筋或扭筋");
                }
            }          
            return waisteReabr;
        }

        /// <summary>
        /// 箍筋
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public string GetHoopRebar(List<Element> elementList)
        {
            string hoopRebar = "";
            // A "单梁箍筋" value on any element wins at once; otherwise the "梁箍筋" value of the last
            // element that has one is returned.
            foreach (Element element in elementList)
            {
                if (element.GetParameterString("单梁箍筋") != "" || element.GetParameterString("梁箍筋") != "")
                {
                    if (element.GetParameterString("单梁箍筋") != "")
                    {
                        hoopRebar = element.GetParameterString("单梁箍筋");
                        break;
                    }
                    hoopRebar = element.GetParameterString("梁箍筋");
                }
            }
            return hoopRebar;
        }

        /// <summary>
        /// 梁下部纵筋
        /// </summary>
        /// <param name="elementList"></param>
        /// <returns></returns>
        public string GetDownRebar(List<Element> elementList)
        {
            string downRebar = "";
            // Uses the same rule as the stirrup search, with "单梁下部纵筋" first and "梁下部纵筋" as the
            // fallback.
            foreach (Element element in elementList)
            {
                if (element.GetParameterString("单梁下部纵筋") != "" || element.GetParameterString("梁下部纵筋") != "")
                {
                    if (element.GetParameterString("单梁下部纵筋") != "")
                    {
                        downRebar = element.GetParameterString("单梁下部纵筋");
                        break;
                    }
                    downRebar = element.GetParameterString("梁下部纵筋");
                }
            }
            return downRebar;
        }


        /// <summary>
        /// 获取可编辑梁信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTable(List<string> sList, Dictionary<string, int> dic)
        {
            #region 表格说明
            /*
                GUID id    
                单构件编号 BeamNo           
                标准层编号 FloorNo    
                1 是否临时段编辑 IsTemporary  
                2 结构类型 StructType    
                3 同配筋跨数 SameSpan     
                4 该构件的所有跨配筋信息 AllSpanConfigInfo    
                5 跨号 SpanNo              
                7 截面宽B SectionWidth     
                8 截面高H SectionHeight     
                9 梁顶面标高高差 ElevDiff   
                10 弧梁的圆心 CenterPoint   
                11 半径 R  
                12 起始角度 StartAngle  
                13 圆心角 ArcAngle  
                14 上通长筋 TopThroughBar 
                15 悬挑端筋 CantBar  
                16 左支座负筋根数 NumLeft  
                17 左支座上部负筋 TopBarLeft 
                18：右支座负筋根数 NumRight    
                19：右支座上部负筋 TopBarRight   
                20：梁底部贯通纵筋 BottomThroughBar    
                21：箍筋 StirrupBar     
                22：梁侧腰筋（构造筋或扭筋）/梁侧总筋 MainRebar    
                23：梁上部架立筋 ArchitectRebar      
                24：左支座下部负筋 BottomBarLeft    
                25：右支座下部负筋 BottomBarRight 
                26：竖向拉筋 SaddleBar   
                27：吊筋 SuspensionBar       
                28:左支座纵筋长度 LeftStart   
                29:右支座纵筋长度 RightStart      
                30：左支座下部钢筋长度 LeftBottomStart   
                31：右支座下部钢筋长度 RightBottomStart    
                32：左支座悬挑长度 LeftCant   
                33：右支座悬挑长度 RightCant    
                34：左支座个数 LeftNo    
                35：右支座个数 RightNo           
                36：箍筋长度 StirrupLength    
                37：梁侧钢筋长度 MainLength    
                38：跳倍（跨中）箍筋剪力长度 TiaobeiStirrupSpanLength         
                39：跳倍（支座）箍筋长度 TiaobeiStirrupEndLength
                40: 悬挑左端跳跨筋长度 BottomSkipRebarLeftSpanLength
                41：悬挑右端跳跨筋长度  BottomSkipRebarRightSpanLength
                42: 悬挑左端跳跨箍筋长度 TiaobeiStirrupLeftSpanLength
                43：悬挑右端跳跨箍筋长度 TiaobeiStirrupRightSpanLength   
             */
            #endregion
            DataTable dtBeam = ProjTableDef.MakeBeamTb();
            // The bar is sized to the number of marks, but marks skipped by continue never call
            // UpdateProgressBar, so the bar can stop short of full.
            NewProgressForm(sList.Count, "正在获取梁配筋信息，请稍候...");
            foreach (string currentBeamNo in sList)
            {
                // One GUID per mark is shared by all of that mark's span rows.
                Guid id = Guid.NewGuid();
                // The floor follows the last "-", so a mark that holds a "-" stays whole; an entry
                // without "-" makes Remove throw.
                int floorNo = currentBeamNo.Substring(currentBeamNo.LastIndexOf('-') + 1).ToInt();
                // The beam mark is the text before the last '-': "KL1-3" gives beam "KL1" on floor
                // 3.
                string beamNo = currentBeamNo.Remove(currentBeamNo.LastIndexOf('-'));
                Element currentElement = null;
                int iBeamSpanCount = 0;
                //找到楼号楼层的此构件号所有的梁GTJ段
                List<FamilyInstance> eleList = BeamDataWrap.GetBeams(beamNo, floorNo, -1);
                // A mark with no segments adds no rows.
                if(eleList.Count==0) continue;
                // Only the first segment's "梁跨数" is read. "XL" counts as one span. A value
                // containing "A" or "B" adds 1 or 2 to the first item from GetNumberItem, so if
                // that item is 3, "A" gives 4 and "B" gives 5. Any other value must be an integer,
                // or Convert.ToInt32 throws.
                if (eleList[0].GetParameterString("梁跨数") == "XL") iBeamSpanCount = 1;
                else if (eleList[0].GetParameterString("梁跨数").Contains("A"))
                    iBeamSpanCount = eleList[0].GetParameterString("梁跨数").GetNumberItem()[0].ToInt() + 1;
                else if (eleList[0].GetParameterString("梁跨数").Contains("B"))
                    iBeamSpanCount = eleList[0].GetParameterString("梁跨数").GetNumberItem()[0].ToInt() + 2;
                else
                    iBeamSpanCount = Convert.ToInt32(eleList[0].GetParameterString("梁跨数"));

                // Looks up the full mark, floor suffix included, and returns 0 when it is absent.
                int sameCount = GetSameNum(currentBeamNo, dic);

                for (int iTempSpanNo = 0; iTempSpanNo < iBeamSpanCount; iTempSpanNo++)
                {
                    List<Autodesk.Revit.DB.Element> eleSpanList = new List<Element>();
                    //每跨钢筋记录
                    var row = dtBeam.Rows.Add();
                    foreach (FamilyInstance ele in eleList)//对不同跨的构件做分类
                    {
                        // Segments are matched by span number as text (loop index 0 matches "1")
                        // and by beam number.
                        if (ele.GetBeamStrideNo() == (iTempSpanNo+1).ToString() 
                            && ele.GetBeamNo()==beamNo)
                        {
                            eleSpanList.Add(ele);
                        }
                    }
                    if (eleSpanList.Count == 0) continue;
                    //一跨钢筋信息
                    currentElement = eleSpanList[0];
                    //计算钢筋尺寸
                    double t1, t2, t3, t4, length, vol;                    
                    // Returns the left and right support half-widths (t1/t2 and t3/t4), the span
                    // length and the summed volume.
                    GetT1T2T3T4(eleSpanList, out t1, out t2, out t3, out t4, out length, out vol);
                    
                    
                    //下面就是一跨梁录入信息了
                    row[0] = id.ToString();
                    row[1] = floorNo;
                    row[2] = 0;
                    // The flag is set only when the floor equals the row count of the general
                    // table, for example floor 5 with five general rows.
                    if (floorNo == ProjectDeal.DtBeamGeneral.Rows.Count) 
                    {
                        row[3] = 1;//标准层中排序靠后的一个楼层，为临时段
                    }
                    else
                    {
                        row[3] = 0;
                    }
                    row[4] = beamNo;
                    row[5] = "楼层框架梁";
                    row[6] = sameCount;
                    row[7] = iTempSpanNo + 1;
                    // Adds both support half-widths to the span length: 6000 + 250 + 250 gives
                    // 6500.
                    row[8] = Math.Round(length + t1 + t3, 3);
                    row[9] = currentElement.GetFamilySymbol().GetParameterDoubleMm("B");
                    row[10] = currentElement.GetFamilySymbol().GetParameterDoubleMm("H");                    
                    if (currentElement.GetParameterString("梁顶面标高高差") == "") row[11] = 0d;
                    else row[11] = currentElement.GetParameterString("梁顶面标高高差").ToDouble();
                    // The location is cast with as and used directly, so a segment without a curve
                    // location throws. An arc stores its centre, radius, start angle and end
                    // angle, rounded to three places; a straight beam stores zeros.
                    LocationCurve sLc = currentElement.Location as LocationCurve;
                    if (sLc.Curve.IsArc())
                    {
                        Arc sArc = sLc.Curve as Arc;
                        double startAngle = 0;
                        double endAngle = 0;
                        sArc.GetArcAngle(out startAngle, out endAngle);
                        row[12] = sArc.Center.ConvertFromAPI().ToString();
                        row[13] = Math.Round(sArc.Radius.ConvertFromAPI(), 3);
                        row[14] = Math.Round(startAngle.ToAngle(), 3);
                        row[15] = Math.Round(endAngle.ToAngle(),3);
                    }
                    else
                    {
                        row[12] = 0d;
                        row[13] = 0d;
                        row[14] = 0d;
                        row[15] = 0d;
                    }

                    // Through, bottom, stirrup, waist and erection bars are searched over all
                    // segments of the span, while the left and right support bars come only from
                    // currentElement.
                    row[16] = GetUpThroughRebar(eleSpanList);
                    row[17] = "";
                    row[18] = 1;
                    row[19] = currentElement.GetParameterString("单梁支座上部纵筋（左）");
                    row[20] = currentElement.GetParameterString("单梁支座上部纵筋（右）");
                    row[21] = GetDownRebar(eleSpanList);
                    row[22] = GetHoopRebar(eleSpanList);
                    row[23] = GetWaistRebar(eleSpanList);
                    row[24] = GetShelfRebar(eleSpanList);
                    row[25] = "";
                    row[26] = "";
                    row[27] = "";
                    row[28] = t1;
                    row[29] = t2;
                    row[30] = t3;
                    row[31] = t4;
                    row[32] = 0d;
                    row[33] = 0d;
                    row[34] = 0;
                    row[35] = 0d;
                    // The volume is in cubic metres, summed over the span's segments and rounded
                    // to five places.
                    row[36] = Math.Round(vol, 5);
                    row[37] = "";
                    row[38] = "";
                    row[39] = 0d;
                    row[40] = 0;
                    row[41] = "";
                    row[42] = "";
                    row[43] = "";                   
                }//end of iTempSpanNo循环
                m_ProgressForm.UpdateProgressBar();
            }//end of foreach循环
            m_ProgressForm.CloseForm();
            return dtBeam;
        }
        /// <summary>
        /// 获取相同构件构成
        /// </summary>
        /// <param name="s"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public int GetSameNum(string s, IDictionary<string, int> dic)
        {
            // Returns 0 for a key that is not in the dictionary.
            if (dic.ContainsKey(s))
                return dic[s];
            else
                return 0;
        }

        /// <summary>
        /// 计算钢筋‘头’尺寸
        /// </summary>
        /// <param name="eleList"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <param name="t3"></param>
        /// <param name="t4"></param>
        /// <param name="length"></param>
        /// <param name="vol"></param>
        private void GetT1T2T3T4(List<Element> eleList,out double t1, out double t2, out double t3, out double t4, out double length, out double vol)
        {
            List<XYZ> allCp = new List<XYZ>();//起点位置
            List<XYZ> cbPt = new List<XYZ>();//与左节点交点
            List<XYZ> cePt = new List<XYZ>();//与右节点交点

            Element elestart = null;
            Element eleEnd = null;
            t1 = 0;
            t2 = 0;
            t3 = 0;
            t4 = 0;
            length = 0;
            vol = 0;

            // End points toggle in allCp, so a point shared by two segments is added and then
            // removed. Segments A(0→6) and B(6→12) leave [0, 12], which are the outer ends of the
            // chain.
            foreach (Element element in eleList)
            {
                Element ele = element;
                // Length sums each segment's cut length in mm, and vol sums each volume converted
                // to cubic metres.
                length += ele.GetParameterDoubleMm(BuiltInParameter.STRUCTURAL_FRAME_CUT_LENGTH);                
                vol += ele.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS);
                var curve = (ele.Location as LocationCurve).Curve;

                if (allCp.Exists(p => p.IsEqual(curve.StartPoint()))) allCp.RemoveAll(p => p.IsEqual(curve.StartPoint()));
                else
                    allCp.Add(curve.StartPoint());
                if (allCp.Exists(p => p.IsEqual(curve.EndPoint()))) allCp.RemoveAll(p => p.IsEqual(curve.EndPoint()));
                else
                    allCp.Add(curve.EndPoint());
            }

            // At each outer end, a segment that starts there gives the left support through
            // TSD_LSID, and one that ends there gives the right support through TSD_RSID; later
            // matches overwrite earlier ones. If no segment matches, elestart or eleEnd stays null
            // and the face loops below throw.
            foreach (XYZ pt in allCp)
            {
                foreach (Element item in eleList)
                {
                    Element ele = item;
                    if ((ele.Location as LocationCurve).Curve.StartPoint().IsEqual(pt))
                    {
                        int lsElementId = ele.GetElementData<int>(DataEnum.TSD_LSID);//构件左节点的ADID
                        elestart = DcpDataWrap.GetElement(lsElementId);
                    }
                    if ((ele.Location as LocationCurve).Curve.EndPoint().IsEqual(pt))
                    {
                        int reElementId = ele.GetElementData<int>(DataEnum.TSD_RSID);//构件右节点的ADID
                        eleEnd = DcpDataWrap.GetElement(reElementId);
                    }
                }
            }

            Curve lCurve = (eleList[0].Location as LocationCurve).Curve;//梁对象curve
            // Both support searches intersect this one line, built from the first segment's curve
            // only.
            Curve SChike = lCurve.ExtendEnd(50000).ExtendStart(50000);//延长度为50000mm，表示从梁起点到柱截面边缘和边缘之外50000mm

            //指定ele（钢筋对应梁）所在的节点(柱)相交的曲线(该跨左支座的左边的支座形成线)
            foreach (Curve item in elestart.GetPlanarFaceCurve(XYZ.BasisZ))
            {
                Curve Sweibian = item;
                // For framing or wall supports, only face edges parallel to the support's own
                // location line are used, each extended by 1000. Other supports use every face
                // edge, extended by 50 mm. All curves are flattened to Z = 0 before intersecting.
                if (elestart.GetCategory() == BuiltInCategory.OST_StructuralFraming || elestart.GetCategory() == BuiltInCategory.OST_Walls)
                {
                    if (Sweibian.IsParallel((elestart.Location as LocationCurve).Curve))//判断相交线和支座定位线是否平行
                    {
                        Curve zhou = Sweibian.ExtendStart(1000).ExtendEnd(1000);//起始和结尾都延长1000
                        cbPt.AddRange(SChike.NewZ(0).GetIntersections(zhou.NewZ(0)));//计算相交点   避免分轴线与支座线相交
                    }
                }
                else
                    cbPt.AddRange(SChike.NewZ(0).GetIntersections(Sweibian.ExtendLengthMm(50).NewZ(0)));
            }

            //指定ele所在的节点(柱)相交的曲线
            foreach (Curve item in eleEnd.GetPlanarFaceCurve(XYZ.BasisZ))
            {
                Curve Sweibian = item;
                // The right support follows the same edge rule as the left.
                if (eleEnd.GetCategory() == BuiltInCategory.OST_StructuralFraming|| eleEnd.GetCategory() == BuiltInCategory.OST_Walls)
                {
                    if (Sweibian.IsParallel((eleEnd.Location as LocationCurve).Curve))
                    {
                        Curve zhou = Sweibian.ExtendStart(1000).ExtendEnd(1000);
                        cePt.AddRange(SChike.NewZ(0).GetIntersections(zhou.NewZ(0)));
                    }
                }
                else
                    cePt.AddRange(SChike.NewZ(0).GetIntersections(Sweibian.ExtendLengthMm(50).NewZ(0)));

            }

            XYZ sTemp = null;
            XYZ eTemp = null;
            //计算cbpt起始点
            if (cbPt.Count != 0)
            {
                // Duplicate intersection points are removed before sorting with XYZComparer.
                List<XYZ> inPt = new List<XYZ>();
                foreach (var pt in cbPt)
                {
                    if (!inPt.Exists(p => p.IsEqual(pt))) inPt.Add(pt);
                }
                inPt.Sort(new XYZComparer());
                // sTemp is the second sorted point and stays null when there are fewer than two.
                if (inPt.Count > 1) sTemp = inPt[1];

                if (inPt.Count % 2 == 0)//如果相交点为偶数则表示遍历到柱子内部去了，否则会从相交点起点链接到上一段跨梁
                {
                    // With an even count, half the distance between the first two points becomes
                    // both t1 and t2, so points 500 mm apart give 250.
                    t1 = t2 = Math.Round(inPt[0].CreateBound(inPt[1]).Length.ConvertFromAPI() / 2, 3);
                }
            }

            //计算cepi起始点
            if (cePt.Count != 0)
            {
                List<XYZ> eptinPt = new List<XYZ>();
                foreach (var pt in cePt)
                {
                    if (!eptinPt.Exists(p => p.IsEqual(pt))) eptinPt.Add(pt);
                }
                eptinPt.Sort(new XYZComparer());
                // eTemp is the first sorted point, so it exists whenever any right-side
                // intersection was found.
                eTemp = eptinPt[0];

                if ((eptinPt.Count % 2 == 0))
                {
                    t3 = t4 = Math.Round(eptinPt[0].CreateBound(eptinPt[1]).Length.ConvertFromAPI() / 2, 3);
                }
            }

            //梁的相关尺寸初步计算
            if (sTemp != null && eTemp != null)
                length = sTemp.FindDistance(eTemp).ConvertFromAPI();
        }

    }
}

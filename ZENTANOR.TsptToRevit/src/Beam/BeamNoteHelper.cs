/*
 * Places and fills Revit tags for beam reinforcement notes in the active view, and gathers the
 * beam data those tags need. Beams on a floor come from DcpDataWrap, and their numbers are
 * collected so GetAppendBeamNo can pick the next suffix for a code. CreateUpTag counts the filled
 * up-note parameters to get a row count. GetJzSymbol turns that count and a side option into a tag
 * type, and GetTagHeadPosition moves the tag head off the beam. Down and support tags write shared
 * down-note values to each beam of a span and label its middle, left start or right end.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using System.IO;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamNoteHelper
    {
        /// <summary>
        /// Name of the left support top-bar parameter. CreateDownTag skips it when it copies
        /// down-note values, and GetDownNoteDict reads it from the first beam that has it filled.
        /// </summary>
        public readonly string leftParam = "单梁支座上部纵筋（左）";
        /// <summary>
        /// Right-hand counterpart of leftParam, used in the same two places.
        /// </summary>
        public readonly string righParam = "单梁支座上部纵筋（右）";
        /// <summary>
        /// Parameters that feed the upper (collective) tag. CreateUpTag counts the non-empty ones,
        /// and GetUpNoteDict copies all five, in this order.
        /// </summary>
        public readonly string[] upParams = {"梁箍筋", "梁纵向构造筋或扭筋", "梁下部纵筋",
                                "梁上部通长筋或架立筋", "梁顶面标高高差"};
        /// <summary>
        /// Parameters read by GetDownNoteDict from the first beam that has any of them filled.
        /// CreateDownTag then writes them back onto every beam of the span.
        /// </summary>
        public readonly string[] downParams = {"单梁箍筋", "单梁构造筋或扭筋", "单梁下部纵筋",
                                "单梁上部通长筋或架立筋", "单梁顶面标高高差"};


        /// <summary>
        /// Gives access to the document, the active view and the document creator that every tag
        /// method here uses.
        /// </summary>
        private ExternalDataWrapper wrapper;

        public BeamNoteHelper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        #region 梁配筋详图
        #region 排序梁
        /// <summary>
        /// Revit当天选的梁是无序的整人恶心死了
        /// </summary>
        /// <param name="beamList"></param>
        /// <returns></returns>
        public List<FamilyInstance> SortBeams(List<FamilyInstance> beamList)
        {
            // Both filters look at the type of each beam's location curve; SortBeams orders beams
            // only when every one of them is a straight line.
            var linOutlines = beamList.FindAll(p => p.GetLocationCurve() is Autodesk.Revit.DB.Line);
            var arcOutlines = beamList.FindAll(p => p.GetLocationCurve() is Arc);

            List<XYZ> xyzList = new List<XYZ>();
            // One start point per beam, in input order; these points are the sort keys.
            beamList.ForEach(beamPair => xyzList.Add(beamPair.GetLocationCurve().StartPoint()));

            List<FamilyInstance> famList = new List<FamilyInstance>();

            //直梁作为参考系，按大致从上到下，从左到右的顺序
            if (linOutlines.Count == beamList.Count)
            {
                // Start points are ordered by XYZComparer. Each beam is then appended when its own
                // start point matches the sorted point, so the output follows the comparer's
                // order. For a list that mixes lines and arcs, neither branch runs and the result
                // is empty.
                xyzList.Sort(new XYZComparer());
                foreach (var xyz in xyzList)
                {

                    foreach (var item in beamList)
                    {
                        if (item.GetLocationCurve().StartPoint().IsEqual(xyz))
                        {
                            famList.Add(item);
                        }
                    }
                }
            }
            //如果是弧形梁
            else if (arcOutlines.Count == beamList.Count)
            {
                double xMin = xyzList.Min(p => p.X);
                var desOutZENTANOR_CenterLines = xyzList.FindAll(p => p.X == xMin);
            }

            return famList;
        }
        #endregion
        #region 获取当前页面的梁的集中标注
        /// <summary>
        /// 获取当前楼层的梁标签 无论是否是当前视图
        /// </summary>
        /// <returns></returns>
        public List<IndependentTag> GetCurrentFloorTag()
        {
            // The level of the active view is the floor filter; tags in every view of the document
            // are checked against it.
            var curLevel = wrapper.ActiveView.GetLevel();
            // Every IndependentTag of the category cast from -2005015. The same category is passed
            // for all tag types used in this class.
            var tagList = wrapper.Doc.GetElements<IndependentTag>((BuiltInCategory)(-2005015));
            List<IndependentTag> currentTags = new List<IndependentTag>();
            foreach (var tag in tagList)
            {
                try
                {
                    // A tag whose level lookup throws is left out, so the result holds only tags
                    // whose level resolved and matched.
                    if (tag.GetLevel() == curLevel)
                        currentTags.Add(tag);
                }
                catch { }
            }
            return currentTags;
        }
        /// <summary>
        /// 获取当前楼层的梁(适合单梁配筋后规划，适合长线编号)
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public List<FamilyInstance> GetCurrentFloorBeams(FamilyInstance instance)
        {
            // The beam's reference level parameter is read as a Level and handed to the overload
            // below.
            var curLevel = instance.GetParameterElement(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM) as Level;
            return GetCurrentFloorBeams(curLevel);
        }
        public List<FamilyInstance> GetCurrentFloorBeams(Level level)
        {
            // The DCP data has to be initialised before the floor number and the beam list can be
            // looked up from it.
            DcpDataWrap.InitDcpData();
            var floorNo = DcpDataWrap.GetStructFloorNo(level);
            return DcpDataWrap.GetFamilyInstance(StructuralType.Beam, floorNo);
        }
        /// <summary>
        /// 创建左侧的梁标注
        /// </summary>
        /// <param name="leftBeam"></param>
        public void CreateLeftTag(FamilyInstance leftBeam)
        {
            // Placed at the beam's start point, then moved. rotateDir is the beam direction turned
            // a quarter turn about the start point, so the head sits 0.20 to that side. lineDir is
            // not normalised, so the 0.02 shift along the beam grows with the beam: a beam 10 long
            // moves the head 0.2 toward its end.
            var symbol = wrapper.Doc.GetFamilySymbol((BuiltInCategory)(-2005015), "梁原位标左上", "");
            var startPoint = leftBeam.GetLocationCurve().StartPoint();
            var endPoint = leftBeam.GetLocationCurve().EndPoint();
            var tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, leftBeam, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, startPoint);
            tag.ChangeTypeId(symbol.Id);
            var rotatePoint = endPoint.PointRotate(Math.PI / 2, startPoint);
            var rotateDir = (rotatePoint - startPoint).Normalize();
            var lineDir = endPoint - startPoint;
            tag.TagHeadPosition = startPoint + rotateDir * 0.20 + lineDir * 0.02;
        }
        /// <summary>
        /// 创建右侧的梁标注
        /// </summary>
        /// <param name="rightBeam"></param>
        public void CreateRightTag(FamilyInstance rightBeam)
        {
            // Mirrors CreateLeftTag at the end point. The head goes 0.1 to the side and back along
            // the unnormalised direction by 0.08 of the beam's length, so a beam 10 long moves it
            // 0.8 back from the end.
            var symbol = wrapper.Doc.GetFamilySymbol((BuiltInCategory)(-2005015), "梁原位标右上", "");
            var startPoint = rightBeam.GetLocationCurve().StartPoint();
            var endPoint = rightBeam.GetLocationCurve().EndPoint();
            var tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, rightBeam, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, endPoint);
            tag.ChangeTypeId(symbol.Id);
            var rotatePoint = endPoint.PointRotate(Math.PI / 2, startPoint);
            var rotateDir = (rotatePoint - startPoint).Normalize();
            var lineDir = endPoint - startPoint;
            tag.TagHeadPosition = endPoint + rotateDir * 0.1 - lineDir * 0.08;
        }
        /// <summary>
        /// 创建下侧的梁标注
        /// </summary>
        public void CreateDownTag(List<FamilyInstance> instanceList, Dictionary<string, string> downNoteDict)
        {
            // Each down-note value except the two support bars is written onto every beam in the
            // span. This lets the one middle tag stand for all of them.
            foreach (var kvp in downNoteDict)
            {
                if (kvp.Key == leftParam || kvp.Key == righParam)
                    continue;
                instanceList.ForEach(p => p.SetParameter(kvp.Key, kvp.Value));
            }
            // instanceList must hold at least one beam, and it is expected in span order. The tag
            // hangs on the first beam, but its head is set to the midpoint between the first
            // beam's start and the last beam's end.
            var firstBeam = instanceList[0];
            var lastBeam = instanceList.Last();
            var leftPoint = firstBeam.GetLocationCurve().StartPoint();
            var rightPoint = lastBeam.GetLocationCurve().EndPoint();
            var middlePoint = leftPoint.MiddlePoint(rightPoint);
            var symbol = wrapper.Doc.GetFamilySymbol((BuiltInCategory)(-2005015), "梁原位标中", "");
            var tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, firstBeam, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, rightPoint);
            tag.ChangeTypeId(symbol.Id);
            tag.TagHeadPosition = middlePoint;
        }
        /// <summary>
        /// 创建上侧的梁标注
        /// </summary>
        /// <param name="instance"></param>
        public void CreateUpTag(FamilyInstance instance, RelationOptionEnum relationOptionEnum = RelationOptionEnum.RightUp)
        {
            // Row count for the upper tag: 1 plus one for each filled up-note parameter, minus one
            // when both the bottom bars and the top through bars are filled. These two share a
            // row. With all five filled this gives 1 + 5 − 1 = 5, so the count stays within the 1
            // to 5 handled by GetJzSymbol.
            int notecount = 1;
            foreach (var checkParam in upParams)
            {
                String isValue = instance.GetParameterString(checkParam);
                if (!String.IsNullOrEmpty(isValue))
                    notecount++;
            }
            var isDown = instance.GetParameterString("梁下部纵筋");
            var isUp = instance.GetParameterString("梁上部通长筋或架立筋");
            if (!String.IsNullOrEmpty(isDown) && !String.IsNullOrEmpty(isUp))
            {
                notecount--;
            }
            var tagSymbol = GetJzSymbol(notecount, relationOptionEnum);
            var curve = instance.GetLocationCurve();
            // Passing null makes GetTagHeadPosition offset from the middle of the beam curve.
            XYZ point = GetTagHeadPosition(curve, tagSymbol.Name, null);
            // Created with a leader at the curve's start point. The head is then moved, and the
            // type is swapped to the one that matches the row count.
            var tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, instance,
                true, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, curve.StartPoint());
            tag.TagHeadPosition = point;
            tag.ChangeTypeId(tagSymbol.Id);
        }
        /// <summary>
        /// 创建上面的标注 点控制
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="point"></param>
        public void CreateUpTag(FamilyInstance instance, RelationOptionEnum relationOptionEnum, XYZ point)
        {
            int notecount = 1;
            // A beam number containing "&" skips the count and keeps notecount at 1, so such beams
            // always get a single-row tag.
            var beamNo = BeamDataWrap.GetBeamNo(instance);
            if (!beamNo.Contains("&"))
            {
                foreach (var checkParam in upParams)
                {
                    String isValue = instance.GetParameterString(checkParam);
                    if (!String.IsNullOrEmpty(isValue))
                        notecount++;
                }
                var isDown = instance.GetParameterString("梁下部纵筋");
                var isUp = instance.GetParameterString("梁上部通长筋或架立筋");
                if (!String.IsNullOrEmpty(isDown) && !String.IsNullOrEmpty(isUp))
                {
                    notecount--;
                }
            }
            var tagSymbol = GetJzSymbol(notecount, relationOptionEnum);
            var curve = instance.GetLocationCurve();
            // Unlike the overload above, the head is offset from the caller's point instead of the
            // beam's midpoint.
            XYZ headPoint = GetTagHeadPosition(curve, tagSymbol.Name, point);
            var tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, instance,
                true, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, curve.StartPoint());
            tag.TagHeadPosition = headPoint;
            tag.ChangeTypeId(tagSymbol.Id);
        }
        /// <summary>
        /// Picks a side direction from the symbol name, then a distance from the row count and
        /// side. For a name with "左上" or "右上", a straight beam uses its direction turned by +π/2,
        /// and an arc points toward its centre. For "右下" or "左下", a straight beam uses −π/2 and an
        /// arc points away from its centre. Any other name keeps the +X default.
        /// </summary>
        private XYZ GetTagHeadPosition(Curve curve, string tagSymbol, XYZ point)
        {
            var midPoint = curve.MiddlePoint();
            var offSetDir = XYZ.BasisX;//默认方向为右
            var startPoint = curve.StartPoint();
            var endPoint = curve.EndPoint();
            var lineDir = (endPoint - startPoint).Normalize();
            if (tagSymbol.Contains("左上") || tagSymbol.Contains("右上"))
            {
                if (curve is Line)
                {
                    // 直线段 旋转90度 lineDir
                    offSetDir = lineDir.PointRotate(Math.PI / 2, XYZ.Zero);
                }
                else //圆弧段
                {
                    // 中心点～midpoint
                    var arc = curve as Arc;
                    offSetDir = (arc.Center - midPoint).Normalize();
                }
            }
            else if (tagSymbol.Contains("右下") || tagSymbol.Contains("左下"))
            {
                if (curve is Line)
                {
                    // 直线段 旋转90度 lineDir
                    offSetDir = lineDir.PointRotate(-Math.PI / 2, XYZ.Zero);
                }
                else //圆弧段
                {
                    // 中心点～midpoint
                    var arc = curve as Arc;
                    offSetDir = (midPoint - arc.Center).Normalize();
                }
            }

            // Distances: 1.3 for single-row upper tags, 1.5 for multi-row upper tags and 1.8 for
            // every lower tag. For example, a single-row upper tag on a beam whose midpoint is M
            // lands at M + 1.3·offSetDir. A name matching no case returns the midpoint and ignores
            // point.
            switch (tagSymbol)
            {
                case "梁单行集中标注左上":
                case "梁单行集中标注右上":
                    if (point != null)
                        return point + offSetDir * 1.3;
                    return midPoint + offSetDir * 1.3;
                case "梁双行集中标注左上":
                case "梁双行集中标注右上":
                case "梁三行集中标注左上":
                case "梁三行集中标注右上":
                case "梁四行集中标注左上":
                case "梁四行集中标注右上":
                case "梁五行集中标注左上":
                case "梁五行集中标注右上":
                    if (point != null)
                        return point + offSetDir * 1.5;
                    return midPoint + offSetDir * 1.5;
                case "梁单行集中标注左下":
                case "梁单行集中标注右下":
                case "梁双行集中标注左下":
                case "梁双行集中标注右下":
                case "梁三行集中标注左下":
                case "梁三行集中标注右下":
                case "梁四行集中标注左下":
                case "梁四行集中标注右下":
                case "梁五行集中标注左下":
                case "梁五行集中标注右下":
                    if (point != null)
                        return point + offSetDir * 1.8;
                    return midPoint + offSetDir * 1.8;
            }
            return midPoint;
        }
        /// <summary>
        /// 获得当前楼层的梁编号
        /// </summary>
        /// <param name="currentFloorBeams"></param>
        /// <returns></returns>
        public List<string> GetBeamNoList(List<FamilyInstance> currentFloorBeams)
        {
            // Key is 梁编号 followed by 梁序号. Each key is kept once, in the order it is first met.
            List<string> beamNoList = new List<string>();
            foreach (var beam in currentFloorBeams)
            {
                var beamNoStr = beam.GetParameterString("梁编号") + beam.GetParameterString("梁序号");
                if (!beamNoList.Contains(beamNoStr))
                    beamNoList.Add(beamNoStr);
            }
            return beamNoList;
        }
        /// <summary>
        /// 获得当前楼层的梁编号
        /// </summary>
        /// <param name="currentFloorBeams"></param>
        /// <returns></returns>
        public List<string> GetAllBeamNoList(List<FamilyInstance> currentFloorBeams)
        {
            // Same de-duplication as GetBeamNoList, but the key comes from BeamDataWrap.GetBeamNo.
            List<string> beamNoList = new List<string>();
            foreach (var beam in currentFloorBeams)
            {
                var beamNoStr = BeamDataWrap.GetBeamNo(beam);
                if (!beamNoList.Contains(beamNoStr))
                    beamNoList.Add(beamNoStr);
            }
            return beamNoList;
        }
        /// <summary>
        /// 获得后缀(用列表中序号的形式，目前未对&AR等作分析)
        /// </summary>
        /// <param name="currentFloorBeams"></param>
        /// <returns></returns>
        public int GetAppendBeamNo(string beamNo, List<string> beamNoList)
        {
            // \D+ takes the first run of non-digits as the beam code, and \d+ takes the first run
            // of digits as its number. A beamNo with no non-digit character skips the scan and
            // yields 0.
            var regx1Str = @"\D+";
            Regex beamNoRegex = new Regex(regx1Str);
            var regx2Str = @"\d+";
            List<int> appendList = new List<int>();
            Regex appendRegex = new Regex(regx2Str);
            // Returns one more than the largest first digit run among listed numbers with the same
            // code as beamNo; for "KL1", "KL3" and "L5" that gives 4, and 0 when nothing matches.
            if (beamNoRegex.IsMatch(beamNo))
            {
                var common = beamNoRegex.Match(beamNo).Value;
                foreach (var belong in beamNoList)
                {
                    if (beamNoRegex.Match(belong).Value == common)
                    {
                        var app = appendRegex.Match(belong);
                        // An entry of that code but without digits is skipped.
                        if (app.Success)
                            appendList.Add(int.Parse(app.Value));
                    }
                }
            }
            if (appendList.Count > 0)
                return (appendList.Max() + 1);
            return 0;
        }
        /// <summary>
        /// 获得梁上方的标注的字典
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetUpNoteDict(FamilyInstance instance)
        {

            // Adding the keys from upParams cannot clash, since the five names are distinct.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            upParams.ToList().ForEach(p => dict.Add(p, instance.GetParameterString(p)));
            return dict;
        }
        /// <summary>
        /// 获得梁下方的标注的字典
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetDownNoteDict(ref bool bExistTag, List<FamilyInstance> beamList)
        {
            // The first beam with any filled down-note parameter supplies every down-note value.
            // That includes its empty ones, even when another beam has them filled.
            var middleBeam = beamList.Find(p => downParams.ToList().Exists(q => !string.IsNullOrEmpty(p.GetParameterString(q))));
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (middleBeam != null)
            {
                // bExistTag is only ever set to true here. When no beam has a down note, the
                // caller's value is left as it was and the dictionary starts empty.
                bExistTag = true;
                downParams.ToList().ForEach(p => dict.Add(p, middleBeam.GetParameterString(p)));

            }
            // Each support value comes from the first beam that has it, which can be a different
            // beam for left and right. Both keys are always added, as an empty string when no beam
            // has the value, so callers can index them safely.
            string leftValue = string.Empty, rightValue = string.Empty;
            FamilyInstance leftBeam = beamList.Find(p => !string.IsNullOrEmpty(p.GetParameterString(leftParam)));
            FamilyInstance rightBeam = beamList.Find(p => !string.IsNullOrEmpty(p.GetParameterString(righParam)));
            if (leftBeam != null)
            {
                leftValue = leftBeam.GetParameterString(leftParam);
            }
            if (rightBeam != null)
            {
                rightValue = rightBeam.GetParameterString(righParam);
            }
            dict.Add(leftParam, leftValue);
            dict.Add(righParam, rightValue);
            return dict;
        }
        /// <summary>
        /// 删除空数字的Tag
        /// </summary>
        private void DeleteEmptyTag()
        {
            // Deletes every IndependentTag in the whole document whose text contains no digit, not
            // only tags on the current floor.
            var regx2Str = @"\d+";
            Regex appendRegex = new Regex(regx2Str);
            var tagList = wrapper.Doc.GetElements<IndependentTag>();
            foreach (var tag in tagList)
            {
                var curValue = tag.TagText;
                if (!appendRegex.IsMatch(curValue))
                {
                    wrapper.Doc.DeleteVer(tag);
                }
            }
        }
        /// <summary>
        /// 获得梁标注的Tag
        /// </summary>
        /// <param name="notecount"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public FamilySymbol GetJzSymbol(int noteCount, RelationOptionEnum option)
        {
            // Family file inside the application folder. It is used only when the document has no
            // type with the wanted name in family 梁集中标注.
            var path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\梁标注\梁集中标注.rfa");
            FamilySymbol tagSymbol = null;
            var symbolName = string.Empty;
            var head = "多行";
            double tagLength = 0;
            List<string> baseParams = new List<string>() 
            {   "多行上右",  "多行下右" ,  "多行上左" , "多行下左" , "下引线" , "上引线" , "1行下右"  , "1行下左" , "1行上右" , "1行上左"  };
            List<string> checkParams = null;
            // Row count picks the type name prefix and the length L: 1 to 5 rows give 4.2, 8.5,
            // 13.5, 18.5 and 23. For 1 row, head becomes "1行"; otherwise it stays "多行". Another
            // count leaves the prefix empty and L at 0.
            switch (noteCount)
            {
                case 1:
                    symbolName = "梁单行集中标注";
                    tagLength = 4.2;
                    head = "1行";
                    break;
                case 2:
                    symbolName = "梁双行集中标注";
                    tagLength = 8.5;
                    break;
                case 3:
                    symbolName = "梁三行集中标注";
                    tagLength = 13.5;
                    break;
                case 4:
                    symbolName = "梁四行集中标注";
                    tagLength = 18.5;
                    break;
                case 5:
                    symbolName = "梁五行集中标注";
                    tagLength = 23;
                    break;
            }
            // The side option adds the suffix to the type name and to head. It also picks the
            // switches to turn on: head plus the matching leader, "上引线" or "下引线". For example, 1
            // row with LeftDown gives type 梁单行集中标注左下 and turns on "1行下左" and "下引线".
            switch (option)
            {
                case RelationOptionEnum.RightUp:
                    symbolName += "右上";
                    head += "上右";
                    checkParams = new List<string>() { head, "上引线" };
                    break;
                case RelationOptionEnum.RightDown:
                    symbolName += "右下";
                    head += "下右";
                    checkParams = new List<string>() { head, "下引线" };
                    break;
                case RelationOptionEnum.LeftUp:
                    symbolName += "左上";
                    head += "上左";
                    checkParams = new List<string>() { head, "上引线" };
                    break;
                case RelationOptionEnum.LeftDown:
                    symbolName += "左下";
                    head += "下左";
                    checkParams = new List<string>() { head, "下引线" };
                    break;
            }

            tagSymbol = wrapper.Doc.GetFamilySymbol((BuiltInCategory)(-2005015), "梁集中标注", symbolName);
            // When the named type is missing, the family is loaded from the file and a type with
            // that name is duplicated. Later calls with the same count and side then find and
            // reuse it.
            tagSymbol = tagSymbol ?? wrapper.Doc.GetFamilySymbol(path, (BuiltInCategory)(-2005015)).DuplicateT(symbolName);
            // Converted with ConvertToAPI before being written as the type's L. Because the type
            // is shared, every tag of that type gets this value.
            tagSymbol.SetParameter("L", tagLength.ConvertToAPI());
            SetTagSymbolParams(tagSymbol, checkParams, baseParams);
            return tagSymbol;
        }
        /// <summary>
        /// 设置tagsymbol的参数
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="checkParmas"></param>
        /// <param name="allParmas"></param>
        private void SetTagSymbolParams(FamilySymbol tagSymbol, List<string> checkParmas, List<string> allParmas)
        {
            // Each of the ten base switches is set to 1 when it is in the check list and to 0
            // otherwise. Switches left on by an earlier call on the same type are therefore
            // cleared.
            foreach (var param in allParmas)
            {
                if (checkParmas.Contains(param))
                {
                    tagSymbol.SetParameter(param, 1);
                }
                else
                {
                    tagSymbol.SetParameter(param, 0);
                }
            }
        }

        #endregion
        #endregion
    }

}

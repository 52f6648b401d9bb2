/*
 * Groups the drawing entities of one beam annotation (labels and leader line) and parses them into
 * beam data for Revit. BeamNoteList is the shared input: layer names split it into
 * concentrated-label and in-situ-label entities. The last concentrated text becomes BeamNoAll,
 * which is parsed into beam number, span, width and height. JsNotes reorders the concentrated
 * texts so the rebar properties can pick lines by their prefix. The leader line, the first label
 * text and IntersectBeamPair decide TagType, which GetJzLineUnitVector uses to orient the leader
 * direction. BeamNoteList must be set before any member is read, and IntersectBeamPair before
 * TagType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;

namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamGroupEntity
    {
        /// <summary>
        /// Layer names that mark an entity as part of the concentrated label; JzNoteList,
        /// GetStrideCount and GetBeamNoAll match entity Layer against them exactly.
        /// </summary>
        private List<string> jzNameList = new List<string>() { "梁集中标注", "S_BEAMDIMMASS", "HIDE_BEAMDIMMASS" };
        /// <summary>
        /// Layer names that mark an entity as part of the in-situ label; only YwNoteList reads
        /// them.
        /// </summary>
        private List<string> ywNameList = new List<string>() { "梁原位标注", "S_BEAMDIMLOCAL", "HIDE_BEAMDIMLOCAL" };
        /// <summary>
        /// Backing caches for BeamNoAll and BeamNo; a null or empty parse result is not kept, so
        /// the parse runs again on the next read.
        /// </summary>
        private string beamNoAll = string.Empty;
        private string beamNo = string.Empty;
        private string number = string.Empty;
        public BeamGroupEntity()
        {
        }

        /// <summary>
        /// 梁序号 根据实体位置排序获得
        /// </summary>
        public int SerialNo { get; set; }
        /// <summary>
        /// 集中标注整体标注 
        /// </summary>
        public string BeamNoAll
        {
            get
            {
                if (string.IsNullOrEmpty(beamNoAll))
                {
                    beamNoAll = GetBeamNoAll();
                }
                return beamNoAll;
            }
        }

        /// <summary>
        /// BeamNoAll('L1A(NR)') 获得 L1A(NR) 11.19
        /// </summary>
        public string BeamNo
        {
            get
            {
                if (string.IsNullOrEmpty(beamNo))
                {
                    beamNo = GetBeamNo();
                }
                return beamNo;
            }
        }
        /// <summary>
        /// BeamNo中去掉字母和括号 11.19
        /// </summary>
        public string No
        {
            // Unlike BeamNo, this is not cached and reparses BeamNoAll on every read.
            get { return GetNo(); }
        }

        /// <summary>
        /// BeamNoAll('L1A(NR)') 获得 宽 12.2
        /// </summary>
        public string BeamWidth
        {
            get
            {
                return GetBeamWidth();
            }
        }
        /// <summary>
        /// BeamNoAll('L1A(NR)') 获得 高
        /// </summary>
        public string BeamHeight
        {
            get { return GetBeamHeight(); }
        }

        /// <summary>
        /// 梁的跨数
        /// </summary>
        public string BeamStride
        {
            get { return GetBeamStride(); }
        }

        /// <summary>
        /// 一组梁的实体，包括标注文字和梁边线
        /// </summary>
        public List<TddEntity> BeamNoteList { get; set; }

        /// <summary>
        /// 一组梁的实体中集中标注的实体
        /// </summary>
        public List<TddEntity> JzNoteList
        {
            // Builds a new filtered list on every read, keeping BeamNoteList order; leader lines
            // on these layers are included.
            get { return BeamNoteList.FindAll(p => jzNameList.Contains(p.Layer)); }

        }

        /// <summary>
        /// 一组梁的实体中原位标注的实体
        /// </summary>
        public List<TddEntity> YwNoteList
        {
            get { return BeamNoteList.FindAll(p => ywNameList.Contains(p.Layer)); }
        }


        /// <summary>
        /// 集中标注相交梁对信息
        /// </summary>
        public BeamPair IntersectBeamPair { get; set; }
        /// <summary>
        /// 对象标记类型
        /// </summary>
        public RelationOptionEnum TagType
        {
            get
            {
                return GetTagType();
            }
        }
        /// <summary>
        /// 上排钢筋
        /// </summary>
        public string NRebar
        {
            get
            {
                // Returns the first label line in JsNotes order that begins with 'G' or 'N', or
                // null if none does.
                TddText textNR = JsNotes.Find(p => p.TextString.StartsWith("G") || p.TextString.StartsWith("N"));
                if (textNR != null)
                {
                    return textNR.TextString;
                }
                return null;
            }
        }
        /// <summary>
        /// 下排钢筋
        /// </summary>
        public string GRebar
        {
            get
            {
                // Returns the first label line containing '@', so the JsNotes order decides which
                // line wins if several match.
                TddText textG = JsNotes.Find(p => p.TextString.Contains("@"));
                if (textG != null)
                {
                    return textG.TextString;
                }
                return null;
            }
        }
        /// <summary>
        /// 腰筋
        /// </summary>
        public string TcRebar
        {
            get
            {
                // Matches a label line that starts with one or more digits followed directly by
                // the special character in the pattern; Match.Value is empty when there is no
                // match.
                string pattern = @"\A\d+" + '\uE532';
                var reg = new System.Text.RegularExpressions.Regex(pattern);
                TddText textTc = JsNotes.Find(p => !string.IsNullOrEmpty(reg.Match(p.TextString).Value));
                if (textTc != null)
                {
                    return textTc.TextString;
                }
                return null;
            }
        }
        /// <summary>
        /// 架立筋信息
        /// </summary>
        public string GC
        {
            get
            {
                TddText textGc = JsNotes.Find(p => p.TextString.StartsWith("("));
                if (textGc != null)
                {
                    // The parentheses are trimmed from both ends only, so "(2C12)" yields "2C12".
                    return textGc.TextString.Trim(new char[] { '(', ')' });
                }
                return null;
            }
        }
        /// <summary>
        /// 获得梁集中标注的标注信息，如配筋、尺寸、架立筋等信息，值为等角转换后的实体
        /// </summary>
        ///
        public List<TddText> JsNotes { get { return GetJzNoteList(); } }

        /// <summary>
        /// Counts spans from the last concentrated-layer text, skipping a trailing leader line. The
        /// digits inside the parentheses give the count, plus 1 for 'A' or 2 for 'B'. For example,
        /// "L1(2A)" gives 3 and "L1(3B)" gives 5. It returns 1 when there are fewer than two such
        /// entities, when the chosen entity is not text, or when no digits are found.
        /// </summary>
        public int GetStrideCount()
        {
            if (BeamNoteList.Count > 0)
            {
                var beamTextList = BeamNoteList.FindAll(p => jzNameList.Contains(p.Layer));
                if (beamTextList.Count > 1)
                {
                    TddEntity lastEntity = null;
                    if (beamTextList.Last() is TddLine)
                    {
                        lastEntity = beamTextList[beamTextList.Count - 2];
                    }
                    else
                    {
                        lastEntity = beamTextList.Last();
                    }

                    TddText lastText = lastEntity as TddText;
                    if (lastText != null)
                    {
                        int sIndex = lastText.TextString.IndexOf("(");
                        int eIndex = lastText.TextString.IndexOf(")");
                        // The substring runs from '(' up to but not including ')', so "L1(2A)"
                        // yields "(2A".
                        string stride = lastText.TextString.Substring(sIndex, eIndex - sIndex);
                        string pattern = @"\d+";
                        var reg = new System.Text.RegularExpressions.Regex(pattern);
                        var match = reg.Match(stride);
                        if (!string.IsNullOrEmpty(match.Value))
                        {
                            int count = int.Parse(match.Value);
                            // 'A' is checked before 'B', so a text containing both adds only 1.
                            if (stride.Contains("A"))
                            {
                                return count + 1;
                            }
                            else if (stride.Contains("B"))
                            {
                                return count + 2;
                            }
                            return count;
                        }

                        return 1;

                    }
                }

            }
            return 1;
        }

        /// <summary>
        /// 根据集中标注文本BeamNoAll 获取对应文件的跨数信息
        /// 文本例：L1(2A) L1(0) L1(3B)
        /// 11.12
        /// </summary>
        /// <returns></returns>
        public string GetBeamStride()
        {
            // Takes the text before the first ')' and returns what follows the '('; for example,
            // "L1(2A)250x500" gives "2A" and "L1(0)" gives "0".
            string[] stuffs = BeamNoAll.Split(')')[0].Trim().Split('(');
            return stuffs[1].Trim();
        }

        /// <summary>
        /// 11.17
        /// 获得梁的集中标注全部文本信息
        /// </summary>
        /// <returns></returns>
        private string GetBeamNoAll()
        {

            if (BeamNoteList.Count > 0)
            {
                // Leader lines are excluded here so that the last remaining concentrated entity is
                // the text holding the beam number.
                List<TddEntity> jzNoteList = BeamNoteList.FindAll(delegate(TddEntity p)
                {
                    return jzNameList.Contains(p.Layer) && p.RXClassName != "AcDbLine";
                });
                if (jzNoteList.Count > 0)
                {

                    // Uses the last matching entity in BeamNoteList order; null is returned when
                    // that entity is not a TddText.
                    TddEntity entity = jzNoteList.Last();
                    TddText beamNoAllText = entity as TddText;
                    if (beamNoAllText != null)
                    {
                        return beamNoAllText.TextString;
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// 11.20 获得梁编号
        /// 如L1A(2)中的L1A
        /// </summary>
        /// <returns></returns>
        public string GetBeamNo()
        {
            // Returns the first run of non-digit characters before the first '('; for "KL12(3)"
            // the prefix is "KL12" and the result is "KL", and for "L1A(2)" the run is "L".
            string[] stuffs = BeamNoAll.Split(new char[] { '(' });
            string pattern = @"\D+";
            var reg = new System.Text.RegularExpressions.Regex(pattern);
            var match = reg.Match(stuffs[0]);
            return match.Value;
        }

        /// <summary>
        /// 获得唯一编号 L1A -> 1
        /// </summary>
        /// <returns></returns>
        public string GetNo()
        {
            string[] stuffs = BeamNoAll.Split(new char[] { '(' });
            // Returns the digits only when they end the prefix: "L1(2)" gives "1", while a prefix
            // ending in a letter, such as "L1A", gives an empty string.
            string pattern = @"\d+\Z";
            var reg = new System.Text.RegularExpressions.Regex(pattern);
            var match = reg.Match(stuffs[0]);
            return match.Value;
        }



        /// <summary>
        /// 1 * 2 = 1
        /// 11.22
        /// </summary>
        /// <returns></returns>
        private string GetBeamWidth()
        {
            if (BeamNoAll != null)
            {
                // Splits on ')' dropping empty pieces; the second piece is the size text. For
                // "L1(2A)250x500", the pieces are "L1(2A" and "250x500", and the width is "250".
                string[] stuffs = BeamNoAll.Split(new char[] { ')' }, StringSplitOptions.RemoveEmptyEntries);
                if (stuffs.Length > 1)
                {
                    // The separator is the lowercase letter 'x' only.
                    string[] dimensionInfo = stuffs[1].Split(new char[] { 'x' });
                    return dimensionInfo[0];
                }
            }
            return null;

        }

        /// <summary>
        /// 1* 2 = 2
        /// 11.22
        /// </summary>
        /// <returns></returns>
        private string GetBeamHeight()
        {
            if (BeamNoAll != null)
            {
                string[] stuffs = BeamNoAll.Split(new char[] { ')' }, StringSplitOptions.RemoveEmptyEntries);
                if (stuffs.Length > 1)
                {
                    string[] dimensionInfo = stuffs[1].Split(new char[] { 'x' });
                    // Same split as GetBeamWidth, returning the part after 'x'; "250x500" gives
                    // "500".
                    return dimensionInfo[1];
                }
            }
            return null;

        }

        /// <summary>
        /// 11.19 获得方位枚举
        /// </summary>
        /// <returns></returns>
        private RelationOptionEnum GetTagType()
        {
            // Needs IntersectBeamPair, a leader line in BeamNoteList and at least one JsNotes
            // entry.
            Autodesk.Revit.DB.Curve beamCurve = IntersectBeamPair.MiddleCurve;
            Autodesk.Revit.DB.Line jzLine = GetJzLine();
            TddText copyText = JsNotes[0];
            XYZ startPoint = copyText.Position.ToXYZ();
            XYZ endPoint = copyText.AlignmentPoint.ToXYZ();
            // The label's reading direction runs from its insertion point to its alignment point,
            // both converted to Revit XYZ.
            XYZ copyDriection = (endPoint - startPoint).Normalize();
            XYZ jzLineDirection = jzLine.UnitVector();
            if (beamCurve is Line)
            {
                XYZ beamDirection = beamCurve.UnitVector();
                // The sign of the leader-versus-beam product picks the Down variants when positive
                // and the Up variants otherwise; the text running against the beam direction then
                // picks Left over Right.
                if (jzLineDirection.VectorProduct(beamDirection) > 0)
                {

                    if (copyDriection.IsOppositeDirection(beamDirection))
                    {
                        return RelationOptionEnum.LeftDown;
                    }
                    else
                    {
                        return RelationOptionEnum.RightDown;
                    }

                }
                else
                {
                    if (copyDriection.IsOppositeDirection(beamDirection))
                    {
                        return RelationOptionEnum.LeftUp;
                    }
                    else
                    {
                        return RelationOptionEnum.RightUp;
                    }

                }

            }

            // Beams whose middle curve is not a straight line always get RightUp.
            return RelationOptionEnum.RightUp;


        }

        /// <summary>
        /// 获得集中标注指引线的单位向量
        /// </summary>
        /// <returns></returns>
        public XYZ GetJzLineUnitVector()
        {
            // Uses the same first AcDbLine entity that GetJzLine picks for TagType, so both
            // calculations see the same leader.
            TddEntity tddEntity = GetTddLine();
            TddLine jzLine = tddEntity as TddLine;
            Line line = TddEntityConvert.GetLine(jzLine);
            XYZ jzDirection = (line.EndPoint() - line.StartPoint()).Normalize();
            switch (TagType)
            {
                // For the two Down tag types the start-to-end direction is flipped, so the
                // returned vector depends on TagType as well as on the line's drawn direction.
                case RelationOptionEnum.LeftDown:
                case RelationOptionEnum.RightDown:
                    {
                        jzDirection = jzDirection * -1;
                        break;
                    }
                default:
                    break;
            }
            return jzDirection;

        }

        /// <summary>
        /// 获得集中标注旁指引线
        /// </summary>
        /// <returns></returns>
        public TddEntity GetTddLine()
        {
            // Selects by entity class only, not by layer, so the first line anywhere in the group
            // is taken; returns null when there is none.
            var jzLines = BeamNoteList.FindAll(p =>
                p.RXClassName == "AcDbLine");
            if (jzLines == null | jzLines.Count == 0)
            {
                return null;
            }
            return jzLines.First();
        }

        /// <summary>
        /// 获得集中标注旁指引线
        /// </summary>
        /// <returns></returns>
        public Line GetJzLine()
        {
            var jzLines = BeamNoteList.FindAll(p =>
                p.RXClassName == "AcDbLine");
            if (jzLines == null | jzLines.Count == 0)
            {
                return null;
            }
            // Returns null when the group has no AcDbLine entity, which makes GetTagType and
            // GetJzLineUnitVector depend on a leader being present.
            TddLine line = jzLines.First() as TddLine;
            return TddEntityConvert.GetLine(line);
        }

        /// <summary>
        /// 获得一组梁集中标注实体，元素的顺序构成梁集中标注格式为 
        /// 第5个原素 跨数
        /// 第3个原素 钢筋配置
        /// 第2个元素 下排钢筋
        /// 第1个元素 腰筋
        /// 第4个元素 架立筋
        /// (当然这只是最大化显示的梁集中标注的格式)
        /// </summary>
        /// <returns></returns>
        private List<TddText> GetJzNoteList()
        {
            // Capacity is only a size hint; the list's real length comes from the switch below.
            List<TddText> jzNoteResultList = new List<TddText>(Math.Max(0, JzNoteList.Count - 1));
            List<TddEntity> jzEntityList = new List<TddEntity>(JzNoteList.ToArray());
            // Leader lines are removed from a copy, so BeamNoteList itself is not changed.
            jzEntityList.RemoveAll(p => p.RXClassName == "AcDbLine");
            // Reorders the label lines by their count: two or three lines are reversed. Four lines
            // become source indices 3, 1, 0, 2, and five lines become 4, 1, 0, 2, 3. A non-text
            // entity becomes a null entry through 'as'.
            switch (jzEntityList.Count)
            {
                case 1:
                    {
                        jzNoteResultList.Add(jzEntityList[0] as TddText);
                        break;
                    }
                case 2:
                    {
                        jzNoteResultList.Add(jzEntityList[1] as TddText);
                        jzNoteResultList.Add(jzEntityList[0] as TddText);
                        break;
                    }
                case 3:
                    {
                        jzNoteResultList.Add(jzEntityList[2] as TddText);
                        jzNoteResultList.Add(jzEntityList[1] as TddText);
                        jzNoteResultList.Add(jzEntityList[0] as TddText);
                        break;
                    }
                case 4:
                    {
                        jzNoteResultList.Add(jzEntityList[3] as TddText);
                        jzNoteResultList.Add(jzEntityList[1] as TddText);
                        jzNoteResultList.Add(jzEntityList[0] as TddText);
                        jzNoteResultList.Add(jzEntityList[2] as TddText);
                        break;
                    }
                case 5:
                    {
                        jzNoteResultList.Add(jzEntityList[4] as TddText);
                        jzNoteResultList.Add(jzEntityList[1] as TddText);
                        jzNoteResultList.Add(jzEntityList[0] as TddText);
                        jzNoteResultList.Add(jzEntityList[2] as TddText);
                        jzNoteResultList.Add(jzEntityList[3] as TddText);
                        break;
                    }

                // Zero or more than five label lines give an empty list.
                default: break;
            }


            return jzNoteResultList;
        }
    }
}

/*
 * Draws a stacked-text leader annotation: a leader between two picked points and one baseline plus
 * text note per entry of the form's text list. Optionally it adds more leaders meeting at the same
 * end point and marker instances on the leader. Create runs every pick inside one transaction.
 * GetTextLine turns the leader and a third pick into a map from baseline segment to text, plus a
 * connecting line; CreateText writes the text notes and draws the baselines and that connector as
 * detail lines. CreatePoint places the marker family. GetTextLine sets isDeleteOne, which
 * CreateText reads, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using RelationOptions = ZENTANOR.DotNetDll.Geometry.RelationOptions;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitText;

namespace ZENTANOR.RevitSign.Signs
{
    public class ModusLabelManage
    {
        private ExternalDataWrapper wrapper;
        private ModusLabelForm form;
        /// <summary>
        /// View right and up directions, captured once in the constructor; every offset and text
        /// orientation below is built from them.
        /// </summary>
        private XYZ basisX, basisY;
        public ModusLabelManage(ExternalDataWrapper _wrapper, ModusLabelForm _form)
        {
            wrapper = _wrapper;
            form = _form;
            basisX = wrapper.ActiveView.RightDirection;
            basisY = wrapper.ActiveView.UpDirection;
        }
        /// <summary>
        /// 功能：创建 模数标注
        /// 原理：先执行创建方法 ，根据自定义参数 计算创建标注
        /// </summary>
        /// <returns></returns>
        public Result Create()
        {
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateModusLabel");
            try
            {
                List<DetailCurve> list = new List<DetailCurve>();
                var point = wrapper.UIApp.PickPointT("请点取引线起点");
                if (point == null)
                {
                    // No transaction has started yet, so returning here needs no rollback.
                    return Result.Cancelled;
                }
                // With no text lines nothing more is picked, and the method returns Succeeded
                // without changing the document.
                if (form.ContextText.Count > 0)
                {
                    trans.Start();
                    // Temporary cross lines at the first point help the second pick snap; they are
                    // deleted right after that pick.
                    list = point.GetCorssLine();
                    var point2 = wrapper.UIApp.PickPointT("请点取引线终点");
                    if (point2 == null)
                    {
                        trans.RollBack();
                        return Result.Cancelled;
                    }
                    if (list.Count > 0)
                    {
                        wrapper.Doc.Deletes(list.ToList<Element>());
                        list.Clear();
                    }
                    var line = point.CreateBound(point2);
                    if (line == null)
                    {
                        // A degenerate leader rolls back the transaction but still reports
                        // Succeeded.
                        trans.RollBack(); return Result.Succeeded;
                    }
                    CurveArray curveArray = new CurveArray();
                    curveArray.Append(line);
                    var cus = curveArray.DrawDetailLines();
                    // list now holds cross lines at the leader end; they are removed just before
                    // the commit below.
                    list = point2.GetCorssLine();
                    var point3 = wrapper.UIApp.PickPointT("请确定文字与基线的方向与位置");
                    if (point3 != null)
                    {
                        //特殊情况 当第三个点选取的与第二个点一样时，为了生成的文字能保证一定方向而用
                        if (point3.IsEqual(point2) || point3.DotProduct(basisX).IsEqual(point2.DotProduct(basisX)))
                        {
                            // Example: if the third point shares the end point's coordinate along
                            // basisX, GetTextLine would measure a zero offset with no direction,
                            // so the point is moved 1000 mm along basisX, giving baselines 1000 mm
                            // long toward basisX.
                            point3 = point3 + basisX * 1000.0.ConvertToAPI();
                        }
                        Line xLine = null;
                        Dictionary<Line, string> dic = GetTextLine(line, point3, out xLine);//xline为下引线 dic为文字于线集合的键值对集合
                        if (dic.Count > 0)
                        {
                            var eList = CreateText(dic, xLine);
                            if (form.IsMultiLine)//选择多引出线
                            {
                                XYZ point4;
                                // Each further pick draws another leader to point2; a pick equal
                                // to point2 yields no line and is skipped.
                                while ((point4 = wrapper.UIApp.PickPointT("请点选其他引出线起点")) != null)//比如点击Esc和右击鼠标时跳出
                                {
                                    Line line2 = point4.CreateBound(point2);
                                    if (line2 == null) continue;
                                    var detail = wrapper.DocCreater.NewDetailCurve(wrapper.Doc.ActiveView, line2);
                                    if (detail != null)
                                    {
                                        detail.SetLineStyle(SysLineStyles.直线);
                                        eList.AddRange(cus.ToList());
                                        cus.Add(detail);
                                    }
                                    wrapper.Doc.Regenerate();
                                }
                            }
                            if (form.IsPoint)//选择选择标识点
                            {
                                List<XYZ> pointList = new List<XYZ>();
                                XYZ point4;
                                while ((point4 = wrapper.UIApp.PickPointT("请在标注引线上点选其他标注点")) != null)//比如点击Esc和右击鼠标时跳出
                                {
                                    //当多引出线
                                    if (form.IsMultiLine)
                                    {
                                        //在多个引出线内找不到包含该点的线则跳过该点
                                        if (cus.Count > 0)
                                        {
                                            // A marker point is kept only if it lies on the first
                                            // line of some leader in cus; with no leaders at all
                                            // it is accepted unchecked.
                                            bool isIn = false;
                                            foreach (var detailItem in cus)
                                            {
                                                var thisLine = detailItem.GetLines().FirstOrDefault();
                                                if (point4.IsOnLine(thisLine))
                                                {
                                                    isIn = true;
                                                    break;
                                                }
                                            }
                                            if (!isIn)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else//单引出线
                                    {
                                        // With a single leader, the pick is projected onto the
                                        // leader's line, and if it falls beyond the start the
                                        // leader is redrawn from there to the end. Example: leader
                                        // (0,0)→(10,0), pick (-3,1) projects to (-3,0); its
                                        // direction from the end matches the start's and it lies
                                        // outside the segment, so the leader becomes
                                        // (-3,0)→(10,0).
                                        point4 = line.VerticalPoint(point4);
                                        XYZ vec1 = line.StartPoint().Subtract(line.EndPoint()).Normalize();
                                        XYZ vec2 = point4.Subtract(line.EndPoint()).Normalize();
                                        if (vec1.IsEqual(vec2) && !point4.IsInLine(line.StartPoint(), line.EndPoint(), true))
                                        {
                                            line = point4.CreateBound(line.EndPoint());
                                            wrapper.Doc.Deletes(cus.ToList<Element>());
                                            curveArray.Clear();
                                            curveArray.Append(line);
                                            cus = curveArray.DrawDetailLines();
                                        }
                                    }
                                    // A point equal to an earlier one places no second marker.
                                    if (!pointList.Exists(p => p.IsEqual(point4)))
                                    {
                                        pointList.Add(point4);
                                        Element ele = CreatePoint(point4);
                                        if (ele != null)
                                        {
                                            eList.Add(ele);
                                        }
                                        wrapper.Doc.Regenerate();
                                    }
                                }
                            }
                            if (cus.Count > 0)
                            {
                                eList.AddRange(cus.ToList());
                            }
                            if (eList.Count > 0)
                            {
                                wrapper.Doc.Regenerate();
                                ElementSet set = new ElementSet();
                                eList.ForEach(p => { set.Insert(p); });
                            }
                        }
                        else//没有塞入文字集合
                        {
                            // Without any text the leader curves join list and are deleted
                            // together with the cross lines.
                            if (cus.Count > 0)
                            {
                                list.AddRange(cus);
                            }
                        }
                        if (list.Count > 0)
                        {
                            wrapper.Doc.Deletes(list.ToList<Element>());
                            list.Clear();
                        }
                        trans.Commit();
                        return Result.Succeeded;
                    }
                    // Reached only when the third pick was cancelled; the leader and cross lines
                    // are discarded.
                    trans.RollBack();
                }
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                MessageShow.Show(ex);
                return Result.Cancelled;
            }
        }
        /// <summary>
        /// Set by GetTextLine when a horizontal leader's third pick lies back toward the leader
        /// start; CreateText then skips the first baseline. It is only ever assigned true in this
        /// class.
        /// </summary>
        private bool isDeleteOne;
        /// <summary>
        /// 创建标注点
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private FamilyInstance CreatePoint(XYZ point)
        {
            SignCreateParams sParams = new SignCreateParams(wrapper);
            // The symbol comes from SignCreateParams for the LevelTagTypes member named as it
            // stands, with RelationOptions.Override.
            FamilySymbol sym = sParams.GetLevelTagSymbol(RelationOptions.Override, LevelTagTypes.模数标注界面定义);
            if (sym != null)
            {
                FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(point, sym, wrapper.Doc.ActiveView);
                if (instance != null)
                {
                    // Family parameter r gets half of form.D, e.g. D = 2 gives r = 1; no unit
                    // conversion happens here.
                    instance.SetParameter("r", form.D / 2.0);
                    return instance;
                }
            }
            return null;
        }
        private Dictionary<Line, string> GetTextLine(Line line, XYZ vecPoint, out Line sLine)
        {
            var items = form.ContextText;
            Dictionary<Line, string> dic = new Dictionary<Line, string>();
            // Starts as a 1000 mm reference line from the leader end along the view up direction.
            // The third pick's perpendicular distance to it becomes the baseline length, and the
            // direction from the foot to the pick becomes the baseline direction.
            sLine = wrapper.ActiveView.UpDirection.VectorToLine(line.EndPoint(), 1000.0.ConvertToAPI(), false);
            XYZ point1 = sLine.VerticalPoint(vecPoint);
            double dis = point1.FindDistance(vecPoint);
            XYZ mtVec = vecPoint.Subtract(point1).Normalize();
            XYZ lineVec = line.EndPoint().Subtract(line.StartPoint()).Normalize();
            double mt = 1.2;
            double ang = line.GetSlopeAngle().ToRadian();
            // For slope angles strictly between 0 and π the text order is reversed and mt stays
            // 1.2; otherwise mt becomes -1.2, so the baselines step along the opposite of basisY.
            if (ang > 0 && ang < Math.PI)
            {
                items.Reverse();//当向下生成时需要反向处理文字排序
            }
            else
            {
                //Math.PI = 180 or Math.PI * 2 = 360
                if (ang.IsEqual(0) || ang.IsEqual(Math.PI) || ang.IsEqual(Math.PI * 2))
                {
                    XYZ point2 = line.VerticalPoint(vecPoint);
                    XYZ Vec2 = point2.Subtract(line.EndPoint()).Normalize();
                    // Horizontal leaders only. Example: leader (0,0)→(10,0) with third pick (15,5)
                    // projects to (15,0), pointing the same way as the leader, so nothing changes;
                    // pick (4,5) projects to (4,0), pointing back, so isDeleteOne is set.
                    if (!lineVec.IsEqual(Vec2))//从上往下拉引线时，删掉根引线
                    {
                        isDeleteOne = true;
                    }
                }
                mt = -1.2;//使其文字往上偏移
            }
            double height = 0;
            XYZ spt = null;
            // Line height is measured from the first item only and converted from inches to mm,
            // then to internal units; every line uses this spacing.
            double h = TagUntil.GetHeight(items[0], form.FontType, form.FontSize);//高度值
            h = UnitConverter.InchToMM(h).ConvertToAPI();

            for (int i = 0; i < items.Count; i++)
            {
                string Context = items[i];
                // Each baseline starts at the leader end, offset by height·mt along basisY.
                // Example: h = 3 gives offsets 0, 4.5 and 9 for three lines, since height grows by
                // 1.25h and mt is 1.2.
                XYZ pt1 = line.EndPoint() + basisY * height * mt;
                XYZ pt2 = pt1 + mtVec * dis;
                Line otherLine = pt1.CreateBound(pt2);
                if (otherLine != null)
                {
                    dic.Add(otherLine, Context);
                    if (i == 0)
                    {
                        spt = pt1;//文字的起点
                    }
                    if (i + 1 >= items.Count)
                    {
                        // On the last item the out line is replaced by the segment from the first
                        // to the last baseline start, which CreateText draws as the connector.
                        sLine = spt.CreateBound(pt1);
                        break;
                    }
                    height += h + h / 4;
                }
            }
            return dic;
        }

        private List<Element> CreateText(Dictionary<Line, string> dic, Line sline)
        {
            List<Element> eList = new List<Element>();
            if (dic != null && dic.Count > 0)
            {
                TextNoteType mType = wrapper.Doc.GetTextNodeType(form.FontType, form.FontSize, form.WidthHeightScale);
                CurveArray carves = new CurveArray();
                if (sline != null)
                {
                    carves.Append(sline);
                }
                TextAlignFlags horPar = TextAlignFlags.TEF_ALIGN_LEFT;
                var lines = dic.Keys.ToList();//排序在前
                double r = 0.0;
                TextNote txt;
                // A throwaway note holding one character at the origin serves as a measuring
                // stick; r becomes half its width, and the note is deleted at the end.
                double w = TagUntil.GetWidth("a", form.FontType, form.FontSize, form.WidthHeightScale);
                txt = wrapper.DocCreater.NewTextNote(wrapper.ActiveView,
                new XYZ(0, 0, 0), basisX, basisY, w, horPar, "a");
                if (txt != null && mType != null)
                {
                    txt.TextNoteType = mType;
                    r = UnitConverter.PointToMM(txt.Width).ConvertToAPI() / 2;
                }
                Line line = lines[0];
                XYZ unit = line.UnitVector();
                // Left alignment when the first baseline runs along basisX, otherwise right
                // alignment.
                if (unit.IsEqual(basisX))//从右往左或从左往右
                {
                    horPar = TextAlignFlags.TEF_ALIGN_LEFT;
                }
                else//从上往下方向 svVec
                {
                    horPar = TextAlignFlags.TEF_ALIGN_RIGHT;
                }
                double h = TagUntil.GetHeight(dic[line], form.FontType, form.FontSize);//字体高度
                h = UnitConverter.InchToMM(h).ConvertToAPI();
                double yPoint = 0.0;
                for (int i = 0; i < lines.Count; i++)
                {
                    line = lines[i];
                    string Context = dic[line];
                    double v = TagUntil.GetWidth(Context, form.FontType, form.FontSize, form.WidthHeightScale);
                    v = UnitConverter.PointToMM(v).ConvertToAPI();
                    // The width budget counts bytes in Encoding.Default, not characters. Example:
                    // r = 1, a two-byte text and LineOffset 1 give mLen = 1·(2+2+1) = 5; yPoint
                    // keeps the largest such value.
                    int len = System.Text.Encoding.Default.GetByteCount(Context);
                    double mLen = r * (2 + len + form.LineOffset);

                    if (mLen > yPoint)//取引出线最长的长度来给上引线赋值
                    {
                        yPoint = mLen;
                    }
                    XYZ startPoint = line.StartPoint();
                    //将文字的基线加入到集合中
                    if (i != 0 || (i == 0 && !isDeleteOne))//绘制最下面一条线
                    {
                        // The first baseline is left out when GetTextLine set isDeleteOne.
                        carves.Append(line);
                    }
                    // WidthHeightScale is used here as a length along the baseline.
                    startPoint += unit * form.WidthHeightScale;//文字方向的偏移
                    // When not on top, text starts at the baseline end raised h/2; when on top, it
                    // starts near the baseline start raised 1.25h.
                    if (!form.IsTop)
                    {
                        startPoint = line.EndPoint();
                        startPoint += basisY * h / 2;//上偏移
                    }
                    else
                    {
                        startPoint += basisY * (h + h / 4);//上偏移
                    }
                    var txt2 = wrapper.DocCreater.NewTextNote(wrapper.ActiveView,
                        startPoint, basisX, basisY, v, horPar, Context);
                    if (txt2 != null && mType != null)
                    {
                        txt2.TextNoteType = mType;
                    }
                    eList.Add(txt2);
                }
                List<DetailCurve> cus;
                CurveArray tempAry = new CurveArray();
                if (form.IsTop)//特殊解决 向上引出符号，且该符号的文字有j符号
                {
                    // With IsTop, every curve whose end X differs exactly from its start X in
                    // model coordinates is redrawn from its start with length yPoint, so all such
                    // lines match the longest text. Curves whose start and end X are equal are
                    // kept as they are.
                    foreach (Line l in carves)
                    {
                        if (!l.StartPoint().X.Equals(l.EndPoint().X))
                        {
                            XYZ maxt = l.StartPoint() + l.UnitVector() * yPoint;
                            Line mt = l.StartPoint().CreateBound(maxt);
                            tempAry.Append(mt);
                        }
                        else
                        {
                            tempAry.Append(l);
                        }
                    }
                    cus = tempAry.DrawDetailLines();
                }
                else
                {
                    cus = carves.DrawDetailLines();
                }
                eList.AddRange(cus.ToList());
                wrapper.Doc.Delete(txt.Id);//删除测量用文字
            }
            return eList;
        }
    }

}

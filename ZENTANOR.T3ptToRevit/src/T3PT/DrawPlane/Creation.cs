/*
 * Converts T3PT drawing entities (index markers, section tags, leaders, arcs, circles, lines,
 * polylines, texts and aligned dimensions) into Revit geometry and view-specific elements, working
 * through the wrapper's document, application and creator. Point lists are converted with
 * Util.ConvertToXYZ, mapped into the view with Util.TransformXYZ for index markers, tags and
 * texts, then joined point-to-point into segments and drawn as detail lines. All text placement
 * goes through CreateTextNote, which creates the note, rotates it and applies a text note type.
 * DrawArc, DrawCircle and DrawLine only build geometry objects and return them, yielding null when
 * anything throws.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using System;
using System.IO;
using Autodesk.Revit.DB.Events;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.T3ptEntityData.Data.Figure.Dimension;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;


namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    public class Creation
    {
        /// <summary>
        /// Supplies Doc, DocCreater and App to every drawing method; it is assigned once, by the
        /// constructor.
        /// </summary>
        ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper;
        public Creation(ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// Joins consecutive points into segments (n points give n-1 segments), draws them as
        /// detail lines, then places a detail tag at the end of the last segment that was built and
        /// stores joint data on that tag.
        /// </summary>
        public void DrawIndex(TDbIndex item, View drawView)
        {
            Line lineUsed = null;
            Line firstLine = null;
            List<TDbPoint> listpt = item.mptCenter;

            var isElevationView = (drawView.ViewType == ViewType.Section);
            // The value 710 is converted by ConvertToAPI into internal units and used as the
            // sideways shift applied only in section views.
            double helfThickMm = DoubleExtend.ConvertToAPI(710);

            CurveArray rectangle = new CurveArray();
            for (int i = 0; i < listpt.Count; i++)
            {

                XYZ p1 = Util.ConvertToXYZ(listpt[i]);

                p1 = Util.TransformXYZ(p1, drawView);
                // The last point has no successor, so with 3 points the segments are 0-1 and 1-2.
                if (i + 1 < listpt.Count)
                {
                    XYZ p2 = Util.ConvertToXYZ(listpt[i + 1]);
                    p2 = Util.TransformXYZ(p2, drawView);

                    // A pair with a null converted point is skipped, and lineUsed keeps the
                    // previous segment.
                    if (p1 != null && p2 != null)
                    {
                        if (isElevationView)
                        {
                            // Both ends move by the same amount against RightDirection, so the
                            // segment shifts sideways without changing length or direction.
                            p1 -= drawView.RightDirection * helfThickMm;
                            p2 -= drawView.RightDirection * helfThickMm;
                        }

                        // lineUsed is overwritten on each pass, so after the loop it holds the
                        // last segment drawn; the tag below is placed from it.
                        lineUsed = p1.CreateBound(p2);
                        if (firstLine == null)
                        {
                            firstLine = lineUsed;
                        }

                        rectangle.Append(lineUsed);
                    }
                }
            }
            rectangle.DrawDetailLines(drawView);

           
            // No tag is created when no segment was built, for example with fewer than two points.
            if (lineUsed != null)
            {
                
                XYZ vectorX = lineUsed.UnitVector();

                XYZ parmter = lineUsed.EndPoint();

                //插入注释
                FamilyInstance g = Util.CreateDetailTag(wrapper.Doc, parmter, item.strIndexCode, item.strMapCode, vectorX, drawView);
                
                // The joint number from midData is stored under DataEnum._1045_Number and the
                // midData text as joint XData, both on the created tag.
                int nid = RClrOfcep_UPI.getJointNodeNumId(item.midData);
                g.SetElementData<int>(DataEnum._1045_Number, nid);
                
                ZentanorLevel.SetJointXData(g, item.midData.ToString());//存Joint数据
            }
        }

        /// <summary>
        /// Looks up the element named by midData, ensures it has the text parameter "截面标识", writes
        /// item.mText into it and tags the element at the text centre; in section views the
        /// vertical mode becomes baseline and the centre is moved relative to the element's
        /// location line.
        /// </summary>
        public void DrawTag(TDbText item, View drawView)
        {
            XYZ center = Util.ConvertToXYZ(item.mptCenter);
           
            Element elem = Util.GetElementByTag(wrapper.Doc, item.midData);
          
            // Nothing is written or tagged when the centre cannot be converted or no element is
            // found.
            if (center != null && elem != null)
            {
                center = Util.TransformXYZ(center, drawView);
                // The parameter must exist before SetParameter, so when it is missing it is bound
                // as a text parameter to the element's category from the shared parameter file.
                if (!elem.ExsitsParameter("截面标识"))
                {
                    bool insertToGroup = false;

                    ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, "截面标识", (BuiltInCategory)elem.Category.Id.IntegerValue,
                           ParameterType.Text, "ZentanorSharedParameters.txt",
                           "ZentanorParameters", insertToGroup);
                   
                }
                elem.SetParameter("截面标识", item.mText);

                ETextVertMode vertMode = Util.GetVerEnum(item.mTextVertMode);
               //剖面视图添加的标记 要一直保持水平 所以将文字垂直竖直设置为baseline
    
                if (drawView.ViewType == ViewType.Section)
                {
                    vertMode = ETextVertMode.VertBaseLine;
                    LocationCurve lc = elem.Location as LocationCurve;
                    if (lc != null)
                    {
                        XYZ startPoint = lc.Curve.StartPoint();
                        XYZ endPoint = lc.Curve.EndPoint();
                        // A straight line through the curve's end points is used, so for a curved
                        // location the chord is what VerticalPoint works against.
                        Line lineModel = startPoint.CreateBound(endPoint);
                        center = lineModel.VerticalPoint(center);
                    }
                }
               
                CreateTag(drawView, center, elem, vertMode);
            }
        }

        public void CreateTag(View drawView, XYZ point, Element elem, ETextVertMode vertMode)
        {
            FamilySymbol tagFmys = Util.GetTagSymbol(wrapper.Doc, vertMode);
            // The tag is created by category, without a leader and horizontal; its type is then
            // switched to the symbol chosen by vertMode and its head set to the given point.
            IndependentTag tag = wrapper.DocCreater.NewTag(drawView, elem, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, point);
            tag.ChangeTypeId(tagFmys.Id);
            tag.TagHeadPosition = point;
        }

        /// <summary>
        /// Builds an annotation family from the template in AppRunPath, draws the given curves plus
        /// a circle and a line in its "图纸" view, saves it under a new GUID name and returns that
        /// path; null curves, an empty list or a failed template load return null.
        /// </summary>
        public string CreateTagFamily(XYZ point, XYZ vector, string top, string bottom, FamilySymbol symbol, List<Curve> curves)
        {
            if (curves != null && curves.Count > 0)
            {
                string rfaFile = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\公制常规注释.rft");
                Document doc = wrapper.App.NewFamilyDocument(rfaFile);
               
                if (doc == null)
                {
                    MessageShow.Show("族文件创建失败！");
                    return null;
                }
                Autodesk.Revit.Creation.FamilyItemFactory creater = doc.FamilyCreate;
                Transaction tran = new Transaction(doc, Guid.NewGuid().ToString());
                tran.Start();

                View viewTable = doc.GetView("图纸");
                // Size is 5 times the view scale before conversion, so scale 50 gives 250.
                double dhscale = 5 * viewTable.Scale;
                double dhscaleApi = DoubleExtend.ConvertToAPI(dhscale);

                // The circle centre lies one radius from point along vector, and endCpt one radius
                // further, so the circle passes through point and endCpt and lineArrow is its
                // diameter.
                XYZ startCpt = point + vector * dhscaleApi;

                XYZ endCpt = startCpt + vector * dhscaleApi;

                Arc arcRadius = startCpt.NewArc(dhscaleApi, 0, 2 * Math.PI, XYZ.BasisX, XYZ.BasisY);


                Line lineArrow = point.CreateBound(endCpt);


                
                // The caller's list is extended in place and keeps these two curves after the
                // call.
                curves.Add(arcRadius);
                curves.Add(lineArrow);

                curves.ForEach(p =>
                {
                    creater.NewDetailCurve(viewTable, p);
                });
                // Committed before SaveAs, because Revit does not allow saving a document while a
                // transaction is open.
                tran.Commit();

                // A fresh GUID per call gives each saved family its own file, so earlier results
                // are not overwritten.
                string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\" + Guid.NewGuid().ToString() + ".rfa");
                doc.SaveAs(path);
                doc.Close();
                return path;
            }
            return null;
        }
        /// <summary>
        /// Builds segments from consecutive points without a view transform; every segment but the
        /// last is drawn here, and the last is handed to CreateText, which draws it (possibly
        /// shortened) together with the text.
        /// </summary>
        public void DrawLeader(TDbLeader item, View drawView)
        {
            Line lastLine = null;
            Line firstLine = null;
            List<TDbPoint> listpt = item.mptCenter;
            var curveArray = new CurveArray();
            for (int i = 0; i < listpt.Count; i++)
            {

                XYZ p1 = Util.ConvertToXYZ(listpt[i]);

                if (i + 1 < listpt.Count)
                {
                    XYZ p2 = Util.ConvertToXYZ(listpt[i + 1]);
                    if (p1 != null && p2 != null)
                    {
                        lastLine = p1.CreateBound(p2);

                        if (lastLine != null)
                        {
                            if (firstLine == null)
                            {
                                firstLine = lastLine;
                            }
                            // Excludes the final segment: with 4 points, 0-1 and 1-2 are drawn
                            // here and 2-3 goes to CreateText.
                            if (i + 2 < listpt.Count)
                            {
                                curveArray.Append(lastLine);
                            }
                        }
                    }
                }
            }

            curveArray.DrawDetailLines(drawView);


            if (lastLine != null)
            {
                #region 创建标注
                //绘制文字标注
                TDbTextInfo textInfo = item.mtextStyle;

                // Font size is fixed at 2.5 whatever the style holds, and only the first top and
                // first bottom string are used.
                double fontSize = 2.5;
                string fontType = string.IsNullOrEmpty(textInfo.Name) ? "Arial" : textInfo.Name;
                string strTop = item.mpAryTextsT.Count > 0 ? item.mpAryTextsT[0] : "";
                string strButtom = item.mpAryTextsB.Count > 0 ? item.mpAryTextsB[0] : "";
                CreateText(lastLine, fontType, fontSize, textInfo.dFactor, strTop, strButtom, drawView);
                #endregion
            }
        }
        /// <summary>
        /// 创建文字，包括引出线文字、标题文字
        /// </summary>
        /// <param name="lastLine"></param>
        /// <param name="fontType"></param>
        /// <param name="fontSize"></param>
        /// <param name="dFactor"></param>
        /// <param name="text"></param>
        /// <param name="strbottom"></param>
        /// <param name="drawView"></param>
        private void CreateText(Line lastLine, string fontType, double fontSize, double dFactor, string text, string strbottom, View drawView)
        {
            // The plain font measures height; the font scaled by dFactor measures width, so wide
            // or narrow styles change the leader length.
            System.Drawing.Font textFont = new System.Drawing.Font(fontType, (float)Convert.ToDouble(fontSize), System.Drawing.GraphicsUnit.Millimeter);

            System.Drawing.Font textFactorFont = new System.Drawing.Font(fontType, (float)Convert.ToDouble(fontSize * dFactor), System.Drawing.GraphicsUnit.Millimeter);

            TextNoteType textNoteType = wrapper.Doc.GetTextNodeType(fontType, fontSize,dFactor);

            double width = 0;
            double height = 0;
            XYZ vector = lastLine.UnitVector();
            XYZ viewUp = drawView.UpDirection;

            XYZ p1 = lastLine.EndPoint();
            TextAlignFlags alignment = TextAlignFlags.TEF_ALIGN_LEFT;

            // Built from the identity basis at the origin, so vectorX equals vector.
            XYZ vectorX = new Transform(Transform.Identity)
            {
                BasisX = XYZ.BasisX,
                BasisY = XYZ.BasisY,
                BasisZ = XYZ.BasisZ,
                Origin = XYZ.Zero
            }.OfVector(vector);

            // A segment running towards negative X aligns text left, towards positive X right, and
            // a segment with no X component centres it.
            if (vectorX.X < 0)
            {
                alignment = TextAlignFlags.TEF_ALIGN_LEFT;
            }
            else if (vectorX.X > 0)
            {
                alignment = TextAlignFlags.TEF_ALIGN_RIGHT;
            }
            else
            {
                alignment = TextAlignFlags.TEF_ALIGN_CENTER;
            }
         


            //获得文字旋转角度
            double rotateAngle = lastLine.GetSlopeAngle().ToRadian();

            // For slopes in [0, 2π) this keeps the angle between -π/2 and π/2: 180° becomes 0,
            // 210° becomes 30°, 135° becomes -45°.
            rotateAngle = rotateAngle.IsEqual(Math.PI) ? 0 : rotateAngle;

            rotateAngle = rotateAngle > Math.PI ? rotateAngle - Math.PI : rotateAngle;

            if (rotateAngle > Math.PI / 2 && rotateAngle < Math.PI)
            {
                rotateAngle = -(Math.PI - rotateAngle);
            }

            // Unit direction from the segment start towards its end, used to rebuild the segment
            // at text length.
            XYZ marray = (p1 - (lastLine.StartPoint())).Normalize();

            if (!string.IsNullOrEmpty(text))
            {
                // Width and height come back in points and are converted to millimetres before
                // scaling.
                width = ComMethod.GetMaxWidth(textFactorFont, text);
                height = ComMethod.GetMaxHeight(textFont, text);
                width = UnitConverter.PointToMM(width);
                height = UnitConverter.PointToMM(height);
                //转换实际的偏移距离
                double mm = DoubleExtend.ConvertToAPI(width * drawView.Scale);
               
                // Adds one character's average share: width 10 mm at scale 100 gives 1000
                // converted, and a 5-character text adds a fifth of it.
                mm = mm + mm / text.Length;

                // The segment is rebuilt from its start to this new end, so its length follows the
                // text width rather than the original end point.
                p1 = (lastLine.StartPoint() + marray * mm);

              
                //将文字移动一些位置
                lastLine = (lastLine.StartPoint()).CreateBound(p1);
                wrapper.DocCreater.NewDetailCurve(drawView, lastLine);
                // The top text is raised along the view's up direction by a third of the measured
                // height.
                XYZ center = p1 + viewUp * height / 3;

                CreateTextNote(center, DoubleExtend.ConvertToAPI(width), alignment, text, rotateAngle, drawView, textNoteType);
            }
            else
            {
                // With no top text, the last segment is drawn unchanged.
                wrapper.DocCreater.NewDetailCurve(drawView, lastLine);
            }

            // The bottom text is placed at p1, which is the rebuilt end when top text exists and
            // the original end otherwise.
            if (!string.IsNullOrEmpty(strbottom))
            {
                width = ComMethod.GetMaxWidth(textFactorFont, strbottom);
                width = UnitConverter.PointToMM(width);
                XYZ center = p1;
                CreateTextNote(center, DoubleExtend.ConvertToAPI(width), alignment, strbottom, rotateAngle, drawView, textNoteType);
            }
        }

        /// <summary>
        /// 创建圆弧边
        /// </summary>
        /// <param name="item"></param>
        public Arc DrawArc(TDbArc item)
        {
            // Returns null without building anything when the radius exceeds 7000; start and end
            // angles are passed through as stored, and any exception also yields null.
            Arc arc = null;
            try
            {
                if (item.dRadius > 7000)//半径大于7米的圆弧处理耗时过长，过滤掉
                {
                    return arc;
                }
                XYZ center = Util.ConvertToXYZ(item.ptCenter);
                double radius = DoubleExtend.ConvertToAPI(item.dRadius);
                arc = center.NewArc(radius, item.dAngleS, item.dAngleE, XYZ.BasisX, XYZ.BasisY);
              
            }
            catch { }
            return arc;
        }

        /// <summary>
        /// 创建圆
        /// </summary>
        /// <param name="item"></param>
        public Arc DrawCircle(TDbCircle item)
        {
            // Builds a full 0 to 2π arc in the XY plane around the converted centre; any exception
            // yields null.
            Arc arc = null;
            try
            {
                XYZ center = Util.ConvertToXYZ(item.ptCenter);
                double radius = DoubleExtend.ConvertToAPI(item.dRadius);
                arc = center.NewArc(radius, 0, 2 * Math.PI, XYZ.BasisX, XYZ.BasisY);
            }
            catch { }
            return arc;
        }

        /// <summary>
        /// 创建线
        /// </summary>
        /// <param name="item"></param>
        public Line DrawLine(TDbLine item)
        {
            // Any exception while converting or building yields null rather than a line.
            Line line = null;
            try
            {
                XYZ start = Util.ConvertToXYZ(item.ptStart);
                XYZ end = Util.ConvertToXYZ(item.ptEnd);
                line = start.CreateBound(end);
            }
            catch { }
            return line;
        }
        /// <summary>
        /// Turns each pair of consecutive points into a line or, when the matching bulge is
        /// nonzero, an arc, adds a closing segment from last to first when bClose is set, draws
        /// them all, and restyles them when dWidth is nonzero; 3 points give 2 segments open or 3
        /// closed.
        /// </summary>
        public List<DetailCurve> DrawPolyLine(TDbPolyLine item, View drawView)
        {
            List<Curve> curveList = new List<Curve>();
            List<DetailCurve> detailList = new List<DetailCurve>();
            try
            {
                List<TDbPoint> listpt = item.mPolyLine;

                // Fewer than two points create nothing and return an empty list.
                if (listpt.Count > 1)
                {
                    for (int i = 0; i < listpt.Count; i++)
                    {
                        var pt1 = Util.ConvertToXYZ(listpt[i]);
                        XYZ pt2 = null;
                        if (i + 1 < listpt.Count)
                        {
                            pt2 = Util.ConvertToXYZ(listpt[i + 1]);
                        }
                        else if(item.bClose)
                        {
                            pt2 = Util.ConvertToXYZ(listpt[0]);
                        }
                        if (pt2 != null)
                        {

                            try
                            {
                                double dis = pt1.FindDistance(pt2);
                                if (dis < DoubleExtend.ConvertToAPI(1))//如果两点之间距离小于1毫米 则不创建线
                                {
                                    continue;
                                }

                                Curve curveF = null;
                                // The bulge list may be shorter than the point list; missing
                                // entries are treated as straight segments.
                                if (item.arBulgs.Count <= i || item.arBulgs[i] == 0)
                                {
                                    curveF = pt1.CreateBound(pt2);
                                }
                                else
                                {
                                    var xyzPairTPlt = new XYZPair(pt1, pt2);
                                    var arcPt = xyzPairTPlt.GetArcMiddlePt(item.arBulgs[i]);
                                    // The arc passes through both points and the middle point
                                    // derived from the bulge.
                                    curveF = pt1.NewArc(pt2, arcPt);
                                }

                                if (curveF != null)
                                {
                                    curveList.Add(curveF);
                                }
                             }
                            catch (Exception ex)
                            {
                                // A failing segment is reported and skipped, and the remaining
                                // segments are still built.
                                MessageShow.Show(ex);
                            }
                        }
                    }
                }

                CurveArray ca = new CurveArray();
                curveList.ForEach(p =>
                {
                    ca.Append(p);
                });
                // DrawDetailLines runs only when at least one curve survived.
                if (ca.Size > 0)
                {
                    detailList = ca.DrawDetailLines(drawView);
                }

                // A nonzero width is shown as black custom-dashed detail lines, not as a line
                // thickness.
                if (item.dWidth!= 0 &&detailList!= null&&detailList.Count>0)
                {
                    foreach (DetailCurve detailCurveItem in detailList)
                    {
                        wrapper.Doc.SetDetailCurveStyle(detailCurveItem, new Color((byte)0, (byte)0, (byte)0), LineStyle.CustomDashed, drawView);
                    }
                }

            }
            catch(Exception ex)
            {
                // Errors are reported, and the list built before the failure, possibly empty, is
                // still returned.
                MessageShow.Show(ex);
            }
          
            return  detailList;
        }

        /// <summary>
        /// 创建文本
        /// </summary>
        /// <param name="item"></param>
        /// <param name="drawView"></param>
        public TextNote DrawText(TDbText item, View drawView, bool isTable = false)
        {
            // Places a text note at the converted centre with a fixed 2.5 font size, shifting it
            // along the view's up direction by the converted font size: up for baseline and bottom
            // modes, down for top mode, unchanged otherwise.
            XYZ center = Util.ConvertToXYZ(item.mptCenter);
            center = Util.TransformXYZ(center, drawView);

            double fontSize = 2.5;
            string fontType = string.IsNullOrEmpty(item.mName) ? "Arial" : item.mName;
            var textType = wrapper.Doc.GetTextNodeType(fontType, fontSize, item.mWidthFactor);
            double width = Util.GetTextWidth(item.mText, fontType, fontSize, item.mWidthFactor);

            TextAlignFlags alignment = GetAlignFlag(item);
            if (isTable)
            {
                // Table text is always centred, whatever its own horizontal mode.
                alignment = TextAlignFlags.TEF_ALIGN_CENTER;
            }
            switch (Util.GetVerEnum(item.mTextVertMode))
            {
                case ETextVertMode.VertBaseLine:
                case ETextVertMode.VertBottom:
                    center += drawView.UpDirection * fontSize.ConvertToAPI();
                    break;
                case ETextVertMode.VertTop:
                    center -= drawView.UpDirection * fontSize.ConvertToAPI();
                    break;
            }
            string text = item.mText;
            double angle = item.mAngle;
            return CreateTextNote(center, width, alignment, text, angle, drawView, textType);
        }

        /// <summary>
        /// Horizontal modes map left to left and right to right, aligned to TEF_ALIGN_BOTTOM, and
        /// middle or any other value to centre.
        /// </summary>
        private static TextAlignFlags GetAlignFlag(TDbText item)
        {
            var alignment = TextAlignFlags.TEF_ALIGN_CENTER;
            switch ((ETextHorzMode)item.mTextHorzMode)
            {
                case ETextHorzMode.HorzLeft:
                    alignment = TextAlignFlags.TEF_ALIGN_LEFT;
                    break;
                case ETextHorzMode.HorzRight:
                    alignment = TextAlignFlags.TEF_ALIGN_RIGHT;
                    break;
                case ETextHorzMode.HorzAligned:
                    alignment = TextAlignFlags.TEF_ALIGN_BOTTOM;
                    break;
                case ETextHorzMode.HorzMiddle:
                    break;
            }
            return alignment;
        }

        private TextNote CreateTextNote(XYZ point, double width, TextAlignFlags align, string text, double angle, View drawView, TextNoteType type)
        {
            // The view's right and up directions become the note's axes, so unrotated text lies
            // flat in the view plane.
            XYZ right = drawView.RightDirection;
            XYZ up = drawView.UpDirection;
            XYZ vp = drawView.ViewDirection;
            
            TextNote note = wrapper.DocCreater.NewTextNote(drawView, point, right, up,
                width,
                align,
                text);

            if (note != null)
            {
                // Angles equal to zero by IsEqual skip the rotation.
                if (!angle.IsEqual(0))// 使用法向角度计算方式
                {
                    // A unit-length line along the view direction serves as a rotation axis
                    // perpendicular to the view plane.
                    XYZ p1 = point + vp * 1;
                    Line l1 = point.CreateBound(p1);
                    wrapper.Doc.RotateElement(note, l1, angle);
                }
                // With a null type the note keeps the document's default text type.
                if (type != null)
                {
                    note.TextNoteType = type;
                }
            }
            return note;

        }


        /// <summary>
        ///创建线性标注 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="detailList"></param>
        /// <param name="type"></param>
        /// <param name="drawView"></param>
        public void DrawDimensin(TDbAlignedDimension item, List<DetailCurve> detailList, DimensionType type, View drawView)
        {
            // The three points are converted without a view transform and passed with the detail
            // curves and dimension text to Util.CreateDimension.
            XYZ dimLinePoint = Util.ConvertToXYZ(item.mDimLinePoint);
            XYZ startPoint = Util.ConvertToXYZ(item.mXLine1Point);
            XYZ endPoint = Util.ConvertToXYZ(item.mXLine2Point);
            Util.CreateDimension(wrapper.Doc, detailList, startPoint, endPoint, dimLinePoint, drawView, item.mDimensionText, type);
        }
    }
}

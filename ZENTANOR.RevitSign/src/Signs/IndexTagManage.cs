/*
 * Places an index tag in the active Revit view from interactive picks. Create reads the user's
 * options from the form and collects points, an optional arc and leader lines from the user. It
 * draws each piece as a detail curve inside one transaction, so it stays visible while later picks
 * run, and finally places the tag family instance and its two text notes through CreateDetailTag.
 * For cut-type tags it then draws short section marks along the first leader line with DrawCutLine
 * and TrimStartAndEnd. Text and underline placement reads the field r, so Create must scale it
 * before any tag is created.
 */
namespace ZENTANOR.RevitSign.Signs
{
    using ZENTANOR.RevitBaseDll.Extends;
    using Autodesk.Revit.Creation;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using ZENTANOR.DotNetDll;

    public class IndexTagManage
    {
        /// <summary>
        /// Supplies the document, active view, UI application and creation object used throughout.
        /// </summary>
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// Source of every user option: tag type, top and bottom texts, font, numbers, and the
        /// range, extra-point, cut and extension flags.
        /// </summary>
        private IndexTagForm form;
        /// <summary>
        /// Spacing beside the tag point: text offsets and the underline gap use r * 2. It starts as
        /// 5.0 passed through ConvertToAPI, and Create multiplies it by the view scale.
        /// </summary>
        private double r = 5.0.ConvertToAPI();

        public IndexTagManage(ExternalDataWrapper _wrapper, IndexTagForm _form)
        {
            this.wrapper = _wrapper;
            this.form = _form;
        }

        /// <summary>
        /// Runs the whole interactive placement for the chosen tag type. Returns Cancelled when a
        /// required first pick is abandoned, on an unknown type or on an exception. Abandoning the
        /// optional second leader or the tag position rolls everything back but still returns
        /// Succeeded.
        /// </summary>
        public Result Create()
        {
            // createText and getTextLocation read r afterwards, so this scaling must happen before
            // any tag is created.
            this.r *= this.wrapper.ActiveView.Scale;
            Transaction transaction = new Transaction(this.wrapper.Doc, "ZentanorCreateIndexTag");
            // Gathers the created curves, notes and tag instance; the helpers insert into it.
            ElementSet elemSet = new ElementSet();
            try
            {
                switch (this.form.IndexTagType)
                {
                    case IndexTagType.NoneLineIndex:
                    {
                        // A tag without a leader needs only one point, and it is always created
                        // facing right.
                        XYZ detailPoint = this.wrapper.UIApp.PickPointT("请确定索引号位置");
                        if (detailPoint == null)
                        {
                            return Result.Cancelled;
                        }
                        // StartTrans and CommitTrans are extension helpers; the transaction opens
                        // only after a successful pick, so cancelling leaves nothing to roll back.
                        transaction.StartTrans();
                        this.CreateDetailTag(elemSet, detailPoint, true);
                        transaction.CommitTrans();
                    
                        break;
                    }
                    case IndexTagType.LineIndex:
                    case IndexTagType.CutIndex:
                    {
                        List<DetailCurve> detailCurves = new List<DetailCurve>();
                        // Opened before any pick so each arc or leader can be written to the
                        // document and regenerated as visual feedback; each cancel path below
                        // rolls it back, removing those curves again.
                        transaction.Start();
                        XYZ start = null;
                        CurveArray array = new CurveArray();
                        // Receives preview curves created by the pick helpers; whatever it holds
                        // is deleted before commit.
                        List<DetailCurve> lastDetailCurve = new List<DetailCurve>();
                        Arc arc1 = null;
                        // In range mode the user first draws an arc; its center becomes the
                        // leader's start, and its radius is passed to the leader pick.
                        if (this.form.IsRange)
                        {
                            arc1 = this.wrapper.UIApp.PickArc2(ref lastDetailCurve);
                            if (arc1 == null)
                            {
                                if (transaction.HasStarted())
                                {
                                    transaction.RollBack();
                                }
                                return Result.Cancelled;
                            }
                            start = arc1.Center;
                            array.Append(arc1);
                            detailCurves.AddRange(array.DrawDetailLines());
                            this.wrapper.Doc.Regenerate();
                        }
                       
                        // arc1 is non-null whenever IsRange is true, because a null arc already
                        // returned above.
                        Line lineOne = this.form.IsRange ? this.wrapper.UIApp.PickLine2(start, arc1.Radius, null, ref lastDetailCurve) : this.wrapper.UIApp.PickLine2(start, null, ref lastDetailCurve);
                        if (lineOne == null)
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }
                            return Result.Cancelled;
                        }
                        if (!transaction.HasStarted())
                        {
                            transaction.Start();
                        }
                        array.Clear();
                        array.Append(lineOne);
                        detailCurves.AddRange(array.DrawDetailLines());
                        this.wrapper.Doc.Regenerate();
                        Line lineTwo = null;
                        // An optional second leader segment continues from the end of the first.
                        if (this.form.IsAddPoint)
                        {
                            lineTwo = this.wrapper.UIApp.PickLine2(lineOne.EndPoint(), null, ref lastDetailCurve);
                            if (lineTwo == null)
                            {
                                if (transaction.HasStarted())
                                {
                                    transaction.RollBack();
                                }
                                return Result.Succeeded;
                            }
                            array.Clear();
                            array.Append(lineTwo);
                            detailCurves.AddRange(array.DrawDetailLines());
                            this.wrapper.Doc.Regenerate();
                        }
                        // point is the end of the last leader segment, where the horizontal shelf
                        // toward the tag begins.
                        XYZ point = lineOne.EndPoint();
                        if (lineTwo != null)
                        {
                            point = lineTwo.EndPoint();
                        }
                        XYZ end = this.wrapper.UIApp.PickPointT("请确定索引号位置");
                        if (end == null)
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }
                            return Result.Succeeded;
                        }
                        XYZ vector1 = this.wrapper.ActiveView.RightDirection;
                        XYZ vector2 = this.wrapper.ActiveView.UpDirection;
                        // Drops a perpendicular from point onto a long line through the picked
                        // position along the view's up direction. end keeps the picked horizontal
                        // position but takes point's height, so the shelf lineTwo2 runs parallel
                        // to the view's right direction.
                        XYZ point3 = end + (vector2 * 1000.0.ConvertToAPI());
                        Line lineOne2 = PubMethodR.CreateBound(end, point3);
                        end = lineOne2.VerticalPoint(point);
                        // A pick straight above or below point would give a zero-length shelf, so
                        // end is pushed 2.5 internal units to the right.
                        if (point.IsEqual(end))
                        {
                            end += vector1 * 2.5;
                        }
                        Line lineTwo2 = PubMethodR.CreateBound(point, end);
                        XYZ vector4 = end.Subtract(point).Normalize();
                        // A shelf shorter than the wider label is extended along its own direction
                        // to that width; a width of zero leaves it as picked.
                        double maxTextWidth = this.getMaxTextWidth();
                        if ((maxTextWidth != 0.0) && (lineTwo2.Length < maxTextWidth))
                        {
                            end = point + (vector4 * maxTextWidth);
                            lineTwo2 = PubMethodR.CreateBound(point, end);
                        }
                        array.Clear();
                        array.Append(lineTwo2);
                        detailCurves.AddRange(array.DrawDetailLines());
                        this.wrapper.Doc.Regenerate();
                        // Z is flattened so elevation does not affect the side test. If end is
                        // right of point, point − end points left, which differs from
                        // RightDirection, so isRight is true. If end is left, the vector equals
                        // RightDirection and isRight is false.
                        XYZ vector5 = point.NewZ().Subtract(end.NewZ()).Normalize();
                        bool isRight = !vector5.IsEqual(vector1);
                        this.CreateDetailTag(elemSet, end, isRight);
                        if (this.form.IndexTagType == IndexTagType.CutIndex)
                        {
                            // Preview curves left by the picks are deleted. lastDetailCurve then
                            // holds the curves GetCorssLine returns at the first leader's start,
                            // and these are removed at the end.
                            if (lastDetailCurve.Count > 0)
                            {
                                this.wrapper.Doc.Deletes(lastDetailCurve.ToList<Element>());
                                lastDetailCurve.Clear();
                            }
                            lastDetailCurve = lineOne.StartPoint().GetCorssLine();
                            // Each section mark is 500 long and sits 150 beyond the leader, both
                            // passed through ConvertToAPI.
                            double markLength = 500.0.ConvertToAPI();
                            double markOffset = 150.0.ConvertToAPI();
                            XYZ cutVec = this.wrapper.UIApp.PickPointT("请确定剖视方向");
                            List<XYZ> cutPoints = new List<XYZ>();
                            cutPoints.Add(lineOne.StartPoint());
                            // Escaping the direction pick falls back to the tag position, so the
                            // marks go on the tag's side of the first leader.
                            if (cutVec == null)
                            {
                                cutVec = end;
                            }
                            DrawCutLine(elemSet,array, lineOne, markLength, markOffset, cutVec, cutPoints);
                            // Each further pick is projected onto the first leader and drawn as
                            // its own mark. It is skipped when it equals a point in cutPoints as
                            // the previous DrawCutLine left it, since the list is cleared to hold
                            // only the latest pick.
                            if (this.form.IsMoreCut)
                            {
                                while (true)
                                {
                                    XYZ point7 = this.wrapper.UIApp.PickPointT("请放置下一处剖切符号<Esc结束放置>");
                                    if (point7 == null)
                                    {
                                        break;
                                    }
                                    point7 = lineOne.GetProjectPt(point7, false);
                                    if (!cutPoints.Exists(delegate (XYZ p)
                                    {
                                        return p.IsEqual2(point7);
                                    }))
                                    {
                                        cutPoints.Clear();
                                        cutPoints.Add(point7);
                                        DrawCutLine(elemSet, array, lineOne, markLength, markOffset, cutVec, cutPoints);
                                    }
                                }
                            }
                        }
                        // Deletes whatever lastDetailCurve holds now, preview curves or the
                        // GetCorssLine curves, before commit.
                        if (lastDetailCurve.Count > 0)
                        {
                            this.wrapper.Doc.Deletes(lastDetailCurve.ToList<Element>());
                            lastDetailCurve.Clear();
                        }
                        foreach (DetailCurve curve in detailCurves)
                        {
                            elemSet.Insert(curve);
                        }
                        transaction.Commit();
                        break;
                    }
                    default:
                        return Result.Cancelled;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back every curve drawn so far, is reported through the Show
                // extension, and yields Cancelled.
                if (transaction.HasStarted())
                {
                    transaction.RollBack();
                }
                ex.Show();
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Draws one section mark per point in moreCuts, parallel to lineOne and offset toward
        /// cutVec's side. Points on lineOne's start or end first move inward by half a mark so the
        /// mark ends at that endpoint. Example: a start point with length 500 and lineLength 150
        /// moves 250 along lineDir, and the mark runs from start + 500·lineDir + 150·linVec to
        /// start + 150·linVec. moreCuts is changed in place; ca is cleared and refilled.
        /// </summary>
        private void DrawCutLine(ElementSet set, CurveArray ca, Line lineOne, double length, double lineLength , XYZ cutVec, List<XYZ> moreCuts)
        {
            XYZ xyz = lineOne.VerticalPoint(cutVec);
            // Unit vector from the foot of the perpendicular toward cutVec, fixing the side on
            // which the marks sit.
            XYZ linVec = cutVec.Subtract(xyz).Normalize();
            XYZ lineDir = lineOne.EndPoint().Subtract(lineOne.StartPoint()).Normalize();
            List<XYZ> start = moreCuts.FindAll(delegate (XYZ p)
            {
                return p.IsEqual2(lineOne.StartPoint());
            });
            List<XYZ> end = moreCuts.FindAll(delegate (XYZ p)
            {
                return p.IsEqual2(lineOne.EndPoint());
            });
            TrimStartAndEnd(moreCuts, length, lineDir, start);
            // End points use −length, so they move back toward the start.
            TrimStartAndEnd(moreCuts, -length, lineDir, end);
            ca.Clear();
            foreach (XYZ cutPoint in moreCuts)
            {
                XYZ markCenter = cutPoint + linVec * lineLength;
                XYZ markStart = markCenter + lineDir * length / 2;
                XYZ markEnd = markCenter - lineDir * length / 2;
                Line line1 = PubMethodR.CreateBound(markStart, markEnd);
                ca.Append(line1);
            }
            // Each mark gets the section-symbol system line style and is recorded in set.
            List<DetailCurve> cs = ca.DrawDetailLines();
            foreach (DetailCurve curve in cs)
            {
                set.Insert(curve);
                curve.SetLineStyle(SysLineStyles.剖面符号);
            }
            this.wrapper.Doc.Regenerate();
        }

        /// <summary>
        /// Measures TopText and DownText with a GDI font of FontSize millimetres, converting
        /// through InchToMM and ConvertToAPI. Returns the wider width plus 1.0 plus one average
        /// character width of that text. Example: widths 10 and 8 with a five-character top text
        /// give 10 + 1 + 10 / 5 = 13.
        /// </summary>
        private double getMaxTextWidth()
        {
            double width = 0.0;
            Font font = new Font(this.form.FontType, Convert.ToSingle(this.form.FontSize), GraphicsUnit.Millimeter);
            double maxWidth = ComMethod.GetMaxWidth(font, this.form.TopText);
            width = UnitConverter.InchToMM(maxWidth).ConvertToAPI();
            double downMaxWidth = ComMethod.GetMaxWidth(font, this.form.DownText);
            double downWidth = UnitConverter.InchToMM(downMaxWidth).ConvertToAPI();
            if (width > downWidth)
            {
                width = (width + 1.0) + (width / this.form.TopText.Length);
            }
            else
            {
                width = (downWidth + 1.0) + (downWidth / this.form.DownText.Length);
            }
            return width;
        }

        /// <summary>
        /// Replaces each point of startList in moreCuts with a copy moved length / 2 along linVec,
        /// adding the copy only when moreCuts holds no equal point; a negative length moves it the
        /// other way. startList is a separate FindAll result, since moreCuts changes inside the
        /// loop.
        /// </summary>
        private static void TrimStartAndEnd(List<XYZ> moreCuts, double length, XYZ linVec, List<XYZ> startList)
        {
            foreach (XYZ item in  startList)
            {
                XYZ onePoint = item + linVec * (length / 2.0);
                if (!moreCuts.Exists(delegate (XYZ p) { return p.IsEqual2(onePoint); }))
                {
                    moreCuts.Add(onePoint);
                }
                moreCuts.Remove(item);
            }
        }

        /// <summary>
        /// Places the tag symbol and its labels at point and records them in set; the labels are
        /// still created when no symbol is found.
        /// </summary>
        private void CreateDetailTag(ElementSet set, XYZ point, bool isRight)
        {
            FamilyInstance tag = this.createDetailTag(point, isRight);
            List<Element> collection = this.createText(point, isRight);
            if (collection.Count > 0)
            {
                collection.ForEach(delegate (Element p)
                {
                    set.Insert(p);
                });
            }
            if (tag != null)
            {
                set.Insert(tag);
            }
        }

        /// <summary>
        /// Creates the top and bottom labels at positions from getTextLocation, using a text type
        /// derived from FontType and FontSize with factor 0.7. For tags without a leader, or with
        /// IsExLine, it also draws an underline as wide as the wider label.
        /// </summary>
        private List<Element> createText(XYZ detailPoint, bool isRight)
        {
            TextAlignFlags textFlag = TextAlignFlags.TEF_ALIGN_RIGHT;
            // Text aligns left when it sits right of the tag point. That happens when isRight and
            // IsExLine are both true or both false, the same rule getTextLocation uses.
            if ((isRight && this.form.IsExLine) || (!isRight && !this.form.IsExLine))
            {
                textFlag = TextAlignFlags.TEF_ALIGN_LEFT;
            }
            XYZ rightDir = this.wrapper.ActiveView.RightDirection;
            XYZ upDir = this.wrapper.ActiveView.UpDirection;
            List<Element> elements = new List<Element>();
            string fontType = this.form.FontType;
            TextNoteType smallTextType = this.wrapper.Doc.GetTextNodeType(fontType, this.form.FontSize, 0.7);
            double maxWidth = 0.0;
            double width;
            // width comes back as the measured label width and sets the note width; a null
            // location means the label is empty, so no note is made.
            XYZ location = this.getTextLocation(detailPoint, true, out width, isRight);
            if (location != null)
            {
                TextNote textNote = this.wrapper.DocCreater.NewTextNote(this.wrapper.Doc.ActiveView, location, rightDir, upDir,
                    width, textFlag, this.form.TopText);
                textNote.TextNoteType = smallTextType;
                if (textNote != null)
                {
                    elements.Add(textNote);
                }
                // maxWidth tracks the wider of the two labels so the underline under them spans
                // both.
                maxWidth = textNote.Width;
            }
            XYZ downLocation = this.getTextLocation(detailPoint, false, out width, isRight);
            if (downLocation != null)
            {
                TextNote textNote = this.wrapper.DocCreater.NewTextNote(this.wrapper.Doc.ActiveView, downLocation, rightDir, upDir,
                    width, textFlag, this.form.DownText);
                textNote.TextNoteType = smallTextType;
                if (textNote != null)
                {
                    elements.Add(textNote);
                }
                maxWidth = (textNote.Width > maxWidth) ? textNote.Width : maxWidth;
            }
            if (maxWidth != 0.0)
            {
                // The underline normally runs leftwards from the tag point by maxWidth. When the
                // text sits on the right, it starts 2r right of the point, leaving that span for
                // the symbol, and runs maxWidth further.
                if ((this.form.IndexTagType == IndexTagType.NoneLineIndex) || this.form.IsExLine)
                {
                    XYZ end = detailPoint - (rightDir * maxWidth);
                    XYZ start = detailPoint;
                    if ((this.form.IsExLine && isRight) || (!this.form.IsExLine && !isRight))
                    {
                        end = detailPoint + (rightDir * (maxWidth + (r * 2.0)));
                        start = detailPoint + (rightDir * this.r * 2.0);
                    }
                    Line curve = PubMethodR.CreateBound(start, end);
                    CurveArray array = new CurveArray();
                    array.Append(curve);
                    elements.AddRange(array.DrawDetailLines().ToList<Element>());
                }
            }
            return elements;
        }

        /// <summary>
        /// Returns the top or bottom label's insertion point, or null with width 0 when that label
        /// is empty. It is offset along the view's right direction by 2r + 1 with IsExLine, else by
        /// 1. The top label is raised 1.5 times the full-size text height; the bottom one stays
        /// level with the tag point.
        /// </summary>
        private XYZ getTextLocation(XYZ tagPoint, bool isTop, out double width, bool isRight)
        {
            XYZ location = null;
            width = 0.0;
            string fontType = this.form.FontType;
            string labelText = this.form.TopText;
            if (!isTop)
            {
                labelText = this.form.DownText;
            }
            Font font = new Font(fontType, Convert.ToSingle(this.form.FontSize), GraphicsUnit.Millimeter);
            Font smallFont = new Font(fontType, Convert.ToSingle((this.form.FontSize * 0.7)), GraphicsUnit.Millimeter);
            if (!string.IsNullOrEmpty(labelText))
            {
                XYZ rightDir = this.wrapper.ActiveView.RightDirection;
                XYZ upDir = this.wrapper.ActiveView.UpDirection;
                double height = ComMethod.GetMaxHeight(font, labelText);
                height = UnitConverter.InchToMM(height).ConvertToAPI();
                width = ComMethod.GetMaxWidth(smallFont, labelText);
                // The width is measured with the 70 % font and converted through PointToMM.
                width = UnitConverter.PointToMM(width).ConvertToAPI();
                double side = -1.0;
                double offset = (this.r * 2.0) + 1.0;
                if (!this.form.IsExLine)
                {
                    offset = 1.0;
                }
                // Rightward placement uses the same rule as the left alignment in createText.
                if ((this.form.IsExLine && isRight) || (!this.form.IsExLine && !isRight))
                {
                    side = 1.0;
                }
                location = tagPoint + (rightDir * side * offset);
                if (isTop)
                {
                    location += (height + (height / 2.0)) * upDir;
                }
            }
            return location;
        }

        /// <summary>
        /// Places the side-specific symbol in the active view and writes the index numbers; returns
        /// null when no symbol is found or loaded.
        /// </summary>
        private FamilyInstance createDetailTag(XYZ point, bool isRight)
        {
            FamilyInstance instance = null;
            FamilySymbol eSymbol = this.getDetailTagSymbol(isRight);
            if (eSymbol != null)
            {
                instance = this.wrapper.DocCreater.NewFamilyInstance(point, eSymbol, this.wrapper.Doc.ActiveView);
                if (instance != null)
                {
                    XYZ rightDirection = this.wrapper.ActiveView.RightDirection;
                    // When the view's right direction points to negative X with zero Y, the
                    // instance is turned half a turn about an axis through point along the view
                    // direction.
                    if (rightDirection.X.IsLess(0.0) && rightDirection.Y.IsEqual(0.0))
                    {
                        XYZ end = point + wrapper.ActiveView.ViewDirection * 10;
                        Line rotateAxis = PubMethodR.CreateBound(point, end);
                        this.wrapper.Doc.RotateElement(instance, rotateAxis, Math.PI);
                    }
                    setTagNumber(instance);
                }
            }
            return instance;
        }


        /// <summary>
        /// Copies the form's index number and drawing number into the two instance parameters named
        /// in the calls.
        /// </summary>
        private void setTagNumber(FamilyInstance instance)
        {
            if (instance != null)
            {
                instance.SetParameter("索引编号",form.IndexNumber);
                instance.SetParameter("索引图号", form.IndexDwrNumber);
            }
        }

        /// <summary>
        /// Appends a side suffix chosen by isRight to the base name, looks for a generic annotation
        /// symbol whose family and type both use that name, and otherwise loads it from the .rfa
        /// file of that name under the application's run folder.
        /// </summary>
        private FamilySymbol getDetailTagSymbol(bool isRight)
        {
            FamilySymbol eSymbol = null;
            string typeName = "详图符号";
            if (isRight)
            {
                typeName = typeName + "-右";
            }
            else
            {
                typeName = typeName + "-左";
            }
            string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\标高符号\\");
            string familyPath = path + typeName + ".rfa";
            eSymbol = this.wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, typeName, typeName);
            if (eSymbol == null)
            {
                eSymbol = this.wrapper.Doc.LoadFamilySymbolExt(familyPath, typeName);
            }
            return eSymbol;
        }
    }
}

/*
 * Draws a leader tag in the active view inside one transaction. CreateElicitTag opens the
 * transaction and dispatches on the form's leader type. CreateNote runs the shared picks (leader
 * start, text point and shelf end) and draws the leader, the shelf line and up to three text
 * notes. The multi-point types then keep picking extra leader starts until a pick returns null,
 * and either converge them on the text point or draw them parallel to the first leader up to the
 * shelf. The picked points are fields because CreateNote sets them and CreateElicitTag reads them
 * afterward, so CreateNote must run first. The transaction commits only when at least one element
 * was collected; otherwise it rolls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign.Signs
{
    class ElicitTagOper
    {
        /// <summary>
        /// Supplies every option read here: leader type, arrow style and symbol, angle lock and
        /// angle, font, letter height and the three texts. Its upList and underList also receive
        /// each newly used top and base text.
        /// </summary>
        private readonly ElicitTagForm _elcitTagForm;

        /// <summary>
        /// Gives access to the document, the active view, point picking and the element creation
        /// calls.
        /// </summary>
        private readonly ExternalDataWrapper _wrapper;

        private ViewType _viewType = ViewType.EngineeringPlan;

        /// <summary>
        /// Text type resolved from the form's font and letter height and applied to every text note
        /// CreateNote makes.
        /// </summary>
        private TextNoteType _noteType;
        
        /// <summary>
        /// Leader start, set by CreateNote's first pick.
        /// </summary>
        private XYZ _pickPoint1;

        /// <summary>
        /// Point where the first leader ends and the shelf begins. When angle locking is on,
        /// GetNewTwoPoint moves it to the chosen angle from _pickPoint1.
        /// </summary>
        private XYZ _pickPoint2;

        /// <summary>
        /// Shelf end, snapped to _pickPoint2's level (Z in elevations and sections, Y elsewhere)
        /// and pushed out when the shelf is shorter than the text needs.
        /// </summary>
        private XYZ _pickPoint3;

        /// <summary>
        /// Detail line drawn as the first leader when no line-based arrow instance is used. It is
        /// deleted if the end pick is cancelled and is never added to the created set.
        /// </summary>
        private DetailLine _modelCurve1;

        /// <summary>
        /// Shelf line from _pickPoint2 to _pickPoint3, added to the created set.
        /// </summary>
        private DetailLine _modelCurve2;

        /// <summary>
        /// Insertion point of the top text, above the shelf end.
        /// </summary>
        private XYZ _point4;

        private XYZ _point5;

        /// <summary>
        /// Copied from the form at the start of CreateElicitTag. When null, leaders are plain
        /// detail lines with no family instance.
        /// </summary>
        private FamilySymbol _arrowSymbol;

        public ElicitTagOper(ElicitTagForm elcitTagForm, ExternalDataWrapper wrapper)
        {
            _elcitTagForm = elcitTagForm;
            _wrapper = wrapper;
        }

        /// <summary>
        /// Returns Succeeded when the tag was committed, Cancelled when any required pick was
        /// abandoned or the shelf is degenerate, and Failed when any exception is thrown, including
        /// one from picking or from CreateNote.
        /// </summary>
        public Result CreateElicitTag()
        {
            // Holds the active view, not the document; it is the view every element is created in.
            View doc = _wrapper.Doc.ActiveView;
            _viewType = doc.ViewType;
            _arrowSymbol = _elcitTagForm.ArrowSymbol;
            // Cross markers, the leader and all notes are created under this one transaction, so a
            // rollback removes every temporary and partial element at once.
            Transaction ts2 = new Transaction(_wrapper.Doc, "ZentanorElicitTag");
            try
            {
                // Filled by CreateNote through ref with the cross markers still on screen, so they
                // can be deleted here before committing.
                var deleteDetail = new List<DetailCurve>();
                ts2.Start();
                SketchPlane sketchPlane = _wrapper.Doc.ActiveView.SketchPlane;

                ElementSet createElementSet = new ElementSet();
                // A leader type matching none of these cases leaves the set empty, which ends in a
                // rollback and Cancelled.
                switch (_elcitTagForm.ElicitType)
                {
                    case ElicitType.SingPoint:
                        createElementSet = CreateNote(ref deleteDetail);
                        break;

                    case ElicitType.MultiPointCentra:
                        createElementSet = CreateNote(ref deleteDetail);
                        // An empty set means a pick inside CreateNote was cancelled, so no extra
                        // leaders are asked for.
                        if (createElementSet.Size > 0)
                        {
                            Line dimensionLine = PubMethodR.CreateBound(_pickPoint1, _pickPoint2);
                            FamilyInstance arrow = null;
                            // Repeats until PickPointT returns null; every earlier leader stays in
                            // the transaction.
                            while (true)
                            {
                                XYZ picknewPoint = _wrapper.UIApp.PickPointT("请点取下一引线起始点");
                                if (picknewPoint == null)
                                {
                                    break;
                                }

                                if (_elcitTagForm.IsAngle)
                                {
                                    // With angle locking on, the pick is replaced by the point
                                    // VerticalPoint gives against the first leader's line.
                                    picknewPoint = dimensionLine.VerticalPoint(picknewPoint);
                                }

                                // Every extra leader runs from the new pick to _pickPoint2, so all
                                // leaders meet at the start of the shelf.
                                Line modelLine = PubMethodR.CreateBound(picknewPoint, _pickPoint2);
                                switch (_elcitTagForm.ArrowStyle)
                                {
                                    case "箭头":
                                    case "圆点":
                                        // The arrow and dot styles use a line-based family
                                        // instance, or a detail line when there is no arrow
                                        // symbol; cross and none draw a detail line and, when a
                                        // symbol exists, a point-based instance at the start.
                                        arrow = NewLeaderArrow(modelLine, doc);

                                        break;

                                    case "十字":
                                    case "无":
                                        var modelCurve = _wrapper.DocCreater.NewDetailCurve(doc, modelLine) as DetailLine;
                                        if (modelCurve != null)
                                        {
                                            modelCurve.SetLineStyle();
                                        }

                                        if (_arrowSymbol != null)
                                        {
                                            arrow = _wrapper.DocCreater.NewFamilyInstance(picknewPoint, _arrowSymbol, doc);
                                        }

                                        break;
                                    default:
                                        break;
                                }

                                // Regenerates after each leader so the document reflects it before
                                // the next pick.
                                _wrapper.Doc.Regenerate();
                                if (arrow != null)
                                {
                                    createElementSet.Insert(arrow);
                                }
                            }
                        }

                        break;

                    case ElicitType.MulituPra:
                        createElementSet = CreateNote(ref deleteDetail);
                        if (createElementSet.Size > 0)
                        {
                            // In plan-type views _pickPoint3 shares _pickPoint2's Y, so equal X
                            // means the shelf has no length and the tag is abandoned.
                            if (doc.ViewType != ViewType.Elevation && doc.ViewType != ViewType.Section)
                            {
                                if (_pickPoint2.X.IsEqual(_pickPoint3.X))
                                {
                                    // Rolling back here also discards the cross markers before
                                    // returning.
                                    ts2.RollBack();
                                    return Result.Cancelled;
                                }
                            }
                            else if (_pickPoint2.Z.IsEqual(_pickPoint3.Z) && _pickPoint1.Z.IsEqual(_pickPoint2.Z))
                            {
                                ts2.RollBack();
                                return Result.Cancelled;                            
                            }


                            // Direction of the first leader, which every parallel leader copies.
                            XYZ newVector = _pickPoint2.Subtract(_pickPoint1);
                            FamilyInstance tempInstance = null;
                            while (true)
                            {
                                XYZ intersection = null;
                                XYZ pickNewPoint = _wrapper.UIApp.PickPointT("请点取下一引线起始点");
                                var pointX = new List<double>();
                                if (pickNewPoint == null)
                                {
                                    break;
                                }
                                switch (doc.ViewType)
                                {
                                    case ViewType.Elevation:
                                    case ViewType.Section:
                                        // Rescales the leader vector so its Z span equals the drop
                                        // from the pick to the shelf. For example, with p1
                                        // (0,0,0), p2 (2,0,4) and a pick at (5,0,1): the vector
                                        // (2,0,4) times 3/4 gives (1.5,0,3), and the intersection
                                        // is (6.5,0,4) on the shelf's level.
                                        newVector = newVector * (_pickPoint2.Z - pickNewPoint.Z) / newVector.Z;
                                        intersection = pickNewPoint + newVector;
                                        // A leader is drawn only when the parallel line lands
                                        // between the shelf's two ends. A pick whose line misses
                                        // the shelf adds nothing and the loop asks again.
                                        if (intersection.IsInLine(_pickPoint2, _pickPoint3))
                                        {
                                            var dimLine = PubMethodR.CreateBound(pickNewPoint, intersection);
                                            switch (_elcitTagForm.ArrowStyle)
                                            {
                                                case "箭头":
                                                case "圆点":
                                                    tempInstance = NewLeaderArrow(dimLine, doc);
                                                    break;

                                                case "十字":
                                                case "无":
                                                    var modelCurve = _wrapper.DocCreater.NewDetailCurve(doc, dimLine) as DetailLine;
                                                    if (modelCurve != null)
                                                    {
                                                        modelCurve.SetLineStyle();
                                                    }

                                                    if (_arrowSymbol != null)
                                                    {
                                                        tempInstance = _wrapper.DocCreater.NewFamilyInstance(pickNewPoint, _arrowSymbol, doc);
                                                    }

                                                    break;
                                            }
                                        }
                                        break;
                                    default:
                                        pointX.Add(_pickPoint2.X);
                                        pointX.Add(_pickPoint3.X);
                                        // Same construction as the elevation case, with Y as the
                                        // level axis. Because newVector is reassigned each pass,
                                        // its Y component always equals the previous pick's
                                        // offset, and the ratio still yields the new offset.
                                        newVector = newVector*(_pickPoint2.Y - pickNewPoint.Y)/newVector.Y;
                                        intersection = pickNewPoint + newVector;
                                        if (intersection.IsInLine(_pickPoint2,_pickPoint3))
                                        {
                                            var dimLine = PubMethodR.CreateBound(pickNewPoint, intersection);
                                            switch (_elcitTagForm.ArrowStyle)
                                            {
                                                case "箭头":
                                                case "圆点":
                                                    tempInstance = NewLeaderArrow(dimLine, doc);
                                                    break;

                                                case "十字":
                                                case "无":
                                                    var modelCurve = _wrapper.DocCreater.NewDetailCurve(doc, dimLine) as DetailLine;
                                                    if (modelCurve != null)
                                                    {
                                                        modelCurve.SetLineStyle();
                                                    }

                                                    if (_arrowSymbol != null)
                                                    {
                                                        tempInstance = _wrapper.DocCreater.NewFamilyInstance(pickNewPoint, _arrowSymbol, doc);
                                                    }

                                                    break;
                                            }
                                        }
                                        break;
                                }

                                _wrapper.Doc.Regenerate();
                                if (tempInstance != null)
                                {
                                    createElementSet.Insert(tempInstance);
                                }
                            }
                        }

                        break;
                }

                // Deletes the cross marker that CreateNote left at the text point, so it does not
                // survive the commit.
                if (deleteDetail.Count > 0)
                {
                    _wrapper.Doc.Deletes(deleteDetail.ToList<Element>());
                    deleteDetail.Clear();
                }

                // Only a non-empty set commits, so a run where every pick was cancelled leaves the
                // document unchanged.
                if (createElementSet.Size > 0)
                {
                    ts2.Commit();
                    return Result.Succeeded;
                }

               ts2.RollBack();
                return Result.Cancelled;
            }
            catch
            {
                ts2.RollBack();
                return Result.Failed;
            }
        }

        /// <summary>
        /// The line-based arrow or dot instance along the leader; with no symbol, a plain detail
        /// line in its place and null, as CreateNote draws the first leader.
        /// </summary>
        private FamilyInstance NewLeaderArrow(Line leader, View doc)
        {
            if (_arrowSymbol != null)
            {
                return _wrapper.DocCreater.NewFamilyInstance(leader, _arrowSymbol, doc);
            }
            var leaderCurve = _wrapper.DocCreater.NewDetailCurve(doc, leader) as DetailLine;
            if (leaderCurve != null)
            {
                leaderCurve.SetLineStyle();
            }
            return null;
        }

        /// <summary>
        /// Performs the three picks and builds the single-leader tag. It returns an empty set when
        /// any pick is cancelled, which makes the caller roll back. delDetail is replaced through
        /// ref so the caller receives the markers that remain at _pickPoint2.
        /// </summary>
        private ElementSet CreateNote(ref List<DetailCurve> delDetail)
        {
            var createElementSet = new ElementSet();
            View doc = _wrapper.Doc.ActiveView;
            SketchPlane sketchPlan = _wrapper.Doc.ActiveView.SketchPlane;
            FamilyInstance arrow = null;
            // Each PickPointT returning null ends the tag here with an empty set.
            _pickPoint1 = _wrapper.UIApp.PickPointT("请点取引线起始点");
            if (_pickPoint1 == null)
            {
                return createElementSet;
            }

            // Marks the picked start with cross lines, which are kept so they can be removed after
            // the next pick.
            delDetail = _pickPoint1.GetCorssLine();
            _pickPoint2 = _wrapper.UIApp.PickPointT("请确定文字放置位置");
            if (_pickPoint2 == null)
            {
                return createElementSet;
            }

            // Angle locking can move the text point here, before the leader is drawn, so the
            // leader and the marker use the adjusted point.
            _pickPoint2 = GetNewTwoPoint(_pickPoint1, _pickPoint2);

            // The start marker is removed once the text point is known; the new marker at
            // _pickPoint2 replaces it in delDetail.
            if (delDetail.Count > 0)
            {
                _wrapper.Doc.Deletes(delDetail.ToList<Element>());
                delDetail.Clear();
            }

            delDetail = _pickPoint2.GetCorssLine();
            Line dimensionLine = PubMethodR.CreateBound(_pickPoint1, _pickPoint2);
            switch (_elcitTagForm.ArrowStyle)
            {
                case "箭头":
                case "圆点":
                    // A line-based instance spans the whole leader; without a symbol only a styled
                    // detail line is drawn.
                    if (_arrowSymbol != null)
                    {
                        arrow = _wrapper.DocCreater.NewFamilyInstance(dimensionLine, _arrowSymbol, doc);
                    }
                    else
                    {
                        _modelCurve1 = _wrapper.DocCreater.NewDetailCurve(doc, dimensionLine) as DetailLine;
                        _modelCurve1.SetLineStyle();
                    }

                    break;
                case "无":
                case "十字":
                    // These styles always draw the leader as a detail line and, when a symbol
                    // exists, place a point-based instance at the leader start.
                    _modelCurve1 = _wrapper.DocCreater.NewDetailCurve(doc, dimensionLine) as DetailLine;
                    _modelCurve1.SetLineStyle();
                    if (_arrowSymbol != null)
                    {
                        arrow = _wrapper.DocCreater.NewFamilyInstance(_pickPoint1, _arrowSymbol, doc);
                    }

                    break;
            }

            _wrapper.Doc.Regenerate();
            // The shelf end is picked after regeneration, so the leader is visible while picking.
            _pickPoint3 = _wrapper.UIApp.PickPointT("请选择终点");
            if (_pickPoint3 == null)
            {
                // Cancelling the end pick removes the leader line and arrow drawn so far and
                // returns before anything is added to the set.
                if (_modelCurve1 != null)
                {
                    _wrapper.Doc.DeleteVer(_modelCurve1);
                }

                if (arrow != null)
                {
                    _wrapper.Doc.DeleteVer(arrow);
                }

                return createElementSet;
            }

            // The arrow joins the set only once the end point is known, so a cancelled tag never
            // counts it.
            if (arrow != null)
            {
                createElementSet.Insert(arrow);
            }

            // Forces the shelf to be level with the text point: the same Z in elevations and
            // sections, the same Y in every other view.
            switch (_wrapper.ActiveView.ViewType)
            {
                case ViewType.Elevation:
                case ViewType.Section:
                    _pickPoint3 = _pickPoint3.NewZ(_pickPoint2.Z);
                    break;
                default:
                    _pickPoint3 = _pickPoint3.NewY(_pickPoint2.Y);
                    break;
            }

            double width = 0;
            double width1 = 0;
            string fontType = _elcitTagForm.FontType;
            var font = new System.Drawing.Font(fontType, (float)Convert.ToDouble(_elcitTagForm.LetterHeight), System.Drawing.GraphicsUnit.Millimeter);
            var font1 = new System.Drawing.Font(fontType, (float)(Convert.ToDouble(_elcitTagForm.LetterHeight) * 0.7), System.Drawing.GraphicsUnit.Millimeter);
            double topHeight = ComMethod.GetMaxHeight(font, _elcitTagForm.TopText);
            topHeight = UnitConverter.InchToMM(topHeight).ConvertToAPI();
            double baseHeight = ComMethod.GetMaxHeight(font, _elcitTagForm.BaseText);
            baseHeight = UnitConverter.InchToMM(baseHeight).ConvertToAPI();
            double topWidth = ComMethod.GetMaxWidth(font1, _elcitTagForm.TopText);
            width = UnitConverter.InchToMM(topWidth).ConvertToAPI();
            // topWidth becomes the text note's width, while width, converted from the same raw
            // value with InchToMM, only takes part in the shelf length check.
            topWidth = UnitConverter.PointToMM(topWidth).ConvertToAPI();

            double baseWidth = ComMethod.GetMaxWidth(font1, _elcitTagForm.BaseText);
            width1 = UnitConverter.InchToMM(baseWidth).ConvertToAPI();
            baseWidth = UnitConverter.PointToMM(baseWidth).ConvertToAPI();
            double maxWidth = width > width1 ? width : width1;
            double textCount = _elcitTagForm.TopText.Length;
            // textCount is the character count of whichever text is wider, so the padding below is
            // based on that text's average character width.
            if (maxWidth.IsEqual(width1))
            {
                textCount = _elcitTagForm.BaseText.Length;
            }

            // Adds two average character widths. For example, a width of 10 for a five-character
            // text gives 10 + 10 / 5 × 2 = 14.
            maxWidth += maxWidth / textCount * 2;
            double lineW = (_pickPoint3 - _pickPoint2).GetLength();
            XYZ viewRight = _wrapper.ActiveView.RightDirection;
            (_pickPoint3 - _pickPoint2).IsSameDirection(viewRight);
            // A shelf shorter than the text needs is lengthened along its own direction. For
            // example, a shelf from x=0 to x=5 with maxWidth 8 ends at x=8.
            if (lineW < maxWidth)
            {
                XYZ tempPoint = _pickPoint3.Subtract(_pickPoint2).Normalize();
                _pickPoint3 = _pickPoint2 + tempPoint * maxWidth;
            }

            TextAlignFlags alignFlags = TextAlignFlags.TEF_ALIGN_LEFT;
            TextAlignFlags alignFlags1 = TextAlignFlags.TEF_ALIGN_RIGHT;
            XYZ viewDir = _wrapper.ActiveView.UpDirection;
            XYZ viewRight1 = _wrapper.ActiveView.RightDirection;
            XYZ vectory = _pickPoint3.Subtract(_pickPoint2).Normalize();
            // When the shelf does not point along the view's right direction, the two alignments
            // swap, so the top and base texts and the line text trade sides.
            if (!vectory.IsEqual(viewRight1))
            {
                alignFlags = TextAlignFlags.TEF_ALIGN_RIGHT;
                alignFlags1 = TextAlignFlags.TEF_ALIGN_LEFT;
            }

            Line dimensionLine1 = PubMethodR.CreateBound(_pickPoint2, _pickPoint3);
            _modelCurve2 = _wrapper.DocCreater.NewDetailCurve(_wrapper.Doc.ActiveView, dimensionLine1) as DetailLine;
            _modelCurve2.SetLineStyle();
            createElementSet.Insert(_modelCurve2);

            _noteType = _wrapper.Doc.GetTextNodeType(fontType, _elcitTagForm.LetterHeight, 0.7);

            // Places the top text above the shelf end by one and a quarter times its measured
            // height, clearing the shelf line.
            _point4 = _pickPoint3 + viewDir * (topHeight + topHeight / 4);
            TextNote textNote1 = _wrapper.DocCreater.NewTextNote(doc, _point4, viewRight1, viewDir, topWidth, alignFlags1, _elcitTagForm.TopText);
            if (textNote1 != null)
            {
                // Records the text at the front of the history only when it is new, so the list
                // holds no duplicates and the newest entry comes first.
                if (!_elcitTagForm.upList.Contains(_elcitTagForm.TopText))
                {
                    _elcitTagForm.upList.Insert(0, _elcitTagForm.TopText);
                }
                textNote1.TextNoteType = _noteType;
                createElementSet.Insert(textNote1);
            }

            // The base text is anchored at the shelf end itself, with the same alignment as the
            // top text.
            TextNote textNote2 = _wrapper.DocCreater.NewTextNote(doc, _pickPoint3, viewRight1, viewDir, baseWidth, alignFlags1, _elcitTagForm.BaseText);
            if (textNote2 != null)
            {
                if (!_elcitTagForm.underList.Contains(_elcitTagForm.BaseText))
                {
                    _elcitTagForm.underList.Insert(0, _elcitTagForm.BaseText);
                }
                textNote2.TextNoteType = _noteType;
                createElementSet.Insert(textNote2);
            }

            // The line text is optional. It uses the opposite alignment from the other two and
            // sits half its height above the shelf end.
            if (!string.IsNullOrEmpty(_elcitTagForm.LineText))
            {
                double lineHeight = ComMethod.GetMaxHeight(font, _elcitTagForm.LineText);
                lineHeight = UnitConverter.InchToMM(lineHeight).ConvertToAPI();

                double lineWidth = ComMethod.GetMaxWidth(font1, _elcitTagForm.LineText);
                lineWidth = UnitConverter.PointToMM(lineWidth).ConvertToAPI();

                XYZ startPoint = _pickPoint3 + viewDir * lineHeight / 2;
                TextNote textNote3 = _wrapper.DocCreater.NewTextNote(doc, startPoint, viewRight1, viewDir, lineWidth, alignFlags, _elcitTagForm.LineText);
                if (textNote3 != null)
                {
                    textNote3.TextNoteType = _noteType;
                    createElementSet.Insert(textNote3);
                }
            }

            return createElementSet;
        }

        /// <summary>
        /// Returns the pick unchanged when angle locking is off or when it coincides with pointOne.
        /// Otherwise it returns the point at the same distance from pointOne but at the form's
        /// angle, measured from the view's right direction.
        /// </summary>
        private XYZ GetNewTwoPoint(XYZ pointOne, XYZ point)
        {
            if (!_elcitTagForm.IsAngle)
            {
                return point;
            }

            XYZ viewRight1 = _wrapper.ActiveView.RightDirection;
            XYZ viewDir1 = _wrapper.ActiveView.UpDirection;
            XYZ viewDir = _wrapper.ActiveView.ViewDirection;
            XYZ viewOrg = _wrapper.ActiveView.Origin;
            if (!pointOne.IsEqual(point))
            {
                // Lines through pointOne along the view's right and up directions. The points
                // VerticalPoint gives on them turn vector1 and vector2 into the pick's vertical
                // and horizontal sides relative to pointOne.
                Line line1 = viewRight1.VectorToLine(pointOne);
                Line line2 = viewDir1.VectorToLine(pointOne);
                XYZ intersection1 = line1.VerticalPoint(point);
                XYZ intersection2 = line2.VerticalPoint(point);
                XYZ vector1 = point.Subtract(intersection1).Normalize();
                XYZ vector2 = point.Subtract(intersection2).Normalize();
                double angle = 0;
                // Up and right is the first quadrant; the other branches mirror the angle from
                // 180°, offset it by 180° or negate it for the remaining quadrants.
                if (vector1.IsEqual(viewDir1))
                {
                    if (vector2.IsEqual(viewRight1))
                    {
                        // For example, Angle 30 gives 30° up and to the right, 150° up and to the
                        // left, −30° down and to the right and 210° down and to the left.
                        angle = _elcitTagForm.Angle.ToRadian();
                    }
                    else
                    {
                        angle = Math.PI - _elcitTagForm.Angle.ToRadian();
                    }
                }
                else if (vector2.IsEqual(viewRight1))
                {
                    angle = -_elcitTagForm.Angle.ToRadian();
                }
                else
                {
                    angle = Math.PI + _elcitTagForm.Angle.ToRadian();
                }

                // Rotates the view's right direction about the view direction by the chosen angle,
                // giving the unit direction of the new leader.
                XYZ vector3 = viewRight1.VectorRotate(viewOrg, viewDir, angle);
                double l3 = pointOne.FindDistance2(point);
                // Keeps the picked leader length l3 and changes only its direction.
                point = pointOne + vector3 * l3;
            }

            return point;
        }
    }
}

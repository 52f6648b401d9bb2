/*
 * Moves walls, columns and beams so that they line up with a reference picked in the active view,
 * all inside one transaction per run. Align picks either a vertical face (border mode) or a whole
 * element (center mode). It then hands the shared Transaction to AlignBeamsForBorder or
 * AlignBeamsForCenter, which start it, loop over further picks until a null pick ends the loop,
 * and commit. Each picked element's offset is worked out at the Z of the active view's sketch
 * plane. The offset is applied by replacing the element's location curve, by moving the element,
 * or, for straight beams in border mode, by recreating the beam. An exception rolls back every
 * move made in that run.
 */
using System;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitText.AlignTool
{
    /// <summary>
    /// 墙、柱、梁对齐
    /// 主要原则是把需要对齐的构件移动到基准位置即可。
    /// </summary>
    class WallColumnBeamAlignOper : BaseAlignOper
    {
        #region 构件对齐作业
        /// <summary>
        /// 主入口
        /// </summary>
        /// <returns></returns>
        public override Autodesk.Revit.UI.Result Align()
        {
            // The transaction is created here but started only inside the chosen helper, after the
            // reference geometry has been read, so a cancelled pick or a rejected face leaves
            // nothing to roll back.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorWallColumnBeamAlign");
            try
            {
                #region 获取需要对齐到的构件和基准面、中心线
                if (form.alignType == AlignType.BorderAlign)// 按面对齐
                {
                    // 指定一个指定构件的指定面，同时亮显构件，保证不选择错误的构件的边线
                    Reference FixedFaceReference = wrapper.UIApp.PickFaceReference(
                        "请选择对齐的构件基准边。", SelectionFilters.WallBeamColumnVerticalFace);
                    // A null face pick cancels before any transaction has started.
                    if (FixedFaceReference == null) { return Result.Cancelled; }

                    AlignBeamsForBorder(trans, FixedFaceReference);
                }
                else// 按中轴线对齐
                {
                    Element FixedElement = wrapper.UIApp.PickElement(
                        "请选择对齐的基准构件。", SelectionFilters.WallBeamColumn, ObjectType.Element);
                    if (FixedElement == null) { return Result.Cancelled; }
                    AlignBeamsForCenter(trans, FixedElement);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // 撤销事务（Transaction）
                if (trans.HasStarted())
                {
                    // All picks of one run share this single transaction, so rolling back here
                    // undoes every element already aligned in the run, not only the one that
                    // failed.
                    trans.RollBack();
                }
                ex.Show();
                // Errors are shown to the user through Show and reported to Revit as Cancelled
                // rather than Failed.
                return Result.Cancelled;
            }
            // Succeeded is also returned when border mode stops early because the picked face is
            // parallel to the view plane.
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        #endregion

        #region 墙、构件基准边对齐
        /// <summary>
        /// 墙、构件基准边对齐
        /// </summary>
        /// <param name="tran">事务</param>
        /// <param name="FixedFaceReference">基准面</param>
        private void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            #region 获取需要对齐到的构件和基准面、中心线
            //选择第一个需要对齐的构件（被墙、构件和梁的基准线对齐）
            Element FixedElement = null;
            // The element that owns the picked face is the reference element; later picks are
            // compared against it and skipped if they are the same element.
            Element BeamWallElement = wrapper.Doc.GetElement(FixedFaceReference);
            Face face = BeamWallElement.GetGeometryObjectFromReference(FixedFaceReference) as Face;
            PlanarFace planarFace = face as PlanarFace;
            Plane PlaneBorder = face.GetPlane(null);
            // For a family instance, the picked global point is tested against the face's own edge
            // loop. When the point falls outside it, the plane is rebuilt through the instance
            // transform so that it matches the point's coordinates.
            if (BeamWallElement is FamilyInstance &&
                !FixedFaceReference.GlobalPoint.PointInPolygon2(planarFace.GetCurves(null)))
            {//如果获取的平面不是按构件的总体坐标系
                var fmBase = BeamWallElement as FamilyInstance;
                var tf = fmBase.GetTransform();
                PlaneBorder = face.GetPlane(tf);
            }
            // 获取对齐边所在的视图平面
            Plane VerticalPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            // When the face normal matches the view plane normal, the two planes cannot meet in a
            // line. The method then returns before the transaction starts, and no element is
            // aligned. This check uses the untransformed face plane, not PlaneBorder.
            if (VerticalPlane.Normal.IsAlmostEqualTo(face.GetPlane(null).Normal))
            {
                return;
            }

            // 获取对齐边线
            Line LineBordder = PlaneBorder.Intersect(VerticalPlane);
            #endregion

            // Started only once the reference edge is known; it stays open across all following
            // picks.
            tran.Start();
            #region 循环需要对齐的其它构件
            // Each pass asks for one element to align; a null pick ends the loop and commits
            // everything moved so far.
            do
            {
                // 获取随后要对齐的构件 
                FixedElement = wrapper.UIApp.PickElement(
                        "请选择要对齐的构件。", SelectionFilters.WallBeamColumn, ObjectType.Element);
                if (FixedElement == null) { break; }
                if (FixedElement.IsEqual(BeamWallElement))
                {//选择构件与对齐基准构件为同一构件，则跳过。
                    continue;
                }
                //  选择构件如果不在同一个轴网上，也不相交，则跳过
                if (BeamWallElement.IsOnSameGridOrIntersect(FixedElement) == false)
                {
                    continue;
                }

                // LineBordder does not change inside the loop, so when it is null every pick is
                // skipped until the user ends the loop.
                if (LineBordder == null) { continue; }

                // Both values are passed by ref to GetMinVector for each edge parallel to the
                // reference line. If no edge is parallel, MoveDirOffset stays null and the element
                // is left where it is.
                double MinDistance = double.MaxValue;
                XYZ MoveDirOffset = null;

                // Edges of the element's planar faces, chosen through the view plane normal. They
                // are set to the view plane's Z so that they can be compared with LineBordder,
                // which lies in that plane.
                var listCurve = FixedElement.GetPlanarFaceCurve(VerticalPlane.Normal);
                if (listCurve == null) { continue; }
                if (listCurve.Count == 0) { continue; }
                //将面的曲线投影到视图的平面上
                CurveArray caMove = new CurveArray();
                listCurve.ForEach(c => caMove.Append(c.NewZ(VerticalPlane.Origin.Z)));
                foreach (Curve c in caMove)
                {
                    if (c.IsParallel(LineBordder))
                    {
                        // 计算最小距离和移动向量，注意：这里投影到了视图平面。
                        XYZ startCurveProject = c.StartPoint().NewZ(VerticalPlane.Origin.Z);
                        GetMinVector(LineBordder, ref MinDistance, ref MoveDirOffset, startCurveProject);
                    }
                }

                //获取需要移动的距离和方向
                if (MoveDirOffset != null)
                {
                    // 执行对齐工作 
                    // 墙体移动长度---墙体可以使用改变长度来实现对齐
                    if (FixedElement is Wall)
                    {
                        Wall wallM = FixedElement as Wall;
                        LocationCurve WallSitelineM = wallM.Location as LocationCurve;
                        // A wall is aligned by replacing its location curve with the same curve
                        // shifted by the offset, not by moving the element.
                        WallSitelineM.Curve = WallSitelineM.GetCurve().OffsetVector(MoveDirOffset);
                    }

                    // 柱体移动---柱体可以使用移动实现对齐
                    else if (FixedElement is FamilyInstance)
                    {
                        FamilyInstance fm = FixedElement as FamilyInstance;
                        if (fm.IsAllColumn()) // 简单柱
                        {
                            // Columns are moved as a whole by the offset vector. A family instance
                            // that is neither a column nor a beam is left unchanged.
                            ElementTransformUtils.MoveElement(wrapper.Doc, fm.Id, MoveDirOffset);
                        }
                        else if (fm.IsBeam()) // 梁体对齐----梁类型构件，不能通过移动对齐
                        {
                            //梁对齐位置=变更首末节点重新生成新的梁并删除旧梁，因梁族可能含限制条件和绑定等属性不能直接修改位置
                            FamilySymbol fmBeamSymbol = fm.GetFamilySymbol();
                            Level levelBeam = fm.GetRefLevel();
                            var lcBeam = fm.Location as LocationCurve;
                            var curveBeamTemp = lcBeam.GetCurve();
                            var curveBeam = curveBeamTemp.OffsetVector(MoveDirOffset);
                            // Arc beams are left unchanged even when an offset was found.
                            if (curveBeamTemp.IsArc())
                            {
                                // 弧形梁不做修改处理
                            }
                            else
                            {
                                // The replacement beam takes the old beam's type, its reference
                                // level and the shifted curve. Only the concrete grade is copied
                                // across before the old beam is deleted, so the aligned beam has a
                                // new element id.
                                var fmNew = wrapper.DocCreater.NewFamilyInstance(curveBeam, fmBeamSymbol,
                                                                           levelBeam, StructuralType.Beam);
                                fmNew.SetConcreteGrade(fm.GetConcreteGrade());
                                wrapper.Doc.DeleteVer(fm);
                            }
                        }
                    }
                    // Regenerating after each move brings the document up to date before the next
                    // pick is tested against the reference.
                    wrapper.Doc.Regenerate();
                }
            } while (true);
            #endregion

            // Reached only through a null pick; all alignments of the run become one undo step.
            tran.Commit();
        }
        #endregion

        #region 墙、构件中心线对齐
        /// <summary>
        /// 墙、构件中心线对齐
        /// </summary>
        /// <param name="tran">事务</param>
        /// <param name="FixedElement">基准构件</param>
        private void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            #region 获取需要对齐到的构件和基准面、中心线
            //选择第一个需要对齐的构件（被墙、构件和梁的中线线对齐）
            Element elementAlign = null;
            // 获取对齐边所在的视图平面
            Plane VerticalPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            // The base element's Location decides the target: a LocationCurve gives a line to
            // align to and a LocationPoint gives a single point. Any other Location leaves
            // MoveDirOffset null, so nothing moves.
            Location MiddleLine = FixedElement.Location;
            #endregion

            // Started before the first pick and kept open until the loop ends.
            tran.Start();
            #region 获取需要移动对齐的构件, 以中齐的基准线进行变换
            // Repeats until a null pick; same-element picks and picks that share neither a grid
            // nor an intersection with the base are skipped.
            while(true)
            {
                // 获取随后要对齐的构件 
                elementAlign = wrapper.UIApp.PickElement(
                        "请选择要对齐的构件。", SelectionFilters.WallBeamColumn, ObjectType.Element);
                if (elementAlign == null) { break; }
                if (elementAlign.IsEqual(FixedElement))
                {//选择构件与对齐基准构件为同一构件，则跳过。
                    continue;
                }
                //  选择构件如果不在同一个轴网上，也不相交，则跳过
                if (FixedElement.IsOnSameGridOrIntersect(elementAlign) == false)
                {
                    continue;
                }

                XYZ MoveDirOffset = null;
                Location location = elementAlign.Location;
                if (location is LocationCurve)
                {
                    // 需要移动对齐的构件
                    LocationCurve lcAlign = location as LocationCurve;
                    // Both the moving curve and the base are passed through NewZ with the same
                    // view-plane Z, so the two points that are subtracted share one Z value and
                    // the move stays in plan.
                    Curve curveAlignMove = location.GetCurve().NewZ(VerticalPlane.Origin.Z);

                    if (MiddleLine is LocationCurve)
                    {
                        // 以构线对齐
                        Curve curveMiddle = MiddleLine.GetCurve().NewZ(VerticalPlane.Origin.Z);
                        // The offset runs from the point that VerticalPoint returns on the moving
                        // curve to the base curve's midpoint. For example, with a midpoint of (5,
                        // 5) and an AlignMidlines of (5, 2), the offset is (0, 3, 0), which shifts
                        // the curve 3 units toward the base.
                        XYZ AlignMidlines = curveAlignMove.VerticalPoint(curveMiddle.MiddlePoint());
                        MoveDirOffset = curveMiddle.MiddlePoint().Subtract(AlignMidlines);
                    }
                    else if (MiddleLine is LocationPoint)
                    {
                        // 你构件边与点中轴对齐
                        XYZ MiddlePoint = (MiddleLine as LocationPoint).GetPoint().NewZ(VerticalPlane.Origin.Z);
                        // For a point-located base such as a column, the offset runs from the
                        // point found on the moving curve to the base point.
                        XYZ AlignMidlines = curveAlignMove.VerticalPoint(MiddlePoint);
                        MoveDirOffset = MiddlePoint.Subtract(AlignMidlines);
                    }

                    //获取需要移动的距离和方向
                    if (MoveDirOffset != null)
                    {
                        // Curve-located elements, beams included, are shifted here by replacing
                        // their location curve; this mode does not recreate beams.
                        lcAlign.Curve = lcAlign.GetCurve().OffsetVector(MoveDirOffset);
                    }
                }
                else if (location is LocationPoint)
                {
                    // 需要移动对齐的构件
                    LocationPoint lpAlign = location as LocationPoint;
                    XYZ AlignPoint = (location as LocationPoint).GetPoint().NewZ(VerticalPlane.Origin.Z);

                    if (MiddleLine is LocationCurve)
                    {
                        Curve curveMiddle = MiddleLine.GetCurve().NewZ(VerticalPlane.Origin.Z);
                        // Here the point itself moves, so the subtraction runs the other way: from
                        // the moving point to the point that VerticalPoint finds on the base
                        // curve.
                        XYZ AlignMidlines = curveMiddle.VerticalPoint(AlignPoint);
                        MoveDirOffset = AlignMidlines.Subtract(AlignPoint);
                    }
                    else if (MiddleLine is LocationPoint)
                    {
                        XYZ MiddlePoint = (MiddleLine as LocationPoint).GetPoint().NewZ(VerticalPlane.Origin.Z);
                        // Two points alone give no direction. The grid from GetIntersectGrid
                        // supplies one: a line through the base point along that grid's direction,
                        // onto which the moving point is brought. With no such grid, the offset
                        // stays null and the element does not move.
                        Grid gridIntersect = FixedElement.GetIntersectGrid(elementAlign);
                        if (gridIntersect != null)
                        {
                            XYZ vector = gridIntersect.Curve.UnitVector();
                            Line lineGridVertical = MiddlePoint.PointToLine(vector);
                            XYZ AlignMidlines = lineGridVertical.VerticalPoint(AlignPoint);
                            MoveDirOffset = AlignMidlines.Subtract(AlignPoint);
                        }
                    }

                    //获取需要移动的距离和方向
                    if (MoveDirOffset != null)
                    {
                        ElementTransformUtils.MoveElement(wrapper.Doc, elementAlign.Id, MoveDirOffset);
                    }
                }
                wrapper.Doc.Regenerate();
            }
            #endregion
            // Committed once after the loop, so the run is undone as a whole.
            tran.Commit();
        }
        #endregion

    }
}

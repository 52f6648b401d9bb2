/*
 * Moves walls, picked one at a time, into line with a reference beam: either onto a picked beam
 * face or through the beam's location line, depending on the form's alignType. Align picks the
 * reference and passes one shared Transaction to the matching helper. The helper starts the
 * transaction only after its setup checks pass, moves each accepted wall while the user keeps
 * picking, and commits once a pick returns null. Any exception ends up in Align, which rolls back
 * a started transaction, shows the error and returns Cancelled.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitText.AlignTool
{
    class WallAlignToBeamOper : BaseAlignOper
    {
        public override Result Align()
        {
            // The transaction is only created here. Each helper starts it after its early checks,
            // so an early return leaves nothing open.
            Transaction tran = new Transaction(wrapper.Doc, "ZentanorWallAlignToBeam");//创建事务
            try
            {
                if (form.alignType == AlignType.BorderAlign)//按梁边对齐
                {
                    Reference referenceFixedFace = wrapper.UIApp.PickFaceReference("请选择基准梁的梁边。", SelectionFilters.BeamVerticalFace);//选择参考的梁边
                    // A null pick means the user backed out before any transaction started, so
                    // returning Cancelled is enough.
                    if (referenceFixedFace == null)
                    {
                        return Result.Cancelled;
                    }

                    AlignBeamsForBorder(tran, referenceFixedFace);//和参考的梁边对齐
                }
                else//墙对齐到梁中心线
                {
                    Element pickFixedElement = wrapper.UIApp.PickElement("请选择基准梁。", SelectionFilters.Beam, ObjectType.Element);//选择参考梁 
                    if (pickFixedElement == null)
                    {
                        return Result.Cancelled;
                    }
                    AlignBeamsForCenter(tran, pickFixedElement);//墙对齐到梁中心线
                }
            }
            catch (Exception e)
            {
                // Only a started transaction can be rolled back. An exception thrown before
                // tran.Start, such as during the face lookup, skips this step.
                if (tran.HasStarted())
                {
                    tran.RollBack();
                }
                e.Show();
                return Result.Cancelled;
            }

            // Succeeded is also returned when a helper exits early without moving anything, for
            // example when the view is parallel to the face or the beam is not straight.
            return Result.Succeeded;
        }

        /// <summary>
        /// Builds the line where the picked face's plane meets the view plane. For each accepted
        /// wall, it then moves the wall by the shortest offset from its edges that run parallel to
        /// that line.
        /// </summary>
        void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            Element pickElementTemp = null;
            Wall pickBeamTemp = null;
            Element fxiedMember = wrapper.Doc.GetElement(FixedFaceReference);//获取构件
            Autodesk.Revit.DB.Face fixedFace = fxiedMember.GetGeometryObjectFromReference(FixedFaceReference) as Autodesk.Revit.DB.Face;//固定梁的梁边
            PlanarFace pFace = fixedFace as PlanarFace;
            Autodesk.Revit.DB.Plane planeFixedFace = fixedFace.GetPlane();//梁边平面
            // When the picked global point does not fall inside the face's boundary curves, the
            // plane is taken again using the family instance's transform.
            if (!(FixedFaceReference.GlobalPoint).PointInPolygon2(pFace.GetCurves()))//如果梁边所在平面不过梁边点
            {
                Autodesk.Revit.DB.FamilyInstance fi = fxiedMember as Autodesk.Revit.DB.FamilyInstance;
                Transform t = fi.GetTransform();
                planeFixedFace = fixedFace.GetPlane(t);
            }
            Autodesk.Revit.DB.Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();//当前视图平面
            // A view plane with the same normal as the face gives no intersection line. The method
            // then returns without starting the transaction.
            if (viewPlane.Normal.IsAlmostEqualTo(fixedFace.GetPlane().Normal))//视图平面与梁边平行
            {
                return;
            }
            Autodesk.Revit.DB.Line intersectFixedFace = planeFixedFace.Intersect(viewPlane);//梁边与视图平面交线
            // The transaction is started once for the whole picking session, so every wall moved
            // in it is committed together.
            tran.Start();
            while (true)
            {
                // Picking repeats until PickElement returns null, which ends the loop and leads to
                // the commit.
                pickElementTemp = wrapper.UIApp.PickElement("请选择要对齐的墙。", SelectionFilters.Wall, ObjectType.Element);//选择要对齐的墙
                if (pickElementTemp == null)
                {
                    break;
                }
                pickBeamTemp = pickElementTemp as Wall;
                bool onSameGridOrIntersect = fxiedMember.IsOnSameGridOrIntersect(pickBeamTemp);//判断要对齐的墙是否与参考梁在同一轴网平面上或相交
                // A wall that fails the shared-grid or intersection check is skipped without a
                // message, and picking continues.
                if (onSameGridOrIntersect)
                {
                    if (intersectFixedFace != null)
                    {
                        // Because minlength starts at MaxValue, the first parallel edge that is
                        // checked always sets vector.
                        double minlength = double.MaxValue;
                        XYZ vector = null;
                        List<Autodesk.Revit.DB.Curve> pickFaceCurveTemp = pickBeamTemp.GetPlanarFaceCurve(viewPlane.Normal);//要移动的墙的平面投影截面线
                        if (pickFaceCurveTemp != null)
                        {
                            if (pickFaceCurveTemp.Count > 0)
                            {
                                CurveArray caMove = new CurveArray();
                                // The section curves are moved to the view plane's elevation, so
                                // distances to the intersection line are measured within that
                                // plane.
                                pickFaceCurveTemp.ForEach(c => caMove.Append(c.NewZ(viewPlane.Origin.Z)));
                                foreach (Autodesk.Revit.DB.Curve item in caMove)
                                {
                                    // Only edges parallel to the face line are measured. If a wall
                                    // has no such edge, vector stays null and the wall is left
                                    // where it is.
                                    if (item.IsParallel(intersectFixedFace))//找到垂直距离最短的构件线
                                    {
                                        XYZ startPoint = item.StartPoint().NewZ(viewPlane.Origin.Z);
                                        // Example: if a wall's two parallel edges lie 100 and 300
                                        // units from the line, the 100 offset wins, and that edge
                                        // is moved onto the face line.
                                        GetMinVector(intersectFixedFace, ref minlength, ref vector, startPoint);
                                    }
                                }
                                //移动墙
                                if (vector != null)
                                {
                                    LocationCurve pickLocateCurveTemp = pickBeamTemp.Location as LocationCurve;
                                    // The offset is applied to the wall's location curve.
                                    // Regenerate then updates the geometry before the next wall is
                                    // picked.
                                    pickLocateCurveTemp.Curve = pickLocateCurveTemp.GetCurve().OffsetVector(vector);
                                    wrapper.Doc.Regenerate();
                                }
                            }
                        }
                    }
                }
            }
            tran.Commit();
        }
        /// <summary>
        /// Moves each accepted wall so that its location line, flattened to the view elevation,
        /// passes through the reference beam's midpoint. A beam without a straight location curve
        /// ends the method before the transaction starts.
        /// </summary>
        void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element pickElementTemp = null;
            Wall pickWallTemp = null;
            Autodesk.Revit.DB.Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            Autodesk.Revit.DB.FamilyInstance fixedBeam = FixedElement as Autodesk.Revit.DB.FamilyInstance;
            LocationCurve pickLocateCurveFixTemp = fixedBeam.Location as LocationCurve;
            if (pickLocateCurveFixTemp != null)
            {
                if (!pickLocateCurveFixTemp.Curve.IsLine())
                {
                    return;
                }
                // The beam line is flattened to the view elevation, so its midpoint shares a Z
                // with the flattened wall line.
                Autodesk.Revit.DB.Curve fixedCurve = pickLocateCurveFixTemp.Curve.NewZ(viewPlane.Origin.Z);

                tran.Start();
                while (true)
                {
                    pickElementTemp = wrapper.UIApp.PickElement("请选择要对齐的墙。", SelectionFilters.Wall, ObjectType.Element);//选择要对齐的墙
                    if (pickElementTemp == null)
                    {
                        break;
                    }
                    pickWallTemp = pickElementTemp as Wall;
                    bool onSameGridOrIntersect = fixedBeam.IsOnSameGridOrIntersect(pickWallTemp);//判断要对齐的墙是否与参考梁在同一轴网平面上或相交
                    if (onSameGridOrIntersect)
                    {
                        LocationCurve pickLocateCurveTemp = pickWallTemp.Location as LocationCurve;
                        Autodesk.Revit.DB.Curve pickCurveTemp = pickLocateCurveTemp.GetCurve();
                        // Example: for a wall along y = 0 and a beam midpoint at (5, 2), the
                        // perpendicular foot is (5, 0) and vector is (0, 2), which shifts the wall
                        // 2 units across. Both points share a Z, so the wall's height is not
                        // changed.
                        XYZ intersectionPtTemp = pickCurveTemp.NewZ(viewPlane.Origin.Z).VerticalPoint(fixedCurve.MiddlePoint());//移动墙的中线垂足
                        XYZ vector = fixedCurve.MiddlePoint().Subtract(intersectionPtTemp);//移动墙的中线到参考梁中点的垂足向量
                        pickLocateCurveTemp.Curve = pickLocateCurveTemp.GetCurve().OffsetVector(vector);
                        wrapper.Doc.Regenerate();
                    }
                }
                tran.Commit();
            }
        }
    }
}

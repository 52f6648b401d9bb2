/*
 * Shifts picked beams so they line up with a chosen column, either against a picked vertical face
 * of the column or against the column's location point, depending on form.alignType. Align builds
 * one Transaction and passes it to one of two loop methods. Each loop starts the transaction once,
 * keeps asking for beams until the pick returns null, and commits at the end, so every beam
 * handled in one run forms a single undo step. A beam is not moved in place: a new beam is created
 * on an offset copy of its location curve with the same symbol, level and concrete grade, and the
 * old beam is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitText.AlignTool
{
    class BeamAlignToColumnOper : BaseAlignOper
    {
        public override Result Align()
        {
            // Declared outside the try so the catch block can roll back a transaction that a loop
            // method has already started.
            Transaction tran = null;
            try
            {
                #region 获取必要信息。
                tran = new Transaction(wrapper.Doc, "ZentanorBeamAlignToColumn");

                if (form.alignType == AlignType.BorderAlign)
                {
                    // 获取柱边
                    Reference FixedFaceReference = wrapper.UIApp.PickFaceReference("请选择基准柱的柱边。", SelectionFilters.AllColumnVerticalFace);
                    // A null pick means the user backed out; Cancelled is returned before any
                    // transaction is started.
                    if (FixedFaceReference == null)
                    {
                        return Result.Cancelled;
                    }
                    else
                    {
                        AlignBeamsForBorder(tran, FixedFaceReference);
                    }
                }
                else
                {
                    Element FixedElem = wrapper.UIApp.PickElement("请选择基准柱。", SelectionFilters.AllColumn);
                    if (FixedElem == null)
                    {
                        return Result.Cancelled;
                    }
                    else
                    {
                        AlignBeamsForCenter(tran, FixedElem);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // RollBack is only valid on a started transaction; an exception thrown during the
                // first pick or setup leaves nothing to undo.
                if (tran.HasStarted()) { tran.RollBack(); }
                ex.Show();

                return Result.Cancelled;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Builds a reference line where the picked column face meets the view's sketch plane.
        /// Then, for each picked beam, it takes the beam's outline edges that run parallel to that
        /// line and derives a move vector from their start points.
        /// </summary>
        void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            Element elem = null;
            FamilyInstance famIns = null;

            #region 如果view的方向与边线平行，则返回。
            Element FixedElem = wrapper.Doc.GetElement(FixedFaceReference.ElementId);
            Face FixedFace = FixedElem.GetGeometryObjectFromReference(FixedFaceReference) as Face;
            PlanarFace pFace = FixedFace as PlanarFace;

            Plane PlaneFace = FixedFace.GetPlane();
            // If the picked point is not inside the face's own boundary curves, the face geometry
            // is treated as being in family coordinates, and the plane is rebuilt through the
            // instance transform so it sits where the column stands in the model.
            if (!FixedFaceReference.GlobalPoint.PointInPolygon2(pFace.GetCurves()))
            {
                FamilyInstance fInstance = FixedElem as FamilyInstance;
                Transform t = fInstance.GetTransform();
                PlaneFace = FixedFace.GetPlane(t);
            }

            Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();

            // A face whose normal matches the view normal lies flat in the view and gives no
            // intersection line, so the method returns before Start and nothing is committed.
            if (viewPlane.Normal.IsAlmostEqualTo(FixedFace.GetPlane().Normal)) { return; }
            Line InterLine = PlaneFace.Intersect(viewPlane);
            #endregion

            tran.Start();

            while (true)
            {
                elem = wrapper.UIApp.PickElement("请选择要对齐的梁。", SelectionFilters.Beam);
                // A null pick ends the loop and leads to Commit, so beams replaced earlier in the
                // run are kept.
                if (elem == null) { break; }

                famIns = elem as FamilyInstance;

                // Beams that are not on the same grid as the column, and do not intersect it, are
                // skipped without a message.
                if (!FixedElem.IsOnSameGridOrIntersect(famIns)) { continue; }

                if (InterLine == null) { continue; }

                #region 如果方向平行，调整梁的位置。
                // MinLength starts at MaxValue so the first candidate edge is accepted.
                // GetMinVector updates both values through ref as each parallel edge is checked.
                double MinLength = double.MaxValue;
                XYZ MinVector = null;

                // The beam's outline is brought to the view plane height, the same height as
                // InterLine, so the edges can be compared with the line in that plane.
                List<Curve> OriginalCurve = famIns.GetOriginalPlanarCurve(viewPlane.Normal);
                if (OriginalCurve == null) { continue; }

                if (OriginalCurve.Count <= 0) { continue; }
                CurveArray caMove = new CurveArray();
                OriginalCurve.ForEach(new Action<Curve>(c =>
                {
                    caMove.Append(c.NewZ(viewPlane.Origin.Z));
                }));

                foreach (Curve c in caMove)
                {
                    if (!c.IsParallel(InterLine)) { continue; }

                    XYZ MovePointEnd = c.StartPoint().NewZ(viewPlane.Origin.Z);
                    GetMinVector(InterLine, ref MinLength, ref MinVector, MovePointEnd);
                }
                // A null vector means no edge was parallel to the reference line, and the beam is
                // left as it is.
                if (MinVector == null) { continue; }

                FamilySymbol symbol = famIns.GetFamilySymbol();
                Level level = famIns.GetRefLevel();
                LocationCurve lc = famIns.Location as LocationCurve;

                Curve c_bak = lc.GetCurve();

                Curve cNew = c_bak.OffsetVector(MinVector);

                // The offset curve is computed first, but arc beams are still skipped here before
                // anything is created.
                if (c_bak.IsArc()) { continue; }

                FamilyInstance fSteelBeam = wrapper.DocCreater.NewFamilyInstance(cNew, symbol, level, StructuralType.Beam);
                // The concrete grade is copied from the old instance before that instance is
                // deleted.
                fSteelBeam.SetConcreteGrade(famIns.GetConcreteGrade());
                wrapper.Doc.DeleteVer(famIns);
                // Regenerate runs so the next pick and its geometry queries see the new beam and
                // not the deleted one.
                wrapper.Doc.Regenerate();
                #endregion
            }

            tran.Commit();
        }

        /// <summary>
        /// Center mode: each picked beam is offset so that the column's location point lies on its
        /// line, measured at view plane height.
        /// </summary>
        void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element elem = null;
            FamilyInstance famIns = null;

            Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            FamilyInstance hinge_Column = FixedElement as FamilyInstance;
            LocationPoint lpHinge_Column = hinge_Column.Location as LocationPoint;
            // Columns without a point location stop the method before Start, so no transaction is
            // opened.
            if (lpHinge_Column == null) { return; }
            XYZ pointHinge_Column = lpHinge_Column.GetPoint().NewZ(viewPlane.Origin.Z);

            tran.Start();

            while (true)
            {
                elem = wrapper.UIApp.PickElement("请选择要对齐的梁。", SelectionFilters.Beam);
                if (elem == null) { break; }

                famIns = elem as FamilyInstance;

                if (!hinge_Column.IsOnSameGridOrIntersect(famIns)) { continue; }

                FamilySymbol symbol = famIns.GetFamilySymbol();
                Level level = famIns.GetRefLevel();
                LocationCurve lc = famIns.Location as LocationCurve;

                Curve c_bak = lc.GetCurve();
                // The flattened copy is only used to find the reference point. The offset itself
                // is applied to the original curve c_bak.
                Curve c = c_bak.NewZ(viewPlane.Origin.Z);

                XYZ point = c.VerticalPoint(pointHinge_Column);

                // The vector runs from the point found on the beam to the column point. For
                // example, with point (10,2) and the column at (10,5), delta is (0,3,0), and the
                // beam's curve is offset by 3 along Y.
                XYZ delta = pointHinge_Column.Subtract(point);

                Curve cNew = c_bak.OffsetVector(delta);

                if (c_bak.IsArc()) { continue; }

                FamilyInstance fSteelBeam = wrapper.DocCreater.NewFamilyInstance(cNew, symbol, level, StructuralType.Beam);

                fSteelBeam.SetConcreteGrade(famIns.GetConcreteGrade());

                wrapper.Doc.DeleteVer(famIns);

                wrapper.Doc.Regenerate();
            }

            // One commit covers every beam replaced in this loop.
            tran.Commit();
        }
    }
}

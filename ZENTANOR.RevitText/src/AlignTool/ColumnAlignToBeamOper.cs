/*
 * Moves picked columns so they line up with a chosen beam, either against a picked vertical face
 * of the beam or against the beam's straight location line, depending on form.alignType. Align
 * creates the Transaction and passes it to one of two loop methods. Each loop starts it once,
 * moves every picked column with ElementTransformUtils.MoveElement followed by a Regenerate, and
 * commits when the pick returns null. Columns are moved in place, unlike the beam tool, which
 * recreates its beams. Any exception rolls back a started transaction, shows the error and yields
 * Cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitText.AlignTool
{
    class ColumnAlignToBeamOper : BaseAlignOper
    {
        public override Result Align()
        {
            Transaction tran = null;
            try
            {
                #region 获取必要信息。
                tran = new Transaction(wrapper.Doc, "ZentanorColumnAlignToBeam");

                if (form.alignType == AlignType.BorderAlign)
                {
                    // 获取梁边
                    Reference FixedFaceReference = wrapper.UIApp.PickFaceReference("请选择基准梁的梁边。", SelectionFilters.BeamVerticalFace);
                    if (FixedFaceReference == null)
                    {
                        // A null face pick means the user backed out; no transaction has been
                        // started at this point.
                        return Result.Cancelled;
                    }
                    else
                    {
                        AlignBeamsForBorder(tran, FixedFaceReference);
                    }
                }
                else
                {
                    Element FixedElem = wrapper.UIApp.PickElement("请选择基准梁。", SelectionFilters.Beam);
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
                // Only a started transaction can be rolled back. Failures before Start leave the
                // document untouched.
                if (tran.HasStarted()) { tran.RollBack(); }
                ex.Show();

                return Result.Cancelled;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// The reference line is where the picked beam face meets the view's sketch plane. Each
        /// picked column is then shifted by the vector that GetMinVector leaves after checking the
        /// column's outline edges that run parallel to that line.
        /// </summary>
        void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            Element elem = null;
            FamilyInstance famIns = null;

            #region 如果view的方向与边线平行，则返回。
            Element FixedElem = wrapper.Doc.GetElement(FixedFaceReference);
            Face FixedFace = FixedElem.GetGeometryObjectFromReference(FixedFaceReference) as Face;
            PlanarFace pFace = FixedFace as PlanarFace;

            Plane PlaneFace = FixedFace.GetPlane();
            // If the picked point falls outside the face's boundary curves, the plane is rebuilt
            // with the instance transform so it matches the beam's position in the model.
            if (!FixedFaceReference.GlobalPoint.PointInPolygon2(pFace.GetCurves()))
            {
                FamilyInstance fInstance = FixedElem as FamilyInstance;
                Transform t = fInstance.GetTransform();
                PlaneFace = FixedFace.GetPlane(t);
            }

            Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();

            // A face lying flat in the view has no intersection line with it, so the method
            // returns before the transaction is started.
            if (viewPlane.Normal.IsAlmostEqualTo(FixedFace.GetPlane().Normal)) { return; }
            Line InterLine = PlaneFace.Intersect(viewPlane);
            #endregion 

            tran.Start();

            while (true)
            {
                elem = wrapper.UIApp.PickElement("请选择要对齐的柱。", SelectionFilters.AllColumn);
                if (elem == null) { break; }

                famIns = elem as FamilyInstance;

                if (!FixedElem.IsOnSameGridOrIntersect(famIns)) { continue; }

                // Without a reference line, every pick is skipped, but the loop keeps running
                // until the user cancels.
                if (InterLine == null) { continue; }

                #region 如果方向平行，调整柱的位置。
                double MinLength = double.MaxValue;
                XYZ MinVector = null;

                // The column outline is moved to view plane height so its edges lie at the same
                // height as InterLine.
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

                // When no edge was parallel to the line, the vector stays null and the column is
                // not moved.
                if (MinVector != null)
                {
                   Autodesk.Revit.DB.ElementTransformUtils.MoveElement(wrapper.Doc, famIns.Id, MinVector);
                   // Regenerate updates the geometry so later picks and grid checks see the
                   // column's new position.
                   wrapper.Doc.Regenerate();
                }
                #endregion
            }

            tran.Commit();
        }

        /// <summary>
        /// Center mode: each picked column is moved onto the beam's location line, after both have
        /// been brought to view plane height.
        /// </summary>
        void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element elem = null;
            FamilyInstance famIns = null;

            Plane viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            FamilyInstance hinge_Beam = FixedElement as FamilyInstance;
            LocationCurve lcHinge = hinge_Beam.Location as LocationCurve;
            if (lcHinge == null) { return; }
            Curve hingeCurve = lcHinge.Curve;
            // Only straight beams are used. Other curve types end the method before any
            // transaction is opened.
            if (!hingeCurve.IsLine()) { return; }
            Curve hingeCurveLine = hingeCurve.NewZ(viewPlane.Origin.Z);

            tran.Start();

            while (true)
            {
                elem = wrapper.UIApp.PickElement("请选择要对齐的柱。", SelectionFilters.AllColumn);
                if (elem == null) { break; }

                famIns = elem as FamilyInstance;

                if (!hinge_Beam.IsOnSameGridOrIntersect(famIns)) { continue; }

                // The column point is brought to the view plane height, where the reference line
                // lies, so delta stays horizontal.
                XYZ pOriginal = famIns.Location.GetPoint().NewZ(viewPlane.Origin.Z);

                XYZ point = hingeCurveLine.VerticalPoint(pOriginal);

                // The vector runs from the column toward the point on the line. For example, a
                // column at (4,7) with point (4,0) gives delta (0,-7,0), which moves the column 7
                // units in negative Y.
                XYZ delta = point.Subtract(pOriginal);

                Autodesk.Revit.DB.ElementTransformUtils.MoveElement(wrapper.Doc, famIns.Id, delta);

                wrapper.Doc.Regenerate();
            }

            // The commit keeps every column moved before the user ended the pick loop.
            tran.Commit();
        }
    }
}

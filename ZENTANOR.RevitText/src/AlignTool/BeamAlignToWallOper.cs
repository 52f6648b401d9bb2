/*
 * Moves picked beams so they line up with a wall, either beam edge to wall face or beam line to
 * wall centre line, with both worked out in the active view's sketch plane. Align asks for a wall
 * face or a wall, based on form.alignType, and passes its transaction to one of two helpers. Each
 * helper starts the transaction, picks beams until a pick returns null, and replaces each beam it
 * can align with a new beam instance on a shifted curve before committing. An exception anywhere
 * rolls back the whole transaction, undoing every beam already replaced in that session.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitText.AlignTool
{
    /// <summary>
    /// 梁与墙齐
    /// </summary>
    internal class BeamAlignToWallOper : BaseAlignOper
    {
        public override Autodesk.Revit.UI.Result Align()
        {
            var tran = new Transaction(wrapper.Doc, "ZentanorBeamAlignToWall");
            try
            {
                // A null face or wall pick ends the command as Cancelled before any transaction is
                // started.
                if (form.alignType == AlignType.BorderAlign)//边齐
                {
                    Reference fixedFaceRef = wrapper.UIApp.PickFaceReference("请选择基准墙的墙边。", SelectionFilters.WallVerticalFace);
                    if (fixedFaceRef == null) { return Autodesk.Revit.UI.Result.Cancelled; }
                    AlignBeamsForBorder(tran, fixedFaceRef);
                }
                else
                {
                    Element fixedEle = wrapper.UIApp.PickElement("请选择基准墙。", SelectionFilters.Wall, ObjectType.Element);
                    if (fixedEle == null) { return Autodesk.Revit.UI.Result.Cancelled; }
                    AlignBeamsForCenter(tran, fixedEle);
                }

            }
            catch (Exception ex)
            {
                if (tran.HasStarted()) { tran.RollBack(); }
                ex.Show();
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// 梁边齐墙边
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="FixedFaceReference"></param>
        private void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            Element PickedBeam = null;
            FamilyInstance PickedFamilyInstance = null;

            Element FixedElement = wrapper.Doc.GetElement(FixedFaceReference);
            Wall fixedWall = FixedElement as Wall;
            // The face must be planar, because GetPlane is called on it below.
            Autodesk.Revit.DB.Face fixedFace = FixedElement.GetGeometryObjectFromReference(FixedFaceReference) as Autodesk.Revit.DB.Face;
            var viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            // A face whose normal equals the view plane's normal lies parallel to that plane and
            // has no intersection line, so the method returns without starting the transaction.
            if (viewPlane.Normal.IsAlmostEqualTo(fixedFace.GetPlane().Normal)) { return; }
            // fixedLine is where the wall face crosses the view plane; beam edges are measured
            // against this line.
            Line fixedLine = fixedFace.GetPlane().Intersect(viewPlane);
            tran.Start();
            while (true)
            {
                PickedBeam = wrapper.UIApp.PickElement("请选择要对齐的梁。", SelectionFilters.Beam, ObjectType.Element);
                if (PickedBeam == null) { break; }
                PickedFamilyInstance = PickedBeam as FamilyInstance;
                var sameGridOrIntersect = fixedWall.IsOnSameGridOrIntersect(PickedFamilyInstance);
                // A beam that is neither on the same grid as the wall nor crossing it is skipped
                // without a message, and the next pick begins.
                if (!sameGridOrIntersect) { continue; }
                if (fixedLine != null)
                {
                    // len and vectorSelect are passed by ref through every call to GetMinVector
                    // for this beam; if vectorSelect is still null afterwards, the beam is
                    // skipped.
                    var len = double.MaxValue; XYZ vectorSelect = null;
                    var pickedCvs = PickedFamilyInstance.GetOriginalPlanarCurve(viewPlane.Normal);
                    if (pickedCvs == null) { continue; }
                    if (pickedCvs.Count > 0)
                    {
                        CurveArray caMove = new CurveArray();
                        // Outline curves are moved to the view plane's elevation so the parallel
                        // test and the measured vector lie in the same plane as fixedLine.
                        pickedCvs.ForEach(c => caMove.Append(c.NewZ(viewPlane.Origin.Z)));
                        foreach (Curve curve in caMove)
                        {
                            if (curve.IsParallel(fixedLine))
                            {
                                // Each parallel edge is measured from its start point, also
                                // dropped to the view plane's elevation.
                                var pickPara = curve.StartPoint().NewZ(viewPlane.Origin.Z);
                                GetMinVector(fixedLine, ref len, ref vectorSelect, pickPara);
                            }
                        }
                        if (vectorSelect == null) { continue; }
                        var fs = PickedFamilyInstance.GetFamilySymbol();
                        var level = PickedFamilyInstance.GetRefLevel();
                        var oldLC = PickedBeam.Location as LocationCurve;
                        var oldCv = oldLC.GetCurve();
                        var newCurve = oldCv.OffsetVector(vectorSelect);
                        // Arc beams are left in place; only non-arc beams are rebuilt.
                        if (!oldCv.IsArc())
                        {
                            // The beam is rebuilt rather than moved: a new instance keeps the old
                            // type, reference level and concrete grade, and then the old beam is
                            // deleted. Regenerate refreshes the model before the next pick reads
                            // its geometry.
                            var nfi = wrapper.DocCreater.NewFamilyInstance(newCurve, fs, level, StructuralType.Beam);
                            nfi.SetConcreteGrade(PickedBeam.GetConcreteGrade());
                            wrapper.Doc.DeleteVer(PickedBeam);
                            wrapper.Doc.Regenerate();
                        }

                    }

                }

            }
            tran.Commit();
        }

        /// <summary>
        /// 梁中齐墙中
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="FixedElement"></param>
        private void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element PickedBeam = null;
            FamilyInstance PickedFamilyInstance = null;
            var viewPlane = wrapper.Doc.ActiveView.SketchPlane.GetPlaneVer();
            Wall fixedWall = FixedElement as Wall;
            var fixedLocation = fixedWall.Location as LocationCurve;
            // Walls without a location curve, or with a curved one, do nothing, and the
            // transaction is never started.
            if (fixedLocation != null)
            {
                if (fixedLocation.Curve.IsLine())
                {
                    Autodesk.Revit.DB.Curve fixedLine = fixedLocation.Curve.NewZ(viewPlane.Origin.Z);
                    tran.Start();
                    while (true)
                    {
                        PickedBeam = wrapper.UIApp.PickElement("请选择要对齐的梁。", SelectionFilters.Beam, ObjectType.Element);
                        if (PickedBeam == null) { break; }
                        PickedFamilyInstance = PickedBeam as FamilyInstance;
                        var sameGridOrIntersect = fixedWall.IsOnSameGridOrIntersect(PickedFamilyInstance);
                        if (!sameGridOrIntersect) { continue; }
                        var fs = PickedFamilyInstance.GetFamilySymbol();
                        var level = PickedFamilyInstance.GetRefLevel();
                        var oldLC = PickedBeam.Location as LocationCurve;
                        var oldCv = oldLC.GetCurve();
                        // ic is the point VerticalPoint returns on the beam's curve, flattened to
                        // the view plane, for the midpoint of the wall line. The shift is the
                        // vector from ic to that midpoint. For example, a midpoint at (5,3) and ic
                        // at (5,0) give (0,3,0), so the beam moves 3 units. Both points share the
                        // view plane's Z, so the beam keeps its elevation.
                        var ic = oldCv.NewZ(viewPlane.Origin.Z).VerticalPoint(fixedLine.MiddlePoint());
                        var pickedPoint = fixedLine.MiddlePoint().Subtract(ic);
                        var newCv = oldCv.OffsetVector(pickedPoint);
                        if (!oldCv.IsArc())
                        {
                            var nfi = wrapper.DocCreater.NewFamilyInstance(newCv, fs, level, StructuralType.Beam);
                            nfi.SetConcreteGrade(PickedBeam.GetConcreteGrade());
                            wrapper.Doc.DeleteVer(PickedBeam);
                            wrapper.Doc.Regenerate();
                        }
                    }
                    tran.Commit();

                }
            }

        }
    }
}

/*
 * Creates a section view aligned to a planar face the user picks, sized to that face plus user-set
 * margins. Execute opens one transaction and picks a face through PlanarFaceFilter. It then lets
 * FaceViewSectionSetup fill the shared OffsetValue and builds a section box in the face's own
 * U/V/normal frame. Finally it creates the section and sets its detail level and sketch plane. An
 * exception is shown and the transaction rolled back, and only a newly created section is made the
 * active view.
 */
#region usings
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

using System.Linq;
#endregion
namespace ZENTANOR.RevitGrid.FaceGrid
{
    /// <summary>
    /// Description of FaceViewSection.
    /// </summary>
    public class FaceViewSection
    {
        /// <summary>
        /// Passed to the pick, so curtain walls and faces that are not planar cannot be chosen.
        /// </summary>
        private ISelectionFilter filter = new PlanarFaceFilter();
        /// <summary>
        /// Shared with the setup dialog, which writes Front, Behind and Around into this instance
        /// before the box is built.
        /// </summary>
        OffsetValue m_Offset = new OffsetValue();
        /// <summary>
        /// 创建截面视图
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result Execute(ExternalDataWrapper wrapper)
        {
            ViewSection viewSection = null;
            using (var tran = new Transaction(wrapper.Doc, "FaceViewSection"))
            {
                tran.Start();
                try
                {
                    Reference reference = wrapper.UIApp.PickFaceReference("请拾取平面!",filter);
                    if (reference != null)
                    {
                        {
                            // The box below uses whatever values m_Offset holds once the dialog
                            // closes.
                            FaceViewSectionSetup setup = new FaceViewSectionSetup(m_Offset);
                            setup.ShowDialog();
                            XYZ faceRef = reference.GlobalPoint;
                            var elem = wrapper.Doc.GetElement(reference);
                            var face = elem.GetGeometryObjectFromReference(reference) as PlanarFace;

                            // Every face point and the normal pass through this transform, so the
                            // frame built below lies where the element sits in the model.
                            Transform firstTransform = ElementExtend.GetTransformToModel(elem);
                            BoundingBoxUV bb = face.GetBoundingBox();
                            XYZ transFormedOrigin = firstTransform.OfPoint(face.Evaluate(UV.Zero));
                            BoundingBoxXYZ profileBB = new BoundingBoxXYZ();
                            // Min and Max are in the face's UV frame plus depth; for a UV box
                            // (0,0)-(10,5) with Around 1, Behind 2 and Front 3 they become
                            // (-1,-1,-2) and (11,6,3).
                            profileBB.Min = new XYZ(bb.Min.U - m_Offset.Around, bb.Min.V - m_Offset.Around, -m_Offset.Behind);
                            profileBB.Max = new XYZ(bb.Max.U + m_Offset.Around, bb.Max.V + m_Offset.Around, m_Offset.Front);

                            // Axes are the direction the face moves when U or V rises by 1, taken
                            // after transforming, so the box's X and Y match the UV extents used
                            // above.
                            XYZ XOfTransFormedFace = firstTransform.OfPoint(face.Evaluate(new UV(1, 0))) - transFormedOrigin;
                            XYZ YOfTransFormedFace = firstTransform.OfPoint(face.Evaluate(new UV(0, 1))) - transFormedOrigin;
                            Transform shiftedTransform = new Transform(Transform.Identity);
                            shiftedTransform.Origin = transFormedOrigin;
                            shiftedTransform.BasisX = XOfTransFormedFace.Normalize();
                            shiftedTransform.BasisY = YOfTransFormedFace.Normalize();
                            // BasisZ is the transformed face normal, so the Z limits above measure
                            // distance from the face along it.
                            shiftedTransform.BasisZ = firstTransform.OfVector(face.Normal);
                            profileBB.Transform = shiftedTransform;

                            // First throws when the document has no section view family type; the
                            // catch reports it and rolls back.
                            var ViewFamilyTypeId = wrapper.Doc.FilterElements<ViewFamilyType>().First(p => p.ViewFamily == ViewFamily.Section).Id;
                            viewSection = ViewSection.CreateSection(wrapper.Doc, ViewFamilyTypeId, profileBB);
                            // The plane lies Behind units from the view origin along
                            // ViewDirection; with Behind 2 it is 2 units away.
                            Plane offsetPlane = wrapper.AppCreater.NewPlane(viewSection.ViewDirection, viewSection.Origin + m_Offset.Behind * viewSection.ViewDirection);

                            viewSection.DetailLevel = ViewDetailLevel.Fine;
                            viewSection.SketchPlane = VersionAdapter.NewSketchPlaneVer(wrapper.DocCreater, offsetPlane);
                        }
                    }
                    tran.Commit();
                }
                catch (Exception er)
                {
                    MessageShow.Show(er);
                    tran.RollBack();
                }

            }
            if (viewSection != null)
            {
                // Runs after the using block has ended the transaction, and only when a section
                // was created.
                wrapper.UIDoc.ActiveView = viewSection;
            }
            return Result.Succeeded;
        }
    }
    /// <summary>
    /// Description of PlanarFaceFilter.
    /// </summary>
    public class PlanarFaceFilter : ISelectionFilter
    {
        /// <summary>
        /// Set by AllowElement and read by AllowReference, so resolving a reference depends on
        /// AllowElement having been called for its element first.
        /// </summary>
        Element m_Element;
        public bool AllowElement(Element elem)
        {
            bool IsAllow = true;
            m_Element = elem;
            if (elem is Wall)
            {
                Wall wall = elem as Wall;
                // Only curtain walls are refused; every other element, including other wall kinds,
                // is allowed.
                IsAllow = wall.WallType.Kind != WallKind.Curtain;
            }

            return IsAllow;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return m_Element.GetGeometryObjectFromReference(reference) is PlanarFace;
        }
    }
}

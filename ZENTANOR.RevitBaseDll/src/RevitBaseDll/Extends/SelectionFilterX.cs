/*
 * Defines pick filters that accept walls, beams, columns and, for one filter, floors. The last
 * filter also checks each picked face and keeps only faces whose normal is not straight up.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class CreateFilledRegionFilter : ISelectionFilter
    {
        /// <summary>
        /// Accepts walls, floors and family instances that are beams or any kind of column.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem is Wall)
            {
                return true;
            }
            if (elem is FamilyInstance)
            {
                if (elem.GetFamilyInstance().IsBeam() || elem.GetFamilyInstance().IsAllColumn())
                {
                    return true;
                }
            }
            if (elem is Floor)
            {
                return true;
            }
            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }

    }

    /// <summary>
    /// Columns are recognised by category, either architectural or structural, and beams by the
    /// IsBeam helper; walls are accepted outright.
    /// </summary>
    public class WallBeamColumnSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            bool isBeam = false, isColumn = false;
            if (element is FamilyInstance)
            {
                isBeam = element.GetFamilyInstance().IsBeam();
                isColumn = element.Category.IsEqual(BuiltInCategory.OST_Columns) || element.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
            }

            if (element is Wall || isBeam || isColumn)
            {
                return true;
            }
            return false;
        }

        public bool AllowReference(Reference refer, XYZ pt)
        {
            return true;
        }
    }

    public class WallBeamColumnVerticalFaceSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            bool isBeam = false, isColumn = false;
            if (element is FamilyInstance)
            {
                isBeam = element.GetFamilyInstance().IsBeam();
                isColumn = element.Category.IsEqual(BuiltInCategory.OST_Columns) || element.Category.IsEqual(BuiltInCategory.OST_StructuralColumns);
            }

            if (element is Wall || isBeam || isColumn)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the face through the current document held by ExternalDataWrapper. A face is
        /// rejected only when its plane normal almost equals +Z, so a downward normal such as
        /// (0,0,-1) is still accepted.
        /// </summary>
        public bool AllowReference(Reference refer, XYZ pt)
        {
            Face face = ExternalDataWrapper.Current.Doc.GetElement(refer).GetGeometryObjectFromReference(refer) as Face;
            if (face != null && !face.GetPlane().Normal.IsAlmostEqualTo(XYZ.BasisZ))
            {
                return true;
            }
            return false;
        }
    }

}

/*
 * Accepts elements whose type is a section view family type, while every reference pick is let
 * through.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class SelectionViewSection : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            ViewFamilyType type = elem.GetElementType() as ViewFamilyType;
            if (type != null && type.ViewFamily == ViewFamily.Section)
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
}

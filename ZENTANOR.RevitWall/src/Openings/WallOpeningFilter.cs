/*
 * Limits interactive picking to instances of the two named opening families hosted by a wall.
 */
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitWall.Openings
{
    /// <summary>
    /// 墙洞口的选择过滤器
    /// </summary>
    public class WallOpeningFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            string familyName = (elem as FamilyInstance)?.Symbol.Family.Name ?? string.Empty;
            // A non-instance element gets an empty name, so the name test rejects it before the
            // casts are dereferenced.
            if (false == "矩形洞口".Equals(familyName) && false == "圆形洞口".Equals(familyName)
               || (elem as FamilyInstance).Host == null || (elem as FamilyInstance).Host is Wall == false)
            {
                return false;
            }
            return true;
        }

        public bool AllowReference(Reference reference, XYZ pt)
        {
            // Every reference passes, so element filtering alone decides.
            return true;
        }
    }
}

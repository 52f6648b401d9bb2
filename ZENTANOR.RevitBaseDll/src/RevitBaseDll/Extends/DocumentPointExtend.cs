using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 点处的构件
    /// </summary>
    public static class DocumentPointExtend
    {
        /// <summary>
        /// Whether a model element (one with a category; views and types aside) stands at the
        /// point: its bounding box holds the point in plan.
        /// </summary>
        public static bool ExistElement(this Document doc, XYZ point)
        {
            const double tolerance = 1e-6;
            return new FilteredElementCollector(doc).WhereElementIsNotElementType().Any(e =>
            {
                if (e.Category == null || e is View)
                {
                    return false;
                }
                BoundingBoxXYZ box = e.get_BoundingBox(null);
                return box != null
                    && point.X >= box.Min.X - tolerance && point.X <= box.Max.X + tolerance
                    && point.Y >= box.Min.Y - tolerance && point.Y <= box.Max.Y + tolerance;
            });
        }
    }
}

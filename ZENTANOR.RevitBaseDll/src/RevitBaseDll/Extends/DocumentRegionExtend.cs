using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 区域（框选区域、外框、轮廓）内的构件
    /// </summary>
    public static class DocumentRegionExtend
    {
        /// <summary>
        /// 包围盒与框选区域（外扩 offset）相交的模型构件，可再按过滤器筛选
        /// </summary>
        public static List<Element> GetElements(this Document doc, PickedBox box, ElementFilter filter = null, double offset = 0)
        {
            XYZ d = new XYZ(offset, offset, offset);
            XYZ min = new XYZ(System.Math.Min(box.Min.X, box.Max.X), System.Math.Min(box.Min.Y, box.Max.Y), System.Math.Min(box.Min.Z, box.Max.Z));
            XYZ max = new XYZ(System.Math.Max(box.Min.X, box.Max.X), System.Math.Max(box.Min.Y, box.Max.Y), System.Math.Max(box.Min.Z, box.Max.Z));
            return ModelElements(doc).FindAll(e => (filter == null || filter.PassesFilter(e)) && Intersects(e.get_BoundingBox(null), min - d, max + d));
        }

        /// <summary>
        /// 包围盒与外框相交的模型构件
        /// </summary>
        public static List<Element> GetElements(this Document doc, Outline outline)
        {
            return ModelElements(doc).FindAll(e => Intersects(e.get_BoundingBox(null), outline.MinimumPoint, outline.MaximumPoint));
        }

        /// <summary>
        /// 轮廓的角点处是否有构件（墙、梁、轴网等，轮廓由构件围成；平面上判断）
        /// </summary>
        public static bool ExistElement(this Document doc, List<CurveArray> loops)
        {
            List<BoundingBoxXYZ> boxes = ModelElements(doc).Select(e => e.get_BoundingBox(null)).ToList();
            return loops.Any(loop => loop.Cast<Curve>().Select(c => c.GetEndPoint(0)).Any(p => boxes.Any(b =>
                p.X >= b.Min.X - 1e-6 && p.X <= b.Max.X + 1e-6 && p.Y >= b.Min.Y - 1e-6 && p.Y <= b.Max.Y + 1e-6)));
        }

        /// <summary>
        /// 每一点处都有模型构件
        /// </summary>
        public static bool ExistElement(this Document doc, List<XYZ> points)
        {
            return points.All(p => doc.ExistElement(p));
        }

        private static List<Element> ModelElements(Document doc)
        {
            return new FilteredElementCollector(doc).WhereElementIsNotElementType()
                .Where(e => !(e is View) && e.get_BoundingBox(null) != null).ToList();
        }

        private static bool Intersects(BoundingBoxXYZ box, XYZ min, XYZ max)
        {
            return box != null
                && box.Min.X <= max.X && box.Max.X >= min.X
                && box.Min.Y <= max.Y && box.Max.Y >= min.Y
                && box.Min.Z <= max.Z && box.Max.Z >= min.Z;
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Passes other elements whose bounding box meets the given element's.</summary>
    public class ElementIntersectsElementFilter : ElementFilter
    {
        private readonly Element target;

        public ElementIntersectsElementFilter(Element element)
        {
            target = element;
        }

        public override bool PassesFilter(Element element)
        {
            if (element.Id == target.Id) { return false; }
            BoundingBoxXYZ a = target.get_BoundingBox(null);
            BoundingBoxXYZ b = element.get_BoundingBox(null);
            return a != null && b != null
                && a.Min.X <= b.Max.X && b.Min.X <= a.Max.X
                && a.Min.Y <= b.Max.Y && b.Min.Y <= a.Max.Y
                && a.Min.Z <= b.Max.Z && b.Min.Z <= a.Max.Z;
        }
    }
}

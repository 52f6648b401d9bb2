// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class ViewSection : View
    {
        public ViewSection()
        {
            ViewType = ViewType.Section;
        }

        /// <summary>
        /// A section view of the type, looking along the box's -Z (its transform's BasisZ points
        /// at the viewer), with its origin at the box's transform origin.
        /// </summary>
        public static ViewSection CreateSection(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox)
        {
            Transform transform = sectionBox.Transform;
            var view = new ViewSection
            {
                Name = "Section " + (System.Linq.Enumerable.Count(System.Linq.Enumerable.OfType<ViewSection>(document.Elements)) + 1),
                Origin = transform.Origin,
                RightDirection = transform.BasisX,
                UpDirection = transform.BasisY,
                ViewDirection = transform.BasisZ,
            };
            view.ChangeTypeId(viewFamilyTypeId);
            // Its work plane is the view's own plane.
            view.SketchPlane = SketchPlane.Create(document, new Plane(transform.BasisX, transform.BasisY, transform.Origin));
            return document.AddElement(view);
        }

        /// <summary>
        /// A section marker in the parent view, from the head point to the tail point, that
        /// refers to an existing view (no new view is made); it carries that view's name.
        /// </summary>
        public static void CreateReferenceSection(Document document, ElementId parentViewId, ElementId viewIdToReference, XYZ headPoint, XYZ tailPoint)
        {
            Element referenced = document.GetElement(viewIdToReference);
            var marker = new Element { Name = referenced == null ? string.Empty : referenced.Name, Location = new LocationCurve(Line.CreateBound(headPoint, tailPoint)) };
            marker.OwnerViewId = parentViewId;
            document.AddElement(marker);
        }
    

        /// <summary>A callout of the parent view (a detail view of the type), its box between the two points.</summary>
        public static ViewSection CreateCallout(Document document, ElementId parentViewId, ElementId viewFamilyTypeId, XYZ point1, XYZ point2)
        {
            View parent = document.GetElement(parentViewId) as View;
            var view = new ViewSection
            {
                Name = "Callout " + (System.Linq.Enumerable.Count(System.Linq.Enumerable.OfType<ViewSection>(document.Elements), v => v.ViewType == ViewType.Detail) + 1),
                ViewType = ViewType.Detail,
                Origin = (point1 + point2) / 2,
                RightDirection = parent == null ? XYZ.BasisX : parent.RightDirection,
                UpDirection = parent == null ? XYZ.BasisY : parent.UpDirection,
                ViewDirection = parent == null ? XYZ.BasisZ : parent.ViewDirection,
            };
            view.ChangeTypeId(viewFamilyTypeId);
            document.AddElement(view);
            var marker = new Element { Name = view.Name, Location = new LocationCurve(Line.CreateBound(point1, point2)) };
            marker.OwnerViewId = parentViewId;
            document.AddElement(marker);
            return view;
        }
}
}

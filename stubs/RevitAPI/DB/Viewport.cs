// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A view placed on a sheet at a point (the centre of its box). The box is the extent of the
    /// elements drawn in the view at the view's scale; the title sits under the box.
    /// </summary>
    public class Viewport : Element
    {
        public ElementId SheetId { get; private set; }
        public ElementId ViewId { get; private set; }
        public XYZ Center { get; private set; }

        /// <summary>Places the view on the sheet, centred at the point.</summary>
        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            Viewport port = new Viewport { SheetId = viewSheetId, ViewId = viewId, Center = point };
            port.OwnerViewId = viewSheetId;
            ElementType type = document.Elements.OfType<ElementType>().FirstOrDefault(t => t.Name == "Viewport");
            if (type == null)
            {
                type = document.AddElement(new ElementType { Name = "Viewport" });
            }
            document.AddElement(port);
            port.ChangeTypeId(type.Id);
            return port;
        }

        /// <summary>Deleting the sheet or the view deletes the viewport.</summary>
        internal override bool IsDependentOn(Element other) { return other.Id == SheetId || other.Id == ViewId; }

        /// <summary>The box of the placed view on the sheet.</summary>
        public Outline GetBoxOutline()
        {
            View view = Document.GetElement(ViewId) as View;
            List<XYZ> points = Document.Elements.Where(e => e.OwnerViewId == ViewId && !(e is Viewport))
                .Select(e => e.get_BoundingBox(view)).Where(b => b != null)
                .SelectMany(b => new[] { b.Min, b.Max }).ToList();
            double scale = view == null ? 1 : view.Scale;
            double halfX = points.Count == 0 ? 0 : (points.Max(p => p.X) - points.Min(p => p.X)) / scale / 2;
            double halfY = points.Count == 0 ? 0 : (points.Max(p => p.Y) - points.Min(p => p.Y)) / scale / 2;
            return new Outline(new XYZ(Center.X - halfX, Center.Y - halfY, 0), new XYZ(Center.X + halfX, Center.Y + halfY, 0));
        }

        /// <summary>The title under the box, as wide as the box.</summary>
        public Outline GetLabelOutline()
        {
            Outline box = GetBoxOutline();
            return new Outline(new XYZ(box.MinimumPoint.X, box.MinimumPoint.Y, 0), new XYZ(box.MaximumPoint.X, box.MinimumPoint.Y, 0));
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A filled area in a view, bounded by closed curve loops.</summary>
    public class FilledRegion : Element
    {
        /// <summary>The loops that bound the region.</summary>
        public IList<CurveLoop> Boundaries { get; private set; }

        /// <summary>The line style of the region's border.</summary>
        public ElementId LineStyleId { get; private set; } = ElementId.InvalidElementId;

        /// <summary>A region of the type in the view; every loop must be closed.</summary>
        public static FilledRegion Create(Document document, ElementId typeId, ElementId viewId, IList<CurveLoop> boundaries)
        {
            if (boundaries == null || boundaries.Count == 0 || boundaries.Any(l => l.IsOpen()))
            {
                throw new System.ArgumentException("The boundaries must be closed curve loops.");
            }
            var region = new FilledRegion { Boundaries = boundaries.ToList(), OwnerViewId = viewId };
            region.ChangeTypeId(typeId);
            return document.AddElement(region);
        }

        /// <summary>The line styles a region's border may take: the document's graphics styles.</summary>
        public static ICollection<ElementId> GetValidLineStyleIdsForFilledRegion(Document document)
        {
            return document.Elements.OfType<GraphicsStyle>().Select(g => g.Id).ToList();
        }

        public void SetLineStyleId(ElementId lineStyleId)
        {
            LineStyleId = lineStyleId;
        }
    }
}

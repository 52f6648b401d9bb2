// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements of any of the categories.</summary>
    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly List<ElementId> categoryIds;

        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories)
        {
            categoryIds = categories.Select(c => new ElementId(c)).ToList();
        }

        public override bool PassesFilter(Element element) { return element.Category != null && categoryIds.Contains(element.Category.Id); }
    }
}

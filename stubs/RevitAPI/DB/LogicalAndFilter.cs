// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements that pass all of the filters.</summary>
    public class LogicalAndFilter : ElementLogicalFilter
    {
        private readonly List<ElementFilter> filters;

        public LogicalAndFilter(ElementFilter filter1, ElementFilter filter2) : this(new List<ElementFilter> { filter1, filter2 })
        {
        }

        public LogicalAndFilter(IList<ElementFilter> filters)
        {
            this.filters = filters.ToList();
        }

        public override bool PassesFilter(Element element) { return filters.All(f => f.PassesFilter(element)); }
    }
}

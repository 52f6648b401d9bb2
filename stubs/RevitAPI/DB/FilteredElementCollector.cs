// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The document's elements (or those of a view, or of an id list) narrowed by the filters
    /// applied to it; each call narrows the same collector and returns it.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document document;
        private readonly List<Func<Element, bool>> tests = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            this.document = document;
        }

        /// <summary>The elements of the view: those it owns and the model elements, not other views' own.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            tests.Add(e => e.OwnerViewId == ElementId.InvalidElementId || e.OwnerViewId == viewId);
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            var ids = new HashSet<ElementId>(elementIds);
            tests.Add(e => ids.Contains(e.Id));
        }

        public FilteredElementCollector OfClass(Type type) { return WherePasses(new ElementClassFilter(type)); }
        public FilteredElementCollector OfCategory(BuiltInCategory category) { return WherePasses(new ElementCategoryFilter(category)); }
        public FilteredElementCollector OfCategoryId(ElementId categoryId) { return WherePasses(new ElementCategoryFilter(categoryId)); }

        public FilteredElementCollector WhereElementIsElementType()
        {
            tests.Add(e => e is ElementType);
            return this;
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            tests.Add(e => !(e is ElementType));
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            tests.Add(filter.PassesFilter);
            return this;
        }

        public FilteredElementCollector Excluding(ICollection<ElementId> idsToExclude)
        {
            var ids = new HashSet<ElementId>(idsToExclude);
            tests.Add(e => !ids.Contains(e.Id));
            return this;
        }

        public IList<Element> ToElements() { return this.ToList(); }
        public ICollection<ElementId> ToElementIds() { return this.Select(e => e.Id).ToList(); }
        public Element FirstElement() { return this.FirstOrDefault(); }
        public ElementId FirstElementId() { Element first = FirstElement(); return first == null ? ElementId.InvalidElementId : first.Id; }
        public int GetElementCount() { return this.Count(); }

        public IEnumerator<Element> GetEnumerator()
        {
            return document.Elements.Where(e => tests.All(t => t(e))).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    

        /// <summary>The elements whose owner view is the view.</summary>
        public FilteredElementCollector OwnedByView(ElementId viewId)
        {
            return WherePasses(new OwnedByViewFilter(viewId));
        }

        private class OwnedByViewFilter : ElementFilter
        {
            private readonly ElementId viewId;
            public OwnedByViewFilter(ElementId viewId) { this.viewId = viewId; }
            public override bool PassesFilter(Element element) { return element.OwnerViewId == viewId; }
        }
}
}

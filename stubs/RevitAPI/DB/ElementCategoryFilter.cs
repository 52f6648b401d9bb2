// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements of the category.</summary>
    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId categoryId;

        public ElementCategoryFilter(BuiltInCategory category) : this(new ElementId(category))
        {
        }

        public ElementCategoryFilter(ElementId categoryId)
        {
            this.categoryId = categoryId;
        }

        public override bool PassesFilter(Element element) { return element.Category != null && element.Category.Id == categoryId; }
    }
}

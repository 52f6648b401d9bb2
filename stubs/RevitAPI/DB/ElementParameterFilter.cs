// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements whose parameter meets the rule (or does not, when inverted).</summary>
    public class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule rule;
        private readonly bool inverted;

        public ElementParameterFilter(FilterRule rule) : this(rule, false)
        {
        }

        public ElementParameterFilter(FilterRule rule, bool inverted)
        {
            this.rule = rule;
            this.inverted = inverted;
        }

        public override bool PassesFilter(Element element) { return rule.ElementPasses(element) != inverted; }
    }
}

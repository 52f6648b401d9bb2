// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares a text parameter with the text.</summary>
    public class FilterStringRule : FilterRule
    {
        private readonly ParameterValueProvider provider;
        private readonly FilterStringRuleEvaluator evaluator;
        private readonly string ruleString;
        private readonly bool caseSensitive;

        public FilterStringRule(ParameterValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
        {
            provider = valueProvider;
            this.evaluator = evaluator;
            this.ruleString = ruleString;
            this.caseSensitive = caseSensitive;
        }

        public override bool ElementPasses(Element element)
        {
            Parameter parameter = provider.GetParameter(element);
            return parameter != null && parameter.StorageType == StorageType.String
                && evaluator.Evaluate(parameter.AsString() ?? string.Empty, ruleString, caseSensitive ? System.StringComparison.CurrentCulture : System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

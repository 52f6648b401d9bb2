// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares an element id parameter with the id, by its number.</summary>
    public class FilterElementIdRule : FilterRule
    {
        private readonly ParameterValueProvider provider;
        private readonly FilterNumericRuleEvaluator evaluator;
        private readonly ElementId ruleValue;

        public FilterElementIdRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, ElementId ruleValue)
        {
            provider = valueProvider;
            this.evaluator = evaluator;
            this.ruleValue = ruleValue;
        }

        public override bool ElementPasses(Element element)
        {
            Parameter parameter = provider.GetParameter(element);
            return parameter != null && parameter.StorageType == StorageType.ElementId && evaluator.Evaluate(parameter.AsElementId().IntegerValue, ruleValue.IntegerValue, 0);
        }
    }
}

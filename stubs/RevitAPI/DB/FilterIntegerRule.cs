// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares an integer parameter with the value.</summary>
    public class FilterIntegerRule : FilterRule
    {
        private readonly ParameterValueProvider provider;
        private readonly FilterNumericRuleEvaluator evaluator;
        private readonly int ruleValue;

        public FilterIntegerRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, int ruleValue)
        {
            provider = valueProvider;
            this.evaluator = evaluator;
            this.ruleValue = ruleValue;
        }

        public override bool ElementPasses(Element element)
        {
            Parameter parameter = provider.GetParameter(element);
            return parameter != null && parameter.StorageType == StorageType.Integer && evaluator.Evaluate(parameter.AsInteger(), ruleValue, 0);
        }
    }
}

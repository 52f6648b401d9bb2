// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares a number parameter with the value, within epsilon.</summary>
    public class FilterDoubleRule : FilterRule
    {
        private readonly ParameterValueProvider provider;
        private readonly FilterNumericRuleEvaluator evaluator;
        private readonly double ruleValue;
        private readonly double epsilon;

        public FilterDoubleRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, double ruleValue, double epsilon)
        {
            provider = valueProvider;
            this.evaluator = evaluator;
            this.ruleValue = ruleValue;
            this.epsilon = epsilon;
        }

        public override bool ElementPasses(Element element)
        {
            Parameter parameter = provider.GetParameter(element);
            return parameter != null && parameter.StorageType == StorageType.Double && evaluator.Evaluate(parameter.AsDouble(), ruleValue, epsilon);
        }
    }
}

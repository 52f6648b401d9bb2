// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class FilterStringLess : FilterStringRuleEvaluator
    {
        internal override bool Evaluate(string value, string ruleValue, System.StringComparison comparison) { return string.Compare(value, ruleValue, comparison) < 0; }
    }
}

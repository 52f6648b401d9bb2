// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares a text with the rule's text.</summary>
    public abstract class FilterStringRuleEvaluator
    {
        internal abstract bool Evaluate(string value, string ruleValue, System.StringComparison comparison);
    }
}

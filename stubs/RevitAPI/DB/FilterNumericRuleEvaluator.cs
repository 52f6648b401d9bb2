// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Compares a number with the rule's value.</summary>
    public abstract class FilterNumericRuleEvaluator
    {
        /// <summary>Whether the comparison of the element's value with the rule's (-1, 0 or 1) passes.</summary>
        internal abstract bool Passes(int comparison);

        internal bool Evaluate(double value, double ruleValue, double epsilon)
        {
            return Passes(System.Math.Abs(value - ruleValue) <= epsilon ? 0 : value.CompareTo(ruleValue));
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    public class FilterNumericLess : FilterNumericRuleEvaluator
    {
        internal override bool Passes(int comparison) { return comparison < 0; }
    }
}

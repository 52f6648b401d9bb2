// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Passes areas.</summary>
    public class AreaFilter : ElementFilter
    {
        public override bool PassesFilter(Element element) { return element is Area; }
    }
}

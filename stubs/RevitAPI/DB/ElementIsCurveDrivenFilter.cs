// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements located by a curve (or, inverted, the others).</summary>
    public class ElementIsCurveDrivenFilter : ElementFilter
    {
        private readonly bool inverted;

        public ElementIsCurveDrivenFilter() : this(false)
        {
        }

        public ElementIsCurveDrivenFilter(bool inverted)
        {
            this.inverted = inverted;
        }

        public override bool PassesFilter(Element element) { return (element.Location is LocationCurve) != inverted; }
    }
}

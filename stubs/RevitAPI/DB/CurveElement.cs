// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An element that is a curve (model or detail line).</summary>
    public class CurveElement : Element
    {
        /// <summary>Model and detail lines are of the Lines category.</summary>
        public CurveElement()
        {
            builtInCategory = BuiltInCategory.OST_Lines;
        }

        public Curve GeometryCurve
        {
            get { return Location == null ? null : ((LocationCurve)Location).Curve; }
            set { Location = new LocationCurve(value); }
        }

        /// <summary>The line style (a GraphicsStyle) the curve is drawn with; null for the default.</summary>
        public Element LineStyle { get; set; }
    }
}

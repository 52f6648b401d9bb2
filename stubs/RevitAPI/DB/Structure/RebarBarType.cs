// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarBarType : ElementType
    {
        /// <summary>The bar's diameter, kept in its REBAR_BAR_DIAMETER parameter.</summary>
        public double BarDiameter
        {
            get { Parameter p = get_Parameter(BuiltInParameter.REBAR_BAR_DIAMETER); return p == null ? 0 : p.AsDouble(); }
            set { AddParameter(BuiltInParameter.REBAR_BAR_DIAMETER, value); }
        }
    }
}

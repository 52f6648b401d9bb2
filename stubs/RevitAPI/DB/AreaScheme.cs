// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A named way of measuring areas (gross building area, rentable, ...).</summary>
    public class AreaScheme : Element
    {
        public AreaScheme()
        {
            builtInCategory = BuiltInCategory.OST_AreaSchemes;
        }
    }
}

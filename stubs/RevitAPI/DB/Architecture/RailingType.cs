// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A type of railing: the handrail and top rail types it carries.</summary>
    public class RailingType : ElementType
    {
        public RailingType()
        {
            builtInCategory = BuiltInCategory.OST_StairsRailing;
            PrimaryHandrailType = ElementId.InvalidElementId;
            TopRailType = ElementId.InvalidElementId;
        }

        public ElementId PrimaryHandrailType { get; set; }
        public ElementId TopRailType { get; set; }
    }
}

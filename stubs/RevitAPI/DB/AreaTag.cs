// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A tag of an area, placed in an area plan.</summary>
    public class AreaTag : Element
    {
        public AreaTag()
        {
            builtInCategory = BuiltInCategory.OST_AreaTags;
        }

        public Area Area { get; internal set; }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An area of an area scheme on a level.</summary>
    public class Area : SpatialElement
    {
        public Area()
        {
            builtInCategory = BuiltInCategory.OST_Areas;
        }

        /// <summary>Set when the area is placed (a stand-in setter for tests).</summary>
        public AreaScheme AreaScheme { get; set; }
    }
}

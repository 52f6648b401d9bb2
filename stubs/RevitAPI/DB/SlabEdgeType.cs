// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a slab edge: the profile swept along the edges.</summary>
    public class SlabEdgeType : ElementType
    {
        public SlabEdgeType()
        {
            builtInCategory = BuiltInCategory.OST_EdgeSlab;
        }
    }
}

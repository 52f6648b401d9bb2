// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A profile swept along edges of a floor.</summary>
    public class SlabEdge : Element
    {
        public SlabEdge()
        {
            builtInCategory = BuiltInCategory.OST_EdgeSlab;
        }

        /// <summary>The edges the profile runs along.</summary>
        public ReferenceArray EdgeReferences { get; internal set; }

        public SlabEdgeType SlabEdgeType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as SlabEdgeType; }
        }
    }
}

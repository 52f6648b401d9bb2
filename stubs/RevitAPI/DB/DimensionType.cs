// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The type of a dimension.</summary>
    public class DimensionType : ElementType
    {
        /// <summary>What dimensions of the type measure (stand-in setter for tests).</summary>
        public DimensionStyleType StyleType { get; set; }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How lines of a category (or line style) are drawn.</summary>
    public class GraphicsStyle : Element
    {
        /// <summary>The category (or line style subcategory) the style draws.</summary>
        public Category GraphicsStyleCategory { get; set; }

        /// <summary>Whether the style draws projection or cut lines.</summary>
        public GraphicsStyleType GraphicsStyleType { get; set; }
    }
}

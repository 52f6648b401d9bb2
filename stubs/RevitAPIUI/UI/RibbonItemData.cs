// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>What a ribbon item is made from.</summary>
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
    }
}

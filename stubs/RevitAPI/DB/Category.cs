// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A built-in category; its id is the BuiltInCategory value, its name that value without "OST_".</summary>
    public class Category
    {
        internal Category(BuiltInCategory category)
        {
            Id = new ElementId(category);
            string name = category.ToString();
            Name = name.StartsWith("OST_") ? name.Substring(4) : name;
        }

        public ElementId Id { get; private set; }
        public string Name { get; private set; }
    }
}

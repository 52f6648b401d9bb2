// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A built-in category; its id is the BuiltInCategory value, its name the host's (Chinese) name
    /// where the project's code compares it, else that value without "OST_".
    /// </summary>
    public class Category
    {
        private static readonly System.Collections.Generic.Dictionary<BuiltInCategory, string> HostNames = new System.Collections.Generic.Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Doors, "门" }, { BuiltInCategory.OST_Columns, "柱" },
            { BuiltInCategory.OST_StructuralColumns, "结构柱" }, { BuiltInCategory.OST_GenericModel, "常规模型" },
            { BuiltInCategory.OST_Walls, "墙" },
        };

        internal Category(BuiltInCategory category)
        {
            Id = new ElementId(category);
            string name = category.ToString();
            Name = HostNames.ContainsKey(category) ? HostNames[category] : name.StartsWith("OST_") ? name.Substring(4) : name;
        }

        /// <summary>A subcategory (a line style) of the parent, its id that of its projection style.</summary>
        internal Category(Category parent, string name, ElementId id)
        {
            Parent = parent;
            Name = name;
            Id = id;
            document = parent.document;
        }

        public ElementId Id { get; private set; }
        public string Name { get; private set; }

        /// <summary>The category a subcategory belongs to; null for a top category.</summary>
        public Category Parent { get; private set; }

        internal Document document;
        private readonly System.Collections.Generic.Dictionary<GraphicsStyleType, int> lineWeights = new System.Collections.Generic.Dictionary<GraphicsStyleType, int>();

        /// <summary>The document's style that draws the category in projection or cut, made on first use.</summary>
        public GraphicsStyle GetGraphicsStyle(GraphicsStyleType graphicsStyleType)
        {
            GraphicsStyle style = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<GraphicsStyle>(document.Elements),
                g => g.GraphicsStyleCategory == this && g.GraphicsStyleType == graphicsStyleType);
            return style ?? document.AddElement(new GraphicsStyle { Name = Name, GraphicsStyleCategory = this, GraphicsStyleType = graphicsStyleType });
        }

        public void SetLineWeight(int lineWeight, GraphicsStyleType graphicsStyleType)
        {
            lineWeights[graphicsStyleType] = lineWeight;
        }

        /// <summary>The line weight set for projection or cut; null when none was set.</summary>
        public int? GetLineWeight(GraphicsStyleType graphicsStyleType)
        {
            int weight;
            return lineWeights.TryGetValue(graphicsStyleType, out weight) ? weight : (int?)null;
        }
    

        /// <summary>The colour of the category's lines; black until set.</summary>
        public Color LineColor { get; set; } = new Color(0, 0, 0);
}
}

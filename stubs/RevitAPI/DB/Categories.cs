// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The document's categories, one Category object per built-in category.</summary>
    public class Categories
    {
        private readonly Dictionary<BuiltInCategory, Category> categories = new Dictionary<BuiltInCategory, Category>();

        private readonly Document document;

        internal Categories(Document document)
        {
            this.document = document;
        }

        /// <summary>A new subcategory (a line style) of the category, with its projection style in the document.</summary>
        public Category NewSubcategory(Category parentCategory, string name)
        {
            var style = document.AddElement(new GraphicsStyle { Name = name, GraphicsStyleType = GraphicsStyleType.Projection });
            var subcategory = new Category(parentCategory, name, style.Id);
            style.GraphicsStyleCategory = subcategory;
            return subcategory;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Category this[BuiltInCategory category] { get { return get_Item(category); } }

        public Category get_Item(BuiltInCategory category)
        {
            Category result;
            if (!categories.TryGetValue(category, out result))
            {
                result = new Category(category) { document = document };
                categories.Add(category, result);
            }
            return result;
        }
    }
}

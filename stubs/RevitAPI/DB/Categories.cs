// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The document's categories, one Category object per built-in category.</summary>
    public class Categories
    {
        private readonly Dictionary<BuiltInCategory, Category> categories = new Dictionary<BuiltInCategory, Category>();

        internal Categories(Document document)
        {
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Category this[BuiltInCategory category] { get { return get_Item(category); } }

        public Category get_Item(BuiltInCategory category)
        {
            Category result;
            if (!categories.TryGetValue(category, out result))
            {
                result = new Category(category);
                categories.Add(category, result);
            }
            return result;
        }
    }
}

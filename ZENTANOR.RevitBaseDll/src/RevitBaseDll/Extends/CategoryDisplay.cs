/*
 * Wraps a Revit Category so that it can appear in lists, showing its Name and comparing wrappers
 * by category Id.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class CategoryDisplay : IEquatable<CategoryDisplay>
    {
        public Category Value { get; private set; }

        public CategoryDisplay(Category value)
        {
            Value = value;
        }

        public bool Equals(CategoryDisplay other)
        {
            if (other == null)
                return false;

            // Wrappers count as equal when their category Ids match, while GetHashCode is built
            // from the category name.
            return Value.Id == other.Value.Id;
        }

        public override string ToString()
        {
            return Value.Name;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CategoryDisplay);
        }
    }
}

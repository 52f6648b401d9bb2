// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A type other elements are made of (wall type, family symbol, level type ...).</summary>
    public class ElementType : Element
    {
        public ElementType()
        {
        }

        /// <summary>Stand-in only: a type of the category (a wall sweep type, say) with no class of its own.</summary>
        public ElementType(BuiltInCategory category)
        {
            builtInCategory = category;
        }

        /// <summary>A copy of the type under a new name, in the same document.</summary>
        public virtual ElementType Duplicate(string name)
        {
            if (Document.Elements.Any(e => e.GetType() == GetType() && e.Name == name))
            {
                throw new ArgumentException("A type named \"" + name + "\" exists already.");
            }
            var copy = (ElementType)Copy();
            copy.Name = name;
            return Document.AddElement(copy);
        }

        /// <summary>The type's preview picture; the stand-in renders none, so it is null.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size)
        {
            return null;
        }
    }
}

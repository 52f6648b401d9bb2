// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>Passes elements of the class or a class derived from it.</summary>
    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type)
        {
            this.type = type;
        }

        public override bool PassesFilter(Element element) { return type.IsInstanceOfType(element); }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>Passes family instances of the structural type.</summary>
    public class ElementStructuralTypeFilter : ElementFilter
    {
        private readonly StructuralType structuralType;

        public ElementStructuralTypeFilter(StructuralType structuralType)
        {
            this.structuralType = structuralType;
        }

        public override bool PassesFilter(Element element)
        {
            var instance = element as FamilyInstance;
            return instance != null && instance.StructuralType == structuralType;
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>An instance of an annotation (generic annotation) family placed in a view.</summary>
    public class AnnotationSymbol : FamilyInstance
    {
        public AnnotationSymbol(FamilySymbol symbol) : base(symbol, Structure.StructuralType.NonStructural)
        {
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>A panel of a curtain wall.</summary>
    public class Panel : FamilyInstance
    {
        /// <summary>Stand-in only: a panel of the type.</summary>
        public Panel(FamilySymbol symbol) : base(symbol, StructuralType.NonStructural)
        {
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A type of curtain wall mullion.</summary>
    public class MullionType : FamilySymbol
    {
        /// <summary>Stand-in only: a mullion type of the family.</summary>
        public MullionType(Family family) : base(family)
        {
        }
    }
}

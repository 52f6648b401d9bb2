// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A type of curtain wall panel.</summary>
    public class PanelType : FamilySymbol
    {
        /// <summary>Stand-in only: a panel type of the family.</summary>
        public PanelType(Family family) : base(family)
        {
        }
    }
}

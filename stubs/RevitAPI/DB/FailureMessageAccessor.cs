// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>One failure of a transaction, of a kind named by its definition id.</summary>
    public class FailureMessageAccessor
    {
        private readonly FailureDefinitionId definitionId;

        internal FailureMessageAccessor(FailureDefinitionId definitionId)
        {
            this.definitionId = definitionId;
        }

        public FailureDefinitionId GetFailureDefinitionId() { return definitionId; }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A reference that a ray query found, with the context it was found in.
    /// </summary>
    public class ReferenceWithContext
    {
        private readonly Reference reference;

        internal ReferenceWithContext(Reference reference)
        {
            this.reference = reference;
        }

        public Reference GetReference()
        {
            return reference;
        }
    }
}

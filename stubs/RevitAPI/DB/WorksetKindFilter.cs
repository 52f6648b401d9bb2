// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB
{
    /// <summary>Passes the worksets of one kind (or, inverted, of every other kind).</summary>
    public class WorksetKindFilter
    {
        public WorksetKindFilter(WorksetKind worksetKind, bool inverted)
        {
            WorksetKind = worksetKind;
            Inverted = inverted;
        }

        public WorksetKind WorksetKind { get; private set; }
        public bool Inverted { get; private set; }
    }
}

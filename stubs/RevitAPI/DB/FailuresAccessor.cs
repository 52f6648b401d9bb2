// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The failures (warnings) a transaction has raised, as its commit hands them on.</summary>
    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> messages;

        internal FailuresAccessor(List<FailureMessageAccessor> messages)
        {
            this.messages = messages;
        }

        public IList<FailureMessageAccessor> GetFailureMessages()
        {
            return new List<FailureMessageAccessor>(messages);
        }

        /// <summary>Drops the warning, so it is not shown.</summary>
        public void DeleteWarning(FailureMessageAccessor failure)
        {
            messages.Remove(failure);
        }
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.UI
{
    /// <summary>The id of an add-in, from its manifest.</summary>
    public class AddInId
    {
        public AddInId(Guid guid)
        {
            this.guid = guid;
        }

        private readonly Guid guid;

        public Guid GetGUID() { return guid; }
    }
}

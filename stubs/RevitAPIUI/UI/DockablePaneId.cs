// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.UI
{
    public class DockablePaneId
    {
        public DockablePaneId(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; private set; }
    }
}

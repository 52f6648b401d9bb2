// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.UI
{
    /// <summary>The host's own dockable windows.</summary>
    public class DockablePanes
    {
        public static class BuiltInDockablePanes
        {
            public static readonly DockablePaneId ProjectBrowser = new DockablePaneId(new Guid("00000000-0000-0000-0000-000000000001"));
        }
    }
}

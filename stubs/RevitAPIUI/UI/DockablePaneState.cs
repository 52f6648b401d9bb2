// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>Where a dockable window first stands.</summary>
    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }
        /// <summary>The window it is tabbed behind, with DockPosition.Tabbed.</summary>
        public DockablePaneId TabBehind { get; set; }
    }
}

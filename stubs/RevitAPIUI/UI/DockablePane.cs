// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>A dockable window of the host; here only its shown state.</summary>
    public class DockablePane
    {
        internal DockablePane(DockablePaneId id)
        {
            Id = id;
        }

        public DockablePaneId Id { get; private set; }
        /// <summary>Stand-in only: the title and content a registered window was given.</summary>
        public string Title { get; internal set; }
        public object Content { get; internal set; }
        public bool IsShown() { return shown; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }

        private bool shown;
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    public class DockablePaneProviderData
    {
        /// <summary>The window's content (a WPF element; typed object so the type loads without WPF).</summary>
        public object FrameworkElement { get; set; }
        public DockablePaneState InitialState { get; set; }
    }
}

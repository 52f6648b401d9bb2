// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>Built-in commands an add-in may post.</summary>
    public enum PostableCommand
    {
        CloseHiddenWindows,
    }
}

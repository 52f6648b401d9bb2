// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>The button a task dialog was closed with.</summary>
    public enum TaskDialogResult
    {
        None,
        Ok,
        Cancel,
        Close,
    }
}

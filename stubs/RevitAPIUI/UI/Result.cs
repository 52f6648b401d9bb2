// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>How an external command or application ended.</summary>
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled,
    }
}

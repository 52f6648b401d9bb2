// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.UI
{
    /// <summary>The answer to ExternalEvent.Raise.</summary>
    public enum ExternalEventRequest
    {
        Accepted,
        Pending,
    }
}

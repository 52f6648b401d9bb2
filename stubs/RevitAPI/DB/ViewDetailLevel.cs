// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How much detail a view draws.</summary>
    public enum ViewDetailLevel
    {
        Fine,
        Coarse,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>Whether a fill pattern is for drafting or model use.</summary>
    public enum FillPatternTarget
    {
        Drafting,
        Model,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// How two curves relate: Disjoint (no common point), Overlap (they cross at points),
    /// Subset/Superset (the first lies within the second / holds it), Equal (same curve).
    /// </summary>
    public enum SetComparisonResult
    {
        Disjoint,
        Overlap,
        Subset,
        Superset,
        Equal,
    }
}

// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB.Structure
{
    /// <summary>The analytical surface of a wall or floor (no single analytical curve).</summary>
    public class AnalyticalModelSurface : AnalyticalModel
    {
        public AnalyticalModelSurface(Element owner) : base(owner, null)
        {
        }
    }
}

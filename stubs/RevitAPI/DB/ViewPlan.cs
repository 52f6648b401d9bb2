// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A plan view of a level, with its view range.</summary>
    public class ViewPlan : View
    {
        private PlanViewRange viewRange = new PlanViewRange();

        public PlanViewRange GetViewRange() { return viewRange.Copy(); }

        public void SetViewRange(PlanViewRange newViewRange)
        {
            PlanViewRange old = viewRange;
            Record(() => viewRange = old);
            viewRange = newViewRange.Copy();
        }
    }
}

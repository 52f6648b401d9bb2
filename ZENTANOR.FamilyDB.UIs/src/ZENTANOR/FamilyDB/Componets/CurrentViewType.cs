/*
 * Names the two kinds of view that the current view can be.
 */
namespace ZENTANOR.FamilyDB.Componets
{
    public enum CurrentViewType
    {
        FamilyDBView,
        QueryFamilyView

    }
}

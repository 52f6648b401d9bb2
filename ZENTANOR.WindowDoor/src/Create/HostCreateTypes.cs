/*
 * Placement modes that Execute switches on: free layer, split wall, split grid.
 */
namespace ZENTANOR.WindowDoor.Create
{
    public enum HostCreateTypes
    {
        FreeLayer = 0,
        SplitWall = 1,
        SplitGrid = 2,
    }
}

/*
 * Railing sides, with many alias names mapped to the same four numbers (None 0, Left 1, Right 2,
 * All 3). Parsing any alias gives the same value, but ToString on a shared value may return any
 * one of its names.
 */
namespace ZENTANOR.Stairies.Service {
    public enum HandRailOptions {
        None=0, Left,Right,All,

        // The same values under the names the stair commands and forms use.
        无 = None,
        无栏杆 = None,
        NoRailing = None,
        NoRail = None,
        NONE = None,
        NoNeed = None,
        左侧扶手 = Left,
        左侧 = Left,
        左侧栏杆 = Left,
        LeftRailing = Left,
        LeftRail = Left,
        BT_Left = Left,
        LeftSide = Left,
        右侧扶手 = Right,
        右侧 = Right,
        右侧栏杆 = Right,
        RightRailing = Right,
        RightRail = Right,
        BT_Right = Right,
        RightSide = Right,
        Both = All,
        BothSide = All,
        BothRail = All,
        BT_Both = All,
        左侧扶手_右侧扶手 = All,
        双侧 = All,
        两侧栏杆 = All,
        BothSidesRailing = All,
        LeftRight = All,
        Double = All,
        两侧 = All,
    };
}

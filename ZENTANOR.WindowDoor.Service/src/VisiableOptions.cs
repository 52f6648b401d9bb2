using System;

namespace ZENTANOR.WindowDoor.Service
{
    /// <summary>
    /// Values are single bits so several display options can be combined in one value.
    /// </summary>
    [Flags]
    public enum VisiableOptions
    {
        /// <summary>
        /// None is zero, so it stands for no option set and never tests as a set flag.
        /// </summary>
        None=0,

        /// <summary>
        /// KJ01
        /// </summary>
        KJ01 = 1 << 0,

        /// <summary>
        /// KJ02
        /// </summary>
        KJ02 = 1 << 1,

        /// <summary>
        /// KJ03
        /// </summary>
        KJ03 = 1 << 2,

        /// <summary>
        /// 方框三线
        /// </summary>
        ThreeLine = 1 << 3,

        /// <summary>
        /// 方框四线
        /// </summary>
        FourLine = 1 << 4,

        /// <summary>
        /// 二线
        /// </summary>
        TwoLine = 1 << 5,
    }
}

/*
 * Maps a stair dialog form to the StairsStyles value of the stair it builds, so code that holds
 * only a Form can learn which style to create. Sixteen form classes each map to exactly one style,
 * and anything else maps to ZentanorNone.
 */
using System.Windows.Forms;
using ZENTANOR.Stairies.Forms;
using ZENTANOR.Stairies.Service;
namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// Being static lets its method work as an extension, called as form.GetStairsCreateType() on
    /// any WinForms Form.
    /// </summary>
    public static class WinHelper
    {
        /// <summary>
        /// 获取楼梯类型
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static StairsStyles GetStairsCreateType(this Form form)
        {
            // The checks run top to bottom against the runtime type, and an is test also matches
            // subclasses. If one listed form ever derived from another, whichever comes first
            // would decide the style.
            if (form is T1SingleStraightStairs)
            {
                return StairsStyles.ZentanorSingleStraightStairs;
            }
            else if (form is T2DoubleStraightStairs)
            {
                return StairsStyles.ZentanorDoubleStraightStairs;
            }
            else if (form is T3DoubleParallelStairs)
            {
                return StairsStyles.ZentanorDoubleParallelStairs;
            }
            else if (form is T4ThreeParallelStairs)
            {
                return StairsStyles.ZentanorThreeParallelStairs;
            }
            else if (form is T5DoubleSpliteParallelStairs)
            {
                return StairsStyles.ZentanorDoubleSpliteParallelStairs;
            }
            else if (form is T6DoubleSpliteRolateStairs)
            {
                return StairsStyles.ZentanorDoubleSpliteRolateStairs;
            }
            else if (form is T7DoubleSingleRolateStairs)
            {
                return StairsStyles.ZentanorDoubleSingleRolateStairs;
            }
            else if (form is T8ThreeTreadStairs)
            {
                return StairsStyles.ZentanorThreeTreadStairs;
            }
            else if (form is T9ForfexStairs)
            {
                return StairsStyles.ZentanorForfexStairs;
            }
            else if (form is T10AcrossStairs)
            {
                return StairsStyles.ZentanorAcrossStairs;
            }
            else if (form is T11ArcStairs)
            {
                return StairsStyles.ZentanorArcStairs;
            }
            else if (form is T12TriangleStairs)
            {
                return StairsStyles.ZentanorTriangleStairs;
            }
            else if (form is ElectricityStairs)
            {
                return StairsStyles.ZentanorElectricityStairs;
            }
            else if (form is AutoRailStairs)
            {
                return StairsStyles.ZentanorAutoRailStairs;
            }
            else if (form is FloorStairs)
            {
                return StairsStyles.ZentanorFloorStairs;
            }
            else if (form is SingleFloorStairs)
            {
                return StairsStyles.ZentanorSingleFloorStairs;
            }
            else
            {
                // Any other form, and a null form, falls through to ZentanorNone, so callers must
                // treat that value as "no stair style" and not as a real style.
                return StairsStyles.ZentanorNone;
            }
        }
    }
}

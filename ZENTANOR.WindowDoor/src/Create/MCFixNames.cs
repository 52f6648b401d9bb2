/*
 * Turns window and door type enum values into fixed name prefixes, each ending in an underscore,
 * using two separate static switch lookups. The two methods share no state and can be called in
 * any order. Windows and doors use separate enums, so related kinds such as single and double
 * sliding get different prefixes in each category.
 */
using ZENTANOR.WindowDoor.Service;

namespace ZENTANOR.WindowDoor.Create
{
    public class MCFixNames
    {
        /// <summary>
        /// Maps a standard window type to its name prefix; types not listed give an empty string.
        /// </summary>
        public static string GetWFixName(StandardWindowTypes windowType)
        {
            // The method throws nothing for an enum value without a case, including an integer
            // cast outside the enum's range; it returns this empty default instead.
            string fixName = string.Empty;
            switch (windowType)
            {
                // Each case assigns once and breaks, so only the matching value decides the
                // result; for example, PingKaiS gives "PkwS_" and PingKaiD gives "PkwD_", keeping
                // the S/D ending of the enum name.
                case StandardWindowTypes.GuDing:
                    fixName = "Gdw_";
                    break;
                case StandardWindowTypes.PingKaiS:
                    fixName = "PkwS_";
                    break;
                case StandardWindowTypes.PingKaiD:
                    fixName = "PkwD_";
                    break;
                case StandardWindowTypes.LiZhuanS:
                    fixName = "LitS_";
                    break;
                case StandardWindowTypes.LiZhuanD:
                    fixName = "LitD_";
                    break;
                case StandardWindowTypes.TuiLaS:
                    fixName = "TuilwS_";
                    break;
                case StandardWindowTypes.TuiLaD:
                    fixName = "TuilwD_";
                    break;
                case StandardWindowTypes.BaiYePuTong:
                    fixName = "BywPT_";
                    break;
                // TuChuang uses its full enum name as the prefix rather than an abbreviation like
                // the cases above.
                case StandardWindowTypes.TuChuang:
                    fixName = "TuChuang_";
                    break;
            }
            return fixName;
        }

        /// <summary>
        /// Maps a standard door type to its name prefix; types not listed give an empty string.
        /// </summary>
        public static string GetMFixName(StandardDoorTypes doorType)
        {
            // This has the same empty-string fallback as the window lookup.
            string fixName = string.Empty;
            switch (doorType)
            {
                // Most door prefixes put "door" into the abbreviation; for example, MTuiLaD gives
                // "TuiladoorD_", which stays distinct from the window prefix "TuilwD_".
                case StandardDoorTypes.MPingKaiS:
                    fixName = "PkdoorS_";
                    break;
                case StandardDoorTypes.MPingKaiD:
                    fixName = "PkdoorD_";
                    break;
                case StandardDoorTypes.MTuiLaS:
                    fixName = "TuiladoorS_";
                    break;
                case StandardDoorTypes.MTuiLaD:
                    fixName = "TuiladoorD_";
                    break;
                case StandardDoorTypes.MLianChuang:
                    fixName = "Wlcdoor_";
                    break;
                case StandardDoorTypes.MFangHuoS:
                    fixName = "FanghdoorS_";
                    break;
                case StandardDoorTypes.MFangHuoD:
                    fixName = "FanghdoorD_";
                    break;
                // From here on, each prefix is the enum name with its leading M plus an
                // underscore; for example, MZiMu gives "MZiMu_".
                case StandardDoorTypes.MJuanLian:
                    fixName = "MJuanLian_";
                    break;
                case StandardDoorTypes.MRenFang:
                    fixName = "MRenFang_";
                    break;
                case StandardDoorTypes.MTiSheng:
                    fixName = "MTiSheng_";
                    break;
                case StandardDoorTypes.MZheDie:
                    fixName = "MZheDie_";
                    break;
                case StandardDoorTypes.MZiMu:
                    fixName = "MZiMu_";
                    break;
            }
            return fixName;
        }
    }
}

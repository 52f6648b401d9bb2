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
            string fixName = string.Empty;
            switch (windowType)
            {
                case StandardWindowTypes.SanGuang:
                    fixName = "Gdw_";
                    break;
                case StandardWindowTypes.PingKaiS:
                    fixName = "PkwS_";
                    break;
                case StandardWindowTypes.PingKaiD:
                    fixName = "PkwD_";
                    break;
                case StandardWindowTypes.LiTiS:
                    fixName = "LitS_";
                    break;
                case StandardWindowTypes.LiTiD:
                    fixName = "LitD_";
                    break;
                case StandardWindowTypes.TuiLaS:
                    fixName = "TuilwS_";
                    break;
                case StandardWindowTypes.TuiLaD:
                    fixName = "TuilwD_";
                    break;
                case StandardWindowTypes.BaoYwPT:
                    fixName = "BywPT_";
                    break;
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
            string fixName = string.Empty;
            switch (doorType)
            {
                case StandardDoorTypes.PingKaiS:
                    fixName = "PkdoorS_";
                    break;
                case StandardDoorTypes.PingKaiD:
                    fixName = "PkdoorD_";
                    break;
                case StandardDoorTypes.TuiLaS:
                    fixName = "TuiladoorS_";
                    break;
                case StandardDoorTypes.TuiLaD:
                    fixName = "TuiladoorD_";
                    break;
                case StandardDoorTypes.WuLiC:
                    fixName = "Wlcdoor_";
                    break;
                case StandardDoorTypes.FangHuoS:
                    fixName = "FanghdoorS_";
                    break;
                case StandardDoorTypes.FangHouD:
                    fixName = "FanghdoorD_";
                    break;
                case StandardDoorTypes.PuAiJuanLian:
                    fixName = "MJuanLian_";
                    break;
                case StandardDoorTypes.PuAiRenFang:
                    fixName = "MRenFang_";
                    break;
                case StandardDoorTypes.PuAiTiSheng:
                    fixName = "MTiSheng_";
                    break;
                case StandardDoorTypes.PuAiZheDie:
                    fixName = "MZheDie_";
                    break;
                case StandardDoorTypes.PuAiZiMuShi:
                    fixName = "MZiMu_";
                    break;
            }
            return fixName;
        }
    }
}

/*
 * Converts between SectionEnum members and their Chinese section names, as extension methods on
 * the enum and on string. EnumToName covers only the rolled, cold-formed and welded steel kinds
 * and gives null for every other member, while ToEnum trims a name and matches it against
 * concrete, steel-in-concrete and steel section names. Every name EnumToName returns is matched by
 * ToEnum back to the same member, so the two round-trip for those steel kinds. Neither method
 * keeps state, so they can be called in any order.
 */
using System;
using Autodesk.Revit.UI;

namespace ZENTANOR.FrameSection
{
    /// <summary>
    /// 构件命名规则
    /// 1、用三位数表示相应形式截面的大类。
    /// 如100为型钢混凝土截面；200为钢构件截面；300为钢筋混凝土截面等；
    /// 2、用两位数表示相应形式截面的小类。
    /// 例如在钢筋混凝土材料截面大类中可分为截面小类有：矩形、圆形、多边形、工字形、槽形等；
    /// 3、用两位数表示相应形式的截面小类中的不同截面尺寸；用以区分同一截面形式中的不同尺寸截面。
    /// 如101100表示矩形。由此代表矩形中的100*100规格的截面。
    /// 4、在钢筋混凝土截面中增加一位编码，用1~2表示截面配筋。
    /// </summary>
    public static class SectionDefinition
    {
        /// <summary>
        /// Gives the plain name of a steel section kind, without the 柱 variant that ToEnum also
        /// accepts, so ToEnum("热轧普通槽钢柱") yields HotRolledCSteel and EnumToName then gives "热轧普通槽钢".
        /// Each string here must stay equal to a case in ToEnum, or a name written out by this
        /// method no longer reads back to the same kind.
        /// </summary>
        public static string EnumToName(this SectionEnum sect)
        {
            // The switch has 32 cases, all steel kinds numbered from 201 to 234; concrete and
            // steel-in-concrete kinds, BJMHSteel (232), WingCrossSteel (235) and the kinds
            // numbered from 301 have no case here.
            switch (sect)
            {
                case SectionEnum.HotRolledGSteel:
                    return "热轧普通工字钢";
                case SectionEnum.HotRolledLGSteel:
                    return "热轧轻型工字钢";
                case SectionEnum.HotRolledHWSteel:
                    return "热轧宽翼缘H型钢";
                case SectionEnum.HotRolledHNSteel:
                    return "热轧窄翼缘H型钢";
                case SectionEnum.HotRolledJHSteel:
                    return "热轧普通焊接H型钢";
                case SectionEnum.HotRolledLJHSteel:
                    return "热轧轻型焊接H型钢";
                case SectionEnum.HotRolledAngleIron:
                    return "热轧等边角钢";
                case SectionEnum.HotRolledNAngleIron:
                    return "热轧不等边角钢";
                case SectionEnum.LwAngleIron:
                    return "冷弯薄壁等边角钢";
                case SectionEnum.LwYappAngleIron:
                    return "冷弯卷边等边角钢";
                case SectionEnum.HotRolledCSteel:
                    return "热轧普通槽钢";
                case SectionEnum.HotRolledLCSteel:
                    return "热轧轻型槽钢";
                case SectionEnum.LwCSteel:
                    return "冷弯薄壁槽钢";
                case SectionEnum.LwYappCSteel:
                    return "冷弯薄壁卷边槽钢";
                case SectionEnum.TCutSect:
                    return "T型钢";
                case SectionEnum.LwZSteel:
                    return "冷弯薄壁卷边Z型钢";
                case SectionEnum.LwXZSteel:
                    return "冷弯薄壁斜卷边Z型钢";
                case SectionEnum.SquareSteelTube:
                    return "冷弯薄壁方钢管";
                case SectionEnum.LwJCircleSteel:
                    return "冷弯焊接薄壁圆钢管";
                case SectionEnum.HotRolledAngleIronCombine:
                    return "热轧等边角钢组合";
                case SectionEnum.HotRolledAngleIronLCombine:
                    return "热轧不等边角钢长边组合";
                case SectionEnum.HotRolledAngleIronSCombine:
                    return "热轧不等边角钢短边组合";
                case SectionEnum.HotRolledCrossAngelIronCombine:
                    return "热轧等边角钢十字组合";
                // The [] forms map to the members ending in 2 and the ][ forms to the members
                // without it; ToEnum pairs them the same way, so both methods must change together
                // if these members are renumbered or swapped.
                case SectionEnum.HotRolledCSteelCombine2:
                    return "热轧普通槽钢[]组合";
                case SectionEnum.HotRolledLCSteelCombine2:
                    return "热轧轻型槽钢[]组合";
                case SectionEnum.HotRolledCSteelCombine:
                    return "热轧普通槽钢][组合";
                case SectionEnum.HotRolledLCSteelCombine:
                    return "热轧轻型槽钢][组合";
                case SectionEnum.HJCSteel:
                    return "焊接槽型钢";
                case SectionEnum.HJGSteel:
                    return "焊接工字钢";
                case SectionEnum.HRCircleSteel:
                    return "热轧无缝钢管";
                case SectionEnum.HJCircleSteel:
                    return "焊接钢管";
                case SectionEnum.CircleSteel:
                    return "圆钢";

            }

            // Reached for any member without a case, so callers get null rather than a name and
            // must check for it before display or lookup.
            return null;
        }

        /// <summary>
        /// Maps a section name to its kind by exact match after trimming; a null name throws at
        /// Trim, so a non-null string is required. Several names can give one member, and members
        /// such as WT, TW, WW or those numbered from 301 are never returned.
        /// </summary>
        public static SectionEnum ToEnum(this string steelName)
        {
            // Trim removes only leading and trailing whitespace; a C# string switch compares
            // ordinally, so letter case and inner spaces must match exactly.
            switch (steelName.Trim())
            {
                //混凝土截面
                case "矩形":
                    return SectionEnum.SectRect;
                case "圆形":
                    return SectionEnum.SectCircle;
                case "多边形":
                    return SectionEnum.SectPolygon;
                case "六边形":
                    // Hexagon and octagon get their own members (41 and 42) rather than
                    // SectPolygon (4), so code testing for SectPolygon alone does not see them.
                    return SectionEnum.SectHexagon;
                case "八边形":
                    return SectionEnum.SectOctagon;
                case "工形":
                    return SectionEnum.SectIShaped;
                case "槽形":
                    return SectionEnum.SectGroove;
                case "L形":
                    return SectionEnum.SectLShaped;
                case "T形":
                    return SectionEnum.SectTShaped;
                case "十形":
                    return SectionEnum.SectCross;
                case "箱形":
                    return SectionEnum.SectBox;
                case "环形":
                    return SectionEnum.SectCylinder;
                // The space between the brackets is part of the match, and Trim keeps it, so "[]形"
                // falls through to 0 while "[ ]形" gives SectGrooveCombin.
                case "[ ]形":
                    return SectionEnum.SectGrooveCombin;
                case "交叉工形":
                    return SectionEnum.SectWingCross;
                case "梯形":
                    return SectionEnum.SectTrapezium;
                case "悬挑":
                    // SectHang is -29, so the result can be negative; a caller that treats values
                    // at or below 0 as unknown would drop this kind and SectSteelBoxTube (-14).
                    return SectionEnum.SectHang;

                //混凝土miao梁截面
                case "圆形钢管砼":
                    return SectionEnum.SectSteelCircleTube;
                case "箱形钢管砼":
                    return SectionEnum.SectSteelBoxTube;
                case "矩形砼内圆形钢管":
                    // Rectangular concrete with a round steel tube maps to 102, while the other
                    // rectangular steel-in-concrete names map to 13, 14 and 15.
                    return SectionEnum.SectRectSteelTube;
                case "矩形砼内工形钢":
                    return SectionEnum.SectRectSteelIShaped;
                case "矩形砼内箱形钢":
                    return SectionEnum.SectRectSteelBox;
                case "矩形砼内交叉工字钢":
                    return SectionEnum.SectRectSteelWingCross;
                case "圆形砼内圆形钢管":
                    return SectionEnum.SectCircleSteelTube;
                case "圆形砼内工字钢":
                    return SectionEnum.SectCircleSteelIShape;
                case "圆形砼内交叉工字钢":
                    return SectionEnum.SectCircleSteelWingCross;
                //钢材截面
                //302、矩形砼内工形钢柱
                case "矩形砼内工形钢柱":
                    // The column name gives the same member as "矩形砼内工形钢" above, so the two names
                    // cannot be told apart after conversion; the same holds for the box form
                    // below.
                    return SectionEnum.SectRectSteelIShaped;	//矩形砼内工形钢
                //303、矩形砼内箱形钢柱
                case "矩形砼内箱形钢柱":
                    return SectionEnum.SectRectSteelBox;		//矩形砼内箱形钢
                //型钢截面
                case "热轧普通工字钢":
                // Each steel kind accepts its plain name and the same name with 柱 appended; both
                // labels fall through to one return.
                case "热轧普通工字钢柱":
                    return SectionEnum.HotRolledGSteel;         //热轧普通工字钢
                case "热轧轻型工字钢":
                case "热轧轻型工字钢柱":
                    return SectionEnum.HotRolledLGSteel;        //热轧轻型工字钢
                case "热轧宽翼缘H型钢":
                case "热轧宽翼缘H型钢柱":
                    return SectionEnum.HotRolledHWSteel;        //热轧宽翼缘H型钢
                case "热轧窄翼缘H型钢":
                case "热轧窄翼缘H型钢柱":
                    return SectionEnum.HotRolledHNSteel;        //热轧窄翼缘H型钢
                case "热轧普通焊接H型钢":
                case "热轧普通焊接H型钢柱":
                    return SectionEnum.HotRolledJHSteel;        //热轧普通焊接H型钢
                case "热轧轻型焊接H型钢":
                case "热轧轻型焊接H型钢柱":
                    return SectionEnum.HotRolledLJHSteel;       //热轧轻型焊接H行钢
                case "热轧等边角钢":
                case "热轧等边角钢柱":
                    return SectionEnum.HotRolledAngleIron;      //热轧等边角钢
                case "热轧不等边角钢":
                case "热轧不等边角钢柱":
                    return SectionEnum.HotRolledNAngleIron;     //热轧不等边角钢
                case "冷弯薄壁等边角钢":
                case "冷弯薄壁等边角钢柱":
                    return SectionEnum.LwAngleIron;             //冷弯薄壁等边角钢
                case "冷弯卷边等边角钢":
                case "冷弯卷边等边角钢柱":
                    return SectionEnum.LwYappAngleIron;         //冷弯卷边等边角钢
                case "热轧普通槽钢":
                case "热轧普通槽钢柱":
                    return SectionEnum.HotRolledCSteel;         //热轧普通槽钢
                case "热轧轻型槽钢":
                case "热轧轻型槽钢柱":
                    return SectionEnum.HotRolledLCSteel;        //热轧轻型槽钢
                case "冷弯薄壁槽钢":
                case "冷弯薄壁槽钢柱":
                    return SectionEnum.LwCSteel;                //冷弯薄壁槽钢
                case "冷弯薄壁卷边槽钢":
                case "冷弯薄壁卷边槽钢柱":
                    return SectionEnum.LwYappCSteel;            //冷弯薄壁卷边槽钢
                case "T型钢":
                case "T型钢柱":
                    return SectionEnum.TCutSect;                //T型钢
                case "冷弯薄壁卷边Z型钢":
                case "冷弯薄壁卷边Z型钢柱":
                    return SectionEnum.LwZSteel;                //冷弯薄壁Z型钢
                case "冷弯薄壁斜卷边Z型钢":
                case "冷弯薄壁斜卷边Z型钢柱":
                    return SectionEnum.LwXZSteel;               //冷弯薄壁斜卷边Z型钢
                case "冷弯薄壁方钢管":
                case "冷弯薄壁方钢管柱":
                    return SectionEnum.SquareSteelTube;         //冷弯薄壁方钢管
                case "冷弯焊接薄壁圆钢管":
                case "冷弯焊接薄壁圆钢管柱":
                    return SectionEnum.LwJCircleSteel;          //冷弯焊接薄壁圆钢管
                case "热轧等边角钢组合":
                // For the combined angle and channel forms the 柱 sits before the combination word,
                // not at the end, so "热轧等边角钢组合柱" matches no case and returns 0.
                case "热轧等边角钢柱组合":
                    return SectionEnum.HotRolledAngleIronCombine;   //热轧等边角钢组合
                case "热轧不等边角钢长边组合":
                case "热轧不等边角钢柱长边组合":
                    return SectionEnum.HotRolledAngleIronLCombine;  //热轧不等边角钢长边组合
                case "热轧不等边角钢短边组合":
                case "热轧不等边角钢柱短边组合":
                    return SectionEnum.HotRolledAngleIronSCombine;  //热轧不等边角钢短边组合
                case "热轧等边角钢十字组合":
                case "热轧等边角钢柱十字组合":
                    return SectionEnum.HotRolledCrossAngelIronCombine;  //热轧等边角钢十字组合
                case "热轧普通槽钢[]组合":
                case "热轧普通槽钢柱[]组合":
                    return SectionEnum.HotRolledCSteelCombine2; //热轧普通槽钢[]组合
                case "热轧轻型槽钢[]组合":
                case "热轧轻型槽钢柱[]组合":
                    return SectionEnum.HotRolledLCSteelCombine2;//热轧轻型槽钢[]组合
                case "热轧普通槽钢][组合":
                case "热轧普通槽钢柱][组合":
                    return SectionEnum.HotRolledCSteelCombine;  //热轧普通槽钢][组合
                case "热轧轻型槽钢][组合":
                case "热轧轻型槽钢柱][组合":
                    return SectionEnum.HotRolledLCSteelCombine; //热轧轻型槽钢][组合
                case "焊接槽型钢":
                case "焊接槽型钢柱":
                    return SectionEnum.HJCSteel;                //焊接槽型钢
                case "焊接工字钢":
                case "焊接工字钢柱":
                    return SectionEnum.HJGSteel;                //焊接工字钢
                case "热轧无缝钢管":
                case "热轧无缝钢管柱":
                    return SectionEnum.HRCircleSteel;           //热轧无缝钢管
                case "焊接钢管":
                case "焊接钢管柱":
                    return SectionEnum.HJCircleSteel;           //焊接钢管
                case "圆钢":
                case "圆钢柱":
                    // Round steel is the last case, so any name past this point, including an
                    // empty string after trimming, reaches the fallback below.
                    return SectionEnum.CircleSteel;
            }

            // Any unmatched name, including a whitespace-only one, returns 0, which is no declared
            // member, so an unknown name is not taken for a real section type.
            return (SectionEnum)0;
        }
    }
}

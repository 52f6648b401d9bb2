/*
 * Declares six independent enums: bottom-board shapes, cut shapes, joint component marks, joint
 * part kinds, tag targets and tag styles. They hold no logic, and none of them refers to another.
 * Every member has an explicit number, so a cast from an int maps by that number and not by
 * declaration position. JointType is the only one in which every member carries a CnText string.
 * TagOption uses powers of two so its values can be combined. TsptTagStyle uses only negative
 * numbers.
 */
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 底板形状
    /// </summary>
    public enum BotBoardShape
    {
        /// <summary>
        /// EBBS_Retange and Rectangle both equal 0, and EBBS_Circle and Circular both equal 1, so
        /// each pair is two names for one value. Either name casts, compares and switches the same
        /// way, and a switch can't list both names of a pair as separate cases. ToString on 0 or 1
        /// returns a single name, which may be either alias, so text compared against it has to
        /// allow both spellings.
        /// </summary>
        EBBS_Retange = 0,
        EBBS_Circle = 1,
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangle = 0,

        /// <summary>
        /// 圆形
        /// </summary>
        Circular = 1,
    }

    /// <summary>
    /// 切角形状
    /// </summary>
    public enum ECutShape
    {
        /// <summary>
        /// ECS_None is 0, which is the value an unassigned field of this type holds, and the three
        /// cut shapes follow as 1 to 3 with no gaps.
        /// </summary>
        ECS_None = 0,
        ECS_Linear = 1,
        ECS_Arc = 2,
        ECS_Segment = 3,
    }

    /// <summary>
    /// 节点零件标记
    /// </summary>
    public enum EJointNodeComponentMark
    {
        /// <summary>
        /// ELNCM_NoValid is 0, so a mark that was never assigned reads as NoValid. The members run
        /// without gaps from 0 to 207. A new member needs an unused number, because reusing one
        /// turns two names into aliases of one value, as in BotBoardShape.
        /// </summary>
        ELNCM_NoValid = 0,
        /// <summary>
        /// The four stiffen-board marks take 1 to 4 in the order of their suffixes 000, 090, 180
        /// and 270, so the suffix rises with the value.
        /// </summary>
        ELNCM_StiffenBoard_000 = 1,
        ELNCM_StiffenBoard_090 = 2,
        ELNCM_StiffenBoard_180 = 3,
        ELNCM_StiffenBoard_270 = 4,
        ELNCM_ExternalGussetBoard_Top = 5,
        ELNCM_ExternalGussetBoard_Bottom = 6,
        ELNCM_AseismaticBoard_Top = 7,
        ELNCM_AseismaticBoard_Bottom = 8,
        ELNCM_FlangeBoltLinkBoard_Top_Top = 9,
        ELNCM_FlangeBoltLinkBoard_Top_Bottom_Front = 10,
        ELNCM_FlangeBoltLinkBoard_Top_Bottom_back = 11,
        ELNCM_FlangeBoltLinkBoard_Bottom_top_Front = 12,
        ELNCM_FlangeBoltLinkBoard_Bottom_top_Back = 13,
        ELNCM_FlangeBoltLinkBoard_Bottom_Bottom = 14,
        ELNCM_FlangeLinkBoard_Top = 15,
        ELNCM_FlangeLinkBoard_Bottom = 16,
        ELNCM_WebLinkBoard = 17,
        ELNCM_WebLinkBoard_Front = 18,
        ELNCM_WebLinkBoard_back = 19,
        ELNCM_ColumnFlangeBoard_Front = 20,
        ELNCM_ColumnFlangeBoard_Back = 21,
        ELNCM_ColumnFlangeBoard_Left = 22,
        ELNCM_ColumnFlangeBoard_Right = 23,
        ELNCM_ColumnWebBoard = 24,
        ELNCM_ColumnWebBoard_Left = 25,
        ELNCM_ColumnWebBoard_Right = 26,
        ELNCM_Cushion_Top = 27,
        ELNCM_Cushion_Bottom = 28,
        ELNCM_Cushion_In_Top_Top = 29,
        ELNCM_Cushion_In_Top_Bottom = 30,
        ELNCM_Cushion_In_Bottom_Top = 31,
        ELNCM_Cushion_In_Bottom_Bottom = 32,
        ELNCM_MainSubBeamCoverBoard_Top = 33,
        ELNCM_MainSubBeamCoverBoard_Bottom_Top = 34,
        ELNCM_MainSubBeamCoverBoard_Bottom = 35,
        ELNCM_VerticalBoard = 36,
        ELNCM_VerticalBoard_Cushion_Front = 37,
        ELNCM_VerticalBoard_Cushion_Back = 38,
        ELNCM_VerticalBoard_Center_Left = 39,
        ELNCM_VerticalBoard_Center_Right = 40,
        ELNCM_VerticalBoard_CenterHLeft_Back = 41,
        ELNCM_VerticalBoard_CenterHLeft_Front = 42,
        ELNCM_VerticalBoard_CenterHRight_Back = 43,
        ELNCM_VerticalBoard_CenterHRight_Front = 44,
        ELNCM_VerticalBoard_CenterVBack_Left = 45,
        ELNCM_VerticalBoard_CenterVBack_Right = 46,
        ELNCM_VerticalBoard_CenterVFront_Left = 47,
        ELNCM_VerticalBoard_CenterVFront_Right = 48,
        ELNCM_VerticalBoard_Ear_Front_Left_Top = 49,
        ELNCM_VerticalBoard_Ear_Front_Left_Bottom = 50,
        ELNCM_VerticalBoard_Ear_Front_Left_Front = 51,
        ELNCM_VerticalBoard_Ear_Front_Left_Back = 52,
        ELNCM_VerticalBoard_Ear_Front_Right_Top = 53,
        ELNCM_VerticalBoard_Ear_Front_Right_Bottom = 54,
        ELNCM_VerticalBoard_Ear_Front_Right_Front = 55,
        ELNCM_VerticalBoard_Ear_Front_Right_Back = 56,
        ELNCM_VerticalBoard_Ear_Back_Left_Top = 57,
        ELNCM_VerticalBoard_Ear_Back_Left_Bottom = 58,
        ELNCM_VerticalBoard_Ear_Back_Left_Front = 59,
        ELNCM_VerticalBoard_Ear_Back_Left_Back = 60,
        /// <summary>
        /// The anchor-bolt marks fill 149 to 157: the plain mark first, then four single-side
        /// suffixes, then four two-side suffixes.
        /// </summary>
        ELNCM_VerticalBoard_Ear_Back_Right_Top = 61,
        ELNCM_VerticalBoard_Ear_Back_Right_Bottom = 62,
        ELNCM_VerticalBoard_Ear_Back_Right_Front = 63,
        ELNCM_VerticalBoard_Ear_Back_Right_Back = 64,
        ELNCM_VerticalBoard_Ear_Center_Left_Top = 65,
        ELNCM_VerticalBoard_Ear_Center_Left_Bottom = 66,
        ELNCM_VerticalBoard_Ear_Center_Left_Front = 67,
        ELNCM_VerticalBoard_Ear_Center_Left_Back = 68,
        ELNCM_VerticalBoard_Ear_Center_Right_Top = 69,
        ELNCM_VerticalBoard_Ear_Center_Right_Bottom = 70,
        /// <summary>
        /// The stiffness-rib marks span 159 to 183 in several sets. StiffnessRib_One takes 159 to
        /// 162 and 167 to 170, StiffnessRib_OneC1 takes 163 to 166, and the single-side
        /// StiffnessRib set takes 171 to 175. The Stiffness_ pairs, which have no Rib in their
        /// names, take 176 to 183.
        /// </summary>
        ELNCM_VerticalBoard_Ear_Center_Right_Front = 71,
        ELNCM_VerticalBoard_Ear_Center_Right_Back = 72,
        ELNCM_VerticalBoard_Ear_Center_Back_Top = 73,
        ELNCM_VerticalBoard_Ear_Center_Back_Bottom = 74,
        ELNCM_VerticalBoard_Ear_Center_Back_Front = 75,
        ELNCM_VerticalBoard_Ear_Center_Back_Back = 76,
        ELNCM_VerticalBoard_Ear_Center_Front_Top = 77,
        ELNCM_VerticalBoard_Ear_Center_Front_Bottom = 78,
        ELNCM_VerticalBoard_Ear_Center_Front_Front = 79,
        ELNCM_VerticalBoard_Ear_Center_Front_Back = 80,
        ELNCM_VerticalBoard_Front_Front = 81,
        ELNCM_VerticalBoard_Front_Back_Left = 82,
        ELNCM_VerticalBoard_Front_Back_Righ = 83,
        ELNCM_VerticalBoard_Back_Front_Left = 84,
        ELNCM_VerticalBoard_Back_Front_Right = 85,
        ELNCM_VerticalBoard_Back_Back = 86,
        /// <summary>
        /// Every mark whose name begins with ELNCM_BoltGroup_ lies in the unbroken range 87 to 148.
        /// A test such as 87 &lt;= (int)mark &amp;&amp; (int)mark &lt;= 148 therefore picks out
        /// exactly these marks, but only while every bolt-group mark stays inside that range.
        /// </summary>
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Left_Front = 87,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Left_back = 88,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Right_Front = 89,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Top_Right_back = 90,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Left_Front = 91,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Left_back = 92,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Right_Front = 93,
        ELNCM_BoltGroup_FlangeBoltLinkBoard_Bottom_Right_back = 94,
        ELNCM_BoltGroup_WebLinkBoard_Left = 95,
        /// <summary>
        /// The ColumnFoot_ marks are not contiguous. BotBoard sits at 158 and the rest at 184 to
        /// 192, so this family can't be matched with one numeric range.
        /// </summary>
        ELNCM_BoltGroup_WebLinkBoard_Right = 96,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_Front_Left = 97,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_Front_Right = 98,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_back_Left = 99,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Left_back_Right = 100,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_Front_Left = 101,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_Front_Right = 102,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_back_Left = 103,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Top_Right_back_Right = 104,
        /// <summary>
        /// The brace-related link-board marks are split into two groups: 193 to 199 here, and the
        /// Cross pair at 206 and 207, placed after the side-baffle and end boards.
        /// </summary>
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_Front_Left = 105,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_Front_Right = 106,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_back_Left = 107,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Left_back_Right = 108,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_Front_Left = 109,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_Front_Right = 110,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_back_Left = 111,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Bottom_Right_back_Right = 112,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_Front = 113,
        ELNCM_BoltGroup_MainSubBeamCoverBoard_back = 114,
        ELNCM_BoltGroup_VerticalBoard_Center_Top = 115,
        ELNCM_BoltGroup_VerticalBoard_Center_Bottom = 116,
        ELNCM_BoltGroup_VerticalBoard_CenterHLeft_Top = 117,
        ELNCM_BoltGroup_VerticalBoard_CenterHLeft_Bottom = 118,
        ELNCM_BoltGroup_VerticalBoard_CenterHRight_Top = 119,
        ELNCM_BoltGroup_VerticalBoard_CenterHRight_Bottom = 120,
        ELNCM_BoltGroup_VerticalBoard_CenterVBack_Top = 121,
        ELNCM_BoltGroup_VerticalBoard_CenterVBack_Bottom = 122,
        ELNCM_BoltGroup_VerticalBoard_CenterVFront_Top = 123,
        ELNCM_BoltGroup_VerticalBoard_CenterVFront_Bottom = 124,
        ELNCM_BoltGroup_VerticalBoard_Ear_Font_LeftTop = 125,
        ELNCM_BoltGroup_VerticalBoard_Ear_Font_LeftBottom = 126,
        ELNCM_BoltGroup_VerticalBoard_Ear_Font_RightTop = 127,
        ELNCM_BoltGroup_VerticalBoard_Ear_Font_RightBottom = 128,
        ELNCM_BoltGroup_VerticalBoard_Ear_Back_LeftTop = 129,
        ELNCM_BoltGroup_VerticalBoard_Ear_Back_LeftBottom = 130,
        ELNCM_BoltGroup_VerticalBoard_Ear_Back_RightTop = 131,
        ELNCM_BoltGroup_VerticalBoard_Ear_Back_RightBottom = 132,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_LeftTop = 133,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_LeftBottom = 134,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_RightTop = 135,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_RightBottom = 136,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_BackTop = 137,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_BackBottom = 138,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_FrontTop = 139,
        ELNCM_BoltGroup_VerticalBoard_Ear_Center_FrontBottom = 140,
        ELNCM_BoltGroup_VerticalBoard_Font_LeftTop = 141,
        ELNCM_BoltGroup_VerticalBoard_Font_LeftBottom = 142,
        ELNCM_BoltGroup_VerticalBoard_Font_RightTop = 143,
        ELNCM_BoltGroup_VerticalBoard_Font_RightBottom = 144,
        ELNCM_BoltGroup_VerticalBoard_Back_LeftTop = 145,
        ELNCM_BoltGroup_VerticalBoard_Back_LeftBottom = 146,
        ELNCM_BoltGroup_VerticalBoard_Back_RightTop = 147,
        ELNCM_BoltGroup_VerticalBoard_Back_RightBottom = 148,
        ELNCM_AnchorBolt = 149,
        ELNCM_AnchorBolt_Left = 150,
        ELNCM_AnchorBolt_Right = 151,
        ELNCM_AnchorBolt_Back = 152,
        ELNCM_AnchorBolt_Front = 153,
        ELNCM_AnchorBolt_LeftBack = 154,
        ELNCM_AnchorBolt_LeftFront = 155,
        ELNCM_AnchorBolt_RightBack = 156,
        ELNCM_AnchorBolt_RightFront = 157,
        ELNCM_ColumnFoot_BotBoard = 158,
        ELNCM_StiffnessRib_One_BackLeft = 159,
        ELNCM_StiffnessRib_One_BackRight = 160,
        ELNCM_StiffnessRib_One_FrontLeft = 161,
        ELNCM_StiffnessRib_One_FrontRight = 162,
        ELNCM_StiffnessRib_OneC1_BackLeft = 163,
        ELNCM_StiffnessRib_OneC1_BackRight = 164,
        ELNCM_StiffnessRib_OneC1_FrontLeft = 165,
        ELNCM_StiffnessRib_OneC1_FrontRight = 166,
        ELNCM_StiffnessRib_One_LeftBack = 167,
        ELNCM_StiffnessRib_One_LeftFront = 168,
        ELNCM_StiffnessRib_One_RightBack = 169,
        ELNCM_StiffnessRib_One_RightFront = 170,
        ELNCM_StiffnessRib = 171,
        ELNCM_StiffnessRib_Left = 172,
        ELNCM_StiffnessRib_Right = 173,
        ELNCM_StiffnessRib_Back = 174,
        ELNCM_StiffnessRib_Front = 175,
        ELNCM_Stiffness_LeftBack = 176,
        ELNCM_Stiffness_LeftFront = 177,
        ELNCM_Stiffness_RightBack = 178,
        ELNCM_Stiffness_RightFront = 179,
        ELNCM_Stiffness_BackLeft = 180,
        ELNCM_Stiffness_BackRight = 181,
        ELNCM_Stiffness_FrontLeft = 182,
        ELNCM_Stiffness_FrontRight = 183,
        ELNCM_ColumnFoot_HStiffnessRib_Left = 184,
        ELNCM_ColumnFoot_HStiffnessRib_Right = 185,
        ELNCM_ColumnFoot_ResistantShearBoard = 186,
        ELNCM_ColumnFoot_BootBoard_Left = 187,
        ELNCM_ColumnFoot_BootBoard_Right = 188,
        ELNCM_ColumnFoot_AnchorBoltHSupporter_Left = 189,
        ELNCM_ColumnFoot_AnchorBoltHSupporter_Right = 190,
        ELNCM_ColumnFoot_AnchorBoltHSupporter_Back = 191,
        ELNCM_ColumnFoot_AnchorBoltHSupporter_Front = 192,
        ELNCM_WebLinkBoard4Brace = 193,
        ELNCM_FlangeLinkBoard4Brace_Top = 194,
        ELNCM_FlangeLinkBoard4Brace_Bottom = 195,
        ELNCM_TransformLinkBoard = 196,
        ELNCM_FlangeLinkBoard4Brace90_Top = 197,
        ELNCM_FlangeLinkBoard4Brace90_Bottom = 198,
        ELNCM_WebLinkBoard4Brace90 = 199,
        ELNCM_SideBaffleBoard_FrontTop = 200,
        ELNCM_SideBaffleBoard_FrontBottom = 201,
        ELNCM_SideBaffleBoard_BackTop = 202,
        ELNCM_SideBaffleBoard_BackBottom = 203,
        ELNCM_EndBoard_Top = 204,
        ELNCM_EndBoard_Bottom = 205,
        ELNCM_FlangeLinkBoard4Brace90Cross_Top = 206,
        ELNCM_FlangeLinkBoard4Brace90Cross_Bottom = 207,
    }

    /// <summary>
    /// 节点零件类型
    /// </summary>
    public enum JointType
    {
        /// <summary>
        /// Every JointType member carries a CnText string equal to its own name in mixed case; for
        /// example, BOLTGROUP carries "BoltGroup" and COLUMNFOOTANCHORBOLTHSUPPORTER carries
        /// "ColumnFootAnchorBoltHSupporter". The values run from 0 to 28 with no gaps, and Invalid
        /// at 0 is what a zero-initialized field holds.
        /// </summary>
        [ZENTANOR.RevitBaseDll.CnText("Invalid")]
        Invalid = 0,
        [ZENTANOR.RevitBaseDll.CnText("BoltGroup")]
        BOLTGROUP = 1,
        [ZENTANOR.RevitBaseDll.CnText("StiffenBoard")]
        STIFFENBOARD = 2,
        [ZENTANOR.RevitBaseDll.CnText("AseismaticBoard")]
        ASEISMATICBOARD = 3,
        [ZENTANOR.RevitBaseDll.CnText("MainSubBeamCoverBoard")]
        MAINSUBBEAMCOVERBOARD = 4,
        [ZENTANOR.RevitBaseDll.CnText("FlangeBoltLinkBoard")]
        FLANGEBOLTLINKBOARD = 5,
        [ZENTANOR.RevitBaseDll.CnText("FlangeLinkBoard")]
        FLANGELINKBOARD = 6,
        [ZENTANOR.RevitBaseDll.CnText("WebLinkBoard")]
        WEBLINKBOARD = 7,
        [ZENTANOR.RevitBaseDll.CnText("Cushion")]
        CUSHION = 8,
        [ZENTANOR.RevitBaseDll.CnText("ExternalGussetBoard")]
        EXTERNALGUSSETBOARD = 9,
        [ZENTANOR.RevitBaseDll.CnText("ColumnWebBoard")]
        COLUMNWEBBOARD = 10,
        [ZENTANOR.RevitBaseDll.CnText("ColumnFlangeBoard")]
        COLUMNFLANGEBOARD = 11,
        [ZENTANOR.RevitBaseDll.CnText("VerticalBoard")]
        VERTICALBOARD = 12,
        [ZENTANOR.RevitBaseDll.CnText("BotBoard")]
        BOTBOARD = 13,
        [ZENTANOR.RevitBaseDll.CnText("AnchorBoltGroup")]
        ANCHORBOLTGROUP = 14,
        [ZENTANOR.RevitBaseDll.CnText("StiffnessRib")]
        STIFFNESSRIB = 15,
        [ZENTANOR.RevitBaseDll.CnText("StiffnessRibGroup")]
        STIFFNESSRIBGROUP = 16,
        [ZENTANOR.RevitBaseDll.CnText("BoltNut")]
        BOLTNUT = 17,
        [ZENTANOR.RevitBaseDll.CnText("ColumnFootHStiffnessRib")]
        COLUMNFOOTHSTIFFNESSRIB = 18,
        [ZENTANOR.RevitBaseDll.CnText("ColumnFootCushion")]
        COLUMNFOOTCUSHION = 19,
        [ZENTANOR.RevitBaseDll.CnText("ColumnFootBootBoard")]
        COLUMNFOOTBOOTBOARD = 20,
        [ZENTANOR.RevitBaseDll.CnText("ColumnFootAnchorBoltHSupporter")]
        COLUMNFOOTANCHORBOLTHSUPPORTER = 21,
        /// <summary>
        /// No EJointNodeComponentMark name contains Pin, BoltNut or RingStiffness, so these kinds
        /// can't be read off a mark's name the way most board kinds here can.
        /// </summary>
        [ZENTANOR.RevitBaseDll.CnText("Pin")]
        PIN = 22,
        [ZENTANOR.RevitBaseDll.CnText("ResistantShearBoard")]
        RESISTANTSHEARBOARD = 23,
        [ZENTANOR.RevitBaseDll.CnText("EndBoard")]
        ENDBOARD = 24,
        [ZENTANOR.RevitBaseDll.CnText("SideBaffleBoard")]
        SIDEBAFFLEBOARD = 25,
        [ZENTANOR.RevitBaseDll.CnText("WebLinkBoard4Brace")]
        WEBLINKBOARD4BRACE = 26,
        [ZENTANOR.RevitBaseDll.CnText("FlangeLinkBoard4Brace")]
        FLANGELINKBOARD4BRACE = 27,
        [ZENTANOR.RevitBaseDll.CnText("RingStiffnessBoard")]
        RINGSTIFFNESSBOARD = 28,
    }

    /// <summary>
    /// 标注对象
    /// </summary>
    public enum TagOption
    {
        /// <summary>
        /// The values are distinct powers of two, so options combine bitwise: Wall | Beam is 1 + 4
        /// = 5, and (option &amp; TagOption.Beam) != 0 tests for beams. A combination of no options
        /// is 0, which equals None. The type has no Flags attribute, so ToString on 5 gives "5"
        /// rather than the member names.
        /// </summary>
        None = 0,
        Wall = 1,
        Column = 2,
        Beam = 4,
        Floor = 8,
    }

    /// <summary>
    /// 标注样式
    /// </summary>
    public enum TsptTagStyle
    {
        L = -3,
        T = -2,
        I = -1,
        /// <summary>
        /// One leader line on a beam.
        /// </summary>
        II = -4,
        /// <summary>
        /// Unknown lies far below the range -1 to -4 used by the other styles. A test such as style
        /// &lt; 0 is true for every member, Unknown included, so a sign check can't tell a known
        /// style from Unknown.
        /// </summary>
        Unknown = -999,
    }
}

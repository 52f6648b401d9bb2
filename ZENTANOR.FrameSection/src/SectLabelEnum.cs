using Autodesk.Revit.UI;

namespace ZENTANOR.FrameSection
{
    /// <summary>
    /// 钢筋方向
    /// </summary>
    public enum Dir
    {
        /// <summary>
        /// Members have no explicit values, so Up is 0 and DownRight is 7 in declaration order.
        /// Inserting or reordering a member shifts the number of every member after it.
        /// </summary>
        Up,
        Down,
        Left,
        Right,
        /// <summary>
        /// The four diagonal directions follow the four axis directions and take values 4 to 7.
        /// </summary>
        TopLeft,
        TopRight,
        DownLeft,
        DownRight,
        /// <summary>
        /// Names that the beam part's wall-frame jobs (ZENTANOR.RevitBeam) give the sides of a wall. The door and
        /// window openings move their jambs along X on the walls at the lowest and highest Y (B0,
        /// B1, LtoR, RtoL: Left/Right) and along Y on the walls at the lowest and highest X (L0,
        /// L1, StoB, BtoS: Front/Back). The wall beams lie along the top, bottom, left or right
        /// edge of the columns (XNegative/上近墙布置 = Up, XPositive/下近墙布置 = Down,
        /// YNegative/左近墙布置 = Left, YPositive/右近墙布置 = Right).
        /// </summary>
        Front = 8,
        Back = 9,
        B0 = Left,
        B1 = Right,
        L0 = Front,
        L1 = Back,
        RtoL = Left,
        LtoR = Right,
        StoB = Front,
        BtoS = Back,
        XNegative = Up,
        XPositive = Down,
        YNegative = Left,
        YPositive = Right,
        上近墙布置 = Up,
        下近墙布置 = Down,
        左近墙布置 = Left,
        右近墙布置 = Right,
    }

    /// <summary>
    /// 引出线类型
    /// </summary>
    public enum ElicitType
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 in declaration order. SingPoint is the value of an unset
        /// field.
        /// </summary>
        SingPoint,
        MultiPointCentra,
        MulituPra
    }

    /// <summary>
    /// 横向方式
    /// </summary>
    public enum HorizonModeEnum
    {
        /// <summary>
        /// Implicit values 0 to 2. Left is the value of an unset field, so code that never sets the
        /// mode gets left alignment.
        /// </summary>
        Left,
        Center,
        Right,
        // The alignments by the names of the structural model import (ZENTANOR.T3ptToRevit).
        EM_AL_LEFT = Left,
        EM_AL_CENTER = Center,
        EM_AL_RIGHT = Right,
        左对齐 = Left,
        居中对齐 = Center,
        右对齐 = Right
    }

    public enum LevelTagDir
    {
        /// <summary>
        /// Up is 0 and therefore the value of an unset field.
        /// </summary>
        Up,
        Down,
        // The beam part's wall beams (ZENTANOR.RevitBeam) turn their section up, down, left or right.
        上 = Up,
        下 = Down,
        Left = 2,
        Right = 3,
        // The floor part's level notes (ZENTANOR.RevitFloor) put the tag at the left or right end.
        左 = Left,
        右 = Right
    }

    /// <summary>
    /// 标高类型
    /// </summary>
    public enum LevelTagLocation
    {
        /// <summary>
        /// Up is 0 and therefore the value of an unset field. RightUp and Right follow as 1 and 2.
        /// </summary>
        Up,
        RightUp,
        Right,
        // The level marks (ZENTANOR.RevitSign) also place their text at the lower left of the point.
        LeftDown
    }

    /// <summary>
    /// Null is fixed at 0, so an unset field reads as no level tag. The remaining members take 1 to
    /// 7 in declaration order, so new tag types belong at the end to keep existing numbers.
    /// </summary>
    public enum LevelTagTypes
    {
        //无
        Null = 0,
        //二层三层圆圈
        Circularity,
        //二层无圆圈
        Circul,
        //单层三角
        Solid,
        //单层正负0
        Normer,
        //单层正负0
        NormerUnder,
        //层面参照线
        RefLine,
        //层面参照线负
        RefLineUnder,
        // The level marks of the sign part (ZENTANOR.RevitSign), named as their families are: the plain mark,
        // with a base line, with a leader, with both, the solid and the dot mark, the practice
        // note and the modular label's point.
        直标,
        基线,
        引出_,
        基线_引出_,
        T实心,
        T圆点,
        做法标注,
        模数标注界面定义,
        // The floor part's level notes (ZENTANOR.RevitFloor) name the same marks by their look.
        圆点 = T圆点,
        箭头 = T实心,
        无 = Null,
        引出 = 引出_,
        基线引出 = 基线_引出_
    }

    /// <summary>
    /// 截面类型
    /// </summary>
    public enum SectionEnum
    {
        /// <summary>
        /// 矩形
        /// </summary>
        SectRect = 1,

        /// <summary>
        /// 工形
        /// </summary>
        SectIShaped = 2,

        /// <summary>
        /// 圆形
        /// </summary>
        SectCircle = 3,

        /// <summary>
        /// 多边形
        /// </summary>
        SectPolygon = 4,

        /// <summary>
        /// Values in SectionEnum are explicit and do not follow declaration order. SectHexagon and
        /// SectOctagon take 41 and 42 next to SectPolygon (4), and the next member drops back to 5.
        /// SectSteelBoxTube (-14) and SectHang (-29) are negative. The position in the source
        /// therefore says nothing about the number. A new member needs a value not already in use,
        /// because C# accepts duplicate enum values without error and such members would compare
        /// equal.
        /// </summary>
        SectHexagon = 41,
        /// <summary>
        /// Steel section types occupy 201 to 235, with 233 unused. EnumToName names only 201 to 231
        /// and 234. Composite types use 12 to 15, -14 and 102 to 105. ToEnum can return concrete
        /// and composite members, but EnumToName gives null for all of them.
        /// </summary>
        SectOctagon = 42,

        /// <summary>
        /// 槽形
        /// </summary>
        SectGroove = 5,

        /// <summary>
        /// 十形
        /// </summary>
        SectCross = 6,

        /// <summary>
        /// 箱形
        /// </summary>
        SectBox = 7,

        /// <summary>
        /// 环形
        /// </summary>
        SectCylinder = 8,

        /// <summary>
        /// 【】形
        /// </summary>
        SectGrooveCombin = 9,

        /// <summary>
        /// 翅形--交叉工形
        /// </summary>
        SectWingCross = 10,

        /// <summary>
        /// 梯形
        /// </summary>
        SectTrapezium = 11,

        //L形
        SectLShaped = 28,

        //T形
        SectTShaped = 29,

        //悬挑
        SectHang = -29,

        /// <summary>
        /// 圆形钢管砼柱
        /// 0:无约束；1：螺栓连接；2:焊接
        /// </summary>
        SectSteelCircleTube = 12,

        /// <summary>
        /// 箱形钢管砼柱
        /// </summary>
        SectSteelBoxTube = -14,

        /// <summary>
        /// 钢筋砼 圆内带圆形钢管砼柱 
        /// </summary>
        SectRectSteelTube = 102,

        /// <summary>
        /// 钢筋砼 圆内带工字钢柱
        /// </summary>
        SectRectSteelIShaped = 13,

        /// <summary>
        /// 钢筋砼 圆内带箱型钢柱
        /// </summary>
        SectRectSteelBox = 14,

        /// <summary>
        /// 钢筋砼 圆内带圆形钢管砼柱 
        /// </summary>
        SectRectSteelWingCross = 15,

        /// <summary>
        /// 圆形砼内工字形钢 
        /// </summary>
        SectCircleSteelIShape = 103,

        /// <summary>
        /// 圆形砼内圆形钢管 
        /// </summary>
        SectCircleSteelTube = 104,

        /// <summary>
        /// 圆形砼内交叉工字形钢 
        /// </summary>
        SectCircleSteelWingCross = 105,

        /// <summary>
        /// 热轧普通工字钢
        /// </summary>
        HotRolledGSteel = 201,

        /// <summary>
        /// 热轧轻型工字钢
        /// </summary>
        HotRolledLGSteel = 202,

        /// <summary>
        /// 热轧等边角钢
        /// </summary>
        HotRolledAngleIron = 203,

        /// <summary>
        /// 热轧不等边角钢
        /// </summary>
        HotRolledNAngleIron = 204,

        /// <summary>
        /// 冷弯薄壁等边角钢
        /// </summary>
        LwAngleIron = 205,

        /// <summary>
        /// 冷弯卷边等边角钢
        /// </summary>
        LwYappAngleIron = 206,

        /// <summary>
        /// 热轧宽翼缘H型钢
        /// </summary>
        HotRolledHWSteel = 207,

        /// <summary>
        /// 热轧窄翼缘H型钢
        /// </summary>
        HotRolledHNSteel = 208,

        /// <summary>
        /// 热轧普通槽钢
        /// </summary>
        HotRolledCSteel = 209,

        /// <summary>
        /// 热轧轻型槽钢
        /// </summary>
        HotRolledLCSteel = 210,

        /// <summary>
        /// 冷弯薄壁槽钢
        /// </summary>
        LwCSteel = 211,

        /// <summary>
        /// 冷弯薄壁卷边槽钢
        /// </summary>
        LwYappCSteel = 212,

        //热轧普通焊接H型钢
        HotRolledJHSteel = 213,

        //热轧轻型焊接H行钢
        HotRolledLJHSteel = 214,

        //T型钢
        TCutSect = 215,

        //冷弯薄壁方钢管
        SquareSteelTube = 216,

        //冷弯薄壁卷边Z型钢
        LwZSteel = 217,

        //冷弯薄壁斜卷边Z型钢
        LwXZSteel = 218,

        //冷弯焊接薄壁圆钢管
        LwJCircleSteel = 219,

        //热轧等边角钢组合
        HotRolledAngleIronCombine = 220,

        //热轧不等边角钢长边组合
        HotRolledAngleIronLCombine = 221,

        //热轧不等边角钢短边组合
        HotRolledAngleIronSCombine = 222,

        //热轧等边角钢十字组合
        HotRolledCrossAngelIronCombine = 223,

        //热轧普通槽钢][组合
        HotRolledCSteelCombine = 224,

        //热轧轻型槽钢][组合
        HotRolledLCSteelCombine = 225,

        //热轧普通槽钢[]组合
        HotRolledCSteelCombine2 = 226,

        //热轧轻型槽钢[]组合
        HotRolledLCSteelCombine2 = 227,

        //焊接工字钢
        HJGSteel = 228,

        //焊接槽型钢
        HJCSteel = 229,

        //热轧无缝钢管
        HRCircleSteel = 230,

        //焊接钢管
        HJCircleSteel = 231,

        //日本宝钢712MH钢
        BJMHSteel = 232,

        //圆钢
        CircleSteel = 234,

        //空腹格构钢
        WingCrossSteel = 235,

        /// <summary>
        ///     修正族-弧形墙柱
        ///        异形四棱柱
        /// </summary>
        ArcSquareColum = 31,

        /// <summary>
        ///修正华族-弧形墙柱-
        ///圆柱
        /// </summary>
        ArcCircleColumn = 32,

        /// <summary>
        /// 外圆内方
        /// </summary>
        FloorCircle = 51,

        /// <summary>
        /// 外方内方
        /// </summary>
        FloorSquare = 52,
        /// <summary>
        /// Section kinds that the column edit form (ZENTANOR.RevitColumn) tells apart when it fills the reference
        /// values (WT: T from B and H; TW: from U and T; WW: from H and U). No section name maps to
        /// them in SectionDefinition.ToEnum.
        /// </summary>
        WT = 61,
        TW = 62,
        WW = 63,
        // Section kinds of the structural model import (ZENTANOR.T3ptToRevit): the steel families it places,
        // the sections of the exchange files it reads and the kinds of the section mapping
        // file (Data\T3PTSectionFile.xml, one element per kind name). Numbered from 301.
        St_ColumnSteelRWall = 301,
        St_ColumnSteelIBeam = 302,
        St_ColumnSteelIBeam1 = 303,
        St_BeamSteelSquarePipeV3P2 = 304,
        St_BeamSteelIBeam2 = 305,
        St_BeamSteelBox1 = 306,
        ChannelSteel = 307,
        ST_BeamSteelT = 308,
        ST_BeamSteelH = 309,
        St_BeamSteelPipe = 310,
        St_BeamSteelIsoAngle = 311,
        St_BeamSteelNoneIsoAngle = 312,
        St_BeamSteelRectPipe = 313,
        St_BeamSteelConvexPipe = 314,
        St_BeamSteelXPlusX = 315,
        St_BeamSteelXX = 316,
        St_BeamSteelXIBeam = 317,
        St_ColumnSteelRect = 318,
        St_BeamSteelO = 319,
        St_BeamSteelCast = 320,
        St_BeamSteelSquarePipe = 321,
        Steel_concrete_round = 322,
        St_BeamSteelThreeWeb = 323,
        St_BeamSteelStandardBevelT = 324,
        St_BeamSteelCChannel = 325,
        St_BeamSteelCInternational = 326,
        St_BeamSteelCAmerican = 327,
        StBeamSteelIBeamOne = 328,
        StBeamSteelIBeamTwo = 329,
        St_BeamSteelStandardT = 330,
        St_ColumnSteelCross = 331,
        StBeamSteelARMGb = 332,
        StColumnSteelUARMUSA = 333,
        BH = 334,
        TH = 335,
        YH = 336,
        YXC = 337,
        YXCIn = 338,
        SJXC = 339,
        SJXCIn = 340,
        YXXC = 341,
        FXG = 342,
        JXG = 343,
        TXC = 344,
        TXCIn = 345,
        LBXC = 346,
        LBXCIn = 347,
        BXC = 348,
        BXCIn = 349,
        ZJXC = 350,
        HX = 351,
        DH = 352,
        LGSC = 353,
        DPLK = 354,
        BKJGL = 355,
        BSAM = 356,
        TJSAM = 357,
        MGSC = 358,
        TUBE = 359,
        FLGC = 360,
        RectangularColumn = 361,
        CircularColumn = 362,
        RECT_SECTION_LINE = 363,
        CIRCLE_SECTION = 364,
        T_SECTION = 365,
        I_SECTION = 366,
        UTUBE_SECTION = 367,
        GUTUBE_SECTION = 368,
        LIP_CHANNEL_SECTION = 369,
        L_SECTION = 370,
        ROUND_SECTION = 371,
        Q_SHAPED_STEEL_SECTION = 372,
        T_SHAPED_STEEL = 373,
        ZEE_SHAPED_STEEL_SECTION = 374,
        STEEL_SECTION = 375,
        HBT_SECTION = 376,
        REBAR_CIRCLE_SECTION = 377,
        REBAR_RECT_SECTION = 378,
        REBAR_T_SECTION = 379,
        RECT = 380,
        RectSec = 381,
        埋件T型钢 = 382,
        圆钢 = 383,
        钢方管 = 384,
        方钢管 = 385,
        扁钢 = 386,
        冷成型方管 = 387,
        焊接H型钢 = 388,
        焊接箱型钢 = 389,
        异形H型钢 = 390,
        中空夹层钢板 = 391,
        钢管圈梁 = 392,
        轧制H型钢 = 393,
        钢板 = 394,
        窄翼缘剖分T型钢 = 395,
        宽翼缘剖分T型钢 = 396,
        等边角钢 = 397,
        不等边角钢 = 398,
        卷边槽钢 = 399,
        普通槽钢 = 400,
        轻型槽钢 = 401,
        普通工字钢 = 402,
        轻型工字钢 = 403,
        热轧工字钢 = 404,
        工字钢 = 405,
        变截面工字钢 = 406,
        轨梁轨梁 = 407,
        铁路钢轨 = 408,
        圆管 = 409,
        T型钢 = 410,
        Z型钢 = 411,
        热轧Z型钢 = 412,
        热轧冷弯异型钢 = 413,
        钢格栅 = 414,
        钢筋混凝土截面 = 415,
        矩形钢管 = 416,
        角钢 = 417,
        扣件式钢管 = 418,
        螺栓球规格 = 419,
        冷拔无缝异形钢管 = 420,
        六角钢 = 421,
        热轧轻型工字钢 = 422,
        冷拔无缝钢管 = 423,
        热轧槽钢 = 424,
        热轧等边角钢 = 425,
        热轧不等边角钢 = 426,
        缘布角钢 = 427,
        热轧T型钢 = 428,
        轻型T型钢 = 429,
        HTG = 430
    }

    /// <summary>
    /// 筏板形状
    /// </summary>
    public enum ShapeEnum
    {
        /// <summary>
        /// Circle is 0, so an unset ShapeEnum field reads as Circle rather than Polygon.
        /// </summary>
        Circle = 0,
        Polygon = 1,
    }

    /// <summary>
    /// 标准构件类型
    /// </summary>
    public enum StandardSteelType
    {
        /// <summary>
        /// Implicit values run from Column (0) to TopColumnZhiCheng (10). A member inserted
        /// mid-list renumbers every member after it, so new types belong at the end.
        /// </summary>
        Column,
        Beam,
        Purline,
        YuCheng,
        WindowColumn,
        DoorColumn,
        WallBeam,
        ChengGan,
        ColumnZhiCheng,
        RoofZhiCheng,
        TopColumnZhiCheng,
        // 梁、钢构件、冷弯Z型卷檩钢：标准型钢规格选择的调用方
        WForm,
        STeel,
        冷弯Z型卷檩钢
    }

    /// <summary>
    /// 托申截面类型枚举
    /// </summary>
    public enum TsptFrameSection
    {
        //垂直托申
        //1001、圆形钢管支撑
        Sect1001 = 1001,
        //1002、方形钢管支撑
        Sect1002 = 1002,
        //1003、矩形钢管支撑
        Sect1003 = 1003,
        //1004、工字型钢支撑
        Sect1004 = 1004,
        //1005、角钢拼接底座
        Sect1005 = 1005,
        //1006、（H型钢）矩形钢管拼接底座
        Sect1006 = 1006,
        //1007、矩形钢板拼接底座
        Sect1007 = 1007,
        //1008、X型交叉角钢支撑
        Sect1008 = 1008,
        //1009、工字型钢拼接牛角支撑
        Sect1009 = 1009,
        //1010、水平钢管连接支撑
        Sect1010 = 1010,
        //1011、工字钢托申
        Sect1011 = 1011,
        //1012、工字钢托申拼接工字牛角支撑
        Sect1012 = 1012,
        //1013、角钢拼接工字牛角支撑
        Sect1013 = 1013,
        //1014、矩形钢板拼接角钢底座
        Sect1014 = 1014,
        //1015、矩形钢板拼接槽钢底座
        Sect1015 = 1015,
        //1016、矩形钢板拼接工字钢牛角托申底座
        Sect1016 = 1016,
        //1017、矩形钢板拼接角钢牛角托申底座
        Sect1017 = 1017,
        //1018、预埋钢板角焊槽形托申
        Sect1018 = 1018,
        //1019、预埋钢板角焊工形托申
        Sect1019 = 1019,
        //1020、预埋钢板斜角焊工形托申底座
        Sect1020 = 1020,
        //1021、预埋钢板斜角焊槽形托申底座
        Sect1021 = 1021,
        //1022、预埋钢板角焊工形牛角托申
        Sect1022 = 1022,
        //1023、预埋钢板斜角焊工形牛角托申底座
        Sect1023 = 1023,
        //1024、预埋钢板角焊槽形牛角托申
        Sect1024 = 1024,
        //1025、钢梁上下预留孔紧固件交叉支撑
        Sect1025 = 1025,
        //1026、工字型钢正交于梁壁
        Sect1026 = 1026,
        //1027、矩形钢板平行于梁壁焊接
        Sect1027 = 1027,
        //1028、槽形钢板端部预留孔紧固件连接
        Sect1028 = 1028,
        //1029、工字钢水平于梁壁
        Sect1029 = 1029,
        //1030、工字钢斜立于梁壁
        Sect1030 = 1030,
        //1031、T形钢铰接水平和斜向工字形钢
        Sect1031 = 1031,
        //1032、槽形钢板、钢梁预留孔紧固件连接
        Sect1032 = 1032,
        //1033、工字型钢平行梁壁螺栓连接
        Sect1033 = 1033,
        //1034、工字钢托申托墙补水平于梁壁
        Sect1034 = 1034,
        //1035、工字钢托墙托申斜立于梁壁
        Sect1035 = 1035,
        //1036、T形钢铰接工字铜斜水平焊接
        Sect1036 = 1036,
        //1037、拉线铜连接型钢托申焊接
        Sect1037 = 1037,
        //1038、钢丝绳铰接槽形托申，钢丝绳铰接槽形托申牛角铰接焊接
        Sect1038 = 1038,
        //1039、钢丝绳铰接工形托申，钢丝绳铰接工形托申牛角铰
        //接焊接
        Sect1039 = 1039,

        //水平托申
        //2001、预埋管钢板角焊水平钢管支撑（同不带加劲肋）
        Sect2001 = 2001,
        //2002、角钢连接预留孔钢板螺接水平于梁壁拉线钢管支撑
        Sect2002 = 2002,
        //2003、T形钢铰接工字钢水平于梁壁和水平斜向
        Sect2003 = 2003,
        //2004、钢管焊接水平筋支撑
        Sect2004 = 2004,
        //2005、角钢焊接槽形牛角拉线支撑
        Sect2005 = 2005,
        //2006、钢管套管焊接水平筋拉线支撑
        Sect2006 = 2006,
        //2007、角钢焊接工形牛角拉线支撑
        Sect2007 = 2007,
        //2008、工字钢端部预先钻孔紧固件连接焊接水平于梁壁
        Sect2008 = 2008,
        //2009、工字钢端部预留孔】水平于梁壁拉线支撑
        Sect2009 = 2009,
        //2010、角钢平行梁壁焊接
        Sect2010 = 2010,
        //2011、角钢平行梁壁
        Sect2011 = 2011,
        //2012、角钢平行梁壁压力钢管支撑
        Sect2012 = 2012,
        //2013、卧式钢管套管压力钢管支撑
        Sect2013 = 2013,
        //2014、工字钢端部预先钻孔紧固件连接平行于梁壁水平焊接
        Sect2014 = 2014,
        //2015、工字型钢平行于梁壁
        Sect2015 = 2015,

        //斜向托申
        //3001、预埋钢板焊接圆形钢管支撑
        Sect3001 = 3001,
        //3002、钢筋预埋螺栓钢板紧固件连接圆形钢管支撑
        Sect3002 = 3002,
        //3003、钢筋预埋螺栓钢板紧固件圆形钢管支撑（与5007相同）
        Sect3003 = 3003,
        //3004、圆钢管套管连接预埋圆形钢管支撑
        Sect3004 = 3004,
        //3005、钢筋预埋螺栓钢板紧固件矩形钢管支撑
        Sect3005 = 3005,
        //3006、预埋钢板矩形钢管支撑（与5008相同）
        Sect3006 = 3006,
        //3007、圆管套管连接预埋钢板矩形钢管支撑
        Sect3007 = 3007,
        //3008、钢筋预埋螺栓钢板紧固件工字钢支撑
        Sect3008 = 3008,
        //3009、圆管套管连接预埋钢板工字钢支撑
        Sect3009 = 3009,
        //3010、水平圆形钢管连接斜向圆形钢管支撑
        Sect3010 = 3010,
        //3011、水平工字钢连接圆形钢管支撑
        Sect3011 = 3011,
        //3012、水平槽形托申铰接圆形钢管支撑
        Sect3012 = 3012,
        //3013、水平工字形托申铰接圆形钢管支撑
        Sect3013 = 3013,
        //3014、水平槽形托申铰接矩形钢管支撑
        Sect3014 = 3014,
        //3015、水平工字形托申铰接矩形钢管支撑
        Sect3015 = 3015,
        //3016、水平槽形托申铰接矩形钢管支撑牛角铰接
        Sect3016 = 3016,
        //3017、水平工字形托申铰接矩形钢管支撑牛角铰接
        Sect3017 = 3017,
        //3018、端部预留孔紧固件水平工字形托申铰接圆形钢管支撑
        Sect3018 = 3018,
        //3019、端部预留孔紧固件工字形钢拼接槽型钢节点铰接圆
        //形钢管支撑
        Sect3019 = 3019,
        //3020、工字紧固件工字形钢拼接工字牛角铰接圆形钢管支撑
        Sect3020 = 3020,
        //3021、工字紧固件角钢拼接工字牛角钢铰接圆形钢管支撑
        Sect3021 = 3021,
        //3022、螺栓紧固件端部预留孔工字形V型钢节点铰接圆形钢管水平支撑
        Sect3022 = 3022,
        //3023、螺栓紧固件端部预留孔槽钢节点铰接圆形钢管水平支撑
        Sect3023 = 3023,
        //3024、槽钢铰接圆形钢管支撑
        Sect3024 = 3024,
        //3025、槽钢端部预留孔螺栓紧固件连接圆形钢管支撑
        Sect3025 = 3025,
        //3026、工字钢连接铰接圆形钢管托申
        Sect3026 = 3026,
        //3027、工字钢端部预留孔螺栓紧固件连接圆形钢管托申
        Sect3027 = 3027,
        //3028、槽形钢板端部预留孔螺栓紧固件连接圆形钢管支撑
        Sect3028 = 3028,
        //3029、钢板端部预留孔螺栓紧固件托申钢板角焊连接圆形钢管支撑
        Sect3029 = 3029,
        //3030、工字钢托申斜立
        Sect3030 = 3030,
        //3031、槽钢托申立
        Sect3031 = 3031,
        //3032、水平槽形托申铰接地墙梁
        Sect3032 = 3032,
        //3033、水平工字形托申铰接地墙梁
        Sect3033 = 3033,
        //3034、端部预留孔紧固件工字形钢托申水平铰接地墙梁
        Sect3034 = 3034,
        //3035、端部预留孔紧固件工字形钢拼接槽形钢铰接地墙梁
        Sect3035 = 3035,
        //3036、螺栓紧固件工字形钢拼接工字牛角铰接地墙梁
        Sect3036 = 3036,
        //3037、螺栓紧固件角钢拼接工字形牛角铰接地墙梁
        Sect3037 = 3037,
        //3038、螺栓紧固件端部预留孔工字V型钢节点铰接地墙梁
        Sect3038 = 3038,
        //3039、螺栓紧固件端部预留孔槽形钢节点铰接地墙梁
        Sect3039 = 3039,
        //3040、槽形钢板紧固件连接与梁壁
        Sect3040 = 3040,
        //3041、管套管槽形钢托申连接梁壁
        Sect3041 = 3041,
        //3042、管套管槽形钢托申连接梁壁，拉线水平支撑与地墙梁
        Sect3042 = 3042,
        //3043、水平工字钢平行于梁壁
        Sect3043 = 3043,

        //蓬塔支撑
        //4001、竖直钢管斜钢管支撑
        Sect4001 = 4001,
        //4002、竖直钢管斜钢管支撑
        Sect4002 = 4002,
        //4003、竖直钢管铰接斜钢管支撑
        Sect4003 = 4003,
        //4004、柱焊支撑件到根部水平钢管支撑
        Sect4004 = 4004,
        //4005、柱焊支撑件到根部水平角钢支撑
        Sect4005 = 4005,
        //4006、【柱工钢焊支撑件到根部水平钢管支撑】
        Sect4006 = 4006,
        //4007、角钢焊接槽形牛角托申水平铰接钢管支撑
        Sect4007 = 4007,
        //4008、角钢焊接工字钢牛角托申水平铰接钢管支撑
        Sect4008 = 4008,
        //4009、槽形托申水平铰接钢管支撑
        Sect4009 = 4009,
        //4010、工字形工字形钢托申水平铰接钢管支撑
        Sect4010 = 4010,

        //柱间支撑
        //5001、槽形托申水平铰接圆形钢管支撑
        Sect5001 = 5001,
        //5002、工字形托申水平铰接圆形钢管支撑
        Sect5002 = 5002,
        //5003、螺栓紧固件端部预留孔工字形钢节点铰接圆形钢管支撑
        Sect5003 = 5003,
        //5004、螺栓紧固件端部预留孔槽形钢节点铰接圆形钢管支撑
        Sect5004 = 5004,
        //5005、预埋钢板角焊水平钢管支撑
        Sect5005 = 5005,
        //5006、水平槽形托申铰接立柱
        Sect5006 = 5006,
        //5007、钢筋预埋螺栓钢板紧固件斜向圆形钢管支撑
        Sect5007 = 5007,
        //5008、预埋钢板矩形钢管斜向支撑
        Sect5008 = 5008,
        //5009、圆钢管套管连接预埋钢板圆形钢管支撑
        Sect5009 = 5009,
        //5010、圆钢管套管顶紧预埋钢板矩形钢管支撑
        Sect5010 = 5010,
        //5011、钢筋预埋螺栓钢板紧固件矩形钢管支撑
        Sect5011 = 5011,
        //5012、预埋钢板圆形钢管竖向支撑
        Sect5012 = 5012,
        //5013、预埋钢板矩形钢管竖向支撑
        Sect5013 = 5013,
        //5014、非预埋钢板突焊立柱锚 突焊螺栓支撑预留孔对齐角钢水平支撑钢板
        Sect5014 = 5014,
        //5015、非预埋钢板突焊立柱锚 突焊螺栓水平预留孔对齐槽型钢水平支撑钢压件
        Sect5015 = 5015,
        //5016、非预埋钢板突焊立柱锚 突焊螺栓水平预留孔对齐工字钢水平支撑钢垫件
        Sect5016 = 5016,
        //5017、螺旋钢筋塑件 连接圆柱筒上端竖直钢管支撑
        Sect5017 = 5017,
        //5018、螺旋钢筋 PVC 塑件连接圆柱筒上端斜向钢管支撑
        Sect5018 = 5018,

        //斜向水平人字支撑
        //6001、纯钢柱斜向水平人字支撑
        Sect6001 = 6001,
        //6002、永久荷载直线型斜向水平人字支撑
        Sect6002 = 6002,
        //6003、槽形钢直线型斜向水平人字支撑
        Sect6003 = 6003,

        //蓬篮竖向支撑
        //7001、三角形竖向钢管挑架
        Sect7001 = 7001,
        //7002、圆形支撑挑架
        Sect7002 = 7002,
        //7003、平角挑架
        Sect7003 = 7003,
        //7004、钢管支撑托架悬空竖向支撑
        Sect7004 = 7004,
        //7005、槽形钢拼接槽形钢节点铰接钢筋混凝土柱
        Sect7005 = 7005,
        //7006、三角形钢管水平铰接钢筋砼托架
        Sect7006 = 7006,
        //7007、角钢支架MF槽形钢节点铰接支架
        Sect7007 = 7007,
        //7008、工字形托申水平铰接混凝土柱
        Sect7008 = 7008,
        //7009、三角形钢管柱托支架竖向支撑
        Sect7009 = 7009,
        //7010、角钢支架端部预留孔工字形钢节点铰接支架
        Sect7010 = 7010,
        //7011、压接圆形竖向钢管支架 握件紧固
        Sect7011 = 7011,

        // Section kinds by the section numbers of the structural model files that the model
        // import (ZENTANOR.T3ptToRevit) reads; numbered from 1.
        TSPT_RECT_SECTION = 1,
        TSPT_RECT_ALL_STEEL = 2,
        TSPT_CIRCL_SECTION = 3,
        TSPT_CIRCL_ALL_STEEL = 4,
        TSPT_T_SECTION = 5,
        TSPT_I_SECTION = 6,
        TSPT_UTUBE_SECTION = 7,
        TSPT_UTUBE_ALL_STEEL = 8,
        TSPT_GTUBE_SECTION = 9,
        TSPT_LIP_CHANNEL_SECTION = 10,
        TSPT_L_SECTION = 11,
        TSPT_HOLLOW_SECTION = 12,
        TSPT_Q_SHAPED_STEEL_SECTION = 13,
        TSPT_T_SHAPED_STEEL = 14,
        TSPT_ZEE_SHAPED_STEEL_SECTION = 15,
        TSPT_STEEL_REINFORCEMENTL = 16,
        TSPT_HBT_SECTION = 17,
        TSPT_REBAR_CIRCL_SECTION = 18,
        TSPT_REBAR_RECT_SECTION = 19,
        TSPT_REBAR_T_SECTION = 20,
        TSPT_POLYGON_SECTION = 21,
        TSPT_POLYGON_ALL_STEEL = 22,
        TSPT_BOX_SECTION_WITH_TOP_BOTTOM_PLATES = 23,
        TSPT_HOLLOW_COMPOSITE_ROUND_BAR = 24,
        TSPT_HOLLOW_T_SHAPED = 25,
        TSPT_DOUBLE_C_CH_FORM_SECTION = 26,
        TSPT_CROSS_SECTION = 27,
        TSPT_GENE_SECTION = 28
    }

    /// <summary>
    /// 焊接形式
    /// </summary>
    public enum WeldFormEnum
    {
        //普通
        Simple = 0,
        //复杂
        Complex = 1
    }
}

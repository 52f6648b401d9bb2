namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 杆件方向类型
    /// </summary>
    public enum EDcpDirecType
    {
        EDDT_Global = 0, //全局方向
        EDDT_Local = 1, //局部方向
        EDDT_Gravity = 2, //重力方向
    }

    /// <summary>
    /// 杆件连接属性
    /// </summary>
    public enum EMembReleaseType
    {
        EMRT_NoVaild = 0,//无效
        EMRT_Rigid = 1,//刚接
        EMRT_Hinge = 2,//铰接
    }

    /// <summary>
    /// 荷载类型
    /// </summary>
    public enum ELoadCaseType
    {
        /// <summary>
        /// ELCT_User has no name or code. The codes 1..2 are basic cases and 101..123 are the other
        /// load cases.
        /// </summary>
        [LcText("", "")]
        ELCT_User = 0,		//用户自定义

        // 基本荷载工况
        [LcText("静", "D")]ELCT_DEAD = 1,		//恒荷载:-3,恒
        [LcText("活", "L")]ELCT_LIVE = 2,		//活荷载
        //组合荷载工况
        [LcText("屋面", "LR")]ELCT_LIVE_01 = 101,		//屋面活荷载
        [LcText("风", "W")]ELCT_LIVE_02 = 102,		//风荷载
        [LcText("地震", "E")]ELCT_LIVE_03 = 103,		//地震荷载
        [LcText("竖向地震", "EVT")]ELCT_LIVE_04 = 104,		//竖向地震
        [LcText("雪", "S")]ELCT_LIVE_05 = 105,		//雪荷载
        [LcText("雨", "R")]ELCT_LIVE_06 = 106,		//雨荷载
        [LcText("冰压力", "IP")]ELCT_LIVE_07 = 107,		//冰压力
        [LcText("地面压力", "EP")]ELCT_LIVE_08 = 108,		//地面压力
        [LcText("地下水压力", "WP")]ELCT_LIVE_09 = 109,	//地下水压力
        [LcText("流体压力", "FP")]ELCT_LIVE_10 = 110,	//流体压力
        [LcText("流水压力", "SF")]ELCT_LIVE_11 = 111,	//流水压力
        [LcText("浮力", "B")]ELCT_LIVE_12 = 112,		//浮力
        [LcText("徐变", "CR")]ELCT_LIVE_13 = 113,		//徐变
        [LcText("收缩", "SH")]ELCT_LIVE_14 = 114,		//收缩
        [LcText("温度", "T")]ELCT_LIVE_15 = 115,		//温度
        [LcText("施工阶段", "CS")]ELCT_LIVE_16 = 116,	//施工阶段
        [LcText("施工", "ER")]ELCT_LIVE_17 = 117,		//施工
        [LcText("汽车冲击力", "LL")]ELCT_LIVE_18 = 118,		//汽车冲击力
        [LcText("活荷载引起的纵向内力", "BK")]ELCT_LIVE_19 = 119,//活荷载引起的纵向内力
        [LcText("与车辆活荷载同时作用的风", "WL")]ELCT_LIVE_20 = 120, //与车辆活荷载同时作用的风
        [LcText("离心力", "CF")]ELCT_LIVE_21 = 121,	//离心力
        [LcText("冲击力", "CO")]ELCT_LIVE_22 = 122,	//冲击力
        [LcText("加劲肋收缩", "RS")]ELCT_LIVE_23 = 123,//加劲肋收缩
    }


    /// <summary>
    /// 截面洞口类型
    /// </summary>
    public enum ESectHoleType
    {
        ESH_All = 0, //全体洞口
        ESH_Rectangle = 1, //矩形洞口
        ESH_Circle = 2, //圆形洞口
        ESH_Polygon = 3, //多边形洞口

        // Names the member import and export (ZENTANOR.T3ptToRevit) give the same hole kinds.
        EntireCloseness = ESH_All, //全体洞口
        WallRoundHole = ESH_Rectangle, //矩形洞口
        RoundHole = ESH_Circle, //圆形洞口
        InterpolationMethod = ESH_Polygon, //多边形洞口
        DCP_SECTHOLE_TYPE_RECT = ESH_Rectangle,
        DCP_SECTHOLE_TYPE_CIRCLE = ESH_Circle,
        DCP_SECTHOLE_TYPE_POLYGON = ESH_Polygon,
    }


    /// <summary>
    /// 力方向类型
    /// </summary>
    public enum EDcpLoadDirectionType
    {
        /// <summary>
        /// 0 is gravity, 1..6 are forces and 7..12 are moments, with global and local axes
        /// alternating in groups of three.
        /// </summary>
        ELDT_Gravity = 0,		// 重力
        ELDT_GlobalX = 1,		// 全体坐标系下###方向
        ELDT_GlobalY = 2,
        ELDT_GlobalZ = 3,
        ELDT_Localx = 4,		// 杆件局部坐标系下###方向
        ELDT_Localy = 5,
        ELDT_Localz = 6,
        ELDT_GlobalMX = 7,		// 全体坐标系下绕###轴的弯矩
        ELDT_GlobalMY = 8,
        ELDT_GlobalMZ = 9,
        ELDT_LocalMx = 10,		// 杆件局部坐标系下绕###轴的弯矩
        ELDT_LocalMy = 11,
        ELDT_LocalMz = 12,




    }

    /// <summary>
    /// 梁荷载类型
    /// </summary>
    internal enum ELoadType
    {
        ELD_ET_Null = 0,		// 无效	
        ELD_UniformLoad = 1,		// 均布//恒
        ELD_TrapezoidalLoad = 2,		// 梯形

    }
    /// <summary>
    /// 类型FM
    /// </summary>
    public enum ETypeFM
    {
        ETFM_Force = 0, // 力
        ETFM_Moment = 1, // 弯矩
    }
}

using System;

namespace Zentanor.T3ptEntityData.DCPData.OfcepB_Property
{
    /// <summary>
    /// 截面类型
    /// </summary>
    public enum ESectType
    {
        #region Type
        /// <summary>
        /// Each family reserves a block of 100 values. Members count up from Begin+1, e.g.
        /// RC_Solid_Rectangle = 101 and RC_End = 109, so a family test is Begin &lt; value &lt;
        /// End.
        /// </summary>
        EProST_NONE = 0,
        //钢筋混凝土:
        EProST_RC_Begin = 100,
        EProST_RC_Solid_Rectangle,//矩
        EProST_RC_Solid_Round,//圆
        EProST_RC_I,//工字
        EProST_RC_T,//T
        EProST_RC_L,//L
        EProST_RC_Box,//箱
        EProST_RC_Pipe,//筒
        EProST_RC_Cross,//十字
        EProST_RC_End,

        //钢材类型:
        EProST_Steel_Begin = 200,
        /// <summary>
        /// Steel runs from 201 (I) through 217 (Solid_Round), with End = 218. New members must go
        /// before End and stay below 300.
        /// </summary>
        EProST_Steel_I,//工字钢
        EProST_Steel_H,//H型钢
        EProST_Steel_Box,//箱形
        EProST_Steel_Pipe,//圆钢管
        EProST_Steel_Channel,//槽形
        EProST_Steel_Channel_Ex,//C型钢
        EProST_Steel_T,//T形钢右侧
        EProST_Steel_L,//角钢右侧
        EProST_Steel_L_Ex,//Z型钢右侧
        EProST_Steel_Z,//Z
        EProST_Steel_XZ,//小Z
        EProST_Steel_2L,//角钢
        EProST_Steel_Cross,//十字形钢右侧
        EProST_Steel_2L_Cross,//T形钢b
        EProST_Steel_2Channel_In,//2C内
        EProST_Steel_2Channel_Out,//2C外
        EProST_Steel_Solid_Round,//圆钢
        EProST_Steel_End,

        //劲性钢筋混凝土(SRC):
        EProST_SRC_Begin = 300,
        /// <summary>
        /// SRC runs from 301 through 313, with End = 314.
        /// </summary>
        EProST_SRC_Rect_Box_Open,//矩形箍筋钢筋混凝土:方矩形，开口
        EProST_SRC_Rect_Box_Close,//矩形箍筋钢筋混凝土:方矩形，闭口
        EProST_SRC_Rect_Pipe_Open,//矩形箍筋钢筋混凝土:圆矩形，开口
        EProST_SRC_Rect_Pipe_Close,//矩形箍筋钢筋混凝土:圆矩形，闭口
        EProST_SRC_Circle_Box_Open,//圆形矩形钢筋混凝土：方矩形，开口
        EProST_SRC_Circle_Box_Close,//圆形矩形钢筋混凝土：方矩形，闭口
        EProST_SRC_Circle_Pipe_Open,//圆形矩形钢筋混凝土：圆矩形，开口
        EProST_SRC_Circle_Pipe_Close,//圆形矩形钢筋混凝土：圆矩形，闭口
        EProST_SRC_SRC_Box,//钢骨混凝土柱：墙矩形，方矩形，闭口
        EProST_SRC_SRC_Pipe,//钢骨混凝土柱：墙矩形，圆矩形，闭口
        EProST_SRC_Rect_HBeam,//矩形钢骨梁
        EProST_SRC_Circle_HBeam,//圆形钢骨梁
        EProST_SRC_Rect_CrossBeam,//矩形十字梁
        EProST_SRC_End,

        // 调用关联function的截面
        // 变高度截面
        EProST_Tapered_Begin = 400,
        EProST_Tapered_Solid_Rectangle,
        EProST_Tapered_Solid_Round,
        EProST_Tapered_I,
        EProST_Tapered_T,
        EProST_Tapered_L,
        EProST_Tapered_Box,
        EProST_Tapered_Pipe,
        EProST_Tapered_Cross,
        EProST_Tapered_End,


        // 用户数值截面
        EProST_Vaule_Begin = 500,
        EProST_Vaule_,
        EProST_Vaule_End,

        // 多截面组合截面
        EProST_Combined_Begin = 600,//组合截面开始
        EProST_Combined_,
        EProST_Combined_End,

        //钢-混凝土组合结构
        EProST_Steel_Compsite_Begin = 700,
        EProST_Steel_Compsite_,
        EProST_Steel_Compsite_End,

        // Steel kinds by the names the section export (ZENTANOR.T3ptToRevit) gives them.
        Isteel = EProST_Steel_I,//工字钢
        HShaped = EProST_Steel_H,//H型钢
        RectPipe = EProST_Steel_Box,//矩形钢管
        SquarePipe = EProST_Steel_Box,//方钢管
        CirclePipe = EProST_Steel_Pipe,//圆管
        NormalSlotted = EProST_Steel_Channel,//槽钢
        RollSlotted = EProST_Steel_Channel_Ex,//卷边槽钢
        TShaped = EProST_Steel_T,//T型钢
        Angle = EProST_Steel_L,//角钢
        Circle = EProST_Steel_Solid_Round,//圆钢
        TaperedIsteel = EProST_Tapered_I,//变截面工字钢
        // Steel kinds with no type above.
        EProST_Steel_Other_Begin = 800,
        FlatSteel,//扁钢
        SteelPlate,//钢板
        SteelPipeRing,//钢管圈梁
        RailSteel,//轨道钢
        Other,//其他
        #endregion
    }

    /// <summary>
    /// 截面偏心类型
    /// </summary>
    public enum ESectEccentricityType
    {
        /// <summary>
        /// The codes 1..9 go row by row from top to bottom and left to right within each row, so 5
        /// is the centre.
        /// </summary>
        ESET_LT = 1,//左上偏心
        ESET_CT = 2,//中上偏
        ESET_RT = 3,//右上偏
        ESET_LC = 4,//左中偏
        ESET_CC = 5,//中中偏
        ESET_RC = 6,//右中偏
        ESET_LB = 7,//左下偏
        ESET_CB = 8,//中下偏
        ESET_RB = 9,//右下偏
    }

    /// <summary>
    /// 材质类型
    /// </summary>
    public enum EMaterialType
    {
    #region Type
        EProMT_NONE = 0,//无
        //钢筋混凝土混合截面
        EProMT_RC = 1,//混凝土
        EProMT_Steel = 2,//钢
        EProMT_SRC_Sign = 4,//SRC标志
        EProMT_User_Sign = 8,//用户标志
        EProMT_SRC = 7,//SRC
        EProMT_Tapered = 256,//变截面
        EProMT_Vaule = 512,//用户数值截面
        EProMT_Combined = 1024,//组合截面
        EProMT_Steel_Compsite = 2048,//钢-混凝土组合结构
        EProMT_User_Anchor = 4096,//栓钉
#endregion
    }

    /// <summary>
    /// 形成方式
    /// </summary>
    public enum ESectBornStyle
    {
        ESBS_UserDefine = 0,//用户自定义
        ESBS_profiled = 1,//型材
        ESBS_weld = 2,//焊接
    }

    /// <summary>
    /// 中心参照点
    /// </summary>
    public enum ECenterReferenceType
    {
        ECRT_Mass = 1,//质量中心点
        ECRT_Boundary = 2,//边界最小值中心点
    }

    /// <summary>
    /// 偏心参照方式
    /// </summary>
    public enum EEccentricityReferenceType
    {
        EERT_Mass = 1,//质量中心点
        EERT_Geometry = 2,//几何中心点
        EERT_PKPM = 3,//PKPM参考点
    }
}

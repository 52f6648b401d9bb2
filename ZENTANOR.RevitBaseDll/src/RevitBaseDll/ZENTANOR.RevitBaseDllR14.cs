using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Drawing;

namespace ZENTANOR.RevitBaseDll
{
     /// <summary>
    /// 形状类型枚举
    /// </summary>
    public enum ProfileUsage
    {
        /// <summary>
        /// 常规
        /// </summary>
        [CnText("常规")]
        Generic,
        /// <summary>
        /// 墙饰条
        /// </summary>
        [CnText("墙饰条")]
        WallSweep,
        /// <summary>
        /// 分隔缝
        /// </summary>
        [CnText("分隔缝")]
        Reveal,
        /// <summary>
        /// 封檐带
        /// </summary>
        [CnText("封檐带")]
        Fascia,
        /// <summary>
        /// 檐沟
        /// </summary>
        [CnText("檐沟")]
        Gutter,
        /// <summary>
        /// 楼板边缘
        /// </summary>
        [CnText("楼板边缘")]
        SlabEdge,
        /// <summary>
        /// 扶手
        /// </summary>
        [CnText("扶手")]
        Railing,
        /// <summary>
        /// 楼梯前缘
        /// </summary>
        [CnText("楼梯前缘")]
        StairNosing,
        /// <summary>
        /// 竖梃
        /// </summary>
        [CnText("竖梃")]
        Mullion,
        /// <summary>
        /// 楼板金属压型板
        /// </summary>
        [CnText("楼板金属压型板")]
        SlabMetalDeck,
        /// <summary>
        /// 条形基础
        /// </summary>
        [CnText("条形基础")]
        WallFoundation
    }
    /// <summary>
    /// 侧面类型。
    /// 指示定义墙体垂直边界中心线两侧上的投影的枚举值。
    /// </summary>
    public enum SideTypes
    {
        /// <summary>
        /// 核心中心线
        /// </summary>
        [CnText("中心线")]
        Center,
        /// <summary>
        /// 该条线的外边沿线
        /// </summary>
        [CnText("外部")]
        Exterior,
        /// <summary>
        /// 核心内部线
        /// </summary>
        [CnText("内部")]
        Interior,
        // Names that the slab and wall parts (ZENTANOR.RevitSlab, ZENTANOR.RevitWall) give the sides: the exterior face is to
        // the right of the location line, and the wall's placement sides are its finish faces.
        基准面外测 = Exterior,
        Right = Exterior,
        Revit_Wall_Side_Finish_Ext = Exterior,
        Revit_Wall_Located_Center = Center,
        Revit_Wall_Side_FinishFace_Ins = Interior,
        // The room and roof parts' (ZENTANOR.Room, ZENTANOR.Roof) names: the inner and outer faces of the picked
        // walls, the roof outline along their outer faces.
        InnerSide = Interior,
        OuterSide = Exterior,
        Outline = Exterior
    }

    /// <summary>
    /// 运行族信息必须设置成枚举型的大类
    /// </summary>
    public enum TelementTypes
    {
        /// <summary>
        /// Explicit values start at 1, so 0 is not a named member and default(TelementTypes) is not
        /// a valid category.
        /// </summary>
        Door = 1,
        Window = 2
     
    }
    /// <summary>
    ///  基础工程-墙体功能
    /// </summary>
    public enum WTFunction
    {
        /// <summary>
        /// Interior is 0, so an unset WTFunction field reads as Interior.
        /// </summary>
        [CnText("内部")]
        Interior = 0,
        [CnText("外部")]
        Exterior = 1,
        [CnText("基础墙")]
        Foundation = 2,
        [CnText("挡土墙")]
        Retaining = 3,
        [CnText("檐底板")]
        Soffit = 4,
        [CnText("核心竖井")]
        CoreShaft = 5


    }

    /// <summary>
    ///  垂直行为
    /// </summary>
    public enum ZDirectionJustification
    {
        /// <summary>
        /// Top is 0, so default(ZDirectionJustification) is Top and not Other.
        /// </summary>
        [CnText("顶")]
        Top = 0,
        [CnText("中心线")]
        Center = 1,
        [CnText("底")]
        Bottom = 2,
        [CnText("其它")]
        Other = 3
    }

    #region 系统类型参数
    /// <summary>
    /// 参数存储类型枚举
    /// </summary>
    public enum StorageTypeNames
    {
        /// <summary>
        /// The members are in the same order as the names None, Integer, Double, String, ElementId,
        /// so values 0 to 4 follow that order.
        /// </summary>
        [CnText("无")]
        None,
        [CnText("整型")]
        Integer,
        [CnText("双精度型")]
        Double,
        [CnText("字符型")]
        String,
        [CnText("元素Id")]
        ElementId


    }
    /// <summary>
    /// 物理参数类型枚举
    /// </summary>
    public enum ParameterTypeNames
    {
        [CnText("其他")]
        Invalid = 0,
        [CnText("文本")]
        Text = 1,
        [CnText("整数")]
        Integer = 2,
        [CnText("数值")]
        Number = 3,
        [CnText("长度")]
        Length = 4,
        [CnText("面积")]
        Area = 5,
        [CnText("体积")]
        Volume = 6,
        [CnText("角度")]
        Angle = 7,
        /// <summary>
        /// Slope, Currency and MassPerUnitLength carry large explicit values, while the others run
        /// 0 to 10. Explicit numbers keep a member's value fixed when members are reordered.
        /// </summary>
        [CnText("坡度")]
        Slope = 159,
        [CnText("货币")]
        Currency = 172,
        [CnText("URL")]
        URL = 8,
        [CnText("材质")]
        Material = 9,
        [CnText("是否")]
        YesNo = 10,
        /// <summary>
        /// With the explicit values, casting an integer code to this enum gives a named member only
        /// for the listed numbers; other integers give an unnamed value.
        /// </summary>
        [CnText("质量密度")]
        MassPerUnitLength = 199
    }
    #endregion

    
}

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// 数据库分组类型
    /// </summary>
    public enum DbClassGroups
    {
        /// <summary>
        /// INVALID is 0, so a default-initialised DbClassGroups field reads as INVALID. Door starts
        /// the numbered groups at 1.
        /// </summary>
        INVALID,
        Door,
        Window,
        ACColunm,
        STColumn,
        Beam,
        Basic_TC,
        Basic_ZXDJ,
        Basic_ZJ,
        Basic_ZXTJ,
        Basic_QXTJ,
        FrmPlumbing,
        Contour,//楼面
        /// <summary>
        /// Explicit value: Step is 18, so the members before it run 0 to 12 and the numbers 13 to
        /// 17 are unused; TigWindow and everything after it count on from 19.
        /// </summary>
        Step = 18,
        TigWindow,
        Verandah,//阳台
        Stairs,//楼梯
        Other,//其他

        /// <summary>
        /// SectionHead is 23, following Other at 22, and the form-work groups from Fw_BigBoard
        /// onward take 24 to 28; inserting a member anywhere above shifts every later value.
        /// </summary>
        SectionHead,     //断面号
       
        Fw_BigBoard,
        Fw_CornerBoard,
        Fw_BoardTag,
        Fw_Part,
        Fw_Beileng,

        // 基础的族分类，以中文名称称呼上面的 Basic_ 分组
        承台 = Basic_TC,
        柱下独基 = Basic_ZXDJ,
        桩基 = Basic_ZJ,
        柱下条基 = Basic_ZXTJ,
        墙下条基 = Basic_QXTJ,

        // 柱的族分类: the column part (ZENTANOR.RevitColumn) names the architectural and structural groups so.
        None = INVALID,
        Arc = ACColunm,
        Column = ACColunm,
        Struct = STColumn,
        StrColumn = STColumn,
        // 阳台的族分类 (ZENTANOR.RevitSlab)
        阳台 = Verandah,
        // 模板的族分类 (ZENTANOR.FormworkBuild): 大模板、角模、背楞与配件
        Template = Fw_BigBoard,
        Temporarily = Fw_BigBoard,
        ConcreteFormYingJiao = Fw_CornerBoard,
        FormworkBuild = Fw_Beileng,
        back_round = Fw_Beileng,
        族_背楞 = Fw_Beileng,
        FormWork = Fw_Part,
        Brace = Fw_Part,
        Clamp = Fw_Part,
        Shelf = Fw_Part,
        WallBolt = Fw_Part,
       
    }

    /// <summary>
    /// 支持导航的类的接口
    /// </summary>
    public interface INavigateClass
    {
        /// <summary>
        /// 导航到记录
        /// </summary>
        /// <param name="xdataType">集合类型</param>
        /// <param name="group">分组</param>
        bool NavigateTo(XDataTypes xdataType, DbClassGroups group,out bool isModifyed);
    }

    /// <summary>
    /// 外部命令接口
    /// </summary>
    public interface IXTCommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="commandType">命令类型</param>
        /// <param name="message">消息</param>
        /// <param name="wrapper">外部数据</param>
        void Execute(int commandType, string message, ZENTANOR.RevitBaseDll.Extends.ExternalDataWrapper wrapper);
    }

    /// <summary>
    /// 专业
    /// </summary>
    public enum Specialtys
    {
        /// <summary>
        /// 建筑
        /// </summary>
        [CnText("建筑")]
        Architectural = 0x00001,
        /// <summary>
        /// 结构
        /// </summary>
        [CnText("结构")]
        Structural = 0x00002,
        /// <summary>
        /// 暖通
        /// </summary>
        [CnText("暖通")]
        Mechanical = 0x00004,
        /// <summary>
        /// 电气
        /// </summary>
        [CnText("电气")]
        Electrical = 0x00008,
        /// <summary>
        /// 水
        /// </summary>
        [CnText("水")]
        Plumbing = 0x00010
    }

    /// <summary>
    /// 集合类型
    /// </summary>
    [Serializable]
    [Flags]
    public enum XDataTypes
    {
        /// <summary>
        /// Flags enum: values are single bits meant to be ORed into a set of collection types.
        /// 0x00002 is skipped, so Private is 4, not 2; a new member should take a free bit so it
        /// does not overlap an existing one.
        /// </summary>
        Unkonw = 0x00000,
        Public = 0x00001,
        Private = 0x00004,
        History = 0x00008,
        Local = 0x00010,
        ServerLocal = 0x00020,
        /// <summary>
        /// Project is bit 0x40; a set holding every member is 0x7D, because bit 0x02 is never used.
        /// </summary>
        Project = 0x00040
    }
}

namespace ZENTANOR.RevitBaseDll.ErrorSupports
{
    /// <summary>
    /// 错误等级
    /// </summary>
    public enum ErrorGrades
    {
        /// <summary>
        /// No explicit values, so Information 0 &lt; Warning 1 &lt; Error 2; comparing grades with
        /// &lt; or &gt; depends on this order.
        /// </summary>
        Information,
        Warning,
        Error
    }
}

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 梁的方向 
    /// </summary>
    public enum UVDirection
    {
        /// <summary>
        /// 横着放梁
        /// </summary>
        X = 0x001,
        /// <summary>
        /// 竖着放梁
        /// </summary>
        Y = 0X002,
        // The roof part's (ZENTANOR.Roof) names: a face's U and V directions.
        U = X,
        V = Y,
    }
    /// <summary>
    /// 支撑的方向
    /// </summary>
    public enum DrivenTypes
    {
        /// <summary>
        /// 不支持的角度
        /// </summary>
        NotSupport,
        /// <summary>
        /// 格网相交点
        /// </summary>
        Point,
        /// <summary>
        /// 格网,参照平面,墙
        /// </summary>
        Curve,
        /// <summary>
        /// 楼板
        /// </summary>
        Face,
        /// <summary>
        /// 柱等基点驱动 (the column part's name for Point)
        /// </summary>
        Base = Point
    }
    /// <summary>
    /// 格网视图显示方向
    /// </summary>
    public enum PlanOptions
    {
        /// <summary>
        /// XY方向选择的格网都显示
        /// </summary>
        XY = 0x01,
        /// <summary>
        /// XZ方向选择的格网都显示
        /// </summary>
        XZ = 0x02,
        /// <summary>
        /// YZ方向选择的格网都显示
        /// </summary>
        YZ = 0x03
    }
    /// <summary>
    /// 对应框选点左上右下的排序方式
    /// </summary>
    public enum XYXSequenceOptions : uint
    {
        /// <summary>
        /// 按 左下右上的顺序排序
        /// </summary>
        LeftBottomRightTop = 0x000,
        /// <summary>
        /// 按 右下左上的顺序排序
        /// </summary>
        RightBottomLeftTop = 0x001
    }
    /// <summary>
    /// A to D are 1 to 4, the axis cases are 5 to 8 and Zero is 9. These are sequential codes, not
    /// bit flags, so they must not be combined with |.
    /// </summary>
    public enum QuadrantOptions
    {
        /// <summary>
        /// The default value 0 matches no member of QuadrantOptions.
        /// </summary>
        A = 0x001,
        B = 0x002,
        C = 0x003,
        D = 0x004,
        X = 0x005,
        Y = 0x006,
        /// <summary>
        /// Members beginning with an underscore sit beside X and Y as separate codes, 7 and 8.
        /// </summary>
        _X = 0x007,
        _Y = 0x008,
        Zero = 0x009
    }
    /// <summary>
    /// 对应XYZ的三种类型
    /// </summary>
    [Flags]
    public enum XYZOptions:uint
    {
        /// <summary>
        /// Flags with distinct bits: X | Y is 3 and X | Y | Z is 7. The underlying type is uint, so
        /// casts from int need an explicit conversion.
        /// </summary>
        X=0x001,
        Y=0x002,
        Z=0x004
    }

    /// <summary>
    /// 执行操作动作枚举
    /// </summary>
    public enum ExecuteActions
    {
        /// <summary>
        /// Implicit values 0 to 2; any stored or cast number depends on this order.
        /// </summary>
        SetParameters,
        SetLocationPoint,
        SetLocationCurve,
        // The names the floor part (ZENTANOR.RevitFloor) gives the same actions: the level and offset parameters
        // changed (Modify, Offset), the element moved to a new point or curve.
        Modify = SetParameters,
        Offset = SetParameters,
        reLocationPoint = SetLocationPoint,
        reLocationCurve = SetLocationCurve
    }

    /// <summary>
    /// 指示视图方向的枚举值
    /// </summary>
    public enum ViewDirection
    {
        /// <summary>
        /// Unknown is 0, so an unset direction reads as Unknown.
        /// </summary>
        Unknown,
        East,
        West,
        South,
        North
    }

    /// <summary>
    /// 视图类型常量
    /// </summary>
    public enum ViewTypeT
    {
        /// <summary>
        /// Undefined is 0 and has no CnText, unlike the other members.
        /// </summary>
        Undefined,
        [CnText("三维视图")]
        ThreeDimensional,
        [CnText("楼层平面")]
        FloorPlan,
        [CnText("天花板平面")]
        CeilingPlan,
        [CnText("结构平面")]
        StructuralPlan,
        /// <summary>
        /// View kinds the later parts name; they carry no Chinese text. EngineeringPlan is the
        /// host's name of the structural plan.
        /// </summary>
        EngineeringPlan = StructuralPlan,
        FloorEngineeringPlan,
        FloorPlanTop,
        UnKnow,
        // 楼层复制（ZENTANOR.RevitFloor）的自然层平面与结构层平面: the floor and structural plans GetViewTypeT gives
        NaturalPlan = FloorPlan,
        StructurePlan = StructuralPlan,
    }

    /// <summary>
    /// 视图专业
    /// </summary>
    [Flags]
    public enum ViewDisciplineT
    {
        /// <summary>
        /// Coordination is 0xfff, which already contains all the single-discipline bits (0x01 to
        /// 0x10), so a test like (v &amp; Architectural) != 0 is also true for Coordination.
        /// Comparing with == tells them apart.
        /// </summary>
        Unkonw=0x00000,
        /// <summary>
        /// 建筑
        /// </summary>
        [CnText("建筑")]
        Architectural = 0x00001,
        /// <summary>
        /// 结构
        /// </summary>
        [CnText("结构")]
        Structural = 0x00002,
        /// <summary>
        /// 暖通
        /// </summary>
        [CnText("暖通")]
        Mechanical = 0x00004,
        /// <summary>
        /// 电气
        /// </summary>
        [CnText("电气")]
        Electrical = 0x00008,
        /// <summary>
        /// 水
        /// </summary>
        [CnText("水")]
        Plumbing = 0x00010,
        /// <summary>
        /// 协调
        /// </summary>
        [CnText("协调")]
        Coordination = 0xfff,
        /// <summary>
        /// 结构（Structural 的另一名称）
        /// </summary>
        Structure = Structural,
        /// <summary>
        /// 建筑（Architectural 的另一名称，楼层部分使用）
        /// </summary>
        Architecture = Architectural,
        Buildings = Architectural,
        // 模型导入（ZENTANOR.T3ptToRevit）的结构平面
        StructuralPlan = Structural,
        // 结构与建筑模型互导（ZENTANOR.RacToRst）的结构平面
        VIEW_DISC_STRUCTURAL = Structural,
    }

    /// <summary>
    ///  过滤对象
    /// 用于选择支撑的过滤器
    /// </summary>
    public enum FilterOptions
    {
        /// <summary>
        /// 格网
        /// </summary>
        Grid,
        /// <summary>
        /// 柱子
        /// </summary>
        Column,
        /// <summary>
        /// 梁
        /// </summary>
        Beam,
        /// <summary>
        /// 墙
        /// </summary>
        Wall,
        /// <summary>
        /// 房间
        /// </summary>
        Room

    }
    /// <summary>
    /// Flags enum with None as 0, so a pick mask can be empty; test a target with (mask &amp; Grid)
    /// != 0 rather than ==.
    /// </summary>
    [Flags]
    public enum PickTargets
    {
        None = 0,
        Grid = 0x00001,
        Wall = 0x00002,
        Beam = 0x00004,
        Column =0x00008,
        /// <summary>
        /// RefPlane is 0x10; with all targets set the mask is 0x1F.
        /// </summary>
        RefPlane = 0x00010,
        // Sources the roof part (ZENTANOR.Roof) asks for; the box pick takes none of them.
        Floor = 0x00020,
        Curtain = 0x00040,
        Roof = 0x00080
    }

    /// <summary>
    /// 定义线的样式
    /// </summary>
    public enum LineStyle
    {
        //不明确的线样式
        Unknown,
        //核心细线
        CurvesThinLines,
        //核心粗线
        CurvesWideLines,
        //高空线
        OverheadLines,
        // 自定义虚线（模型导入 ZENTANOR.T3ptToRevit 的图纸线）
        CustomDashed,
        // 施工图导入（ZENTANOR.TsptToRevit）所用的线样式；Default 为不指定线型
        Default,
        Fixed,
        传统,
        SOLID,
        MidDash,
        DETAIL
    }

    /// <summary>
    /// 系统线的样式
    /// 这些都用于将常规族转移到自定义的参数上
    /// 并用于对常规族的参数进行修改
    /// </summary>
    public enum SysLineStyles
    {
        /// <summary>
        /// Each member has a fixed number from 0 to 9. CurvesMediumLines, 9, is listed last even
        /// though it lies between the thin and wide lines by name, so the order here is not the
        /// order of line weight.
        /// </summary>
        OST_LinesBeyond = 0,//视图专项线
        OST_OverheadLines = 1,//高空线
        OST_DemolishedLines = 2,//拆除线
        OST_HiddenLines = 3,//隐藏线
        OST_CenterLines= 4,//中心线
        OST_CurvesWideLines=5,//核心粗线
        OST_CurvesThinLines=6,//核心细线
        OST_GenericLines=7,//普通线(结构平面参考平面的线样式)
        OST_LinesHiddenLines=8,//视图隐藏线
        /// <summary>
        /// A new style should take the next free number so the existing 0 to 9 values keep their
        /// meaning.
        /// </summary>
        OST_CurvesMediumLines=9,//核心中等线
        // 标注（ZENTANOR.RevitSign）所用的自定义线样式，按名称查找
        Width2 = 10,
        Width3 = 11,
        直线 = 12,
        剖面符号 = 13,
        // 模型导入（ZENTANOR.T3ptToRevit）图纸中的隐藏线，按名称查找
        HIDDEN_3_0MM = 14

    }




    /// <summary>
    /// 框选的方式
    /// </summary>
    [Flags]
    public enum SelectionOption:ulong 
    {


        /// <summary>
        /// 切入 可以框选到整个模型的两个边界线
        /// </summary>
        Primary = 0x00001,
        /// <summary>
        /// 完全切出 必须整个模型在框选线的内部
        /// </summary>
        Secondary = 0x00002,
        /// <summary>
        /// 反选 
        /// </summary>
        Inverse = 0x00004,
        /// <summary>
        /// 只选柱子
        /// </summary>
        Column=0x00008,
        /// <summary>
        /// 只选结构柱
        /// </summary>
        StColumn=0x00010 ,
        /// <summary>
        /// 只选梁
        /// </summary>
        Beam=0x00020,
        /// <summary>
        /// 只选门
        /// </summary>
        Door=0x00040,
        /// <summary>
        /// 只选窗
        /// </summary>
        Window=0x00080,
        /// <summary>
        /// 只选基础
        /// </summary>
        Foundation=0x00100,
        /// <summary>
        /// 只选支撑
        /// </summary>
        Brace=0x00200,
        /// <summary>
        /// 只选结构梁
        /// </summary>
        StructuralFraming=0x00400,
        /// <summary>
        /// 只选择墙
        /// </summary>
        Wall=0x00800,
        /// <summary>
        /// 只框选楼板
        /// </summary>
        Floor=0x01000,
        /// <summary>
        /// 框选族实例：every family-instance kind above (the beam part's roof purlin braces then
        /// sort the picked instances by their beam data)
        /// </summary>
        FilterFamilyInstance = Column | StColumn | Beam | Door | Window | Foundation | Brace | StructuralFraming
    }

    /// <summary>
    /// 参数定义类型
    /// </summary>
    public enum NamedParamTypes
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        Name,
        /// <summary>
        /// 参数Id
        /// </summary>
        Id

    }
    /// <summary>
    /// 元素参数范围
    /// </summary>
    public enum NamedParamScopes
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknow,
        /// <summary>
        /// 元素类型属性
        /// </summary>
        Symbol,
        /// <summary>
        /// 元素实例参数
        /// </summary>
        Instance
    }

}

namespace ZENTANOR.RevitBaseDll.Extends
{
    #region 接口定义
    /// <summary>
    /// 允许时的操作
    /// </summary>
    public interface IAllowElement
    {
        /// <summary>
        /// 是否允许操作
        /// </summary>
        /// <param name="element">元素对象</param>
        /// <returns>是否允许操作参数</returns>
        bool IsAllow(Element element);
    }
    /// <summary>
    /// 混凝土支撑参数设置接口
    /// </summary>
    public interface IConcrete
    {
        /// <summary>
        /// 获取混凝土等级的枚举数值
        /// </summary>
        int ConcreteGrade { get; }
        /// <summary>
        /// 设置混凝土的材质
        /// </summary>
        /// <param name="concrete">混凝土等级</param>
        void SetConcrete(string concrete);
    }
    /// <summary>
    /// 族文档服务
    /// </summary>
    public interface IFamilyFileService
    {
        /// <summary>
        /// 族文件名称(包含完整路径)
        /// </summary>
        string FamilyFileName { get; }
        /// <summary>
        /// 族的名称(不包含后缀和完整路径)
        /// </summary>
        string FamilyName { get; }
        /// <summary>
        /// 返回所需要选择的族类型
        /// </summary>
        BuiltInCategory FamilyCategory { get; }

    }

    /// <summary>
    /// 族类型服务
    /// </summary>
    public interface IFamilySymbolService : IFamilyFileService
    {
        /// <summary>
        /// 返回族类型所需要几面的族类型
        /// </summary>
        /// <returns>FamilySymbol</returns>
        FamilySymbol GetFamilySymbol();
        /// <summary>
        /// 获取指定名称的族类型
        /// </summary>
        /// <param name="strSymbolName">族类型名称</param>
        /// <returns>FamilySymbol</returns>
        FamilySymbol GetFamilySymbol(string strSymbolName);
        /// <summary>
        /// 获取指定名称和族类型的
        /// </summary>
        /// <param name="strSymbolName">族类型名称</param>
        /// <param name="bc">族类型</param>
        /// <returns>FamilySymbol</returns>
        FamilySymbol GetFamilySymbol(string strSymbolName, BuiltInCategory bc);
    }

    /// <summary>
    /// 空闲时间处理器，让其处于空闲的状态
    /// </summary>
    public interface IIdlingExternalEventHandler
    {
        /// <summary>
        /// 空闲任务
        /// </summary>
        /// <param name="key">键或者值</param>
        /// <param name="app">应用程序</param>
        void Execute(object key, UIApplication app);

        /// <summary>
        /// 空闲任务的名称
        /// </summary>
        /// <returns>字符串</returns>
        string GetName();
    }

    /// <summary>
    /// 事务服务
    /// </summary>
    public interface ITransaction
    {
        /// <summary>
        /// 事务管理
        /// </summary>
        ITransaction TransManager { get; }
        /// <summary>
        /// 开始事务
        /// </summary>
        /// <returns></returns>
        TransactionStatus BeginTransaction();
        /// <summary>
        /// 提交事务
        /// </summary>
        /// <returns></returns>
        TransactionStatus CommitTransaction();
        /// <summary>
        ///  回滚事物
        /// </summary>
        /// <returns></returns>
        TransactionStatus RollBackTransaction();
    }
    #endregion
    #region 委托声明部分
    /// <summary>
    /// 包含外部事件处理的回调(委托声明)
    /// </summary>
    /// <param name="e">外部事件参数</param>
    public delegate void RaisedCallback(ExternalEventExecuteEventArgs e);
    /// <summary>
    /// 参数处理的回调函数
    /// </summary>
    public delegate NamedParamSet ParameterDelayHandler();

    /// <summary>
    /// 类似Linq的Select的方法
    /// </summary>
    /// <typeparam name="TResult">泛型</typeparam>
    /// <param name="value">待处理的值</param>
    /// <returns></returns>
    public delegate TResult NewResult<TResult>(object value);
    #endregion
    /// <summary>
    /// Holds shared string constants for this namespace; internal, so it is not visible outside
    /// this assembly.
    /// </summary>
    internal static class STR
    {
        /// <summary>
        /// Compiled into callers within the assembly as a literal, so a change needs those callers
        /// rebuilt.
        /// </summary>
        public const string AppTitle = "示例科技";
    }
}
namespace ZENTANOR.RevitBaseDll.Hooks
{
    /// <summary>
    /// 连接
    /// </summary>
    /// <typeparam name="T">任意的类型</typeparam>
    public interface ILinked<T>
    {
        /// <summary>
        /// 第一个对象
        /// </summary>
        T First { get; }
        /// <summary>
        /// 最后一个对象
        /// </summary>
        T Last { get; }
        /// <summary>
        /// 前一个对象
        /// </summary>
        T Prev { get; }
        /// <summary>
        /// 后一个对象
        /// </summary>
        T Next { get; }

    }
}

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    /// <summary>
    /// 树形结点类型
    /// </summary>
    public interface ITreeViewFamily
    {
        /// <summary>
        /// Tree node that shows this family group in a Windows Forms tree.
        /// </summary>
        System.Windows.Forms.TreeNode TreeNode { get; }
        /// <summary>
        /// 默认实现的族
        /// </summary>
        IFamily DefaultIFamily { get; }

        /// <summary>
        /// Looks up the IFamily that belongs to the given tag object.
        /// </summary>
        IFamily GetIFamily(object tag);
    }
    /// <summary>
    /// Type and Instance are 0 and 1; Type is the default value.
    /// </summary>
    public enum ParameterGroup
    {
        /// <summary>
        /// 类型参数
        /// </summary>
        Type,
        /// <summary>
        /// 实例参数
        /// </summary>
        Instance 
    }
    /// <summary>
    /// 族类型
    /// </summary>
    public interface IFamily
    {
        /// <summary>
        /// 类型级别的构件编号
        /// </summary>
        string NumRegular { get; set; }

        /// <summary>
        /// 默认族类型
        /// </summary>
        System.Drawing.Image ShowImage { get; }

        /// <summary>
        /// 族的路径
        /// </summary>
        string FamilyPath { get; }

        /// <summary>
        /// 族的类别
        /// </summary>
        string FamilyCategory { get; }

        /// <summary>
        /// 替换族实例
        /// </summary>
        /// <param name="index">族实例的索引</param>
        /// <param name="TypeName">族类型的名称</param>
        void Update(int index, string TypeName, Dictionary<string, object> dicParam=null);

        /// <summary>
        /// 插入族构件
        /// </summary>
        /// <param name="index">索引值</param> 
        /// <param name="TypeName">名称</param> 
        /// <param name="dicParam">族参数</param>
        void Insert(int index, string TypeName, Dictionary<string, object> dicParam);

        /// <summary>
        /// 移除指定索引位置的族构件
        /// </summary>
        /// <param name="index">索引位置修改族构件</param>
        void RemoveAt(int index);

        /// <summary>
        /// 获取元素族类型的显示形式Drawing.Image
        /// </summary>
        /// <param name="index">索引值</param>
        /// <returns>类型元素</returns>
        EType GetElementType(int index);

        /// <summary>
        /// 族参数集合
        /// </summary>
        List<ParameterSchema> ParameterSchemas { get; }

        /// <summary>
        /// 族类型名集合
        /// </summary>
        string[] TypeNames { get; }

        /// <summary>
        /// 当前的索引位置
        /// </summary>
        int CurrentIndex { get; set; }


    }

}



namespace ZENTANOR.RevitBaseDll.UserControls
{
    /// <summary>
    /// 构件的选择范围
    /// </summary>
    public enum SelectStyle
    {
        /// <summary>
        /// 一般的选择
        /// </summary>
        None,
        /// <summary>
        /// 单选
        /// </summary>
        Single,
        /// <summary>
        /// 多选
        /// </summary>
        Multiple,
        /// <summary>
        /// 框选
        /// </summary>
        Frame,
        框选 = Frame,
        // The room part's (ZENTANOR.Room) names of box selection.
        Area = Frame,
        Window = Frame,
    }
}

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 发送响应的相关事件处理
    /// </summary>
    /// <param name="e">元素选替换参数</param>
    public delegate void SendElementDeal(ElementSelectEventArgs e);

    /// <summary>
    /// 元素在图元的替换方式
    /// 框选是指当前的全部物理不选
    /// 选择当前是指当前视图所有构件
    /// 选择整个项目是指项目中对选择族类型的所有构件
    /// </summary>
    public enum ElementRange { View = 1, Project = 2 };
    /// <summary>
    /// 选择的范围
    /// </summary>
    public enum SelectType { Pick = 1, Window = 2 };
    /// <summary>
    /// 执行的方式
    /// </summary>
    public enum WorkType { Delete = 1, Isolation = 2, Hide = 3 };
    /// <summary>
    /// 显示的方式
    /// </summary>
    public enum ElementItem { FamilyInstance = 1, ElementType = 2, Family = 3, Category = 4 };
}
namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// No explicit values: Primary is 0 and PrimaryColumn is 18. Stored numbers depend on this
    /// order, so new beam types go at the end.
    /// </summary>
    public enum BeamTypeEnum
    {
        Primary,//主梁
        Secondary,//次梁
        Purline,//檩条
        PurlineBrace,//支撑
        ColumnUnderprop,//柱底部水平支撑
        RoofUnderprop,//屋面水平支撑
        Tiebar,//系杆
        PurlineZlt,//撑拉条
        PurlineXc,//斜乘
        OpeningColumn,//洞口柱
        OpeningBeam,//洞口梁
        WallBeam,//墙拉梁
        ChengGan,//乘杆
        LaTiao,//拉条
        /// <summary>
        /// XieCheng, GJColumn and Column have no explanatory comment; they are numbered 14, 15 and
        /// 16.
        /// </summary>
        XieCheng,
        GJColumn,
        Column,
        /// <summary>
        /// WallOpening is 17, placed before PrimaryColumn at 18.
        /// </summary>
        WallOpening,//洞口过梁
        PrimaryColumn,//主钢柱（多层框架柱）
        /// <summary>
        /// Types the later parts store, numbered on from 19.
        /// </summary>
        BFB_ZCZJZC,
        BZZC,
        Beam,
        BeamDiagonal,
        BocColumn,
        Brace,
        CL,
        DeckingBeam,
        Default,
        ElLaTiao,
        ElSpanDoor,
        FourSteelBeam,
        KZZ,
        LtSmall,
        NT,
        P400DianJIa,
        STSColumn,
        Small,
        TieBar,
        TopUnderpropTB,
        WindowColumn,
        XC,
        ZC,
        ZL,
        墙面横梁,
        异性钢结构柱,
        拉条,
        支撑杆,
        钢结构柱,
        Wall = WallBeam,
        FourSteelColumn = LaTiao,
        檩条 = Purline,
    }
}

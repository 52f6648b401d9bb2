#pragma warning disable 1591

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// Values are explicit and most run in sequence from 0 to 95. Nothing uses 57: DCPBeamEndZZ is
    /// 56 and LabelType is 58.
    /// </summary>
    public enum DataEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// Hard
        /// </summary>
        Hard = 1,
        /// <summary>
        /// Section
        /// </summary>
        Section = 2,
        /// <summary>
        /// Members from here on carry no summary comments. The name alone is their only
        /// description.
        /// </summary>
        WallFrameSection = 3,
        VerandahFloor = 4,
        VerandahWall = 5,
        VerandahSecBeam = 6,
        VerandahBeam = 7,

        VerandahType = 8, 
        GutterLevel = 9,
        WallVol = 10,
        TigVol = 11,
        T3PTLEVEL = 12,
        T3PTSection =13,
        T3PTViewDrafting = 14,
        T3PTIndexTag=15,
        T3PTJointId=16,
        T3PTJointGroupId=17,
        TsptNoteData =18,
        TsptLineData = 19,
        TsptDimenionData =20,
        TsptData = 21,

        TsptAnnotation = 22,
        TsptBeamID = 23,
        TsptStandrdLevel = 24,
        StairsCheckedResult=25,
        Veranda=26,
        Ramp =27,
        Step=28,
        Flashing=29,
        Foundation=30,
        TigWindows=31,
        ThreeDGrid = 32,
        ProjectNum = 33,
        FloorNum = 34,
        ComponentNum = 35,
        BeamStrideNo = 36,
        NoteInfo = 37,
        TagBeamID = 38,
        ErrorBeamStrides = 39,
        SameStrideBeam = 40,
        BeamNo = 41,
        JzBeamFlag = 42,
        LHR = 43,
        SRR = 44,
        LWR = 45,
        T3PTDCPLevel=46,
        T3PTJointNodeId=47,
        DCPNodes = 48,
        DCPElementFloorId=49,
        DCPKeyFloorValueNodes=50,
        DCPAllLevels=51,
        DCPT3PTHandle=52,
        DCPIsMerger=53,
        DCPMergerBeams=54,
        DCPBeamStartZZ=55,
        DCPBeamEndZZ=56,
        /// <summary>
        /// Value 57 is skipped before this member, so a stored 57 converts to an unnamed DataEnum
        /// value.
        /// </summary>
        LabelType=58,
        AddGrid=59,
        ReferenceGrid=60,
        SlabNum=61,
        RebarFloorId=62,
        FloorRebarList=63,
        FloorRebarXYZList=64,
        DCPSlabZZ=65,
        DCPGridFloorId=66,
        DCPProjectOffset=67,
        DCPProjectAngle=68,
        ColumnType = 69,
        BeamType=70,
        DCPProjectBasePoint=71,
        RebarInfo=72,
        DCPStartOffset=73,
        DCPEndOffset=74,
        StreamSegment=75,
        TSSF_Beileng_HoleCount=76,
        TSSF_Beileng_HoleSpace = 77,
        TSSF_Beileng_HengLength = 78,
        TSSF_Beileng_HengSpace=79,
        TSSF_Beileng_ShuPosition=80,
        TSSF_Beileng_ShuIsEqual=81,
        TSSF_Beileng_ShuSpace=82,
        TSSF_Beileng_XiaoPosition=83,
        TSSF_Beileng_Host = 84,
        /// <summary>
        /// 是否使用等间距
        /// </summary>
        TSSF_Jiao_Beileng_IsEqual = 85,
        /// <summary>
        /// 间距
        /// </summary>
        TSSF_Jiao_Beileng_Space = 86,
        /// <summary>
        /// 行孔数
        /// </summary>
        TSSF_Jiao_Beileng_HoleCount1 = 87,
        /// <summary>
        /// 行距
        /// </summary>
        TSSF_Jiao_Beileng_HoleSpace1 = 88,
        /// <summary>
        /// 行到墙顶距离
        /// </summary>
        TSSF_Jiao_Beileng_HoleHeightSpace1 = 89,
        /// <summary>
        /// 列孔数
        /// </summary>
        TSSF_Jiao_Beileng_HoleCount2 = 90,
        /// <summary>
        /// 列距
        /// </summary>
        TSSF_Jiao_Beileng_HoleSpace2 = 91,
        /// <summary>
        /// 列到墙顶距离
        /// </summary>
        TSSF_Jiao_Beileng_HoleHeightSpace2 = 92,
        /// <summary>
        /// 阳角所在的墙
        /// </summary>
        TSSF_CornerHostWall = 93,
        /// <summary>
        /// These two general keys come last, after the TSSF corner wall key at 93.
        /// </summary>
        HostId = 94,
        ElementId = 95,
    }
    /// <summary>
    /// The members have no explicit values, so they are numbered 0 to 3 in declaration order.
    /// Inserting or reordering a member changes the numbers of those after it.
    /// </summary>
    public enum CnTextTypes
    {
        StorageType,
        ParameterType,
        ParameterGroup,
        GuiChengType
    }
    /// <summary>
    /// The numbering starts at 1, so no member has the value 0, and default(GridNameRule) is
    /// unnamed.
    /// </summary>
    public enum GridNameRule
    { 
        /// <summary>
        /// 使用数字
        /// </summary>
        Number = 1,
        /// <summary>
        /// 使用十字轴行号
        /// </summary>
        ChristcrossRow = 2,
        /// <summary>
        /// 数字加十字轴行号
        /// </summary>
        Both = 3
    }
    /// <summary>
    /// Explicit values run from 0, so default(GridTitleType) is Start.
    /// </summary>
    public enum GridTitleType
    {
        Start = 0,
        End = 1,
        All = 2,
        None = 3,
    }
    /// <summary>
    /// Values are explicit, and the default value 0 is UsePoint.
    /// </summary>
    public enum CreateStyles
	{
		/// <summary>
		/// 根据点功能，每点画1螺，最后手动亚通知
		/// </summary>
		UsePoint = 0,

		/// <summary>
		/// 根据线功能
		/// </summary>
		UseLine = 1,
		/// <summary>
		/// 根据轴网功能
		/// </summary>
		UseGrid = 2,
        ///区域放置螺栓切片&梁切片
		UseArea = 3,
        /// <summary>
        /// 腹板开孔任意线
        /// </summary>
        AnyLine = 4,
        /// <summary>
        /// 腹板开孔折线
        /// </summary>
        PolyLine = 5,
        /// <summary>
        /// 腹板开孔任意弧线
        /// </summary>
        AnyArc = 6,
        /// <summary>
        /// 结合轴网自动放置,轴网参考线在p1,p4两定位点的直线上
        /// </summary>
        AutoSet=7

    }
    /// <summary>
    /// The CnText attributes hold the Chinese display text. The numbers start at 0, so the default
    /// is Public.
    /// </summary>
    public enum GuiChengTypes
    {
        [CnText("公共")]
        Public=0,
        [CnText("结构")]
        Structure=1,
        [CnText("建筑")]
        Architecture=2,
    }
    /// <summary>
    /// The members have no explicit values, so they are numbered 0 to 2 in declaration order.
    /// </summary>
    public enum LateralJustification
    { 
         [CnText("中心线")]
        Center,
         [CnText("边1")]
         Side1,
         [CnText("边2")]
         Side2,
         
    }
     /// <summary>
    /// 族类型枚举
    /// </summary>
    public enum FamilyHostType
    {
        /// <summary>
        /// Values are explicit and not contiguous: Wall is 1 and Roof is 4. Values 0, 2 and 3 have
        /// no member, so default(FamilyHostType) is unnamed.
        /// </summary>
        [CnText("墙")]
        Wall=1,
        [CnText("屋顶")]
        Roof=4,
    }
    /// <summary>
    /// An implementer exposes SelectChanged so that callers can react when the selection changes.
    /// </summary>
    public interface IAllowSendCmd
    {
        event System.EventHandler SelectChanged;
    }
    /// <summary>
    /// IsPass decides for each item whether it passes the filter. T is limited to reference types.
    /// </summary>
    public interface IFilterName<T> where T : class
    {
        bool IsPass(T item);
    }
}
#pragma warning restore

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
        T3PTLEVEL = LEVEL_ID,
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
        T3PTDCPLevel=LEVEL_INFO,
        T3PTJointNodeId=47,
        DCPNodes = STRDATATION,
        DCPElementFloorId=49,
        DCPKeyFloorValueNodes=NODEGDATATION,
        DCPAllLevels=FLOORDATA,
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
        /// <summary>
        /// Keys the later parts store their data under, numbered on from 96.
        /// </summary>
        BEILENG = 96,
        BEILENG_LENTH = 97,
        BEILENG_NUMBER = 98,
        BEILENG_SHULENG_EQUAL = 99,
        BEILENG_SHULENG_SPACE = 100,
        BEILENG_SHULENG_TYPE = 101,
        BEILENG_SPACE = 102,
        BEILENG_XIAOLENG_TYPE = 103,
        BasePoint = 104,
        Beam = 105,
        BeamBalcony = 106,
        BeamClassification = 107,
        BeamCreateType = 108,
        BeamData = 109,
        BeamIDList = 110,
        BeamLayType = 111,
        BeamNoInfos = 112,
        BeamNoteIDList = 113,
        BeamVolumeForReinforcement = 114,
        BeamXData = 115,
        BelongSystem = GROUPID,
        ComponentType = 117,
        CornerVolumeForReinforcement = 118,
        DetailGroupId = GROUPID,
        END_LEVEL_ZZ = 120,
        END_OFFSET_DCP = 121,
        EditHardString = 122,
        ElementVolumeForReinforcement = 123,
        EqualStatus = 124,
        FLOORDATA = 125,
        FLOOR_LEVEL = 126,
        FLOOR_STTEL_LINE = 127,
        Floor = 128,
        FloorMapJZL = 129,
        FloorProtectLayer = 130,
        Floor_LayerNumber = 131,
        FoundationModifiedPart = 132,
        GENERIC_MODEL_Types = 133,
        GRID_ID = 134,
        GROUPID = 135,
        GroupId = _1045_Number,
        GroupMark = 137,
        HengLength = 138,
        HengSpace = 139,
        HoleCount = 140,
        HoleCount1 = 141,
        HoleCount2 = 142,
        HoleData1 = 143,
        HoleData2 = 144,
        HoleElevationData1 = 145,
        HoleElevationData2 = 146,
        HoleSpace = 147,
        ID = 148,
        IS_MERGER = 149,
        I_FloorNum = 150,
        IntData4 = 151,
        IntData5 = 152,
        IsEqualSpace = 153,
        IsEvenOdd = 154,
        IsGridEndTitle = 155,
        IsNewCreate = 156,
        IsPrimaryElement = 157,
        IsRef = 158,
        IsReference = 159,
        JOINT_NODE_ID = 160,
        LEVEL_ID = 161,
        LEVEL_INFO = 162,
        LEVEL_OF_T3PT = 163,
        LabelBeamMass = 164,
        LayerNumber = 165,
        Level = 166,
        LinkDetailLinesOrModelCurves = 配筋文字标注ID关联数据,
        MATERIAL = 168,
        MERGER_BEAMS = 169,
        Main_PlaneState = Status,
        Main_StdHsState = LayerNumber,
        MoveTagPara = 配筋文字标注ID关联数据,
        NODEGDATATION = 173,
        NoteIDList = 174,
        NumString = 175,
        OBJ_BeamType = 176,
        OffsetVec = 177,
        PlateVolumeForReinforcement = 178,
        Position = 179,
        PrimaryKey = LabelBeamMass,
        RampModifiedPart = 181,
        ReBarsClass = 182,
        SECTIONID = 183,
        SLAB_ZZ = 184,
        START_LEVEL_ZZ = 185,
        START_OFFSET_DCP = 186,
        STEEL_FLOOR_ID = 187,
        STEEL_LEVEL = 188,
        STRDATATION = 189,
        STRING_FAMILY_NAME = 190,
        SaveDataForReinforcement = 191,
        ShuPostion = 192,
        ShuSpace = 193,
        Signal = 194,
        SpacingData = 195,
        StandardLayerId = 196,
        StandardNumber = 197,
        Status = 198,
        StdBlockNum = 199,
        SteelBeamId = 200,
        StepModifiedPart = 201,
        StructureType = 202,
        SubTypeEnum = 203,
        T3Type = 204,
        TAG = 205,
        TSD_LSID = 206,
        TSD_RSID = 207,
        TotalLevel = 208,
        TsptFlag = 209,
        Type = 210,
        TypeMark = 211,
        VerandahFloorBeamThick = 212,
        VerandahFloorIsBeam = 213,
        VerandahFloorSecBeamThick = 214,
        VerandahFloorWallThick = 215,
        ViewScale = _1045_Number,
        WINDOW_Types = 217,
        XiaoValue = 218,
        ZENTANOR_SCALE = 219,
        ZENTANOR_STS_STSTYPE = 220,
        _1045_Number = 221,
        detailView = 222,
        elementType = BeamType,
        jointComponentID = 224,
        jointId = 225,
        plateFormType = 226,
        tddIndex = 227,
        上边带孔背楞 = 228,
        上边横向带孔背楞 = 229,
        上边横向背楞 = 230,
        上边背楞 = 231,
        下边带孔背楞 = 232,
        下边横向带孔背楞 = 233,
        下边横向背楞 = 234,
        下边背楞 = 235,
        主体Id = 236,
        从构件获取判断可入级 = 237,
        位置 = Level,
        关联节点编号 = 239,
        创建 = 240,
        包络梁号 = 241,
        右边带孔背楞 = 242,
        右边横向带孔背楞 = 243,
        右边横向背楞 = 244,
        右边背楞 = 245,
        在哪个楼层显示 = 246,
        垂直背楞间距 = ShuSpace,
        墙集合ID = 248,
        小背楞间距 = 249,
        尺寸模型数据 = 250,
        层标高文字是否与工程相同 = 251,
        左边带孔背楞 = 252,
        左边横向带孔背楞 = 253,
        左边横向背楞 = 254,
        左边背楞 = 255,
        引线模型数据 = 256,
        是否T3PT楼层 = LEVEL_ID,
        是否临时轴网 = 258,
        是否轴网钢结构连接线 = 259,
        有剪力墙钢筋 = 260,
        板底筋有关联板钢筋 = 261,
        构件代号 = BeamStrideNo,
        构件类型代号 = BeamNo,
        构件类型编号 = 264,
        柱标注TagIdList = 265,
        标准层梁三日版信息 = 266,
        框架柱类型 = 267,
        梁动态图关系选项 = LabelBeamMass,
        梁原位标注内容 = BeamNo,
        梁类型 = 270,
        梁跨关系 = 271,
        横向方钢间距 = 272,
        注释模型数据 = 273,
        炸开梁 = LabelBeamMass,
        用户类型 = 275,
        硕正 = BeamType,
        编辑标志 = LabelBeamMass,
        老虎窗墙体积 = 278,
        老虎窗屋顶体积 = 279,
        节点编号 = 280,
        规范编码 = 281,
        角背楞等背楞间距 = 282,
        角背楞背楞间距 = 283,
        角背楞边1孔数 = 284,
        角背楞边1穿墙孔横间距 = 285,
        角背楞边1穿墙孔纵间距 = 286,
        角背楞边2孔数 = 287,
        角背楞边2穿墙孔横间距 = 288,
        角背楞边2穿墙孔纵间距 = 289,
        配筋文字标注ID关联数据 = 290,
        阴角主体墙 = 291,
        顺序ID = 292,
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
        // 模型导入（ZENTANOR.T3ptToRevit）的轴网：命名轴网只在起点显示轴号，未命名轴网两端显示
        First = Start,
        FirstAndLast = All,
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
        AutoSet=7,
        /// <summary>
        /// Names that the frame-section and foundation parts give the same ways of picking: the
        /// forms' 单点/轴线/区域 (point, grid, area) choices are read by the pickers as
        /// UsePoint/UseGrid/UseArea, 直线/连续直线/圆弧 as AnyLine/PolyLine/AnyArc.
        /// </summary>
        Lines = UsePoint,
        PickPoint = UsePoint,
        PickPoints = UsePoint,
        SinglePoint = UsePoint,
        Free = UsePoint,
        FreeStyle = UsePoint,
        pick = UsePoint,
        直接生成 = UsePoint,
        Grid = UseGrid,
        PickGrids = UseGrid,
        Grids = UseGrid,
        GridStyle = UseGrid,
        Parallel = UseGrid,
        PickByGrid = UseGrid,
        real = UseGrid,
        Range = UseArea,
        PickRange = UseArea,
        AreaStyle = UseArea,
        Intervally = UseArea,
        point = UseArea,
        AnyLines = AnyLine,
        StraightLine = AnyLine,
        PolyLines = PolyLine,
        StreetLine = PolyLine,
        Arc = AnyArc,
        /// <summary>
        /// Points picked one by one, on a grid or in an area (ElementCreateStyle.GetCreateXYZ),
        /// numbered on from 8.
        /// </summary>
        Point = 8,
        GridPoint = 9,
        RangePoint = 10,
        // Ways of picking of the concrete grade setting (ZENTANOR.AsistCommand), numbered on from 36.
        OneByOne = 36,
        More = 37,
        Rectangle = 38,
        // Names that the column part (ZENTANOR.RevitColumn) gives the same ways: a point or a single picked column,
        // columns on a grid line, columns or grid crossings in an area.
        StickPicking = UsePoint,
        DrivenElement = UsePoint,
        GridPicking = UseGrid,
        GridLineWhole = UseGrid,
        AlongRebar = UseGrid,
        BaseGrid = UseGrid,
        RangePicking = UseArea,
        InRange = UseArea,
        SelectionByBox = UseArea,
        LocationRangle = UseArea,
        // Names that the slab and wall parts (ZENTANOR.RevitSlab, ZENTANOR.RevitWall) give the ways of picking: a single pick
        // (单点, 单个, 点选) is Point, a box (区域, 框选) is UseArea; the slab outline drawn as
        // lines that close (绘制) is PolyLine; the slab boundary of all elements in the view
        // (自动) is numbered on from 39, as are the model line and room boundary ways.
        Single = Point,
        单个 = Point,
        One = Point,
        ManualType = Point,
        By_Point = Point,
        Area = UseArea,
        框选 = UseArea,
        Frame = UseArea,
        Window = UseArea,
        WindowSelection = UseArea,
        By_Rectangle = UseArea,
        Custom = PolyLine,
        Line = PolyLine,
        By_Closed_Area = PolyLine,
        Auto = 39,
        By_Selection = Auto,
        By_Model_Line = 40,
        By_Room_Boundary = 41,
        // The wall part's (ZENTANOR.RevitWall) names of the wall form's ways of picking (PickCurveSelect): a
        // drawn straight line (直线) is AnyLine; walls along a grid segment (单段), a grid (轴线) or
        // the grids in an area (区域) are placed against one side, as UseLine, UseGrid, UseArea.
        Straight_Line = AnyLine,
        Fixed_Horizontal = UseLine,
        Fixed_Vertical = UseGrid,
        Fixed_Horizontal_Top = UseArea,
        // The room part's (ZENTANOR.Room) names: a boundary or finish drawn or picked point by point
        // (手绘, 点选) is Point, box selection (框选) is UseArea; the roof part's (ZENTANOR.Roof) drawn
        // closed outline is PolyLine.
        PointCreate = Point,
        Manual = Point,
        WindowSelect = UseArea,
        CurveByRecta = UseArea,
        AreaCreate = UseArea,
        MutliWindow = UseArea,
        Loop = PolyLine,
        // The curtain wall part's (ZENTANOR.RAWall) names: a grid segment (单段) is picked by a point on it,
        // as UsePoint; a grid (轴线) is UseGrid, an area (区域) UseArea, a drawn line (直线) AnyLine.
        single = UsePoint,
        Arch = UseGrid,
        area = UseArea,
        line = AnyLine,
        // The formwork part's (ZENTANOR.FormworkBuild) names: one panel (单板), a wall corner picked by its walls
        // (墙角) or every panel singly is Point; two panels at a time (双板, a corner by its two
        // panels) is numbered 42; an area of panels or corners (区域, 通道) is UseArea; a closed
        // area of picked curves is PolyLine.
        Single2 = 42,
        Double = Single2,
        AlongLine = Single2,
        依据模板墙角 = Single2,
        ALLSingle = Point,
        光标选指墙角 = Point,
        Multi = UseArea,
        AreaNoOpen = UseArea,
        TongDao = UseArea,
        光标框选带角墙 = UseArea,
        CurveSelect = PolyLine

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
        /// Values are explicit and not contiguous, the family's hosting behaviour: Wall is 1, Roof
        /// is 4 and a family with no host (GenericModel) 0; values 2 and 3 have no member.
        /// </summary>
        [CnText("墙")]
        Wall=1,
        [CnText("屋顶")]
        Roof=4,
        /// <summary>
        /// 不基于主体的常规模型（主体行为参数为 0）
        /// </summary>
        [CnText("常规模型")]
        GenericModel = 0,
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

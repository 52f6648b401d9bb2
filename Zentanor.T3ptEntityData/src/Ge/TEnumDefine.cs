namespace Zentanor.T3ptEntityData.Ge
{
    /// <summary>
    /// 文字方位
    /// </summary>
    public enum ETextVertMode
    {
        kTextBase = 0,
        kTextBottom = 1,
        kTextVertMid = 2,
        kTextTop = 3,
        // Names the T3PT drawing code (ZENTANOR.T3ptToRevit) reads the same modes by.
        TextBase = kTextBase,
        TextBottom = kTextBottom,
        TextVcenter = kTextVertMid,
        TextTop = kTextTop,
        VertBaseLine = kTextBase,
        VertBottom = kTextBottom,
        VertTop = kTextTop
    };

    /// <summary>
    /// 文字方位
    /// </summary>
    public enum ETextHorzMode
    {
        kTextLeft = 0,
        kTextCenter = 1,
        kTextRight = 2,
        kTextAlign = 3,
        kTextMid = 4,
        kTextFit = 5,
        // Names the T3PT drawing code (ZENTANOR.T3ptToRevit) reads the same modes by.
        TextLeft = kTextLeft,
        TextRight = kTextRight,
        TextMid = kTextMid,
        TextFit = kTextFit,
        HorzLeft = kTextLeft,
        HorzRight = kTextRight,
        HorzAligned = kTextAlign,
        HorzMiddle = kTextMid
    };

    /// <summary>
    /// 螺栓等级
    /// </summary>
    enum EBoltMaterialGrade
    {
        /// <summary>
        /// The values 0..5 follow the order of the grades, not their numeric rating.
        /// </summary>
        EBMG_4_6 = 0,  // 4.6级
        EBMG_4_8,            // 4.8级
        EBMG_5_6,            // 5.6级
        EBMG_8_8,            // 8.8级
        EBMG_9_8,            // 9.8级
        EBMG_10_9,           // 10.9级
    }
    /// <summary>
    /// 螺丝类型
    /// </summary>
    enum EBoltStyle
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid bolt style.
        /// </summary>
        EBS_Normal = 1,      //  普通螺栓
        EBS_HighStrength,    //  高强螺栓
    }
    /// <summary>
    /// 焊缝位置标志
    /// </summary>
    enum EWeldPosType
    {
        EWPT_None = 0,
        /// <summary>
        /// Single-bit positions: ALL = 0x0F, and FVO = 0x0D, which is ALL without H.
        /// </summary>
        EWPT_F = 0x01,
        EWPT_H = 0x02,
        EWPT_V = 0x04,
        EWPT_O = 0x08,
        EWPT_ALL = (EWPT_F | EWPT_H | EWPT_V | EWPT_O),
        EWPT_FVO = (EWPT_F | EWPT_V | EWPT_O),
    };
    /// <summary>
    /// 焊缝型式
    /// </summary>
    enum EWeldMembType
    {
        EWMT_None = 0,
        EWMT_B,
        EWMT_T,
        EWMT_C,
        EWMT_C_Slash,
        EWMT_Lap,
    };
    /// <summary>
    /// 焊缝信息标志
    /// </summary>
    enum EWeldSideType
    {
        EWST_Invalid = 0,
        EWST_1,
        EWST_2,
    };
    /// <summary>
    /// 焊接工艺
    /// </summary>
    enum EWeldTechnicalType
    {
        EWTT_Invalid = 0x00,
        /// <summary>
        /// The paired bits combine into groups: M = 0x03, G = 0x0C, S = 0x30, XC = 0x15 (MC|GC|SC)
        /// and Arc = 0x3F.
        /// </summary>
        EWTT_MC = 0x01,
        EWTT_MP = 0x02,
        EWTT_GC = 0x04,
        EWTT_GP = 0x08,
        EWTT_SC = 0x10,
        EWTT_SP = 0x20,
        EWTT_M = (EWTT_MC | EWTT_MP),
        EWTT_G = (EWTT_GC | EWTT_GP),
        EWTT_S = (EWTT_SC | EWTT_SP),
        EWTT_XC = (EWTT_MC | EWTT_GC | EWTT_SC),
        EWTT_Arc = (EWTT_M | EWTT_G | EWTT_S),
        /// <summary>
        /// Lies outside Arc (0x3F), so Arc masks never include it.
        /// </summary>
        EWTT_FW = 0x0100,	//角焊缝验算用，此项仅做读取使用
    };
    public enum EWeldType_ZentanorB
    {
        /// <summary>
        /// Apart from UserDefine, each type is a single bit.
        /// </summary>
        EWT_AngleWeld = 1,//角焊缝
        EWT_BoardCornerAngleWeld = 2,//板角角焊缝
        EWT_ButtNoVWeld = 4,//对接非V形坡口焊缝
        EWT_StuffedWeld = 8,//塞焊缝
        EWT_ButtSingleSlashWeld = 16,//不焊透 单面单侧
        EWT_ButtDualMirrorlikeSlashesWeld = 32,//对接双侧双面  镜像Y形 焊缝
        EWT_ButtDualNoMirrorlikeSlashesWeld = 64,//对接双侧双面  非镜像Y形焊缝
        EWT_NoRegularAngleWeld = 128,//非标准角焊
        EWT_SteelBarAndBoardWeld = 256,//钢筋与套板焊缝
        EWT_ButtSlashWeld = 512,//双面角焊缝

        /// <summary>
        /// 100 is not a single bit: it equals 4 | 32 | 64, so it has to be tested by equality, not
        /// by a bit mask.
        /// </summary>
        EWT_UserDefine = 100,//用户自定义
        EWT_Butt = 1024,//对接焊透并连接同厚度钢材焊缝(KD1,KD2,KD3),
        EWT_Angle = 2048,//角焊透并连接同厚度钢材焊缝(K1,K2,K3),
        EWT_Plug = 4096,//开孔插销焊缝(PC1,PC2,PC3,PC4,PC5呼,PC6)

        // The weld styles of the 2D weld table (ZENTANOR.T3ptToRevit draws them): corner, plug and groove welds.
        CTSZ_WELD_CORNER = EWT_AngleWeld,
        CTSZ_WELD_PLUG = EWT_StuffedWeld,
        CTSZ_WELD_GROOVE = EWT_ButtNoVWeld,
    }


    /// <summary>
    /// 焊缝位置
    /// </summary>
    public enum EWeld_Direct
    {
        /// <summary>
        /// Values 0..3 are the sides, and 100 marks an unset position.
        /// </summary>
        EWD_Top = 0,//上侧焊缝
        EWD_Bottom = 1,//下侧焊缝
        EWD_Left = 2,//左侧焊缝
        EWD_Right = 3,//右侧焊缝
        EWD_NoValid = 100,//无效
    }
    /// <summary>
    /// 焊缝级别
    /// </summary>
    enum EWeld_Grade
    {
        /// <summary>
        /// 0 means no grade, and 100 marks an invalid one, kept apart from the real grades 1..3.
        /// </summary>
        EWG_NULL = 0,//无
        EWG_1 = 1,//1级
        EWG_2 = 2,//2级
        EWG_3 = 3,//3级
        EWG_NoValid = 100,//无效
    }
    /// <summary>
    /// 焊缝坡口
    /// </summary>
    public enum EWeldGrooveShape
    {
        EWGS_None = 0,
        EWGS_I = 1,
        EWGS_V = 2,
        EWGS_X = 3,
        EWGS_L = 4,
        EWGS_K = 5,
        EWGS_U = 6,
        EWGS_J = 7,
        // Names the T3PT drawing code (ZENTANOR.T3ptToRevit) reads the same shapes by.
        NoGroove = EWGS_None,
        I = EWGS_I,
        V = EWGS_V,
        X = EWGS_X,
        L = EWGS_L,
        K = EWGS_K,
        U = EWGS_U,
        J = EWGS_J,
    }
    /// <summary>
    /// 塞焊及槽焊焊缝加强围板
    /// </summary>
    enum EWeldCushionType
    {
        EWCT_None = 0,
        EWCT_BS = 1,
        EWCT_BF = 2,
    }

    /// <summary>
    /// HTSZPTBDefine::Ge   HATCH填充  2012.2.15
    /// </summary>
    public enum EHatchPatternType       //图案类型
    {
        kUserDefined = 0,           //图案用户自定义
        kPreDefined = 1,            //图案预定义
        kCustomDefined = 2          //自定义图案定义
    }
    public enum EHatchStyle             //填充边界判定类型
    {
        kNormal = 0,                //普通判断
        kOuter = 1,                 //外部判断
        kIgnore = 2                 //忽略

    }
    public enum EHatchLoopType          //边界类型
    {
        /// <summary>
        /// The values from 1 upward are single bits, so a loop can carry several of them at once.
        /// </summary>
        kDefault = 0,               //默认
        kExternal = 1,              //外部边界
        kPolyline = 2,              //分段线
        kDerived = 4,               //派生
        kTextbox = 8,               //文本框
        kOutermost = 16,            //最外层(未使用)     
        kNotClosed = 32,            //未封闭(未使用)        
        kSelfIntersecting = 64,     //自相交(未使用)
        kTextIsland = 128,          //文本孤岛(未使用)  
        kDuplicate = 256            //上次使用的共享边界(未使用)
    }
    public enum EHatchEdgeType          //HatchEdge类型
    {
        kLine = 1,                  //线条
        kCirArc = 2,                //圆弧
        kEllArc = 3,                //椭圆弧
        kSpline = 4                 //样条曲线
    }


    public enum enuNodeType
    {
        REINCODE = 0,
        AXISCODE = 1,
        BOARDCODE = 2,
        AlignedDimension = 3,
        AlignedDimension1 = 4,
        AlignedDimension2 = 5,
        AlignedDimension3 = 6,
        AlignedDimension4 = 7, 
        STLCODE = 8
    }

    /// <summary>
    ///梁的连接节点类型
    /// </summary>
    public enum ELinkNodeCategory{
       /// <summary>
       /// The base kinds are 1 and 2, and the secondary-beam variants use bits 4 and 5, so a base
       /// kind can be OR-ed with a variant.
       /// </summary>
       ELNNT_Column_Beam = 1,                   		//柱桩联梁
       ELNNT_Beam_SubBeam = 2,							//梁联次梁
       ELNNT_Column_Beam_Sub = (1 << 4),					//柱桩联梁的次梁
       ELNNT_Beam_SubBeam_Sub = (1 << 5),				//梁联次梁的次梁
    };

    /// <summary>
    /// 支撑的连接节点类型
    /// </summary>
    public enum EPBraceNodeCategory{
        /// <summary>
        /// Bits 0..3 are the node kinds, bits 4..7 their secondary-beam forms and bits 8..10 their
        /// extended forms.
        /// </summary>
        EBNNT_ColumnBeam_PBrace = 1,						//柱梁支撑节点		
        EBNNT_ColumnFoot_PBrace = (1 << 1),				//柱脚支撑节点			
        EBNNT_PBeam_PBrace = (1 << 2),						//梁支撑节点				
        EBNNT_PBrace_Cross = (1 << 3),						//交叉腹杆节点			

        EBNNT_ColumnBeam_PBrace_Sub = (1 << 4),			//柱梁支撑对应的次梁类型												
        EBNNT_ColumnFoot_PBrace_Sub = (1 << 5),			//柱脚支撑对应的次梁类型				
        EBNNT_PBeam_PBrace_Sub = (1 << 6),					//主梁支撑对应的次梁类型				
        EBNNT_PBrace_Cross_Sub = (1 << 7), 				//交叉支撑对应的次梁类型				

        EBNNT_ColumnBeam_PBrace_Ex = (1 << 8),				//柱梁支撑扩展节点			
        EBNNT_ColumnFoot_PBrace_Ex = (1 << 9),				//柱脚支撑扩展节点			
        EBNNT_PBeam_PBrace_Ex = (1 << 10),					//梁支撑扩展节点				

        EPBNC_Other = (1 << 11),							//其他节点
        EPBNC_OtherBrace = (1 << 12),						//其他支撑节点
    };
}

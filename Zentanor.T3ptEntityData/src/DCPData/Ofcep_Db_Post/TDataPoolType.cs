/*
 * Defines three numbering schemes for the data pools. EBDBType gives each pool kind its own bit,
 * so several kinds can be joined with | and tested with &. EDataPoolType builds level codes by
 * shifting a level number left 12 or 16 bits and adding 1. The wrapper enum counts its pool IDs
 * from just above EDPT_Level07, in blocks that restart at fixed offsets. The alias names at the
 * ends of the enums reuse existing values, so both names compare equal.
 */
namespace Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post
{
    ///<summary>
    /// 数据池类型//版本=20150411
    /// 运行从0x00010000开始
    /// 前处理从0x00040000开始 
    /// 计算从0x00080000开始
    /// 后处理从0x000C0000开始 
    /// 校审从0x00100000开始 
    /// 用户群组从0x00140000开始 
    ///</summary>
    public enum EBDBType
    {
        /// <summary>
        /// Zero sets no bit, so testing it with &amp; always gives zero. DBTYPE_INTEGER below has
        /// the same value, so the two names compare equal and either may be printed.
        /// </summary>
        EBDBT_Default = 0,		//默认

        //总体启动流程
        EBDBT_Code_syster = (1 << 0), // 系统代码内核

        /// 第三方代码接口
        EBDBT_Code_check = (1 << 1), // 系统代码校审(验证)
        /// <summary>
        /// Each code module takes one bit from 0 to 7, so a set of modules is the OR of their
        /// values.
        /// </summary>
        EBDBT_Code_Audit = (1 << 2), // 系统代码预审(优化)

        EBDBT_Code_Accessory = (1 << 3), // 系统代码前后处理仅内存扩展
        EBDBT_Code_User1 = (1 << 4), // 系统代码用户1			
        EBDBT_Code_User2 = (1 << 5), // 系统代码用户2			
        EBDBT_Code_User3 = (1 << 6), // 系统代码用户3			
        EBDBT_Code_User4 = (1 << 7), // 系统代码用户4	

        /// 前处理模块
        EBDBT_Model = (1 << 8), // 三维模型前处理基础单元
        /// <summary>
        /// Pre-processing uses bits 9 and 10 and post-processing bits 11 to 13. Bits 14, 15, 18 and
        /// 19 are never used, so EBDBT_Check lands at 1&lt;&lt;16 = 65536 and EBDBT_User1 at
        /// 1&lt;&lt;20 = 1048576.
        /// </summary>
        EBDBT_Pre_Import = (1 << 9), // 前处理用户信息传入数据
        EBDBT_Pre = (1 << 10), // 前处理片区、构件模型、几何单元包含关系结果

        /// 后处理模块		
        EBDBT_Mesh = (1 << 11), // 综合求解深化数据(网格数据，监控模型)		
        /// <summary>
        /// Bit 12, value 4096.
        /// </summary>
        EBDBT_Post_Warpper = (1 << 12),
        //求解生成的Tclass
        EBDBT_Post = (1 << 13),            //求解后的内存数据							
        /// <summary>
        /// Check and Audit take bits 16 and 17, the values 65536 and 131072.
        /// </summary>
        EBDBT_Check = (1 << 16), // 验证用户信息传入数据，EBDBT_Post去除验证类型的存储
        EBDBT_Audit = (1 << 17), // 优化用户信息传入数据，EBDBT_Post去除优化类型的存储		
        EBDBT_User1 = (1 << 20), // 数据池用户1			
        EBDBT_User2 = (1 << 21), // 数据池用户2			
        EBDBT_User3 = (1 << 22), // 数据池用户3			
        EBDBT_User4 = (1 << 23), // 数据池用户4	

        /// <summary>
        /// (1&lt;&lt;24)-1 = 16777215 sets all 24 low bits, and every flag above lies in those
        /// bits. So value &amp; EBDBT_User keeps all known flags and drops any higher bits.
        /// </summary>
        EBDBT_User = (1 << 24) - 1,

        /// <summary>
        /// The sub type of a member's data pool whose records are keyed by integer handles.
        /// </summary>
        DBTYPE_INTEGER = EBDBT_Default,
    }

    public enum EDataPoolType
    {
        /// <summary>
        /// (0&lt;&lt;16) is just 0.
        /// </summary>
        EDPT_NULL = (0 << 16),

        /// <summary>
        /// The lowest nonzero level: (0&lt;&lt;16)+1 = 1.
        /// </summary>
        EDPT_Level0 = (0 << 16) + 1,
        
        /// <summary>
        /// This series steps by 4096 (1&lt;&lt;12): Level_1 = 4097 and Level_F = 15*4096+1 = 61441.
        /// Every value stays below 65536, so none collides with Level01 and up.
        /// </summary>
        EDPT_Level_1 = (1 << 12) + 1,
        EDPT_Level_2 = (2 << 12) + 1,
        EDPT_Level_3 = (3 << 12) + 1,
        EDPT_Level_4 = (4 << 12) + 1,
        EDPT_Level_5 = (5 << 12) + 1,
        EDPT_Level_6 = (6 << 12) + 1,
        EDPT_Level_7 = (7 << 12) + 1,
        EDPT_Level_8 = (8 << 12) + 1,
        EDPT_Level_9 = (9 << 12) + 1,
        EDPT_Level_A = (10 << 12) + 1,
        EDPT_Level_B = (11 << 12) + 1,
        EDPT_Level_C = (12 << 12) + 1,
        EDPT_Level_D = (13 << 12) + 1,
        EDPT_Level_E = (14 << 12) + 1,
        EDPT_Level_F = (15 << 12) + 1,

        /// <summary>
        /// This series steps by 65536 (1&lt;&lt;16): Level01 = 65537 and Level15 = 15*65536+1 =
        /// 983041.
        /// </summary>
        EDPT_Level01 = (1 << 16)+1,
        EDPT_Level02 = (2 << 16)+1,
        EDPT_Level03 = (3 << 16)+1,
        EDPT_Level04 = (4 << 16)+1,
        /// <summary>
        /// Level04 = 262145, plus 32768 gives 294913, halfway between Level04 and Level05 (327681).
        /// </summary>
        EDPT_Level04_8 = EDPT_Level04+ 32768,
        EDPT_Level05 = (5 << 16)+1,
        EDPT_Level06 = (6 << 16)+1,
        EDPT_Level07 = (7 << 16)+1,
        EDPT_Level08 = (8 << 16)+1,
        EDPT_Level09 = (9 << 16)+1,
        EDPT_Level10 = (10 << 16)+1,
        EDPT_Level11 = (11 << 16)+1,
        EDPT_Level12 = (12 << 16)+1,
        EDPT_Level13 = (13 << 16)+1,
        EDPT_Level14 = (14 << 16)+1,
        EDPT_Level15 = (15 << 16)+1,

        /// <summary>
        /// (1&lt;&lt;20)-1 = 1048575 is above Level15 (983041), so every level code here is smaller
        /// than it.
        /// </summary>
        EDPT_User = (1 << 20)-1,
    }

    public enum 
    EDataPoolType_ZENTANOR_ZentanorDCP_Db_Warpper
    {
        /// <summary>
        /// Begin = EDPT_Level07 + 1 = 458753 + 1 = 458754. Unassigned members count up by one from
        /// there: DcpSectHole = 458755 and DcpPRestraint = 458756.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin = ((int)EDataPoolType.EDPT_Level07 + 1),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpSectHole,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPRestraint,
                        
        /// <summary>
        /// Each block marker resets the count to Begin plus an offset, and the members after it
        /// take marker+1, marker+2 and so on. _0 = 458804, so DcpTower = 458805. A block fits only
        /// as many members as the gap to the next marker.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_0 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 50),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpTower,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Restraint,

        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_1 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 100),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPAxisGroup,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPAxis,
                
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_1_1 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 150),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPAreaMesh,
                                
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_2 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 200),
                                
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_3 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 300),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPPointLoad,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPLineLoad,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPMembLoad,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPAreaLoad,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPLoadList,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPDisAreaLoad,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPStressValue,
        
        /// <summary>
        /// _4 = Begin+400 = 459154. The three MergeNum entries take 459155 to 459157, then
        /// DcpPColumn = 459158 through DcpPWall = 459162. Inserting a member before DcpPColumn
        /// shifts every later value in this block, and the Type aliases at the end with it.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_4 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 400),
        EDPT_ZENTANOR_ZentanorDCP_Db_DcpBeamMergeNum,
        EDPT_ZENTANOR_ZentanorDCP_Db_DcpColumnMergeNum,
        EDPT_ZENTANOR_ZentanorDCP_Db_DcpPBraceMergeNum,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPColumn,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBeam,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBrace,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPSlab,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPWall,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Stair,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPWallBeam,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPWallEndColumn,

        /// <summary>
        /// _4_8 = Begin+480 = 459234, which leaves 79 numbers after _4 for that block.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_4_8 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 480),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPSlabEdge,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpHole,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPWallHole,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPSlabHole,
                
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_5 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 500),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpMembGroup,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPMembMerge,
                
        /// <summary>
        /// _5_6 = Begin+560 = 459314.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_5_6 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 560),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPReinColumn,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPReinBeam,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPReinWall,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPReinWallBeam,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPReinWallEndCloumn,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPMesh,
                
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_6 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 600),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBeamForce,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPColumnForce,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBraceForce,
                
        /// <summary>
        /// _7 = Begin+700 = 459454, so DcpFeaMemb = 459455 and DcpAreaElemt = 459456.
        /// </summary>
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_7 = (EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_Begin + 700),
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpFeaMemb,
        EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpAreaElemt,

        // Names the member export (ZENTANOR.T3ptToRevit) gives the member pools.
        TypePColumn = EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPColumn,
        /// <summary>
        /// These aliases hold the same numbers as the wrapper members they name, e.g. TypePBeam =
        /// DcpPBeam = 459159. Casting a stored pool number gives a value equal to both names.
        /// </summary>
        TypePBeam = EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBeam,
        TypePBrace = EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPBrace,
        TypePSlab = EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPSlab,
        TypePWall = EDPT_ZENTANOR_ZentanorDCP_Db_Warpper_DcpPWall,
    }
}

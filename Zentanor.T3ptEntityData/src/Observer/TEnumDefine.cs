/*
 * Bit-flag enums for 3D view mouse features and snap point kinds. Each named value holds one bit,
 * so a chosen set is the OR of its values and the All member joins the listed ones.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 鼠标捕捉类型|鼠标状态数据信息（3DView）/1216
    /// </summary>
    public enum EMouseType3DView
    {
        EMTVT_NULL              = 0,
        [CnText("动态标注")]        
        EMTVT_DynamicDim        = ( 1 << 4),      // 动态标注
        [CnText("动态捕捉标志")]        
        EMTVT_DynamicSnapMark   = ( 1 << 5),      // 动态捕捉标志
        [CnText("亮显构件")]        
        EMTVT_HightMemb         = ( 1 << 8),      // 亮显构件
        [CnText("数据提示")]        
        EMTVT_ToolTip           = ( 1 << 12),     // 数据提示
        [CnText("浮动工具栏")]        
        EMTVT_FloatShortBar     = ( 1 << 13),     // 浮动工具栏
        /// <summary>
        /// 16+32+256+4096+8192 = 12592. Unlike the single features, this member carries no CnText
        /// attribute.
        /// </summary>
        EMTVT_ALL    = EMTVT_DynamicDim |
                    EMTVT_DynamicSnapMark |
                    EMTVT_HightMemb |
                    EMTVT_ToolTip|
                    EMTVT_FloatShortBar,

    };

    /// <summary>
    /// 抓取点类型
    /// OFCEPB_Observer::Ge
    /// 捕捉点的类型
    /// </summary>
    public enum EGRSnapPoint_Type
    {
        EGRST_NULL = 0,
        EGRST_EndPoint = (1 << 0),						// 端点	
        EGRST_MiddlePoint = (1 << 1),					//中点
        EGRST_NearPoint = (1 << 2),						// 垂足
        EGRST_Point = (1 << 4),						// 点
        EGRST_Node = (1 << 5),						// 节点
        EGRST_Gridpoint = (1 << 6),						// 切点
        /// <summary>
        /// The sum 1+2+4+16+32 = 55 equals an OR because the bits are distinct. Gridpoint (64) is
        /// left out, so EGRST_Gridpoint &amp; EGRST_All is zero.
        /// </summary>
        EGRST_All = (1 << 0)+(1 << 1)+(1 << 2)+(1 << 4) + (1 << 5),
    };
}

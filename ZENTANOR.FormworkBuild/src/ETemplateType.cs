/*
 * Declares three enums: template types with Invalid as zero, the four target kinds for template
 * extension read through the form's SelectType, and EZmType with All, Left, Right and None.
 */
namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// 模板类型枚举
    /// </summary>
    public enum ETemplateType
    {
        Invalid   = 0,  // 无效
        BJ        = 1,
        FJ        = 2,
        FXIJ      = 3,
        FXAJ      = 4,
        YXJ       = 5,
        BM        = 6,
        FM        = 7,
        FHM       = 8,
        TJ        = 9,
        SZC       = 10,
        XZC       = 11,
        ZZ        = 12,
        LLJ       = 13,
        JJ        = 14,
        CQLS      = 15
    }
}

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 延伸模板类型
    /// </summary>
    public enum ESelectType
    {
        Edge   = 0,  // 边
        Curve  = 1,  // 线
        Point  = 2,  // 点
        Length = 3   // 长度
    }

    public enum EZmType
    {
        All   = 0,
        Left  = 1,
        Right = 2,
        None  = 3
    }
}

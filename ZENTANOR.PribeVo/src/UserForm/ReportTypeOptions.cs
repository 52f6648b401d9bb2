using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.PribeVo.UserForm {
    /// <summary>
    /// 标注报表类型
    /// </summary>
    public enum ReportTypeOptions {
        /// <summary>
        /// 梁整体配筋校审表
        /// </summary>
        BeamReport,
        /// <summary>
        /// 柱详细配筋校审表(标注面试图采用)
        /// </summary>
        ColumnReport,
        /// <summary>
        /// 墙整体配筋校审表(标注面视图采用)
        /// </summary>
        WallReport,
        /// <summary>
        /// 板钢筋校审表
        /// </summary>
        SlabReport
    }
    /// <summary>
    /// 标注报表统计类型
    /// </summary>
    public enum TotalType {
        /// <summary>
        /// 长度
        /// </summary>
        Length,
        /// <summary>
        /// 重量
        /// </summary>
        Weight
    }
    /// <summary>
    /// 标注报表文字对齐类型
    /// </summary>
    public enum TextAlignOptions {
        /// <summary>
        /// 左对齐
        /// </summary>
        Left,
        /// <summary>
        /// 右对齐
        /// </summary>
        Right,
        /// <summary>
        /// 居中
        /// </summary>
        Conter
    }

    
}

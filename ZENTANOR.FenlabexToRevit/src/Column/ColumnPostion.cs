/*
 * Lists the three column position kinds 边柱, 角柱 and 中柱.
 */
namespace ZENTANOR.FenlabexToRevit.Column
{
    /// <summary>
    /// 柱位置类型
    /// </summary>
    public enum ColumnPostion
    {
        边柱,
        角柱,
        中柱
    }
}

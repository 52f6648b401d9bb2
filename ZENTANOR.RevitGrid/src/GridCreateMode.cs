/*
 * Declares three enumerations for the grid tools: an action mode, a grid-naming choice whose
 * values start at 1, and four sides.
 */
namespace ZENTANOR.RevitGrid
{
    public enum Actions
    {
        None,
        Create,//创建
        Measure,//测量
        Transform
    }

    public enum GridEditMeans //修改轴线命名方式
    {
        ConvertName = 1,
        NotEditName,
        EditOldGridName
    }

    public enum GridPositions
    {
        Top,    //上
        Bottom, //下
        Left,   //左
        Right   //右
    }
}

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯配置器
    /// </summary>
    public interface IStairsConfiguration
    {
        /// <summary>
        /// 楼梯梁的类型
        /// </summary>
        StairTypeOptions StairTypeOption { get; }
        /// <summary>
        /// 楼梯是否含有休息平台梁
        /// </summary>
        bool HasLandingBeam { get; }
        /// <summary>
        /// 平台横梁的宽度
        /// </summary>
        double? LandingBeamWidth { get; }
        /// <summary>
        /// 平台横梁的高度
        /// </summary>
        double? LandingBeamHeight { get; }

        /// <summary>
        /// 楼梯梯段的标准个数
        /// </summary>
        int NumberOfRuns{get;}

        /// <summary>
        /// 创建完成的对象将以数组的形式保存在该属性中
        /// </summary>
        StairsObject[] CreatedElements { get; }

        /// <summary>
        /// 创建完整楼梯的函数
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <returns></returns>
        StairsObject[] Create(Document document, ElementId stairsId);
        /// <summary>
        /// 创建一个楼梯梯段
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <param name="intRunIndex"></param>
        /// <returns></returns>
        StairsRun CreateStairsRun(Document document, ElementId stairsId, int intRunIndex);

        /// <summary>
        /// 设置梯段宽
        /// </summary>
        /// <param name="width"></param>
        void SetStairsRunWidth(double width);

        /// <summary>
        /// 楼梯休息平台的数量
        /// </summary>
        int NumberOfLandings { get; }
        /// <summary>
        /// 创建一个楼梯休息平台
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <param name="landingIndex"></param>
        /// <returns></returns>
        StairsLanding CreateStairsLanding(Document document, ElementId stairsId, int landingIndex);
    }
}

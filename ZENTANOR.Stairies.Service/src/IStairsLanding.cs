using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯休息平台
    /// </summary>
    public interface IStairsLanding
    {
        /// <summary>
        /// 获取休息平台边界线
        /// </summary>
        /// <returns></returns>
        CurveLoop GetLandingBoundary();
        /// <summary>
        /// 获取休息平台底面标高
        /// </summary>
        /// <returns></returns>
        double GetLandingBaseElevation();
        /// <summary>
        /// 创建休息平台
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stairsId"></param>
        /// <returns></returns>
        StairsLanding CreateStairsLanding(Document document, ElementId stairsId);
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯梯段
    /// </summary>
    public interface IStairsRun
    {
        /// <summary>
        /// 梯段宽
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// 底部高度
        /// </summary>
        double BaseElevation { get; }

        /// <summary>
        /// 顶部高度
        /// </summary>
        double TopElevation { get; }

        /// <summary>
        /// 相对楼梯底部的底部高度
        /// </summary>
        double RelativeBaseElevation { get; }

        /// <summary>
        /// 相对楼梯底部的顶部高度
        /// </summary>
        double RelativeTopElevation { get; }

        /// <summary>
        /// 获取梯段路径
        /// </summary>
        IList<Curve> GetStairsPath();

        /// <summary>
        /// 获取梯段起始边
        /// </summary>
        Curve GetFirstCurve();

        /// <summary>
        /// 获取梯段末端边
        /// </summary>
        Curve GetLastCurve();

        /// <summary>
        /// 梯段末端边的起点
        /// </summary>
        XYZ GetRunEndPoint();

        /// <summary>
        /// 梯段末端边的另一端点
        /// </summary>
        XYZ GetRunEndPointOther();

        /// <summary>
        /// 创建梯段
        /// </summary>
        StairsRun CreateStairsRun(Document document, ElementId stairsId);
    }
}

/*
 * Pairs an external data wrapper and a stairs configuration with an Execute that returns a Revit
 * Result.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯创建器的接口
    /// </summary>
    public interface IStairsCreate {
        ExternalDataWrapper Wrapper { get; }

        IStairsConfig Config { get; }

        Result Execute();
    }
}

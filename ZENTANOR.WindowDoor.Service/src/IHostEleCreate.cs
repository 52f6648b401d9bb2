using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.WindowDoor.Service
{
    /// <summary>
    /// 构件创建逻辑实现
    /// </summary>
    public interface IHostEleCreate
    {
        /// <summary>
        /// 当前窗族的文档帮助类
        /// </summary>
        ExternalDataWrapper Wrapper { get; }

        /// <summary>
        /// 配置
        /// </summary>
        IHostEleConfig Config { get; }

        /// <summary>
        /// 窗族后缀类型
        /// </summary>
        FamilySymbol Symbol { get; }

        /// <summary>
        /// Type that ApplyTag converts each tag to; a null value cancels tagging.
        /// </summary>
        FamilySymbol TagSymbol { get; }

        /// <summary>
        /// May be null; Create then falls back to the host's level.
        /// </summary>
        Level CurLevel { get; }

        /// <summary>
        /// 在指定坐标创建构件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        FamilyInstance Create(Element host, XYZ point);

        /// <summary>
        /// 在直线段上，按线段数量等分，然后创建构件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="line"></param>
        /// <param name="intCount"></param>
        /// <param name="insertPoints"></param>
        /// <returns></returns>
        FamilyInstance[] Create(Element host, Line line, int intCount, out XYZ[] insertPoints);

        /// <summary>
        /// 始执行
        /// </summary>
        /// <returns></returns>
        Result Execute();
    }
}

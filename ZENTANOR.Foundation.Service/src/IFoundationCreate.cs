using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 基础构件的创建方式
    /// </summary>
    public interface IFoundationCreate
    {
        /// <summary>
        /// 外部包装类
        /// </summary>
        ExternalDataWrapper Wrapper { get; }
        /// <summary>
        /// 配置参数
        /// </summary>
        IFoundationConfig Config { get; }
        /// <summary>
        /// 获取类型的符号
        /// </summary>
        FamilySymbol Symbol { get; }

        /// <summary>
        /// 在特定位置创建
        /// </summary>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        FamilyInstance Create(XYZ point, FamilySymbol symbol);
        /// <summary>
        /// 在特定边线上创建
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        FamilyInstance Create(Curve curve, FamilySymbol symbol);
        /// <summary>
        /// 在特定位置创建
        /// </summary>
        /// <param name="host">所属</param>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        FamilyInstance Create(Element host, XYZ point, FamilySymbol symbol);

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="host"></param>
        /// <param name="line"></param>
        /// <param name="intCount"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        FamilyInstance[] Create(Element host, Line line, int intCount,FamilySymbol symbol);

        /// <summary>
        /// 最原始的执行方法
        /// </summary>
        /// <returns></returns>
        Autodesk.Revit.UI.Result Execute();
    }
}

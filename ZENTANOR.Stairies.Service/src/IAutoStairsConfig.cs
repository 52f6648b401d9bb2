/*
 * Adds to the stairs configuration the offsets of the lower and upper landings from the levels
 * below and above, and the slope used for automatic stairs.
 */
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;


namespace ZENTANOR.Stairies.Service
{
    public interface IAutoStairsConfig:IStairsConfig
    {
        /// <summary>
        /// 下平台与下方层底标高的偏移值
        /// </summary>
         double AutoBaseOffset { get; }
         /// <summary>
         /// 上平台与上方层底标高的偏移值
         /// </summary>
         double AutoTopOffset { get; }
         /// <summary>
         ///  自动楼梯坡度
         /// </summary>
         double AutoSlope { get; }
    }
}

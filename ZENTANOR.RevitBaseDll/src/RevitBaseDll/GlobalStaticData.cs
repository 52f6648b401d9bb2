/*
 * Holds one process-wide object slot, FormData, through which data is handed in from outside;
 * Dispose sets it back to null. All readers and writers share it without locking.
 */
namespace ZENTANOR.RevitBaseDll
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB.Architecture;

    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;

    public static class GlobalStaticData
    {
        /// <summary>
        /// 从外部接收数据的变量
        /// </summary>
        public static object FormData = null ;
        /// <summary>
        /// 清除外部传递数据
        /// </summary>
        public static void Dispose()
        {
            if (FormData != null)
            {
                FormData = null;
            }
        }
    }
}

/*
 * Holds one process-wide ISTSNTSetup instance in a settable static property that starts as null.
 */
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// 牛腿柱缓存
    /// </summary>
    public class NTSetupCache
    {
        public static ISTSNTSetup Default
        {
            get;
            set;
        }
        
    }
}

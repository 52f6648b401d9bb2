using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.ZentanorElementTypes;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 族库数据文件
    /// </summary>
    public class DbFamilyFileData : DbFamilyFile
    {
        #region 数据属性
        /// <summary>
        /// 服务器文件ID
        /// </summary>
        public string Server_ID { get; set; }
        /// <summary>
        /// 下载次数
        /// </summary>
        public string DownloadTimes { get; set; }
        #endregion
    }
}

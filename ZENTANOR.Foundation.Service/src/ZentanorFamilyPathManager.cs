/*
 * Builds the root family folder by appending ZentanorFamily to the application's run path; the
 * services that search for family files by name start from it.
 */
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// tsz族文件夹的管理方法
    /// </summary>
    public class ZentanorFamilyPathManager
    {
        /// <summary>
        /// 获取族的文件地址
        /// </summary>
        public static string ZentanorFamilyDirectory
        {
            get 
            {
                string strBasePath = AppBaseInfo.AppRunPath;
                return Path.Combine(strBasePath, "ZentanorFamily");
            }
        }
    }
}

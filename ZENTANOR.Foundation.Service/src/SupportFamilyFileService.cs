/*
 * Builds the name of a pile-cap family from its pile count, step count and an optional suffix,
 * then finds the file under 结构基础\承台-桩基. The lookup first tries the folder directly and then
 * searches its subfolders recursively, and the category is always structural foundation.
 */
using System.Windows.Forms;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;



namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 提供承台桩-n桩-n阶构件的文件名和族名
    /// </summary>
    public class SupportFamilyFileService:IFamilyFileService
    {
        /// <summary>
        /// 构造函数，指定桩个数和阶数
        /// </summary>
        /// <param name="intStakeCount">桩个数</param>
        /// <param name="intSupportCount">阶数</param>
        public SupportFamilyFileService(int intStakeCount,int intSupportCount)
            :this(intStakeCount,intSupportCount,string.Empty)
        {
        }
        /// <summary>
        /// 构造函数，指定桩个数和阶数
        /// </summary>
        /// <param name="intStakeCount">桩个数</param>
        /// <param name="intSupportCount">阶数</param>
        /// <param name="strExtend">扩展</param>
        public SupportFamilyFileService(int intStakeCount, int intSupportCount,string strExtend)
        {
            // The two-argument constructor passes an empty suffix, which FamilyName then leaves
            // out.
            stakeCount = intStakeCount;
            supportCount = intSupportCount;
            extend = strExtend;
        }
        private int stakeCount;
        private int supportCount;
        private string extend;
        #region IFamilyFileService 成员
        /// <summary>
        /// 初始文件名，默认情况按照TSZ安装目录
        /// </summary>
        public string FamilyFileName
        {
            get 
            {
                // The direct path is tried first, then a recursive search whose first hit is
                // taken. An empty string means no file was found, and a missing folder makes
                // Directory.GetFiles throw.
                string strFamilyDirectory = ZentanorFamilyPathManager.ZentanorFamilyDirectory;
                string strSubDirectory = Path.Combine(strFamilyDirectory,
                    "结构基础\\承台-桩基");
                string strFileName = Path.Combine(strSubDirectory, FamilyName + ".rfa");
                if(File.Exists(strFileName))
                {
                    return strFileName;
                }
                string[] arrSubFile = Directory.GetFiles(strSubDirectory, FamilyName + ".rfa",
                    SearchOption.AllDirectories);
                if(arrSubFile.Length>0)
                {
                    return arrSubFile[0];
                }

                return string.Empty; 
            }
        }
        /// <summary>
        /// 族名
        /// </summary>
        /// <remarks>
        /// 承台-{0}桩-{1}阶
        /// </remarks>
        public string FamilyName
        {
            get
            {
                string strBase = "承台-{0}桩-{1}阶";
                // For example, 4 piles and 2 steps give 承台-4桩-2阶; a suffix "-A" would make it
                // 承台-4桩-2阶-A.
                string strResult=string.Format(strBase,stakeCount,supportCount);
                // A null or empty suffix adds nothing; any other suffix is appended with no
                // separator.
                if(extend!=null && extend.Length > 0)
                {
                    strResult += extend;
                }
                return strResult; 
            }
        }

        public Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_StructuralFoundation; }
        }

        #endregion
    }
}

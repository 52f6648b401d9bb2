/*
 * Supplies the file of a wall strip-footing family named at construction. The file is first looked
 * for directly in 结构基础\条形基础 and then in every subfolder of it. The category is always structural
 * foundation.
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
    /// 墙下条基的文件服务提供
    /// </summary>
    public class WallBarFamilyFileService : IFamilyFileService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFamilyName">族名称</param>
        public WallBarFamilyFileService(string strFamilyName)
        {
            // Stored as given; it serves as FamilyName and as the file stem searched for.
            m_FamilyName = strFamilyName;
        }
        /// <summary>
        /// 族名称
        /// </summary>
        private string m_FamilyName;

        #region IFamilyFileService 成员

        /// <summary>
        /// 文件名
        /// </summary>
        public string FamilyFileName
        {
            get 
            {
                string strFamilyDirectory = ZentanorFamilyPathManager.ZentanorFamilyDirectory;
                string strSubDirectory = Path.Combine(strFamilyDirectory, "结构基础\\条形基础");
                string strFileName = Path.Combine(strSubDirectory, FamilyName + ".rfa");
                if (File.Exists(strFileName))
                {
                    return strFileName;
                }
                // Because the search covers all subfolders, a file in a column-footing subfolder
                // with the same name can also match. The first hit is taken in an undefined order,
                // and a missing folder makes Directory.GetFiles throw.
                string[] arrSubFile = Directory.GetFiles(strSubDirectory, FamilyName + ".rfa",
                    SearchOption.AllDirectories);
                if (arrSubFile.Length > 0)
                {
                    return arrSubFile[0];
                }

                // An empty string, not null, means the family was not found.
                return string.Empty;
            }
        }
        /// <summary>
        /// 族名称
        /// </summary>
        public string FamilyName
        {
            get { return m_FamilyName; ; }
        }
        /// <summary>
        /// 构件分类
        /// </summary>
        public Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_StructuralFoundation; }
        }

        #endregion
    }
}

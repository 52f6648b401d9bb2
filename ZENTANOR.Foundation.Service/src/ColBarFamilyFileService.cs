/*
 * Supplies the file of a column strip-footing family named at construction. The file is first
 * looked for directly in 结构基础\条形基础\柱下条基 under the family root, then in every subfolder of it. The
 * category is always structural foundation.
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
    /// 柱下条基族文件提供方
    /// </summary>
    public class ColBarFamilyFileService : IFamilyFileService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFamilyName">族名称</param>
        public ColBarFamilyFileService(string strFamilyName)
        {
            // Stored as given; it becomes both FamilyName and the file stem searched for.
            m_FamilyName = strFamilyName;
        }
        /// <summary>
        /// 族名称
        /// </summary>
        private string m_FamilyName;

        #region IFamilyFileService 成员

        /// <summary>
        /// 从属的文件
        /// </summary>
        public string FamilyFileName
        {
            get 
            {
                string strFamilyDirectory = ZentanorFamilyPathManager.ZentanorFamilyDirectory;
                string strSubDirectory = Path.Combine(strFamilyDirectory, 
                    "结构基础\\条形基础\\柱下条基");
                string strFileName = Path.Combine(strSubDirectory, FamilyName + ".rfa");
                if (File.Exists(strFileName))
                {
                    return strFileName;
                }
                // In the recursive fallback the first match is taken, and Directory.GetFiles gives
                // no defined order, so the same name in two subfolders may resolve to either. A
                // missing folder makes GetFiles throw.
                string[] arrSubFile = Directory.GetFiles(strSubDirectory, FamilyName + ".rfa",
                    SearchOption.AllDirectories);
                if (arrSubFile.Length > 0)
                {
                    return arrSubFile[0];
                }

                // An empty string, not null, signals that no file was found.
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

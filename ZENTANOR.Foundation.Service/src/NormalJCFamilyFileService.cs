/*
 * Wraps a family file given by its full path. The family name is the file name without its
 * extension, and the category is fixed to structural foundation; nothing is searched for or
 * checked on disk.
 */
using ZENTANOR.RevitBaseDll.Extends;
using System.IO;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 普通基础族的文件服务提供
    /// </summary>
    public class NormalJCFamilyFileService:IFamilyFileService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFullFamilyFileName">族文件全路径</param>
        public NormalJCFamilyFileService(string strFullFamilyFileName)
        {
            // Kept exactly as given; the path is not checked for existence here.
            this.m_FullFamilyFileName = strFullFamilyFileName;
        }
        #region 属性
        /// <summary>
        /// 族文件全路径
        /// </summary>
        private string m_FullFamilyFileName;
        #endregion
        #region IFamilyFileService 成员

        /// <summary>
        /// 族文件名
        /// </summary>
        public string FamilyFileName
        {
            get { return m_FullFamilyFileName; ; }
        }

        /// <summary>
        /// 族名
        /// </summary>
        public string FamilyName
        {
            get 
            {
                // For a path ending in 杯口基础.rfa the name is 杯口基础; a null path gives null.
                return Path.GetFileNameWithoutExtension(m_FullFamilyFileName);
            }
        }
        /// <summary>
        /// 构件分类
        /// </summary>
        public Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFoundation; }
        }

        #endregion
    }
}

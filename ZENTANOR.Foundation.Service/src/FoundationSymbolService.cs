/*
 * Adapts an IFamilyFileService to the FamilySymbolService base. The file name and family name are
 * forwarded to the service given at construction, while the category is fixed to structural
 * foundation.
 */
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 系统类型服务好包装类
    /// </summary>
    public class FoundationSymbolService : FamilySymbolService
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="familyFileService">文件服务接口</param>
        public FoundationSymbolService(Document doc,IFamilyFileService familyFileService)
            : base(doc)
        {
            // Must not be null, because both name getters dereference it on every read.
            this.familyFileService = familyFileService;
        }

        #region 基础服务对象的真正实现

        /// <summary>
        /// 当前基础构件的文件服务接口实现
        /// </summary>
        private IFamilyFileService familyFileService;
        /// <summary>
        /// 获取文件名
        /// </summary>
        public override string FamilyFileName
        {
            get { return familyFileService.FamilyFileName; }
        }
        /// <summary>
        /// 获取族名称
        /// </summary>
        public override string FamilyName
        {
            get { return familyFileService.FamilyName; }
        }
        /// <summary>
        /// 获取构件的分类
        /// </summary>
        /// <remarks>
        /// 当前的构件是结构构件基种构件分类
        /// </remarks>
        public override BuiltInCategory FamilyCategory
        {
            // Returned directly rather than taken from familyFileService.FamilyCategory; the file
            // services in this namespace all return this same value.
            get { return BuiltInCategory.OST_StructuralFoundation; }
        }
        #endregion

    }
}

using System.Windows.Forms;
using System.Reflection;

using ZENTANOR.XTManage.Common.Forms;

namespace ZENTANOR.XTManage.Common.Module
{
    /// <summary>
    /// 控制模块接口
    /// </summary>
    public interface IModuleController
    {       
        #region  获取模块的窗体，进行加载(分内置和独立加载两种方式）
        /// <summary>
        /// 以内置方式加载
        /// </summary>
        /// <param name="strModuleName">模块名称</param>
        /// <param name="moduleContext">上下文环境</param>
        /// <returns>返回窗体</returns>
        ZentanorUserControl LoadInlineModule(string strModuleName, ModuleContext moduleContext);
        /// <summary>
        /// 以独立方式加载
        /// </summary>
        /// <param name="strModuleName">模块名称</param>
        /// <param name="moduleContext">上下文环境</param>
        /// <returns>返回窗体</returns>
        Form LoadOutlineModule(string strModuleName, ModuleContext moduleContext);
        #endregion
    }
}

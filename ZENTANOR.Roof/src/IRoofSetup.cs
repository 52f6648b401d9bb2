using System.Windows.Forms;
using ZENTANOR.Roof.Service;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 屋面设置接口
    /// </summary>
    public interface IRoofSetup : IRoofConfig
    {
        /// <summary>
        /// 创建类型
        /// </summary>
        RoofCreateTypes CreateType { get; }
        
        /// <summary>
        /// 选择状态
        /// </summary>
        SelectTypes SelectType { get; }

        /// <summary>
        /// 父界面
        /// </summary>
        Form OwnerForm { get; }

    }
}

/*
 * Declares a converter between one WinForms control type, named by ControlType, and a plain object
 * value: GetCtrlData reads the value from a control and SetCtrlData writes one back, reporting
 * success.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Configration
{
    #region 接口定义：IControlDataAdapter
    public interface IControlDataAdapter
    {
        #region 公共属性
        Type ControlType { get; }                                                                       //控件类型 
        #endregion
        #region 公共方法
        Object GetCtrlData(Control control);                                                            //获取组件数据
        bool SetCtrlData(Control control, Object value);                                                //设置组件数据
        #endregion
    }
    #endregion
}

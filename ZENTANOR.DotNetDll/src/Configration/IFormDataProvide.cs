/*
 * Extends configuration loading and saving to WinForms forms: registered IControlDataAdapter
 * instances convert between controls and stored values, and form data moves as a string-keyed
 * dictionary. GetFormData and SetFormData act on FormControls or on a given control array, while
 * LoadFormData and SaveFormData cover the whole form and the Details variants a named subset of
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Configration
{
    #region 接口定义：IFormDataProvide
    public interface IFormDataProvide : IConfigProvide
    {
        #region 公共属性
        IFormDataProvide DataProvide { get; }                                                   //提供者
        #endregion
        #region 公共方法
        bool RegistCtrlDataAdapter(IControlDataAdapter adapter);                                //登记/注册转换器
        void ClearCtrlDataAdapter();                                                            //清除转换器
        IControlDataAdapter[] ControlDataAdapters { get; }                                      //转换器组
        Dictionary<String, Object> GetFormData();                                               //获取窗体数据
        Dictionary<String, Object> GetFormData(Control[] controls);                             //获取窗体数据
        bool SetFormData(Dictionary<String, Object> formData);                                  //设置窗体数据
        bool SetFormData(Control[] controls, Dictionary<String, Object> formData);              //设置窗体数据
        Control[] FormControls { get; }                                                         //窗体控件组
        bool LoadFormData();                                                                    //加载系统界面数据
        /// <summary>
        /// With params, callers list the controls inline, as LoadFormDataDetails("name", box1,
        /// box2); passing no controls gives a zero-length array, not null.
        /// </summary>
        bool LoadFormDataDetails(String strDetailName, params Control[] controls);              //加载指定范围内的界面数据
        bool SaveFormData();                                                                    //保存系统界面数据
        bool SaveFormDataDetails(String strDetailName, params Control[] controls);              //保存指定范围内的界面数据
        CtrlDataResult GetControlData(Control control);                                              //获取控件的当前值
        bool ApplyControlData(Control control, Object value);                                   //应用控件的当前值
        #endregion
    }
    #endregion
}

/*
 * Declares a provider, identified by ConfigName, that validates its data and loads or saves it
 * through a string-to-object dictionary passed in by the caller, each step reporting success as a
 * bool.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Configration
{
    #region 接口定义：IDataProvide
    public interface IDataProvide
    {
        #region 公共属性
        String ConfigName { get; }                                                              //配置标识
        #endregion
        #region 公共方法
        bool ValidateData();                                                                    //验证配置数据
        bool LoadData(Dictionary<String, Object> datas);                                        //加载数据
        bool SaveData(Dictionary<string, object> datas);                                        //保存数据
        #endregion
    }
    #endregion
}

/*
 * Declares validation, loading and saving of a configuration identified by ConfigName, with
 * overloads that carry the settings as a string-to-object dictionary, optionally under an explicit
 * configuration name.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Configration
{
    #region 接口定义：IConfigProvide
    public interface IConfigProvide
    {
        #region 公共属性
        String ConfigName { get; }                                                              //配置标识
        #endregion
        #region 公共方法
        bool ValidateConfig();                                                                  //验证配置数据
        /// <summary>
        /// LoadConfig and SaveConfig return only a bool, while LoadConfigFrom hands the settings
        /// back to the caller as a dictionary.
        /// </summary>
        bool LoadConfig();                                                                      //加载配置文件
        bool SaveConfig();                                                                      //保存配置文件
        Dictionary<String, Object> LoadConfigFrom();                                            //从配置文件加载配置信息
        Dictionary<String, Object> LoadConfigFrom(String strConfigName);                        //从文件加载配置
        bool SaveConfigTo(Dictionary<String, Object> configs);                                  //保存配置信息到配置文件
        bool SaveConfigTo(String strConfigName, Dictionary<String, Object> configs);           //保存配置信息到配置文件
        #endregion
    }
    #endregion
}

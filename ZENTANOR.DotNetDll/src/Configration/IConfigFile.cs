/*
 * Declares a configuration store keyed by string over an Items dictionary of objects, read and
 * edited by key and written back with Flush.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Configration
{
    #region 接口定义：IConfigFile
    public interface IConfigFile
    {
        #region 公共属性
        Dictionary<String, Object> Items { get; }                           //配置数据集合
        #endregion
        #region 公共方法
        bool ContainsKey(string key);                                       //键判断
        Object GetObject(string key);                                       //获取指定键的值对象
        /// <summary>
        /// The class constraint limits T to reference types, so value types must go through
        /// GetObject with a cast.
        /// </summary>
        T GetObjectT<T>(string key) where T : class;                        //获取指定键的值对象
        /// <summary>
        /// The indexer both sets and gets, while Add and Remove report success as a bool.
        /// </summary>
        Object this[string key] { set; get; }                               //属性索引器
        bool Remove(String key);                                            //移除指定键值配置信息
        bool Add(string key, Object value);                                 //增加指定键值的配置信息
        bool AddRang(Dictionary<String, Object> values);                    //批量增加指定键值的配置信息
        void Flush();                                                       //刷新保存配置文件
        #endregion
    }
    #endregion
}

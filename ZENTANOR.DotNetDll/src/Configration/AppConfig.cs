/*
 * Opens one application configuration file and exposes its appSettings section as string key/value
 * pairs. A single shared instance is created on first use of Default. All reads and writes go
 * through the configuration object that the constructor loads. Every write through the indexer
 * adds or updates an entry and then saves the whole file; the same holds for Add, SetKeyValue,
 * AddRang and SetObjectT, which all route through it, and Remove also saves. Typed values are
 * stored as strings produced by SerializerHelper and read back by deserializing and casting, with
 * failures turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.DotNetDll.Configration
{
    public class AppConfig
    {
        /// <summary>
        /// Loaded once in the constructor and shared by every member; edits made directly on
        /// Settings stay in memory until Save runs.
        /// </summary>
        private System.Configuration.Configuration configuration;
        private static AppConfig __Default = null;

        private AppConfig()
        {
            System.Type t = this.GetType();
            // The file is looked up beside the assembly that contains this type, not in the
            // working directory and not beside the host executable's own config.
            string path = t.Assembly.Location;
            path = Path.GetDirectoryName(path);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = PubMethod.Combine(path, "ZENTANOR.Revit.exe.config");
            // ConfigurationUserLevel.None opens only the mapped exe-level file, with no per-user
            // layer, so all users read and write the same settings.
            configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// 默认实例
        /// </summary>
        public static AppConfig Default
        {
            get
            {
                // Created on first access and then reused, so every caller shares one loaded
                // configuration and sees the others' changes.
                if (__Default == null)
                {
                    __Default = new AppConfig();
                }
                return __Default;
            }
        }
        /// <summary>
        /// Settings属性，获取AppSettings中的Settings;
        /// </summary>
        protected KeyValueConfigurationCollection Settings
        {
            get 
            {
                return this.configuration.AppSettings.Settings;
            }
        }
        /// <summary>
        /// 获取所有值
        /// </summary>
        public Dictionary<string, string> Items
        {
            get
            {
                // Returns a fresh copy: changing the dictionary does not change the configuration,
                // and an empty appSettings section gives an empty dictionary.
                Dictionary<string, string> items = new Dictionary<string, string>();
                KeyValueConfigurationCollection setting = this.Settings;
                string[] keys = setting.AllKeys;
                foreach (string key in keys)
                {
                    items.Add(key, setting[key].Value);
                }
                   
                return items;
            }
        }
        /// <summary>
        /// 是否存在提供的键
        /// </summary>
        /// <param name="key">需要判断的键</param>
        /// <returns>true表示存在，false则表示不存在</returns>
        public bool ContainsKey(string key)
        {
            // The collection's indexer yields null for a missing key; this test and the indexer
            // below both rely on that.
            return this.Settings[key] != null;
        }

        /// <summary>
        /// 获取或设置与指定的键关联的值。
        /// </summary>
        /// <param name="key">获取或设置其值的键。</param>
        /// <returns>与键关联的值。</returns>
        public string this[string key]
        {
            get
            {
                KeyValueConfigurationElement element = Settings[key];
                if (element == null)
                    return null;
                return element.Value;
            }
            set
            {
                KeyValueConfigurationElement element =Settings[key];
                // A missing key is added and an existing one is updated in place, so setting never
                // creates a duplicate entry, and every set is written to disk at once.
                if (element == null)
                    Settings.Add(key, value);
                else
                    element.Value = value;
                Save();
            }
        }

        /// <summary>
        /// 移除带某建的配置节点
        /// </summary>
        /// <param name="key">需移除节点的键</param>
        /// <returns>若成功移除，返回true；若不存在或者移除不成功，返回false;</returns>
        public bool Remove(string key)
        {
            // A missing key returns false without touching the file.
            if (!ContainsKey(key))
                return false;
            Settings.Remove(key);
            Save();
            return true;
        }

        /// <summary>
        /// 增加配置节点，根据提供配置信息类别增加对应的配置节点
        /// </summary>
        /// <param name="key">添加节点的新的key</param>
        /// <param name="value">添加节点的新的value</param>
        /// <returns></returns>
        public bool Add(string key, string value)
        {
            // Behaves exactly like the indexer setter, so an existing key is overwritten rather
            // than rejected.
            this[key] = value;
            return true;
        }
        /// <summary>
        /// 根据配置节点的key获取值
        /// </summary>
        /// <param name="key">节点的key值</param>
        /// <returns>该节点的value</returns>
        public string GetKeyValue(string key)
        {
            return this[key];
        }

        /// <summary>
        /// 设置新的节点值
        /// </summary>
        /// <param name="key">需要设置节点的key值</param>
        /// <param name="value">需要设置节点的新的value值</param>
        public bool SetKeyValue(string key, string value)
        {
            this[key] = value;
            return true;
        }
        /// <summary>
        /// 添加键值列表
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public bool AddRang(Dictionary<string, string> values)
        {
            // Each entry goes through the indexer and saves separately, so five entries write the
            // file five times; an exception part way stops the loop with earlier entries already
            // saved.
            foreach (var item in values)
            {
                if (!this.Add(item.Key, item.Value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取配置节点的值，并返回为T类型
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="key">配置节点的key</param>
        /// <returns>返回为目标类型T类型的对象</returns>
        public T GetObjectT<T>(string key) where T : class
        {
            T retObj = null;
            try
            {
                string keyValue = this.GetKeyValue(key);
                if (keyValue == null)
                {
                    return retObj;
                }
                // The `as` cast gives null when the deserialized object is not a T, and the catch
                // below turns any exception into null, so null covers a missing key, unreadable
                // text and a wrong type alike.
                retObj = SerializerHelper.DeSerializeObject(keyValue) as T;
            }
            catch
            {
                return retObj;
            }
            return retObj;
        }
        /// <summary>
        /// 设置配置节点的值，方法会根据提供的键值判断该节点是否存在。
        /// </summary>
        /// <typeparam name="T">对象的类型参数，必须为引用类型</typeparam>
        /// <param name="key">配置节点的key值</param>
        /// <param name="value">需要配置给该节点的值</param>
        /// <returns>操作成功，返回true；操作失败，返回false。</returns>
        public bool SetObjectT<T>(string key, T value) where T : class
        {
            try
            {
                //序列化
                if (value == null)
                {
                    // A null value is stored through the indexer rather than removing the key, so
                    // an existing entry stays in the file.
                    this[key] = null;
                    return true;
                }
                string valueString = SerializerHelper.SerializeObject(value);

                this[key] = valueString;
                return true;
            }
            catch
            {
                // Serialization or save failures are reported as false instead of being thrown.
                return false;
            }
        }
        /// <summary>
        /// 把所有修改记录写入到文件。
        /// </summary>
        public void Flush()
        {
            this.Save();
        }
        /// <summary>
        /// 把所有修改记录写入到文件。
        /// </summary>
        public void Save()
        {
            // Full mode writes every setting back to the file, not only the modified ones.
            this.configuration.Save(ConfigurationSaveMode.Full);
        }
    }
}

/*
 * Reads and writes Windows registry values given as a root option plus a backslash-separated path
 * whose last segment is the value name. GetBasioRegistryKey maps the option to a predefined root
 * key, and every reading, writing and listing method starts from it. The single-argument read and
 * write methods prepend INFOSYSTEMPATH and work under HKEY_LOCAL_MACHINE. GetKeyValue swallows any
 * failure and returns an empty string, while the writing methods let exceptions propagate.
 */
using System;

using Microsoft.Win32;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 对windows的注册表的引用的类型
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// 信息系统注册表路径
        /// </summary>
        public const string INFOSYSTEMPATH = @"SOFTWARE\ZentanorCadSoft\TSRevit\";
        /// <summary>
        /// 一些操作系统的基本键
        /// </summary>
        /// <param name="option">键选项</param>
        /// <returns>相应的注册表的键</returns>
        public static RegistryKey GetBasioRegistryKey(RegistryKeyOption option)
        {
            switch (option)
            {
                case RegistryKeyOption.HKEY_CLASSES_ROOT:
                    return Registry.ClassesRoot;
                case RegistryKeyOption.HKEY_CURRENT_USER:
                    return Registry.CurrentUser;
                case RegistryKeyOption.HKEY_LOCAL_MACHINE:
                    return Registry.LocalMachine;
                case RegistryKeyOption.HKEY_USERS:
                    return Registry.Users;
                case RegistryKeyOption.HKEY_PERFORMANCE_DATA:
                    return Registry.PerformanceData;
                case RegistryKeyOption.HKEY_CURRENT_CONFIG:
                    return Registry.CurrentConfig;
                case RegistryKeyOption.HKEY_DYN_DATA:
                    // Callers see two distinct outcomes here: an exception for HKEY_DYN_DATA, and
                    // null for an option that has no case.
                    throw new NotSupportedException();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Opens the path one segment at a time from the chosen root, read-only because OpenSubKey
        /// is called without a writable flag. Empty segments from doubled or trailing backslashes
        /// are dropped, so "A\B\" opens A and then B. It returns null as soon as a segment is
        /// missing, and it returns the root itself when the path has no segments.
        /// </summary>
        public static RegistryKey GetKey(RegistryKeyOption basic, string path)
        {
            RegistryKey key = GetBasioRegistryKey(basic);
            string[] ks = path.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string k in ks)
            {
                key = key.OpenSubKey(k);
                if (key == null)
                {
                    return key;
                }
            }
            return key;
        }
        /// <summary>
        /// 静态方法从注册表中读取键值
        /// </summary>
        /// <param name="strKeyName">键的名称</param>
        /// <returns>对应键的值</returns>
        public static string GetKeyValue(string strKeyName)
        {
            string strSubKeyName = RegistryHelper.INFOSYSTEMPATH;
            // Without this guard the path would end in a backslash, and the overload would read
            // the unnamed default value of the product key.
            if (strKeyName.Length == 0)
            {
                return string.Empty;
            }
            strSubKeyName += strKeyName;
            // This reads from HKEY_LOCAL_MACHINE under the product path. With key name "A\B" the
            // value B is read from the subkey SOFTWARE\ZentanorCadSoft\TSRevit\A.
            return GetKeyValue(RegistryKeyOption.HKEY_LOCAL_MACHINE, strSubKeyName);
        }
        /// <summary>
        /// Same steps and result as GetKeyValue(string).
        /// </summary>
        public static string GetZentanorKeyValue(string strKeyName)
        {
            string strSubKeyName = RegistryHelper.INFOSYSTEMPATH;
            if (strKeyName.Length == 0)
            {
                return string.Empty;
            }
            strSubKeyName += strKeyName;
            return GetKeyValue(RegistryKeyOption.HKEY_LOCAL_MACHINE, strSubKeyName);
        }
        /// <summary>
        /// 从注册表中获取一个键的值
        /// </summary>
        /// <param name="basic">根键</param>
        /// <param name="strKey">子键</param>
        /// <returns>注册表子键的值</returns>
        public static string GetKeyValue(RegistryKeyOption basic, string strKey)
        {
            string keyValue = string.Empty;
            try
            {
                RegistryKey theKey = RegistryHelper.GetBasioRegistryKey(basic);
                if (theKey != null)
                {
                    // The part before the last backslash is the subkey and the part after it is
                    // the value name; for "A\B\C", subkey A\B is opened and value C is read. A
                    // path with no backslash, a missing subkey or a missing value each throw here,
                    // and the catch leaves keyValue empty.
                    theKey = theKey.OpenSubKey(strKey.Substring(0, strKey.LastIndexOf('\\')));
                    // Non-string values come back through ToString, so a DWORD of 5 is returned as
                    // "5".
                    keyValue = theKey.GetValue(strKey.Substring(strKey.LastIndexOf('\\') + 1)).ToString();
                }
            }
            catch { }
            return keyValue;
        }
        /// <summary>
        /// 静态方法向注册表中写入数据
        /// </summary>
        /// <param name="strKeyName">要写入的键的名称</param>
        /// <param name="strKeyValue">要写入的键的值</param>
        public static void SetKeyValue(string strKeyName, string strKeyValue)
        {
            string strSubKeyName = RegistryHelper.INFOSYSTEMPATH;
            // As in GetKeyValue, an empty name would make the trailing backslash select the
            // unnamed default value, so the write is skipped.
            if (strKeyName.Length == 0)
            {
                return;
            }
            strSubKeyName += strKeyName;
            //调用重载的成员函数实现键的写入
            RegistryHelper.SetKeyValue(RegistryKeyOption.HKEY_LOCAL_MACHINE, strSubKeyName, strKeyValue);
        }
        /// <summary>
        /// Same steps as SetKeyValue(string, string).
        /// </summary>
        public static void SetZentanorKeyValue(string strKeyName, string strKeyValue)
        {
            string strSubKeyName = RegistryHelper.INFOSYSTEMPATH;
            if (strKeyName.Length == 0)
            {
                return;
            }
            strSubKeyName += strKeyName;
            //调用重载的成员函数实现键的写入
            RegistryHelper.SetKeyValue(RegistryKeyOption.HKEY_LOCAL_MACHINE, strSubKeyName, strKeyValue);
        }
        /// <summary>
        /// 将键值写入到注册表中
        /// </summary>
        /// <param name="basic">根键</param>
        /// <param name="strKey">子键</param>
        /// <param name="keyValue">值</param>
        public static void SetKeyValue(RegistryKeyOption basic, string strKey, string keyValue)
        {
            RegistryKey theKey = RegistryHelper.GetBasioRegistryKey(basic);
            //创建指定的子节点
            if (theKey != null)
            {
                // CreateSubKey opens the subkey for writing and creates any missing levels of the
                // path. The split at the last backslash matches GetKeyValue, so a value written
                // with "A\B" is read back with the same string.
                theKey = theKey.CreateSubKey(strKey.Substring(0, strKey.LastIndexOf('\\')));
                //写入键值
                theKey.SetValue(strKey.Substring(strKey.LastIndexOf('\\') + 1), keyValue);
            }
        }
        /// <summary>
        /// 将注册到注册表中
        /// </summary>
        /// <param name="basic">根键</param>
        /// <param name="strKey">子键</param>
        /// <param name="keyValue">子键值</param>
        public static void SetKeyValue(RegistryKeyOption basic, string strKey, Int32 keyValue)
        {
            RegistryKey theKey = RegistryHelper.GetBasioRegistryKey(basic);
            //创建指定的子节点
            if (theKey != null)
            {
                theKey = theKey.CreateSubKey(strKey.Substring(0, strKey.LastIndexOf('\\')));
                //写入键值
                theKey.SetValue(strKey.Substring(strKey.LastIndexOf('\\') + 1), keyValue, RegistryValueKind.DWord);
            }
        }
        /// <summary>
        /// Lists the names of the direct children of strKey under the chosen root. Returns null
        /// rather than an empty array when the root option has no case or the subkey does not
        /// exist.
        /// </summary>
        public static string[] GetAllSubKeys(RegistryKeyOption basic, string strKey)
        {
            string[] ret = null;
            RegistryKey theKey = RegistryHelper.GetBasioRegistryKey(basic);
            if (theKey != null)
            {
                theKey = theKey.OpenSubKey(strKey);
                if (theKey != null)
                {
                    ret = theKey.GetSubKeyNames();
                }
            }

            return ret;
        }
    }
}

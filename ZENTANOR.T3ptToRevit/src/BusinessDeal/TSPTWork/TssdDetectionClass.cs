/*
 * Detects which AutoCAD platforms a TSSD2014 install is registered for by reading the value names
 * under a current-user registry key and mapping each recognized version code to a display label
 * and an AutoCAD release string. Both failure paths, a missing key or no recognized code, show a
 * message and return an empty dictionary, so callers can test Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using ZENTANOR.DotNetDll;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork
{
    /// <summary>
    /// Tssd2014支持的AutoCad版本
    /// </summary>
    public class TssdDetectionClass
    {
        /// <summary>
        /// 获取支持的2014的最低版本的标识
        /// </summary>
        /// <returns>支持最低2014版本的版本标识</returns>
        /// 2014 R19.1
        /// 2013 R19.0
        /// 2012 R18.2
        /// 2011 R18.1
        /// 2010 R18.0
        public static Dictionary<string, string> GetVersionDict()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string cad = "";
            RegistryKey rk = RegistryHelper.GetKey(RegistryKeyOption.HKEY_CURRENT_USER, "SOFTWARE\\ZentanorCAD\\Tssd2014");
            if (rk == null)
            {
                MessageBox.Show("系统未安装TSSD2014,程序无法继续运行！");
                return dic;
            }
            var names = rk.GetValueNames();
            foreach (var item in names)
            {
                if (item.Contains("CAD"))
                {
                    // Substring(3) drops the first three characters, which yields the version code
                    // only when the name starts with CAD; for example "CAD182" gives "182" and
                    // adds "Tssd2014 For 2012" -> "R18.2". Names where CAD appears later, and
                    // unlisted codes, fall to default and are ignored.
                    cad = item.Substring(3);
                      switch (cad)
                    {
                        case "191":
                            // Add throws on a repeated key, so two value names yielding the same
                            // code would stop the scan here.
                            dic.Add("Tssd2014 For 2014", "R19.1");                            
                            break;
                        case "190":
                            dic.Add("Tssd2014 For 2013", "R19.0");
                            break;
                        case "182":
                            dic.Add("Tssd2014 For 2012", "R18.2");
                            break;
                        case "181":
                            dic.Add("Tssd2014 For 2011", "R18.1");
                            break;
                        case "180":
                            dic.Add("Tssd2014 For 2010", "R18.0");
                            break;
                        default:
                            break;
                    }                    
                }
            }

            if (dic.Count == 0)
            {
                "本程序需要AutoCAD2010及以上版本支持！".Show();
            }
            return dic;
        }
    }
}

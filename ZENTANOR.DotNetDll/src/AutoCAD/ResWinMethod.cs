using Microsoft.Win32;

namespace ZENTANOR.DotNetDll.AutoCAD
{
    /// <summary>
    /// 从注册表读取AutoCAD的安装信息
    /// </summary>
    public static class ResWinMethod
    {
        /// <summary>
        /// 指定发行版本(如 "R17.2")的AutoCAD安装目录：HKEY_LOCAL_MACHINE\SOFTWARE\Autodesk\AutoCAD\版本
        /// 下第一个带AcadLocation值的子项中的值；未安装时为空字符串
        /// </summary>
        public static string GetAcadLocation(string strRelease)
        {
            using (RegistryKey releaseKey = RegistryHelper.GetKey(RegistryKeyOption.HKEY_LOCAL_MACHINE, @"SOFTWARE\Autodesk\AutoCAD\" + strRelease))
            {
                if (releaseKey == null)
                {
                    return string.Empty;
                }
                foreach (string strProduct in releaseKey.GetSubKeyNames())
                {
                    using (RegistryKey productKey = releaseKey.OpenSubKey(strProduct))
                    {
                        object location = productKey == null ? null : productKey.GetValue("AcadLocation");
                        if (location != null && location.ToString().Length > 0)
                        {
                            return location.ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 公共方法(键值生成、路径、字符串、文件、磁盘、进程、字体等)
    /// </summary>
    public static class PubMethod
    {
        #region 键值和名称
        /// <summary>
        /// 生成新的GUID键值(32位十六进制，无连字符)
        /// </summary>
        public static string CreateGuidKey()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 生成唯一名称(用于类型名、事务名等)
        /// </summary>
        public static string CreateUniqueName()
        {
            return CreateGuidKey();
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 空引用或只含空白时为true
        /// </summary>
        public static bool IsNullOrEmpty(string strValue)
        {
            return strValue == null || strValue.Trim().Length <= 0;
        }

        /// <summary>
        /// 替换拼入SQL字符串常量的错误字符(单引号成对)，如 O'Brien 变为 O''Brien
        /// </summary>
        public static string ReplaceErrChar(string strValue)
        {
            return strValue == null ? string.Empty : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 去掉小数末尾的0，如 "1.500" 变为 "1.5"，"2.000" 变为 "2"；不含小数点的文本不变
        /// </summary>
        public static string RemoveEmptyZero(string strValue)
        {
            if (strValue == null || strValue.IndexOf('.') < 0) return strValue;
            return strValue.TrimEnd('0').TrimEnd('.');
        }

        /// <summary>
        /// 将数组按每组intCount个拆分，最后一组可能不足
        /// </summary>
        public static List<T[]> SplitArray<T>(T[] array, int intCount)
        {
            List<T[]> result = new List<T[]>();
            for (int i = 0; i < array.Length; i += intCount)
            {
                result.Add(array.Skip(i).Take(intCount).ToArray());
            }
            return result;
        }
        #endregion

        #region 文件和路径
        /// <summary>
        /// 连接两段路径，第二段开头的分隔符不使其成为根路径，如 ("C:\A\", "\B\c.txt") 得 C:\A\B\c.txt
        /// </summary>
        public static string Combine(string strPath1, string strPath2)
        {
            if (string.IsNullOrEmpty(strPath1)) return strPath2;
            if (string.IsNullOrEmpty(strPath2)) return strPath1;
            return strPath1.TrimEnd('\\', '/') + "\\" + strPath2.TrimStart('\\', '/');
        }

        /// <summary>
        /// 两个文件的内容是否相同(按MD5比较)，任一文件不存在时为false
        /// </summary>
        public static bool CompareFile(string strFileName1, string strFileName2)
        {
            if (!File.Exists(strFileName1) || !File.Exists(strFileName2)) return false;
            if (new FileInfo(strFileName1).Length != new FileInfo(strFileName2).Length) return false;
            return HashHelper.ComputeMD5(strFileName1) == HashHelper.ComputeMD5(strFileName2);
        }

        /// <summary>
        /// 在资源管理器中定位文件
        /// </summary>
        public static void NavigateFile(string strFullFileName)
        {
            Process.Start("explorer.exe", "/select,\"" + strFullFileName + "\"");
        }

        /// <summary>
        /// 获取文件类型(按扩展名)的系统图标，取不到时为null
        /// </summary>
        /// <param name="strFileName">文件名或扩展名，如 "a.rfa"、".rvt"</param>
        /// <param name="isLarge">大图标(32x32)或小图标(16x16)</param>
        public static Icon GetFileIcon(string strFileName, bool isLarge)
        {
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (isLarge ? SHGFI_LARGEICON : SHGFI_SMALLICON);
                SHGetFileInfo(strFileName, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);
                if (info.hIcon == IntPtr.Zero) return null;
                Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                DestroyIcon(info.hIcon);
                return icon;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// 写入操作日志(程序目录下 ZentanorTemps\Operate.log，每行一条，带时间)
        /// </summary>
        public static void WriteOpearte(string strMessage)
        {
            string strLogFile = Path.Combine(AppBaseInfo.TempPath, "Operate.log");
            File.AppendAllText(strLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strMessage + Environment.NewLine);
        }
        #endregion

        #region 磁盘和网络
        /// <summary>
        /// 驱动器剩余空间(字节)
        /// </summary>
        public static long GetDriveFreeSpace(string strDriveName)
        {
            return new DriveInfo(strDriveName).AvailableFreeSpace;
        }

        /// <summary>
        /// 驱动器剩余空间的显示文本，如 "12.5 GB"
        /// </summary>
        public static string GetDriveFreeSpaceFormat(string strDriveName)
        {
            return StringOperate.ConvertSizeFromLong(GetDriveFreeSpace(strDriveName).ToString());
        }

        /// <summary>
        /// 本机的IPv4地址，没有时为本机名
        /// </summary>
        public static string GetMachineIP()
        {
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork) return address.ToString();
            }
            return Dns.GetHostName();
        }

        /// <summary>
        /// 机器名对应的IPv4地址，解析不到时为空字符串
        /// </summary>
        public static string GetMachineIP(string strMachineName)
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(strMachineName))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork) return address.ToString();
                }
            }
            catch (SocketException)
            {
            }
            return string.Empty;
        }
        #endregion

        #region 进程
        /// <summary>
        /// 结束指定名称的全部进程，结束了至少一个时为true
        /// </summary>
        public static bool KillProcess(string strProcessName)
        {
            return KillProcess(strProcessName, 0L);
        }

        /// <summary>
        /// 结束指定名称且占用内存(工作集，字节)不小于lngMinMemory的进程，结束了至少一个时为true
        /// </summary>
        public static bool KillProcess(string strProcessName, long lngMinMemory)
        {
            bool blnKilled = false;
            foreach (Process process in Process.GetProcessesByName(strProcessName))
            {
                using (process)
                {
                    if (process.WorkingSet64 < lngMinMemory) continue;
                    try
                    {
                        process.Kill();
                        blnKilled = true;
                    }
                    catch (InvalidOperationException)
                    {
                        // the process has already exited
                    }
                }
            }
            return blnKilled;
        }
        #endregion

        #region 字体
        /// <summary>
        /// 系统已安装的字体
        /// </summary>
        public static FontFamily[] GetFontFamilys()
        {
            return new InstalledFontCollection().Families;
        }

        /// <summary>
        /// 系统已安装的字体名称
        /// </summary>
        public static string[] GetFontFamilyNames()
        {
            return GetFontFamilys().Select(f => f.Name).ToArray();
        }
        #endregion

        #region Win32
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
        #endregion
    }
}

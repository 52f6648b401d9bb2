using System;
using ZENTANOR.DotNetDll.Logger;
using System.Reflection;
using System.IO;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 为简易加密声明的系统级任务
    /// </summary>
    public static class SecurityLogger
    {
        private class SecurityLoggerProxy : SystemLogger
        {
            /// <summary>
            /// 日志文件
            /// </summary>
            public override string LogFileName
            {
                get 
                { 
                    // Logs go into a TSZRLogs folder next to the assembly, and the folder is
                    // created on demand each time the path is requested.
                    string path = System.IO.Path.GetDirectoryName(Assembly.GetAssembly(typeof(SecurityLogger)).Location);
                    path = System.IO.Path.Combine(path, "TSZRLogs");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    string filename = "TSZR_SECURITYLOG.txt";
                    string file = Path.Combine(path, filename);
                    // Once the main file exceeds 6 MB (6,291,456 bytes), writes go to the first of
                    // TSZR_SECURITYLOG_0.txt, _1.txt and so on that is not over 6 MB. The path is
                    // worked out again on every call.
                    if (File.Exists(file) && (new FileInfo(file)).Length > 6 * 1024 * 1024)
                    {
                        string name = "TSZR_SECURITYLOG";
                        int index = 0;
                        string newfile;
                        do
                        {
                            newfile = Path.Combine(path, name + "_" + index + ".txt");
                            index++;
                        } while (File.Exists(newfile) && (new FileInfo(newfile)).Length > 6 * 1024 * 1024);
                        file = newfile;
                    }
                    return file;
                }
            }
        }

        private static SecurityLoggerProxy __Default;
        private static SecurityLoggerProxy Default
        {
            get
            {
                // This is created lazily without a lock.
                if (__Default == null)
                {
                    __Default = new SecurityLoggerProxy();
                }
                return __Default;
            }
        }

        /// <summary>
        /// 获取上一次的错误信息
        /// </summary>
        public static Exception LastError
        {
            get
            {
                return Default.LastError;
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message"></param>
        public static bool Write(string message)
        {
            return Default.Write(message);
        }

        /// <summary>
        /// 异步输出信息
        /// </summary>
        /// <param name="message"></param>
        public static void WriterAsyn(string message)
        {
            Default.WriterAsyn(message);
        }

        /// <summary>
        /// 延迟写日志
        /// </summary>
        /// <param name="message"></param>
        public static void WriterDelay(string message)
        {
            Default.WriterDelay(message);
        }


        /// <summary>
        /// 延迟写日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="delay"></param>
        public static void WriterDelay(string message, int delay)
        {
            // The delay argument is not used. This overload behaves exactly like
            // WriterDelay(message).
            Default.WriterDelay(message);
        }
    }
}

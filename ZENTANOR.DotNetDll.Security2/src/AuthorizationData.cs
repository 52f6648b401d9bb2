/*
 * Reads an encrypted authorization text from a fixed file beside SchedulerConfigration.DllRunPath
 * and returns it decrypted with StringOperate.Decrypt. It returns an empty string when the file is
 * absent or any step throws. GetAuthorization runs the reader on a delegate through BeginInvoke
 * and then blocks until it finishes, so callers still receive the value synchronously. The static
 * lock keeps concurrent reads of the file from overlapping.
 */
using System;
using System.Text;
using System.IO;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 授权数据源访问类
    /// </summary>
    public sealed class AuthorizationData
    {
        #region 异步获取授权信息

        /// <summary>
        /// 异步获取授权数据信息线程安全锁状态
        /// </summary>
        private static object SyncObject = new object();

        /// <summary>
        /// 异步获取授权数据信息
        /// </summary>
        /// <returns></returns>
        private static string GetAuthorizationHandle()
        {
            lock (AuthorizationData.SyncObject)
            {
                try
                {
                    string authorizationFile = Path.Combine(SchedulerConfigration.DllRunPath, "ZENTANOR.Authorization.dll");
                    // The loop body returns on its first pass, so this works as a single existence
                    // check; a missing file falls through to the empty result.
                    while (File.Exists(authorizationFile))
                    {
                        // The whole file is read as UTF-8 text and decrypted in one piece.
                        using (StreamReader reader = new StreamReader(authorizationFile, Encoding.UTF8))
                        {
                            string value = reader.ReadToEnd();
                            value = StringOperate.Decrypt(value);
                            return value;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Reached when the file does not exist or when reading or decrypting threw,
                // because the catch above swallows every exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取授权数据信息源
        /// </summary>
        /// <returns></returns>
        public static string GetAuthorization()
        {
            AuthenDataHandler action = new AuthenDataHandler(GetAuthorizationHandle);
            IAsyncResult action1AsyncState = action.BeginInvoke(null, null);
            string authorization = string.Empty;

            // Blocks the caller until the handler has run. EndInvoke then hands back its string,
            // which is never null here.
            action1AsyncState.AsyncWaitHandle.WaitOne();
            authorization = action.EndInvoke(action1AsyncState);

            return authorization;
        }

        /// <summary>
        /// 异步请求授权
        /// </summary>
        /// <returns></returns>
        private delegate string AuthenDataHandler();

        #endregion
    }
}

/*
 * Logs the user in against a chosen server and keeps the session in the static LoginUserInfo and
 * in registry values. AutoLoginServer reads the last saved name, DPAPI-protected password and
 * server and passes them silently to TryLoginServer, which records the server, obtains the role
 * bus from ManageObjects, checks the account and on success calls InitLoginInfo. InitLoginInfo
 * fills LoginUserInfo and writes the credentials back, so the next automatic login finds them.
 * Most failures return false and leave the reason in LastErrMessage, shown to the user only when
 * the caller asks.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// 登录管理器
    /// </summary>
    public static class LoginManager
    {
        /// <summary>
        /// Starts empty so callers can read LastErrMessage before any login attempt without a null
        /// check.
        /// </summary>
        static LoginManager()
        {
            LastErrMessage = string.Empty;
        }

        /// <summary>
        /// 最后一次错误信息
        /// </summary>
        public static string LastErrMessage { get; private set; }

        /// <summary>
        /// 自动登录到服务器
        /// </summary>
        /// <returns></returns>
        public static bool AutoLoginServer()
        {
            string strUsrName;
            string strPassword;
            string tempServer;

            // 1.auto login
            strUsrName = RegistryHelper.GetKeyValue("LoginUserInfo.UsrName");
            // The stored value is decrypted for the current Windows user; an empty value is passed
            // on unchanged.
            strPassword = UnprotectPassword(RegistryHelper.GetKeyValue("LoginUserInfo.Password"));
            tempServer = RegistryHelper.GetKeyValue("LoginUserInfo.Server");
            // Only user name and server are required; an empty password still leads to a login
            // attempt.
            if (!string.IsNullOrEmpty(strUsrName)
                && !string.IsNullOrEmpty(tempServer))
            {
                // showErrorMessage is false, so an automatic login raises no dialogs and the
                // caller reads LastErrMessage instead.
                return TryLoginServer(tempServer, strUsrName, strPassword, false);
            }
            return false;
        }

        /// <summary>
        /// 尝试登录到服务器
        /// </summary>
        /// <param name="strServer"></param>
        /// <param name="strUsrName"></param>
        /// <param name="strPassword"></param>
        /// <param name="showErrorMessage">是否显示错误信息</param>
        /// <returns></returns>
        public static bool TryLoginServer(string strServer, string strUsrName, string strPassword, bool showErrorMessage)
        {
            try
            {
                // The server is recorded before SqlRoleBus is read; each connection failure below
                // resets it to null and calls ManageObjects.Dispose.
                ZENTANOR.FamilyDB.Componets.LoginUserInfo.LoginServer = strServer;
                RoleBus roleBus = null;
                try
                {
                    // Reading SqlRoleBus is where connection and database configuration errors
                    // surface; the three named exception types display their own message, while
                    // anything else shows a fixed connection-failure notice.
                    if (roleBus == null) roleBus = ManageObjects.SqlRoleBus;
                }
                catch (ServerConnectConfigException ex)
                {
                    LastErrMessage = ex.Message;
                    LoginUserInfo.LoginServer = null;
                    ManageObjects.Dispose();
                    if (showErrorMessage)
                    {
                        MessageShow.Show(ex);
                    }
                    return false;
                }
                catch (ServerNonConfigDatabaseException ex)
                {
                    LastErrMessage = ex.Message;
                    LoginUserInfo.LoginServer = null;
                    ManageObjects.Dispose();
                    if (showErrorMessage)
                    {
                        MessageShow.Show(ex);
                    }
                    return false;
                }
                catch (ServerDatabaseConfigException ex)
                {
                    LastErrMessage = ex.Message;
                    LoginUserInfo.LoginServer = null;
                    ManageObjects.Dispose();
                    if (showErrorMessage)
                    {
                        MessageShow.Show(ex);
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    LastErrMessage = ex.Message;
                    LoginUserInfo.LoginServer = null;
                    ManageObjects.Dispose();
                    if (showErrorMessage)
                    {
                        MessageShowBase.Infomation("尝试连接到服务器失败！");
                    }
                    return false;
                }
                // 尝试验证账户
                string strMessage;
                // A null result means the account was rejected, with the reason in strMessage,
                // which becomes LastErrMessage.
                UserDataEntity data = roleBus.UserLogin(strUsrName, strPassword, out strMessage);
                if (data == null)
                {
                    LastErrMessage = strMessage;
                    if (showErrorMessage)
                    {
                        MessageShowBase.Infomation(strMessage);
                    }
                    return false;
                }
                // 2.成功登录
                data.WorkServer = strServer;
                InitLoginInfo(data);
                LastErrMessage = string.Empty;
                return true;
            }
            catch
            {
                // Any unexpected failure, including one thrown by UserLogin, returns false without
                // updating LastErrMessage.
                return false;
            }
        }

        private static void InitLoginInfo(UserDataEntity data)
        {
            try
            {
                // Copies the account into the process-wide LoginUserInfo, then persists name,
                // protected password and server for AutoLoginServer to read later.
                LoginUserInfo.LoginServer = data.WorkServer;
                LoginUserInfo.LoginUserID = data.Usr_ID;
                LoginUserInfo.LoginUserName = data.UsrName;
                LoginUserInfo.LoginUserCnName = data.CnName;
                LoginUserInfo.LoginUserDeptID = data.Dept_ID;
                LoginUserInfo.LoginUserDeptName = data.DeptName;
                LoginUserInfo.WorkPath = data.WorkPath;

                RegistryHelper.SetKeyValue("LoginUserInfo.UsrName", data.UsrName);
                // Written through ProtectPassword, so for a non-empty password the registry holds
                // Base64 DPAPI output rather than the raw text.
                RegistryHelper.SetKeyValue("LoginUserInfo.Password", ProtectPassword(data.UsrPassword));
                RegistryHelper.SetKeyValue("LoginUserInfo.Server", data.WorkServer);
            }
            catch (Exception ex)
            {
                // A failure here only records the message; the account check has already succeeded
                // by this point.
                LastErrMessage = ex.Message;
            }
        }

        private static string ProtectPassword(string value)
        {
            // Null or empty passes through unchanged.
            if (string.IsNullOrEmpty(value)) return value;
            // CurrentUser scope ties the ciphertext to this Windows account, with no extra
            // entropy; Base64 turns the bytes into a string the registry can store.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        private static string UnprotectPassword(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                // A value that is not Base64, or cannot be decrypted for this user, is returned as
                // it is and used as the password.
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }
    }
}

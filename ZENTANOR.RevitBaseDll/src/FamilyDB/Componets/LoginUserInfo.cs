/*
 * Holds the logged-in user's identity, department, server and icon setting as process-wide static
 * properties. IsLogined derives login state from LoginUserID, and WorkPath reads and writes
 * AppBaseInfo.WorkPath directly.
 */
using System;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.FamilyDB.Componets
{
    public class LoginUserInfo
    {
        /// <summary>
        /// Runs once before first use, so ShowSmallIcon starts true unless a caller clears it.
        /// </summary>
        static LoginUserInfo()
        {
            LoginUserInfo.ShowSmallIcon = true;
        }
        public static string LoginServer { get; set; }
        public static bool ShowSmallIcon { get; set; }
        public static string LoginUserID { get; set; }
        public static string LoginUserName { get; set; }
        public static string LoginUserCnName { get; set; }
        public static string LoginUserDeptID { get; set; }
        public static string LoginUserDeptName { get; set; }
        public static bool IsLogined
        {
            get
            {
                // An ID that is null, empty or only whitespace, e.g. "  ", counts as logged out.
                return LoginUserInfo.LoginUserID != null && LoginUserInfo.LoginUserID.Trim().Length > 0;
            }
        }
        public static string WorkPath
        {
            get
            {
                return AppBaseInfo.WorkPath;
            }
            set
            {
                AppBaseInfo.WorkPath = value;
            }
        }
    }
}

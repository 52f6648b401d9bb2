namespace ZENTANOR.XTManage.Common
{
    /// <summary>
    /// The user logged in to the management centre, shared by the whole process. Records and
    /// permissions are written under LoginUserID.
    /// </summary>
    public static class LoginUserInfo
    {
        public static string LoginUserID { get; set; }
    }
}

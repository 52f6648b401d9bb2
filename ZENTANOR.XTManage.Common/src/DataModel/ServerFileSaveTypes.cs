namespace ZENTANOR.XTManage.Common.DataModel
{
    /// <summary>
    /// 枚举：文件存放分数
    /// </summary>
    public enum ServerFileSaveTypes
    {
        /// <summary>
        /// Starts at 1; the default value 0 matches no member.
        /// </summary>
        DBSystem=1,//系统数据库文件
        DBPublic=2,//公用数据库文件
        DBPrivate=3,//专用数据库文件
        Project=4,//工程文件
        NormerFile=5//规范文件或综合文件
    }
}

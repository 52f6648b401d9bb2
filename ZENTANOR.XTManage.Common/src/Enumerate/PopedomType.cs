namespace ZENTANOR.XTManage.Common.Enumerate
{
    #region  权限枚举
    /// <summary>
    /// 权限类型枚举
    /// </summary>
    public enum PopedomType
    {
        //藏，不可见
        Hide = 0,
        //可见，不可操作
        View = 1,
        //可维护，从后台数据库维护
        Maintenance = 2,
    }
    #endregion
}

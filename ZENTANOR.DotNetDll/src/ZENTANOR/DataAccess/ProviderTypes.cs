namespace ZENTANOR.DataAccess
{
    #region 定义数据库提供者枚举
    /// <summary>
    /// The numeric values may be stored or passed between components, so existing numbers must not
    /// be renumbered. Default = 0 is also what an uninitialised field holds.
    /// </summary>
    public enum ProviderTypes
    {
        Default = 0,
        SqlServer = 1,
        Oracle = 2,
        SQLite = 3,
        /// <summary>
        /// Other names under which callers name the same two providers.
        /// </summary>
        SqlClient = SqlServer,
        Sqlite = SQLite,
    }
    #endregion
}

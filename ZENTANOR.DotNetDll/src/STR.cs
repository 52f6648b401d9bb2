/*
 * Holds one internal string constant, named as the application title.
 */
namespace ZENTANOR.DotNetDll
{
    internal static class STR
    {
        #region 变量定义
        public const string AppTitle = "示例科技";
        #endregion
    }
}

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// 刚架柱设置缓存: the portal-frame column setup that is open, so that ColumnCmds shows it again
    /// instead of opening a second one; null while none is open.
    /// </summary>
    public class ColumnSetupCache
    {
        public static ISTSColumnSetup Default { get; set; }
    }
}

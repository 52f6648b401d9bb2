namespace ZENTANOR.TsptToRevit.Column
{
    /// <summary>
    /// 钢筋合并（ColumnDetailSheet.MergeLineRebar）用的键与根数
    /// </summary>
    internal class ca<TKey, TCount>
    {
        public TKey key;
        public TCount count;

        public ca(TKey key, TCount count)
        {
            this.key = key;
            this.count = count;
        }
    }
}

namespace ZENTANOR.TsptToRevit.Column
{
    /// <summary>
    /// 钢筋合并（ColumnDetailSheet.MergeLineRebar）用的键与根数
    /// </summary>
    internal class KeyCount<TKey, TCount>
    {
        public TKey key;
        public TCount count;

        public KeyCount(TKey key, TCount count)
        {
            this.key = key;
            this.count = count;
        }
    }
}

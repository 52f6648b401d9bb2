namespace ZENTANOR.Room.HelperClass
{
    /// <summary>
    /// 分组：组名及组内的构件
    /// </summary>
    public class KeyGroup<TKey, TValue>
    {
        public KeyGroup(TKey name, TValue sectons)
        {
            this.name = name;
            this.sectons = sectons;
        }

        /// <summary>
        /// 组名
        /// </summary>
        public TKey name;

        /// <summary>
        /// 组内的构件
        /// </summary>
        public TValue sectons;
    }
}

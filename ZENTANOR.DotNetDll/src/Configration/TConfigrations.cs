using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// 当前进程的设置值，按 TConfigNames 存取（初始设置的文字页写入）
    /// </summary>
    public class TConfigrations
    {
        private static TConfigrations __Default = null;

        private readonly Dictionary<TConfigNames, TConfigEntity> values = new Dictionary<TConfigNames, TConfigEntity>();

        /// <summary>
        /// 默认实例
        /// </summary>
        public static TConfigrations Default
        {
            get
            {
                if (__Default == null)
                {
                    __Default = new TConfigrations();
                }
                return __Default;
            }
        }

        /// <summary>
        /// 设置值；未设置时为 null
        /// </summary>
        public TConfigEntity this[TConfigNames name]
        {
            get
            {
                TConfigEntity entity;
                return values.TryGetValue(name, out entity) ? entity : null;
            }
            set
            {
                values[name] = value;
            }
        }
    }
}

using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 进程内共享的对象容器：持有延时回调等 IAllowDisposable 对象直到其完成(Disposable 为 true)，
    /// 使其计时器不被回收；加入新对象时移除已完成的对象。
    /// </summary>
    public sealed class ObjectManager
    {
        private static readonly ObjectManager __Default = new ObjectManager();
        private readonly List<IAllowDisposable> items = new List<IAllowDisposable>();

        private ObjectManager()
        {
        }

        /// <summary>
        /// 默认容器
        /// </summary>
        public static ObjectManager Default
        {
            get { return __Default; }
        }

        /// <summary>
        /// 加入对象
        /// </summary>
        public void Add(IAllowDisposable value)
        {
            lock (this.items)
            {
                this.items.RemoveAll(item => item.Disposable);
                this.items.Add(value);
            }
        }

        /// <summary>
        /// 当前持有的对象(副本)
        /// </summary>
        public IAllowDisposable[] Objects
        {
            get
            {
                lock (this.items)
                {
                    return this.items.ToArray();
                }
            }
        }
    }
}

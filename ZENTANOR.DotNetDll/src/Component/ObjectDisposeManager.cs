/*
 * Disposes registered objects once each has been kept for its timeout in seconds. Add and AddRang
 * wrap objects in DisposeableObject entries held in one list. A threading Timer calls
 * StartScavenge about once a second; it advances every entry's TotalSeconds, removes and disposes
 * those that reached Seconds, and stops the timer when the list is empty. Adding to a stopped
 * manager starts the timer again. Default hands out one lazily built shared instance, Create
 * builds independent ones with their own timers, and SyncObject is the lock around the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 一个超时对象的处理管理
    /// </summary>
    public sealed class ObjectDisposeManager : IDisposable
    {
        public class DisposeableObject
        {
            public DisposeableObject(IDisposable obj, int seconds)
            {
                this.Object = obj;
                this.Seconds = seconds;
                this.TotalSeconds = 0;
            }
            /// <summary>
            /// 可释放的对象
            /// </summary>
            public IDisposable Object { get; private set; }
            /// <summary>
            /// 超时时间:以秒单位
            /// </summary>
            public int Seconds { get; private set; }
            /// <summary>
            /// 总秒数
            /// </summary>
            public int TotalSeconds { get; set; }
        }
        /// <summary>
        /// Serves both as the list's initial capacity and as the size above which Add and AddRang
        /// run an extra scavenge before adding, so the extra pass starts at 101 entries.
        /// </summary>
        private const int maxCount = 100;
        List<DisposeableObject> listObjects = null;
        Timer timer = null;
        static ObjectDisposeManager _Default = null;
        /// <summary>
        /// 同步门户锁
        /// </summary>
        public object SyncObject = new object();
        /// <summary>
        /// 建立对象参数
        /// </summary>
        private ObjectDisposeManager()
        {
            this.timer = null;
            this.listObjects = new List<DisposeableObject>(maxCount);
            // The timer starts with the manager, even before anything is registered; the first
            // tick then finds an empty list and stops it again.
            this.Start();
        }
        /// <summary>
        /// 启动垃圾回收计时器
        /// </summary>
        private void Start()
        {
            // Stopping first ensures a restart never leaves an earlier Timer still firing.
            this.Stop();
            // Due time 0 fires the first tick at once, then every 1000 ms. The null state is what
            // lets StartScavenge tell a timer tick from a call made by Add.
            this.timer = new Timer(new TimerCallback(this.StartScavenge), null, 0, 1000);
        }
        /// <summary>
        /// 停止垃圾回收计时器
        /// </summary>
        private void Stop()
        {
            try
            {
                if (this.timer != null) this.timer.Dispose();
            }
            catch { }
            finally
            {
                this.timer = null;
            }
        }
        /// <summary>
        /// 垃圾回收操作
        /// </summary>
        /// <param name="state"></param>
        private void StartScavenge(object state)
        {
            DisposeableObject[] Is_objs;
            lock (this.SyncObject)
            {
                // A snapshot array is iterated so that listObjects.Remove can change the list
                // inside the loop.
                Is_objs = this.listObjects.ToArray();
                if (Is_objs == null || Is_objs.Length <= 0)
                {
                    // This runs inside the timer's own callback and sets timer to null, which is
                    // the signal Add and AddRang use to call Start again.
                    this.Stop();
                    return;
                }
                foreach (DisposeableObject Im_obj in Is_objs)
                {
                    // Only timer ticks advance the counter; Add passes this, so its pass only
                    // removes entries already due. Example: Seconds 3 gives 1, 2, 3 on three ticks
                    // and is disposed on the third tick after being added. Seconds 0 or less is
                    // due on the first check.
                    if (state == null) Im_obj.TotalSeconds++;
                    if (Im_obj.TotalSeconds >= Im_obj.Seconds)  //到达时间
                    {
                        try
                        {
                            // The entry is removed before Dispose runs. If Dispose throws, the
                            // exception is swallowed and the entry is already gone, so it is never
                            // retried.
                            this.listObjects.Remove(Im_obj);
                            Im_obj.Object.Dispose();
                        }
                        catch { }
                    }
                }//end foreach
            }
        }
        /// <summary>
        /// 将对象添加到垃圾回收队列
        /// </summary>
        /// <param name="value">一个可释放的对象</param>
        /// <param name="intSeconds">对象保存的时间:以秒为单位,最小为0,即立即释放</param>
        public void Add(IDisposable value, int intSeconds)
        {
            // Unlike AddRang, a negative intSeconds is kept as it is, and it expires like 0.
            if (value == null) return;
            // Running a scavenge here removes already expired entries without waiting for the
            // timer.
            if (this.Count > ObjectDisposeManager.maxCount)
                this.StartScavenge(this);
            // Count and the optional scavenge each take SyncObject by themselves, so another
            // thread may add entries between them and this lock.
            lock (this.SyncObject)
            {
                this.listObjects.Add(new DisposeableObject(value, intSeconds));
                // A null timer means the scavenger stopped itself on an empty list, so new entries
                // would never expire without this restart.
                if (this.timer == null)
                    this.Start();
            }
        }
        /// <summary>
        /// 将接口IDisposable对象添加到垃圾回收队列
        /// </summary>
        /// <param name="values">一个可释放的对象</param>
        /// <param name="intSeconds">对象保存的时间:以秒为单位,最小为0,即立即释放</param>
        public void AddRang(IAllowDisposable[] values, int intSeconds)
        {
            // A negative timeout becomes 1 second here rather than 0, so these objects wait one
            // tick.
            if (intSeconds < 0) intSeconds = 1;
            if (values == null || values.Length <= 0) return;
            if (this.Count > ObjectDisposeManager.maxCount)
                this.StartScavenge(this);
            lock (this.SyncObject)
            {
                // Each element gets its own entry, all with the same timeout; a null element is
                // not filtered out.
                foreach (IAllowDisposable value in values)
                    this.listObjects.Add(new DisposeableObject(value, intSeconds));
                if (this.timer == null)
                    this.Start();
            }
        }
        /// <summary>
        /// 列出所有垃圾回收对象数组
        /// </summary>
        public DisposeableObject[] Objects
        {
            get
            {
                DisposeableObject[] Is_Objects = null;
                lock (this.SyncObject)
                {
                    // The array is a copy of the list, but its DisposeableObject entries are the
                    // live ones, so their TotalSeconds keeps changing after this returns.
                    Is_Objects = this.listObjects.ToArray();
                }
                return Is_Objects;
            }
        }
        /// <summary>
        /// 获取总数
        /// </summary>
        public int Count
        {
            get
            {
                int intCount = 0;
                lock (this.SyncObject)
                {
                    intCount = this.listObjects.Count;
                }
                return intCount;
            }
        }
        #region 内部的自创建的单态
        public static ObjectDisposeManager Default
        {
            // The first access builds the shared instance with its running timer. Create bypasses
            // it and each manager scavenges on its own.
            get { return ObjectDisposeManager._Default ?? (ObjectDisposeManager._Default = new ObjectDisposeManager()); }
        }
        /// <summary>
        /// 创建一个可回收管理器
        /// </summary>
        /// <returns></returns>
        public static ObjectDisposeManager Create() { return new ObjectDisposeManager(); }
        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            lock (this.SyncObject)
            {
                // Every tracked object is disposed at once, whatever time it has left, and
                // failures are swallowed. The timer is not touched; its next tick finds the list
                // empty and stops.
                foreach (DisposeableObject Im_obj in this.listObjects)
                {
                    try
                    {
                        Im_obj.Object.Dispose();
                    }
                    catch { }
                }
                this.listObjects.Clear();
            }
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

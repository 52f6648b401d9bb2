/*
 * A Collection<T> that disposes items as they leave it. Clearing disposes every item, removing
 * disposes the removed item, and replacing disposes the old item before storing the new one.
 * Disposing the set clears it, so the items still held are disposed too.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 当集合被释放时,该集合的成员会被释放
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AllowDisposableSet<T> : Collection<T>, IDisposable
        where T : IAllowDisposable
    {
        protected override void ClearItems()
        {
            IList<T> itemss = this.Items;
            if (itemss != null)
            {
                foreach (T item in itemss)
                {
                    // Each item is disposed before base.ClearItems empties the list. If one
                    // Dispose throws, the loop stops and the list is left unchanged; an item added
                    // twice is disposed twice.
                    item.Dispose();
                }
            }
            base.ClearItems();
        }
        protected override void RemoveItem(int index)
        {
            if (index >= 0 && index < this.Count) this[index].Dispose();
            base.RemoveItem(index);
        }
        protected override void SetItem(int index, T item)
        {
            if (index >= 0 && index < this.Count)
            {
                IDisposable I_removedObj = (IDisposable)this[index];
                I_removedObj.Dispose();
            }
            base.SetItem(index, item);
        }
        public AllowDisposableSet()
        {
        }
        public virtual void Dispose()
        {
            this.Clear();
        }
    }
}

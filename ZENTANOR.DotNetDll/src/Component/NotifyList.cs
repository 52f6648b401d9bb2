/*
 * Extends Collection<T> so that every change raises an event after the underlying list has been
 * updated, which means handlers already see the new contents. Add and Insert both end in
 * InsertItem, and RemoveAt and Remove both end in RemoveItem; these raise ItemChanged with Add or
 * Remove and the affected item. Assigning through the indexer goes to SetItem, which raises
 * ItemOverrided with the old and new value. Clear goes to ClearItems, which raises one ItemCleared
 * carrying a snapshot of every removed item. All events run synchronously on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.DotNetDll.Component
{
    public class NotifyList<T> : System.Collections.ObjectModel.Collection<T>
    {
        public NotifyList()
            : base()
        {
        }

        /// <summary>
        /// The items are copied into a new List&lt;T&gt; because Collection&lt;T&gt; wraps the list
        /// it is given, so later changes to the source do not reach this list.
        /// </summary>
        public NotifyList(IEnumerable<T> collection)
            : base(new List<T>(collection))
        {
        }

        /// <summary>
        /// 添加items或移除items(不包含替换)
        /// </summary>
        public enum NotifyActions
        {
            Add,
            Remove
        }

        /// <summary>  
        /// Event for notifying registered observers when items are added, or removed(not include repalced)
        /// </summary> 
        public event EventHandler<ItemChangedEventArgs<T>> ItemChanged;
        public event EventHandler<ItemOverrideEventArgs<T>> ItemOverrided;
        /// <summary>
        /// Collection&lt;T&gt;.Clear does not call RemoveItem, so ItemChanged subscribers see no
        /// Remove for cleared items and must also listen here.
        /// </summary>
        public event EventHandler<ItemClearEventArgs<T>> ItemCleared;

        /// <summary>
        /// OnItemChanged
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemChanged(ItemChangedEventArgs<T> e)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }


        protected virtual void OnItemOverrided(ItemOverrideEventArgs<T> e)
        {
            if (ItemOverrided != null)
            {
                ItemOverrided(this, e);
            }
        }

        /// <summary>
        /// OnItemCleared
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemCleared(ItemClearEventArgs<T> e)
        {
            if (ItemCleared != null)
            {
                ItemCleared(this, e);
            }
        }


        /// <summary>
        /// T1 is separate from the list's T, but the list always builds these arguments with its
        /// own T.
        /// </summary>
        public class ItemChangedEventArgs<T1> : EventArgs
        {
            public ItemChangedEventArgs(NotifyActions changedAction, T1 data)
            {
                this.ChangedAction = changedAction;
                this.Data = data;
            }
            public NotifyActions ChangedAction { get; private set; }

            public T1 Data { get; private set; }
        }

        public class ItemOverrideEventArgs<T1> : EventArgs
        {
            public ItemOverrideEventArgs(T1 oldData, T1 newData)
            {
                this.OldData = oldData;
                this.NewData = newData;
            }
            public T1 OldData { get; private set; }

            public T1 NewData { get; private set; }
        }

        public class ItemClearEventArgs<T1> : EventArgs
        {
            public ItemClearEventArgs(T1[] data)
            {
                this.Datas = data;
            }

            public T1[] Datas { get; private set; }
        }

        protected override void ClearItems()
        {
            // The snapshot must be taken before base.ClearItems empties the list. For example, [a,
            // b] yields Datas [a, b], and an empty list still raises the event with an empty
            // array.
            var oldItems = this.ToArray();
            base.ClearItems();
            OnItemCleared(new ItemClearEventArgs<T>(oldItems));
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before removal; an invalid index throws here, before anything
            // changes or any event fires.
            T oldData = this[index];
            base.RemoveItem(index);
            this.OnItemChanged(new ItemChangedEventArgs<T>(NotifyActions.Remove, oldData));
        }

        //NotifyCollectionChangedAction.Replace
        protected override void SetItem(int index, T item)
        {
            T oldItem = default(T);
            // For an out-of-range index oldItem stays default, but base.SetItem then throws, so no
            // event is raised with that default.
            if (index >= 0 && index < Count)
            {
                oldItem = this[index];
            }
            base.SetItem(index, item);
            // This fires even when the same value is reassigned, so OldData can equal NewData.
            OnItemOverrided(new ItemOverrideEventArgs<T>(oldItem, item));
        }
        //NotifyCollectionChangedAction.Add
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            // The index is not passed on, so handlers learn which item was added but not where it
            // was placed.
            OnItemChanged(new ItemChangedEventArgs<T>(NotifyActions.Add, item ));
        }
    }
}

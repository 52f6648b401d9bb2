/*
 * Keeps a collection of PointMapped items. While an item is a member, its OwnerSet points back to
 * the set, and it is cleared when the item leaves through removal, replacement, Clear or Dispose.
 * Only insertions raise ItemAdded, which carries the new item in a PointMappedEventArgs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class PointMappedEventArgs : EventArgs
    {
        private PointMapped item;
        public PointMappedEventArgs(PointMapped item)
        {
            this.item = item;
        }
        public PointMapped Item { get { return item; } }

    }
    public class PointMappedSet : Collection<PointMapped>, IDisposable
    {
        public PointMappedSet()
        {
        }
        public  event EventHandler<PointMappedEventArgs> ItemAdded;

        protected override void ClearItems()
        {
            foreach (PointMapped i in this.Items)
            {
                if (i != null)
                {
                    // Entries are detached before base.ClearItems empties the list, because after
                    // that they can no longer be reached from here.
                    i.OwnerSet = null;
                }
            }
            base.ClearItems();
        }

        protected override void RemoveItem(int index)
        {
            // An index out of range skips the detach and lets base.RemoveItem throw
            // ArgumentOutOfRangeException.
            if ((index >= 0) && (index < this.Count))
            {
                var item = this[index];
                item.OwnerSet = null;
            }
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, PointMapped item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if ((index >= 0) && (index < this.Count))
            {
                var xitem = this[index];
                xitem.OwnerSet = null;
            }
            base.SetItem(index, item);
            // Replacing an item attaches the new one but does not raise ItemAdded.
            item.OwnerSet = this;
        }

        protected override void InsertItem(int index, PointMapped item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            base.InsertItem(index, item);
            // OwnerSet is set before ItemAdded fires, so handlers already see the item attached to
            // this set.
            item.OwnerSet = this;
            if (ItemAdded != null)
            {
                ItemAdded(this, new PointMappedEventArgs(item));
            }
        }

        public virtual void Dispose()
        {
            this.Clear();
        }


    }
}

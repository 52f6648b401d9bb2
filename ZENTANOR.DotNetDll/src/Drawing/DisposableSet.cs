using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZENTANOR.DotNetDll.Drawing
{
    /// <summary>
    /// This class holds a set of objects that implement <see cref="IDisposable"/>, and it disposes them all when it's cleared, removed from or changed in the collection, or when the <see cref="DisposableSet&lt;T&gt;"/> itself is being disposed.
    /// </summary>
    /// <typeparam name="T">Type of the objects in this collection.</typeparam>
    public class DisposableSet<T> : Collection<T>, IDisposable
        where T: IDisposable
    {
        /// <summary>
        /// Initializes a new empty instance of the <see cref="DisposableSet&lt;T&gt;"/> class.
        /// </summary>
        public DisposableSet() : base() { }

        /// <summary>
        /// Clears all the items in the collection, and disposes them.
        /// </summary>
        protected override void ClearItems()
        {
            // Every item is disposed before the base clears the list; a null item here throws and
            // leaves the collection uncleared.
            IList<T> items = this.Items;
            if (items != null)
            {
                foreach (T item in items)
                {
                    item.Dispose();
                }
            }

            base.ClearItems();
        }

        /// <summary>
        /// Removes the item at the specified index from the collection, and disposes it.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The dispose step only runs for a valid index; base.RemoveItem still throws for an
            // invalid one, so nothing is disposed in that case.
            if ((index >= 0) && (index < this.Count))
            {
                this[index].Dispose();
            }

            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces the item at the specified index, and disposes of the old item.
        /// </summary>
        /// <param name="index">The zero-based index of the item to replace.</param>
        /// <param name="item">The new value for the item at the specified index.</param>
        protected override void SetItem(int index, T item)
        {
            if ((index >= 0) && (index < this.Count))
            {
                // The old item is disposed even when it is the same object as the new item, which
                // then leaves a disposed object stored in the set.
                IDisposable @this = (IDisposable)this[index];
                @this.Dispose();
            }

            base.SetItem(index, item);
        }

        /// <summary>
        /// Disposes this collection and all of its objects.
        /// </summary>
        public virtual void Dispose() { this.Clear(); }
    }

    /// <summary>
    /// A set of <see cref="ImageDrawTracked"/> objects that automatically disposes of itself and its contents.
    /// </summary>
    public class ImageDrawTrackedSet : DisposableSet<ImageDrawTracked>
    {
        /// <summary>
        /// Initializes a new empty instance of the <see cref="ImageDrawTrackedSet"/> class.
        /// </summary>
        public ImageDrawTrackedSet()
        {
        }
    }
}

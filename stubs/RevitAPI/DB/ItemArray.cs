// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Not a host type: the shared body of the stand-in's array and set types (CurveArray,
    /// ElementSet, WallTypeSet, ...), a list with the members their callers use.
    /// </summary>
    public class ItemArray<T> : IEnumerable<T>
    {
        internal readonly List<T> items = new List<T>();

        public int Size { get { return items.Count; } }
        public bool IsEmpty { get { return items.Count == 0; } }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public T get_Item(int index) { return items[index]; }

        /// <summary>Adds at the end (the array form).</summary>
        public void Append(T item) { items.Add(item); }

        /// <summary>Adds unless already held (the set form); false when it was there.</summary>
        public bool Insert(T item)
        {
            if (items.Contains(item)) { return false; }
            items.Add(item);
            return true;
        }

        public bool Contains(T item) { return items.Contains(item); }
        public int Erase(T item) { return items.Remove(item) ? 1 : 0; }
        public void Clear() { items.Clear(); }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }
}

/*
 * Keeps an ordered list of MultiEditorItem objects behind members that add, insert, find, remove
 * and enumerate, so callers never hold the inner list itself. Items can be found by reference or
 * by their Label. Copies are handed out as arrays, while enumeration walks the inner list
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 一组多标签项目
    /// </summary>
    public class MultiEditorItemSet : IEnumerable<MultiEditorItem>
    {
        /// <summary>
        /// 内部维护的一组多标签项
        /// </summary>
        private List<MultiEditorItem> _Items;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiEditorItemSet()
        {
            _Items = new List<MultiEditorItem>();
        }

        /// <summary>
        /// 获取项目的数量
        /// </summary>
        public int Count { get { return _Items.Count; } }

        /// <summary>
        /// 按照索引获取项目
        /// </summary>
        /// <param name="index">索引(零基)</param>
        /// <returns>多标签编辑项目，如果索引无效将抛出异常</returns>
        public MultiEditorItem this[int index] { get { return _Items[index]; } }

        /// <summary>
        /// 转化为数组
        /// </summary>
        /// <returns>转化的数组</returns>
        public MultiEditorItem[] ToArray()
        {
            return _Items.ToArray();
        }
        /// <summary>
        /// Like ToArray, this builds a new array on every get. Changes to the returned array do not
        /// reach the set, and each read costs a copy.
        /// </summary>
        public MultiEditorItem[] Items
        {
            get
            {
                return _Items.ToArray();
            }
        }

        /// <summary>
        /// 添加一个新元素
        /// </summary>
        /// <param name="item">新元素项</param>
        public MultiEditorItem Add(MultiEditorItem item)
        {
            _Items.Add(item);
            return item;
        }
        /// <summary>
        /// Returns the item as its own derived type T, so a caller can add a subclass and keep
        /// using it in one expression.
        /// </summary>
        public T AddT<T>(T item) where T : MultiEditorItem
        {
            _Items.Add(item);
            return item;
        }

        /// <summary>
        /// 添加一组元素
        /// </summary>
        public IEnumerable<MultiEditorItem> AddRang(IEnumerable<MultiEditorItem> items)
        {
            // The argument itself is returned, not a copy; if it is a lazy sequence, enumerating
            // the result again evaluates it again.
            _Items.AddRange(items);
            return items;
        }

        /// <summary>
        /// 在指定的位置插入一个项目
        /// </summary>
        /// <param name="index">索引（零基）</param>
        /// <param name="item">新插入的项</param>
        public MultiEditorItem Insert(int index, MultiEditorItem item)
        {
            _Items.Insert(index, item);
            return item;
        }

        /// <summary>
        /// 定位项目的索引
        /// </summary>
        /// <param name="item">待定位的项</param>
        /// <returns>索引（零基），如果不存在则返回-1</returns>
        public int IndexOf(MultiEditorItem item)
        {
            return _Items.IndexOf(item);
        }

        /// <summary>
        /// 按页面标签查找项目
        /// </summary>
        /// <param name="itemLable">待定位项的页面标签</param>
        /// <returns>找到的项，如果不存在则返回null</returns>
        public MultiEditorItem IndexOf(string itemLable)
        {
            // Scans in list order and returns the first item whose Label compares equal, so later
            // items with the same label are never found.
            for (int i = 0; i < _Items.Count; i++)
            {
                if (_Items[i].Label == itemLable)
                {
                    return _Items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 移除对象
        /// </summary>
        /// <param name="item">待移除对象</param>
        /// <returns>是否移除</returns>
        public bool Remove(MultiEditorItem item)
        {
            return _Items.Remove(item);
        }

        /// <summary>
        /// 移除对象
        /// </summary>
        public bool Remove(string itemLable)
        {
            // Only the first item with that label is removed; any others with the same label stay.
            var item = IndexOf(itemLable);
            if (item != null)
            {
                Remove(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移除指定位置的对象
        /// </summary>
        /// <param name="index">指定位置（零基）</param>
        /// <returns>如果成功则返回移除的项，如果不成功则返回null</returns>
        public MultiEditorItem RemoveAt(int index)
        {
            // Unlike the indexer, which throws on a bad index, an out-of-range index here returns
            // null and leaves the set unchanged.
            if (index >= 0 && index < _Items.Count)
            {
                MultiEditorItem item = _Items[index];
                _Items.RemoveAt(index);
                return item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 清除对象
        /// </summary>
        /// <returns>移除清除的项</returns>
        public MultiEditorItem[] Clear()
        {
            // The snapshot is taken before clearing so the caller gets every removed item; an
            // empty set returns an empty array.
            MultiEditorItem[] items = _Items.ToArray();
            _Items.Clear();
            return items;
        }

        /// <summary>
        /// 返回一个循环访问集合的枚举器。
        /// </summary>
        /// <returns>返回一个循环访问集合的枚举器。</returns>
        public IEnumerator<MultiEditorItem> GetEnumerator()
        {
            // The list's enumerator throws on its next MoveNext if the set is modified during a
            // foreach.
            return _Items.GetEnumerator();
        }

        /// <summary>
        /// 返回一个循环访问集合的枚举器。
        /// </summary>
        /// <returns>返回一个循环访问集合的枚举器。</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
    }
}

/*
 * Fills WinForms ComboBoxes with KeyValueEntity items and reads the selection back. Every loader
 * clears Items, adds one entity per source value and selects index 0 when anything was added.
 * Revit elements become Key = element id text, Value = element name and Tag = the element. Plain
 * values use their ToString for both Key and Value and keep the original object in Tag. Readers
 * take the selected entity's Key (GetValue, GetDouble) or its Tag (GetTagItem), and fall back to
 * the box text when the selection is not an entity. The select helpers match by Key or by Value,
 * so a stored choice can be restored after loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll
{
    /// <summary>
    /// 对combobox的扩展,使combobox一致和特异.或加入常用的功能.以省下大量代码.
    /// </summary>
    public static class ComboBoxExtend
    {
        #region 关键字 验证数字 读取combobox值

        /// <summary>
        /// Returns the selected entity's Key, so an element item yields its id text. When nothing
        /// is selected, or the selected item is not a KeyValueEntity, the trimmed Text is returned,
        /// and that may be an empty string.
        /// </summary>
        public static string GetValue(this ComboBox drpList)
        {
            if (drpList.SelectedItem is KeyValueEntity)
            {
                return ((KeyValueEntity)drpList.SelectedItem).Key;
            }
            return drpList.Text.Trim();
        }
        /// <summary>
        /// 读取combobox值,传入默认值.
        /// 
        /// 如果可编辑则读取值而不是Key.如果下拉菜单则读取Key.
        /// </summary>
        /// <param name="drpList">combobox</param>
        /// <param name="defaultValue">默认值</param>
        public static double GetDouble(this ComboBox drpList, double defaultValue)
        {
            // Null means the box was empty or its text did not parse; only then is defaultValue
            // returned.
            double? ret = drpList.GetDouble();
            if (ret != null) return ret.Value;
            return defaultValue;
        }
        /// <summary>
        /// 读取combobox值.如果是列表则是用Key值.
        /// </summary>
        public static double? GetDouble(this ComboBox drpList)
        {
            string strValue = string.Empty;
            // Only a DropDownList reads the Key of the selected entity. An editable box always
            // parses its Text, so a typed value takes priority over the selected item's Key.
            if (drpList.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                object item = drpList.SelectedItem;
                if (item != null && item is KeyValueEntity )
                {
                    strValue = ((KeyValueEntity)item).Key;
                }
                else
                {
                    strValue = drpList.Text.Trim();
                }
            }
            else
            {
                strValue = drpList.Text.Trim();
            }

            // Empty text gives null without parsing. double.TryParse follows the current culture,
            // so "2.5" gives 2.5 where '.' is the decimal separator; any text that does not parse
            // also gives null.
            if (strValue.Length <= 0) return null;
            double result;
            if (double.TryParse(strValue, out result))
            {
                return result;
            }
            return null;
        }

        #endregion

        #region 读取其中itemTag 并与文描绑定

        public static object GetTagItem(this ComboBox drpList)
        {
            // Stays null when nothing is selected or when the selected item is a plain object
            // rather than a KeyValueEntity.
            object tag = null;
            if (drpList.SelectedItem is KeyValueEntity)
            {
                tag = ((KeyValueEntity)drpList.SelectedItem).Tag;
            }
            return tag;
        }
        public static T GetTagItemT<T>(this ComboBox drpList) where T : class
        {
            object value = GetTagItem(drpList);
            // The as cast yields null when the Tag is not a T, so the caller cannot tell a Tag of
            // the wrong type from an empty selection.
            if (value != null) return value as T;
            return default(T);
        }

        #endregion

        #region Document元素数据加载EasyType为KeyValue加载项

        #region DataBind Items/Values
        /// <summary>
        /// TElement转换成ElementId
        /// </summary>
        /// <typeparam name="T">Element</typeparam>
        /// <param name="drpList">ComboBox</param>
        /// <param name="listEle">元素</param>
        public static void DataBindT<T>(this ComboBox drpList, IList<T> listEle) where T : Element
        {
            // Each T is already an Element, so the cast only retypes the list for the array
            // overload.
            Element[] eles = listEle.Cast<Element>().ToArray();
            drpList.DataBindEx(eles);

        }

        public static void DataBindEx(this ComboBox drpList, Element[] listEle)
        {
            // Clearing first makes a repeated bind replace the list rather than append to it.
            // Selecting the first item afterwards gives GetValue something to read.
            drpList.Items.Clear();
            foreach (var ele in listEle)
            {
                drpList.Items.Add(ele.CreateKeyValueItem());
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// 指定Value的同时自动加载到当前项.
        /// </summary>
        public static void DataBindEx(this ComboBox drpList, Element[] listEle, string strDefaultValue)
        {
            drpList.Items.Clear();
            foreach (var ele in listEle)
            {
                drpList.Items.Add(ele.CreateKeyValueItem());
            }
            // Matches on Value, which for element items is the element name, not the id. When no
            // name matches, the first item is selected instead; an empty list leaves nothing
            // selected.
            var bl = drpList.SelectItemByValue(strDefaultValue);
            if (bl == false)
            {
                if (drpList.Items.Count > 0)
                {
                    drpList.SelectedIndex = 0;
                }
            }

        }
        public static void DataBindEx(this ComboBox drpList, double[] values)
        {
            List<object> objs = new List<object>();
            // Each double is boxed so that the object[] overload runs. Its Tag then holds the
            // double and Key/Value hold its ToString, so 2.5 gives Key "2.5".
            objs.AddRange(values.Cast<object>());
            drpList.DataBindEx(objs.ToArray());
        }
        public static void DataBindEx(this ComboBox drpList, string[] values)
        {
            // A string[] is passed directly as the params object[] array, so each string becomes
            // its own Key, Value and Tag.
            drpList.LoadItems(values);
        }
        /// <summary>
        /// 统一的ToString初始化ComboBox.
        /// </summary>
        public static void DataBindEx(this ComboBox drpList, object[] values)
        {
            drpList.LoadItems(values);
        }

        #endregion
        #region Load Items
        public static void LoadItems(this ComboBox drpList, params object[] values)
        {
            drpList.Items.Clear();
            foreach (var item in values)
            {
                // Key and Value both come from the item's ToString, so every item must be
                // non-null. Tag keeps the original object for GetTagItem.
                KeyValueEntity kv = new KeyValueEntity(item.ToString(), item.ToString());
                kv.Tag = item;
                drpList.Items.Add(kv);
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }
        public static void LoadItems(this ComboBox drpList, KeyValueEntity[] kvs)
        {
            drpList.Items.Clear();
            foreach (var item in kvs)
            {
                // Entities are added as given, so their Key, Value and Tag are whatever the caller
                // set.
                drpList.Items.Add(item);

            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }

        public static void LoadItemsT<Tkey, TValue>(this ComboBox drpList, Tkey[] keys, TValue[] values)
        {
            drpList.Items.Clear();
            // Pairs keys[i] with values[i]. values must hold at least as many entries as keys; any
            // extra values are ignored.
            for (int i = 0; i < keys.Length; i++)
            {
                drpList.Items.Add(CreateKeyValueItem(keys[i], values[i]));
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }
        public static void LoadItemsT<T>(this ComboBox drpList, IEnumerable<T> items) where T : Element
        {
            drpList.Items.Clear();
            foreach (var item in items)
            {
                drpList.Items.Add(CreateKeyValueItem(item as Element));
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }
        #endregion
        #region Load Element
        /// <summary>
        /// 变成类似于TElementConverForItemBind
        /// </summary>
        public static void LoadItemsT<T>(this ComboBox drpList, Document doc) where T : class
        {
            // No comparer and no reversal, so items appear in the order FilterElements returns
            // them.
            drpList.LoadItemsT<T>(doc, (IComparer<T>)null, false);
        }

        public static void LoadItemsT<T>(this ComboBox drpList, Document doc, IComparer<T> sort, bool isReverse) where T : class
        {
            drpList.Items.Clear();
            var elems = doc.FilterElements<T>();
            // Sorting runs before reversal. With a comparer, isReverse gives descending order;
            // without one, it just reverses the document order.
            if (sort != null)
                elems.Sort(sort);
            if (isReverse == true)
            {
                elems.Reverse();
            }
            foreach (var item in elems)
            {
                drpList.Items.Add(CreateKeyValueItem(item as Element));
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }

        public static void LoadItemsT<T>(this ComboBox drpList, Document doc, IFilterName<T> filter) where T : class
        {
            drpList.LoadItemsT(doc, filter, null, false);
        }
        public static void LoadItemsT<T>(this ComboBox drpList, Document doc, IFilterName<T> filter, IComparer<T> sort, bool isReverse) where T : class
        {
            drpList.Items.Clear();
            var elems = doc.FilterElements<T>();
            if (sort != null)
                elems.Sort(sort);
            if (isReverse == true)
            {
                elems.Reverse();
            }
            if (filter != null)
            {
                // The list is rebuilt in place from a snapshot, so the items that pass IsPass keep
                // their sorted order.
                var lasttemp = elems.ToArray();
                elems.Clear();
                foreach (var item in lasttemp)
                {
                    if (filter.IsPass(item)) elems.Add(item);
                }
            }
            foreach (var item in elems)
            {
                drpList.Items.Add(CreateKeyValueItem(item as Element));
            }
            if (drpList.Items.Count > 0)
            {
                drpList.SelectedIndex = 0;
            }
        }

        #endregion


        /// <summary>
        /// The id's IntegerValue text becomes the Key, so GetValue returns "12345" for element id
        /// 12345, while Value carries the element name.
        /// </summary>
        public static KeyValueEntity CreateKeyValueItem(this Element elem)
        {
            return new KeyValueEntity()
            {
                Key = elem.Id.IntegerValue.ToString(),
                Value = elem.Name,
                Tag = elem,
            };
        }
        /// <summary>
        /// Tag holds the key object, not the value, so GetTagItem on such an item returns the key.
        /// </summary>
        public static KeyValueEntity CreateKeyValueItem<Tkey, TValue>(this Tkey key, TValue value)
        {
            return new KeyValueEntity()
            {
                Key = key.ToString(),
                Value = value.ToString(),
                Tag = key
            };
        }
        /// <summary>
        /// Applies the same per-pair rule as CreateKeyValueItem over parallel arrays; values must
        /// be at least as long as keys.
        /// </summary>
        public static KeyValueEntity[] CreateKeyValueItems<Tkey, TValue>(Tkey[] keys, TValue[] values)
        {
            var lists = new List<KeyValueEntity>();
            for (int i = 0; i < keys.Length; i++)
            {
                KeyValueEntity kv = new KeyValueEntity();
                kv.Key = keys[i].ToString();
                kv.Value = values[i].ToString();
                kv.Tag = keys[i];
                lists.Add(kv);

            }
            return lists.ToArray();
        }

        #region SelectItem Text/Value/key
        /// <summary>
        /// Scans in order and selects the first match. KeyValueEntity items are compared by Key and
        /// any other item by its ToString. Returns false and leaves the selection unchanged when
        /// nothing matches.
        /// </summary>
        public static bool SelectItemBykey(this ComboBox drpList, string strKey)
        {
            for (int i = 0; i < drpList.Items.Count; i++)
            {
                object entry = drpList.Items[i];
                if (entry is KeyValueEntity)
                {
                    if (((KeyValueEntity)entry).Key == strKey)
                    {
                        drpList.SelectedIndex = i;
                        return true;
                    }
                }
                else if (entry.ToString() == strKey)
                {
                    drpList.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same scan as SelectItemBykey, but compared against Value. For element items that is the
        /// element name, so with duplicate names the first one is selected.
        /// </summary>
        public static bool SelectItemByValue(this ComboBox drpList, string strValue)
        {
            for (int i = 0; i < drpList.Items.Count; i++)
            {
                object entry = drpList.Items[i];
                if (entry is KeyValueEntity)
                {
                    if (((KeyValueEntity)entry).Value == strValue)
                    {
                        drpList.SelectedIndex = i;
                        return true;
                    }
                }
                else if (entry.ToString() == strValue)
                {
                    drpList.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        #endregion
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 多参数编辑器: shows MultiEditorItems as rows of label and editing control, either in one
    /// list or grouped on tab pages, and reads their values back by label.
    /// </summary>
    public class MultiEditor : UserControl
    {
        private const int RowHeight = 26;

        private readonly MultiEditorItemCollection editorItems = new MultiEditorItemCollection();

        /// <summary>
        /// Raised when the value of any entry changes.
        /// </summary>
        public event EventHandler<EditorItemValueChangedEventArgs> EditorItemValueChanged;

        /// <summary>
        /// Raised with the changed entries whenever an entry's value changes.
        /// </summary>
        public event EventHandler<EditorValueChangedEventArgs> EditorValueChanged;

        /// <summary>
        /// Replaces the entries with one list; the label column fits the widest label.
        /// </summary>
        public void LoadEditorItems(MultiEditorItem[] items)
        {
            LoadEditorItems(items, 0);
        }

        /// <summary>
        /// Replaces the entries with one list whose label column is intLableWidth wide (0 fits the
        /// widest label).
        /// </summary>
        public void LoadEditorItems(MultiEditorItem[] items, int intLableWidth)
        {
            ClearEditorItems();
            this.Controls.Add(CreateItemsPanel(items, intLableWidth));
        }

        /// <summary>
        /// Replaces the entries with one tab page per group, named by tabPageNames in order.
        /// </summary>
        public void LoadGroupEditorItems(List<MultiEditorItem[]> itemGroups, string[] tabPageNames)
        {
            LoadGroupEditorItems(itemGroups, tabPageNames, 1);
        }

        /// <summary>
        /// As above, each page laying its entries out in intColumnCount label/control column pairs,
        /// row by row.
        /// </summary>
        public void LoadGroupEditorItems(List<MultiEditorItem[]> itemGroups, string[] tabPageNames, int intColumnCount)
        {
            ClearEditorItems();
            TabControl tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            for (int i = 0; i < itemGroups.Count; i++)
            {
                TabPage page = new TabPage(tabPageNames != null && i < tabPageNames.Length ? tabPageNames[i] : string.Empty);
                page.Controls.Add(CreateItemsPanel(itemGroups[i], 0, intColumnCount));
                tabControl.TabPages.Add(page);
            }
            this.Controls.Add(tabControl);
        }

        /// <summary>
        /// The first entry with this label, or null.
        /// </summary>
        public MultiEditorItem GetEditorItem(string strLable)
        {
            foreach (MultiEditorItem item in editorItems)
            {
                if (item.Label == strLable)
                {
                    return item;
                }
            }
            return null;
        }

        public T GetEditorItemT<T>(string strLable) where T : MultiEditorItem
        {
            return GetEditorItem(strLable) as T;
        }

        /// <summary>
        /// The value of the entry with this label as a double; a missing label throws
        /// NotFindLableException.
        /// </summary>
        public double GetDouble(string strLable)
        {
            MultiEditorItem item = GetEditorItem(strLable);
            if (item == null)
            {
                throw new NotFindLableException(strLable);
            }
            return Convert.ToDouble(item.Value);
        }

        /// <summary>
        /// Enables or disables the entry with this label; an unknown label is ignored.
        /// </summary>
        public void SetEnabled(string strLable, bool enabled)
        {
            MultiEditorItem item = GetEditorItem(strLable);
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }

        /// <summary>
        /// Enables or disables the whole editor; the forms read Enabled to tell whether its
        /// entries apply.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            this.Enabled = enabled;
        }

        /// <summary>
        /// The parameters of all entries marked IsParameter: the entry's data reader decides them
        /// when it has one, else the label names the value.
        /// </summary>
        public Dictionary<ParameterName, object> GetNamedParams()
        {
            Dictionary<ParameterName, object> namedParams = new Dictionary<ParameterName, object>();
            foreach (MultiEditorItem item in editorItems)
            {
                if (!item.IsParameter)
                {
                    continue;
                }
                if (item.ExtendInfo.DataReader != null)
                {
                    foreach (KeyValuePair<ParameterName, object> pair in item.ExtendInfo.DataReader.GetNamedParams(item))
                    {
                        namedParams.Add(pair.Key, pair.Value);
                    }
                }
                else
                {
                    namedParams.Add(new ParameterName(item.Label), item.Value);
                }
            }
            return namedParams;
        }

        protected virtual void OnEditorItemValueChanged(EditorItemValueChangedEventArgs e)
        {
            if (EditorItemValueChanged != null)
            {
                EditorItemValueChanged(this, e);
            }
            if (EditorValueChanged != null)
            {
                EditorValueChanged(this, new EditorValueChangedEventArgs(new MultiEditorItem[] { e.EditorItem }));
            }
        }

        private void Item_ValueChanged(object sender, EventArgs e)
        {
            OnEditorItemValueChanged(new EditorItemValueChangedEventArgs((MultiEditorItem)sender));
        }

        /// <summary>
        /// Detaches the current entries; their controls are taken out before the old layout is
        /// disposed, so they survive it.
        /// </summary>
        private void ClearEditorItems()
        {
            foreach (MultiEditorItem item in editorItems)
            {
                item.ValueChanged -= Item_ValueChanged;
                if (item.Control.Parent != null)
                {
                    item.Control.Parent.Controls.Remove(item.Control);
                }
            }
            editorItems.Clear();
            while (this.Controls.Count > 0)
            {
                Control old = this.Controls[0];
                this.Controls.RemoveAt(0);
                old.Dispose();
            }
        }

        private Control CreateItemsPanel(MultiEditorItem[] items, int intLableWidth, int intColumnCount = 1)
        {
            intColumnCount = Math.Max(1, intColumnCount);
            int rowCount = (items.Length + intColumnCount - 1) / intColumnCount;
            MultiEditorItemCollection group = new MultiEditorItemCollection(items);
            if (intLableWidth <= 0)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    intLableWidth = Math.Max(group.ItemMinLableWidth, group.GetMaxLableWidth(g, this.Font));
                }
            }
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            panel.ColumnCount = 2 * intColumnCount;
            for (int c = 0; c < intColumnCount; c++)
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, intLableWidth));
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / intColumnCount));
            }
            panel.RowCount = rowCount + 1;
            for (int i = 0; i < items.Length; i++)
            {
                int row = i / intColumnCount, column = 2 * (i % intColumnCount);
                MultiEditorItem item = items[i];
                Label label = new Label();
                label.Text = item.Label;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Dock = DockStyle.Fill;
                item.Control.Name = item.Label;
                item.Control.Dock = DockStyle.Fill;
                if (column == 0)
                {
                    panel.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight * item.Label.Split('\n').Length));
                }
                panel.Controls.Add(label, column, row);
                panel.Controls.Add(item.Control, column + 1, row);
                item.ValueChanged += Item_ValueChanged;
                editorItems.Add(item);
            }
            // The last row takes the remaining height, so the entries stay at the top.
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            return panel;
        }
    }

    /// <summary>
    /// Carries the entry whose value changed.
    /// </summary>
    public class EditorItemValueChangedEventArgs : EventArgs
    {
        public EditorItemValueChangedEventArgs(MultiEditorItem editorItem)
        {
            this.EditorItem = editorItem;
        }

        public MultiEditorItem EditorItem { get; private set; }
    }

    /// <summary>
    /// Thrown when an editor has no entry with the requested label.
    /// </summary>
    public class NotFindLableException : Exception
    {
        public NotFindLableException(string strLable)
            : base("未找到编辑项: " + strLable)
        {
        }
    }
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// Drop-down column whose cells also take typed values that are not in their lists;
    /// Numeric restricts typing to numbers.
    /// </summary>
    public class DataGridViewComboBoxColumnExtend : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxColumnExtend()
        {
            this.CellTemplate = new DataGridViewComboBoxCellExtend();
        }

        /// <summary>
        /// Numeric setting of the column's cells; setting it applies to every cell of the column.
        /// </summary>
        [DefaultValue(null)]
        public bool? Numeric
        {
            get { return ((DataGridViewComboBoxCellExtend)this.CellTemplate).Numeric; }
            set
            {
                ((DataGridViewComboBoxCellExtend)this.CellTemplate).Numeric = value;
                if (this.DataGridView != null)
                {
                    foreach (DataGridViewRow row in this.DataGridView.Rows)
                    {
                        DataGridViewComboBoxCellExtend cell = row.Cells[this.Index] as DataGridViewComboBoxCellExtend;
                        if (cell != null)
                        {
                            cell.Numeric = value;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drop-down cell that keeps and shows values missing from its list, and whose Items accept
    /// whole arrays and lists of any element type.
    /// </summary>
    public class DataGridViewComboBoxCellExtend : DataGridViewComboBoxCell
    {
        private ItemCollection items;

        /// <summary>
        /// When true, only digits, the decimal point and the minus sign can be typed.
        /// </summary>
        public bool? Numeric { get; set; }

        public new ItemCollection Items
        {
            get
            {
                if (items == null)
                {
                    items = new ItemCollection(base.Items);
                }
                return items;
            }
        }

        /// <summary>
        /// The drop-down that edits the cell.
        /// </summary>
        public override Type EditType
        {
            get { return typeof(DataGridViewComboBoxEditingControlExtend); }
        }

        public override object Clone()
        {
            DataGridViewComboBoxCellExtend cell = (DataGridViewComboBoxCellExtend)base.Clone();
            cell.Numeric = this.Numeric;
            return cell;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (this.DataSource == null && value != null && value != DBNull.Value && !base.Items.Contains(value))
            {
                return value.ToString();
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// The list entry shown as the text, else the text itself.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (this.DataSource != null)
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
            string text = Convert.ToString(formattedValue);
            foreach (object item in base.Items)
            {
                if (Convert.ToString(item) == text)
                {
                    return item;
                }
            }
            return text;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = this.DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                comboBox.Text = Convert.ToString(initialFormattedValue);
                comboBox.TextChanged -= EditingControl_TextChanged;
                comboBox.TextChanged += EditingControl_TextChanged;
                comboBox.KeyPress -= EditingControl_NumericKeyPress;
                if (this.Numeric == true)
                {
                    comboBox.KeyPress += EditingControl_NumericKeyPress;
                }
            }
        }

        public override void DetachEditingControl()
        {
            ComboBox comboBox = this.DataGridView == null ? null : this.DataGridView.EditingControl as ComboBox;
            if (comboBox != null)
            {
                comboBox.TextChanged -= EditingControl_TextChanged;
                comboBox.KeyPress -= EditingControl_NumericKeyPress;
            }
            base.DetachEditingControl();
        }

        /// <summary>
        /// Typing marks the cell as changed, so the typed text is committed.
        /// </summary>
        private static void EditingControl_TextChanged(object sender, EventArgs e)
        {
            IDataGridViewEditingControl editing = sender as IDataGridViewEditingControl;
            if (editing != null && editing.EditingControlDataGridView != null && ((Control)sender).Focused)
            {
                editing.EditingControlValueChanged = true;
                editing.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        private static void EditingControl_NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The cell's list. AddRange takes any array or list and adds its elements one by one.
        /// </summary>
        public class ItemCollection : IEnumerable
        {
            private readonly ObjectCollection inner;

            internal ItemCollection(ObjectCollection inner)
            {
                this.inner = inner;
            }

            public int Count
            {
                get { return inner.Count; }
            }

            public object this[int index]
            {
                get { return inner[index]; }
            }

            public int Add(object item)
            {
                return inner.Add(item);
            }

            public void AddRange(ICollection items)
            {
                foreach (object item in items)
                {
                    inner.Add(item);
                }
            }

            public void AddRange(params object[] items)
            {
                inner.AddRange(items);
            }

            public bool Contains(object item)
            {
                return inner.Contains(item);
            }

            public void Remove(object item)
            {
                inner.Remove(item);
            }

            public void Clear()
            {
                inner.Clear();
            }

            public IEnumerator GetEnumerator()
            {
                return inner.GetEnumerator();
            }
        }
    }
}

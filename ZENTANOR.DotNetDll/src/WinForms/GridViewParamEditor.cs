/*
 * A user control that shows parameters in a two-column grid and reads the edited values back. The
 * name column is read-only and the value column is a combo-box column. The GridView getter builds
 * the grid on first access, and every member goes through it, so the grid exists whenever it is
 * needed. LoadEditorRows replaces all rows from GridEditorRow descriptors and copies each
 * descriptor's Tag onto its grid row. Parameters, ParametersNumber and their KeyTag variants walk
 * the rows in display order and build a new dictionary on each read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class GridViewParamEditor : TUserControl
    {

        /// <summary>
        /// Backing field for GridView; it stays null until GridView is first read.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Both column properties look columns up by name through GridView, so reading either one
        /// also builds the grid.
        /// </summary>
        public DataGridViewColumn ColumnLable
        {
            get { return GridView.Columns[ParamName]; }
        }

        public DataGridViewColumn ColumnValue
        {
            get { return GridView.Columns[ParamValue]; }
        }
        private const string ParamName = "ParamName";
        private const string ParamValue = "ParamValue";
        /// <summary>
        /// Reading GridView builds the grid and adds it to Controls during construction rather than
        /// on first use.
        /// </summary>
        public GridViewParamEditor()
        {
            DataGridView view = GridView;
        }
        /// <summary>
        /// LoadEditorRows reads GridView first, so the grid exists before any rows are added.
        /// </summary>
        public GridViewParamEditor(GridEditorRow[] rows)
        {
            LoadEditorRows(rows);
        }
        /// <summary>
        /// Builds the grid once and docks it to fill the control. Users can't add, delete or resize
        /// rows, so the rows are exactly what LoadEditorRows puts in.
        /// </summary>
        public DataGridView GridView
        {
            get
            {
                if (dataGridView == null)
                {
                    dataGridView = new DataGridView();

                    ///列ParamName
                    DataGridViewTextBoxColumn ParamNameColumn = new DataGridViewTextBoxColumn();
                    DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                    dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dataGridViewCellStyle1.Padding = new Padding(6, 0, 0, 0);
                    dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
                    ParamNameColumn.DefaultCellStyle = dataGridViewCellStyle1;
                    ParamNameColumn.FillWeight = 100.4367F;
                    ParamNameColumn.HeaderText = "参数名";
                    ParamNameColumn.Name = ParamName;
                    ParamNameColumn.ReadOnly = true;
                    ///列ParamValue
                    DataGridViewComboBoxColumnExtend ParamValueColumn = new DataGridViewComboBoxColumnExtend();
                    ParamValueColumn.AutoComplete = false;
                    ParamValueColumn.DataSource = null;
                    ParamValueColumn.DisplayMember = null;
                    ParamValueColumn.FillWeight = 99.56332F;
                    ParamValueColumn.HeaderText = "参数值";
                    ParamValueColumn.Name = ParamValue;
                    ParamValueColumn.Numeric = null;
                    ParamValueColumn.ValueMember = null;
                    dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                        ParamNameColumn,
                        ParamValueColumn});
                    dataGridView.Dock = DockStyle.Fill;
                    dataGridView.AllowUserToAddRows = false;
                    dataGridView.AllowUserToDeleteRows = false;
                    dataGridView.AllowUserToResizeRows = false;
                    dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    dataGridView.BackgroundColor = SystemColors.Control;
                    dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    dataGridView.ColumnHeadersVisible = false;
                    dataGridView.RowHeadersVisible = false;
                    dataGridView.RowTemplate.Height = 23;
                    dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                    dataGridView.ColumnHeadersHeight = 23;
                    dataGridView.ColumnHeadersVisible = true;
                    // When the pointer leaves the grid while a value cell is being edited, the
                    // edit is ended; see DataGridView_MouseLeave.
                    dataGridView.MouseLeave += DataGridView_MouseLeave;
                    this.Controls.Add(dataGridView);
                }
                return dataGridView;
            }
        }
        /// <summary>
        /// 返回参数值为数值类型得参数列表
        /// </summary>
        public Dictionary<string, double> ParametersNumber
        {
            get
            {
                DataGridView view = this.GridView;
                Dictionary<string, double> dicParam = new Dictionary<string, double>();
                foreach (DataGridViewRow row in view.Rows)
                {
                    dicParam.Add(row.Cells[ParamName].Value.ToString(), row.Cells[ParamValue].Value.ToString().ToDouble());
                }
                return dicParam;
            }
        }

        /// <summary>
        /// 返回参数值为数值类型得参数列表
        /// </summary>
        public Dictionary<KeyTag, double> ParametersNumber2
        {
            get
            {
                DataGridView view = this.GridView;
                Dictionary<KeyTag, double> dicParam = new Dictionary<KeyTag, double>();
                foreach (DataGridViewRow row in view.Rows)
                {
                    // KeyTag does not override Equals or GetHashCode, so each row gives its own
                    // key, compared by reference, even when names repeat. Entries can be found by
                    // enumerating the dictionary, not by building a new KeyTag.
                    KeyTag key = new KeyTag(row.Cells[ParamName].Value.ToString(), row.Tag);
                    dicParam.Add(key, row.Cells[ParamValue].Value.ToString().ToDouble());
                }
                return dicParam;
            }
        }
        public Dictionary<string, string> Parameters
        {
            get
            {
                DataGridView view = this.GridView;
                Dictionary<string, string> dicParam = new Dictionary<string, string>();
                foreach (DataGridViewRow row in view.Rows)
                {
                    // Convert.ToString turns a null value cell into an empty string, so only the
                    // name cell must be set. A repeated name still throws.
                    dicParam.Add(row.Cells[ParamName].Value.ToString(), Convert.ToString(row.Cells[ParamValue].Value));
                }
                return dicParam;
            }
        }
        public Dictionary<KeyTag, string> Parameters2
        {
            get
            {
                DataGridView view = this.GridView;
                Dictionary<KeyTag, string> dicParam = new Dictionary<KeyTag, string>();
                foreach (DataGridViewRow row in view.Rows)
                {
                    KeyTag key = new KeyTag(row.Cells[ParamName].Value.ToString(), row.Tag);
                    dicParam.Add(key, Convert.ToString(row.Cells[ParamValue].Value));
                }
                return dicParam;
            }
        }
        void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView view = sender as DataGridView;
            // This handler is attached only to dataGridView, so sender is always that grid.
            if (view.CurrentCell != null && view.CurrentCell.IsInEditMode)
            {
                if (view.Rows.Count > 0 && view.Columns.Count > 0)
                {
                    // Setting the current cell to column 0 of the same row, the read-only name
                    // cell, commits the pending edit and leaves the selection on that row.
                    view.CurrentCell = view.Rows[view.CurrentCell.RowIndex].Cells[0];
                }
            }
        }

        /// <summary>
        /// 重设数据
        /// </summary>
        /// <param name="rows"></param>
        public bool LoadEditorRows(params GridEditorRow[] rows)
        {
            // Clearing first makes this a full replacement, so rows from an earlier call are
            // dropped. A null rows array throws at rows.Length.
            DataGridView view = this.GridView;
            view.Rows.Clear();
            for (int i = 0; i < rows.Length; i++)
            {
                GridEditorRow param = rows[i];
                // Each row is added empty and then filled cell by cell. The name is also set as
                // the tooltip so that a long label can be read in full.
                int index = view.Rows.Add();
                DataGridViewRow dataGridViewRow = view.Rows[index];
                dataGridViewRow.Tag = param.Tag;
                DataGridViewTextBoxCell cellLable = (DataGridViewTextBoxCell)dataGridViewRow.Cells[ParamName];
                cellLable.Value = param.Lable;
                cellLable.ToolTipText = param.Lable;
                // The cast assumes the value column produces DataGridViewComboBoxCellExtend cells.
                // The item list is replaced for each row, so a row offers only its own choices,
                // and the default value is set after the items.
                DataGridViewComboBoxCellExtend cellValue = (DataGridViewComboBoxCellExtend)dataGridViewRow.Cells[ParamValue];
                cellValue.Items.Clear();
                cellValue.Items.AddRange(param.Values);
                cellValue.Value = param.DefaultValue;
                cellValue.AutoComplete = false;
                cellValue.Numeric = param.IsNumberValue;
            }
            // Always returns true; failures show up as exceptions instead.
            return true;
        }

    }
    public class GridEditorRow
    {
        List<object> m_Values;
        public GridEditorRow()
        {
        }
        /// <summary>
        /// DefaultValue falls back to the first value, or to null when values is null or empty. For
        /// example, values {1, 2} give a default of 1.
        /// </summary>
        public GridEditorRow(string strLable, object[] values, bool isNumberValue)
            : this(strLable, values, values != null && values.Length > 0 ? values[0] : null, isNumberValue)
        {
        }
        public GridEditorRow(string strLable, object[] values, object defaultValue, bool isNumberValue)
        {
            this.Lable = strLable;
            if (values != null)
            {
                // A non-null array is copied, even an empty one, so later changes to the caller's
                // array don't reach the row.
                m_Values = new List<object>(values);
            }
            this.DefaultValue = defaultValue;
            this.IsNumberValue = isNumberValue;
        }
        public GridEditorRow(string strLable, object[] values, object defaultValue, bool isNumberValue, object tag)
        {
            this.Lable = strLable;
            // Unlike the four-argument constructor, an empty array also leaves m_Values null.
            // Values hides that by creating an empty list.
            if (values != null && values.Length > 0)
            {
                m_Values = new List<object>(values);
            }
            this.DefaultValue = defaultValue;
            this.IsNumberValue = isNumberValue;
            this.Tag = tag;
        }
        public String Lable
        {
            get;
            set;
        }
        /// <summary>
        /// Never null, because the list is created on first read. The live list is returned, so
        /// adding to it changes what LoadEditorRows will offer.
        /// </summary>
        public List<object> Values
        {
            get
            {
                if (m_Values == null)
                {
                    m_Values = new List<object>();
                }
                return m_Values;
            }
        }
        public Object DefaultValue
        {
            get;
            set;
        }
        public bool IsNumberValue
        {
            get;
            set;
        }
        public Object Tag
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Pairs a parameter name with its row's Tag. Identity is by reference, so two KeyTags with an
    /// equal Key and Tag are still different dictionary keys.
    /// </summary>
    public class KeyTag
    {
        public KeyTag(string key, object tag)
        {
            this.Key = key;
            this.Tag = tag;
        }
        public string Key
        {
            get;
            private set;
        }
        public Object Tag
        {
            get;
            private set;
        }
    }
}

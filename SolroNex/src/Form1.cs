/*
 * Reads Tables.xml from the folder above the assembly into one DataSet, binds its Tables table to
 * the upper grid and the default view of its Columns table to the lower grid. Entering an upper
 * row stores its view index and TableName and sets the default view's RowFilter, so the lower grid
 * and the Columns buttons work only on that table's rows. Deleting a table row also deletes its
 * Columns rows. Two name-and-type pairs add or remove fields of each table and set
 * m_SchemaChanged. On close the DataSet and its schema are written back when rows or fields
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using ZENTANOR.DotNetDll;

namespace SolroNex
{
    /// <summary>
    /// Edits the Tables and Columns tables of Tables.xml. The lower grid shows only the Columns
    /// rows whose TableName matches the row selected in the upper grid.
    /// </summary>
    public class Form1 : Form
    {
        private System.Windows.Forms.DataGridView dgvTableParam;
        private System.Windows.Forms.DataGridView dgvTables;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private Button btnTableInsert;
        private Button btnTableDelete;
        private Button btnColumnDelete;
        private Button btnColumnInsert;
        private Button btnInsertColumn1;
        private TextBox txColumnName1;
        private ComboBox cboColumnType1;
        private Button btnDeleteColumn1;
        private Button btnDeleteColumn2;
        private ComboBox cboColumnType2;
        private TextBox txColumnName2;
        private Button btnInsertColumn2;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Folder holding Tables.xml, used for both the load here and the save on close.
        /// </summary>
        private string m_strRunPath;
        private DataSet m_ds = new DataSet();
        /// <summary>
        /// Stamped into each new Columns row. It stays empty until an upper row is entered, so rows
        /// added before that get an empty TableName.
        /// </summary>
        private string m_strCurrentTableName = "";
        /// <summary>
        /// The Columns default view itself, not a copy, so the lower grid follows each RowFilter
        /// change.
        /// </summary>
        private DataView m_DataView;
        private DataTable m_Tables;
        private DataTable m_Columns;
        /// <summary>
        /// A position in m_Tables.DefaultView, the grid's display order, which can differ from
        /// m_Tables.Rows after a sort.
        /// </summary>
        private int m_TableRowIndex = 0; //表格行索引
        /// <summary>
        /// A position in the filtered lower grid.
        /// </summary>
        private int m_ColumnRowIndex = 0; //列行索引
        /// <summary>
        /// Needed because HasChanges reports row edits only, not fields added or removed.
        /// </summary>
        private bool m_SchemaChanged = false; //字段已增删

        private DataView m_showTable; //当前打开的表格

        public Form1()
        {
            InitializeComponent();
            m_strRunPath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(Form1)).Location);
            // The file sits one folder above the assembly's folder. For example, an exe in
            // bin\Debug reads bin\Tables.xml.
            m_strRunPath = Directory.GetParent(m_strRunPath).FullName;
            // The file must exist and hold tables named Tables and Columns. ReadSchema takes their
            // column types from the schema stored in the file.
            m_ds.ReadXml(m_strRunPath + "\\Tables.xml", XmlReadMode.ReadSchema);
            m_Tables = m_ds.Tables["Tables"];
            dgvTables.DataSource = m_Tables;
            // A file without a Columns table leaves this null, and reading its DefaultView below
            // then throws.
            m_Columns = m_ds.Tables["Columns"];
            // The default view is shared, so the RowFilter set when a table row is entered is what
            // dgvTableParam displays.
            m_DataView = m_Columns.DefaultView;
            // Until an upper row is entered the view has no filter, so every Columns row is shown.
            dgvTableParam.DataSource = m_DataView;
            // DBManage loads its own copy of the file, so this view does not see edits made in
            // this form.
            m_showTable = DBManage.Instance.GetTableColumns("Column");
        }

        /// <summary>
        /// Only releases components; saving is done in Form1_FormClosed, which runs before
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the upper and lower grids with the button strip at x 842 and wires each
        /// RowEnter, Click and FormClosed handler. Both type boxes are drop-down lists, so their
        /// Text is one of string, int, double or bool, or empty when nothing is picked.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTableParam = new System.Windows.Forms.DataGridView();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.btnTableInsert = new System.Windows.Forms.Button();
            this.btnTableDelete = new System.Windows.Forms.Button();
            this.btnColumnDelete = new System.Windows.Forms.Button();
            this.btnColumnInsert = new System.Windows.Forms.Button();
            this.btnInsertColumn1 = new System.Windows.Forms.Button();
            this.txColumnName1 = new System.Windows.Forms.TextBox();
            this.cboColumnType1 = new System.Windows.Forms.ComboBox();
            this.btnDeleteColumn1 = new System.Windows.Forms.Button();
            this.btnDeleteColumn2 = new System.Windows.Forms.Button();
            this.cboColumnType2 = new System.Windows.Forms.ComboBox();
            this.txColumnName2 = new System.Windows.Forms.TextBox();
            this.btnInsertColumn2 = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTableParam
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTableParam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTableParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTableParam.Location = new System.Drawing.Point(-1, 222);
            this.dgvTableParam.Name = "dgvTableParam";
            this.dgvTableParam.RowTemplate.Height = 23;
            this.dgvTableParam.Size = new System.Drawing.Size(837, 251);
            this.dgvTableParam.TabIndex = 0;
            this.dgvTableParam.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTableParam_RowEnter);
            // 
            // dgvTables
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTables.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTables.Location = new System.Drawing.Point(-1, 0);
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.RowTemplate.Height = 23;
            this.dgvTables.Size = new System.Drawing.Size(837, 216);
            this.dgvTables.TabIndex = 5;
            this.dgvTables.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTables_RowEnter);
            // 
            // btnTableInsert
            // 
            this.btnTableInsert.Location = new System.Drawing.Point(842, 12);
            this.btnTableInsert.Name = "btnTableInsert";
            this.btnTableInsert.Size = new System.Drawing.Size(91, 23);
            this.btnTableInsert.TabIndex = 6;
            this.btnTableInsert.Text = "插入行";
            this.btnTableInsert.UseVisualStyleBackColor = true;
            this.btnTableInsert.Click += new System.EventHandler(this.btnTableInsert_Click);
            // 
            // btnTableDelete
            // 
            this.btnTableDelete.Location = new System.Drawing.Point(842, 41);
            this.btnTableDelete.Name = "btnTableDelete";
            this.btnTableDelete.Size = new System.Drawing.Size(91, 23);
            this.btnTableDelete.TabIndex = 7;
            this.btnTableDelete.Text = "删除行";
            this.btnTableDelete.UseVisualStyleBackColor = true;
            this.btnTableDelete.Click += new System.EventHandler(this.btnTableDelete_Click);
            // 
            // btnColumnDelete
            // 
            this.btnColumnDelete.Location = new System.Drawing.Point(842, 300);
            this.btnColumnDelete.Name = "btnColumnDelete";
            this.btnColumnDelete.Size = new System.Drawing.Size(91, 23);
            this.btnColumnDelete.TabIndex = 9;
            this.btnColumnDelete.Text = "删除行";
            this.btnColumnDelete.UseVisualStyleBackColor = true;
            this.btnColumnDelete.Click += new System.EventHandler(this.btnColumnDelete_Click);
            // 
            // btnColumnInsert
            // 
            this.btnColumnInsert.Location = new System.Drawing.Point(842, 271);
            this.btnColumnInsert.Name = "btnColumnInsert";
            this.btnColumnInsert.Size = new System.Drawing.Size(91, 23);
            this.btnColumnInsert.TabIndex = 8;
            this.btnColumnInsert.Text = "插入行";
            this.btnColumnInsert.UseVisualStyleBackColor = true;
            this.btnColumnInsert.Click += new System.EventHandler(this.btnColumnInsert_Click);
            // 
            // btnInsertColumn1
            // 
            this.btnInsertColumn1.Location = new System.Drawing.Point(842, 143);
            this.btnInsertColumn1.Name = "btnInsertColumn1";
            this.btnInsertColumn1.Size = new System.Drawing.Size(91, 23);
            this.btnInsertColumn1.TabIndex = 10;
            this.btnInsertColumn1.Text = "插入列";
            this.btnInsertColumn1.UseVisualStyleBackColor = true;
            this.btnInsertColumn1.Click += new System.EventHandler(this.btnInsertColumn1_Click);
            // 
            // txColumnName1
            // 
            this.txColumnName1.Location = new System.Drawing.Point(842, 90);
            this.txColumnName1.Name = "txColumnName1";
            this.txColumnName1.Size = new System.Drawing.Size(91, 21);
            this.txColumnName1.TabIndex = 11;
            // 
            // cboColumnType1
            // 
            this.cboColumnType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnType1.FormattingEnabled = true;
            this.cboColumnType1.Items.AddRange(new object[] {
            "string",
            "int",
            "double",
            "bool"});
            this.cboColumnType1.Location = new System.Drawing.Point(842, 117);
            this.cboColumnType1.Name = "cboColumnType1";
            this.cboColumnType1.Size = new System.Drawing.Size(91, 20);
            this.cboColumnType1.TabIndex = 12;
            // 
            // btnDeleteColumn1
            // 
            this.btnDeleteColumn1.Location = new System.Drawing.Point(842, 172);
            this.btnDeleteColumn1.Name = "btnDeleteColumn1";
            this.btnDeleteColumn1.Size = new System.Drawing.Size(91, 23);
            this.btnDeleteColumn1.TabIndex = 13;
            this.btnDeleteColumn1.Text = "删除列";
            this.btnDeleteColumn1.UseVisualStyleBackColor = true;
            this.btnDeleteColumn1.Click += new System.EventHandler(this.btnDeleteColumn1_Click);
            // 
            // btnDeleteColumn2
            // 
            this.btnDeleteColumn2.Location = new System.Drawing.Point(842, 439);
            this.btnDeleteColumn2.Name = "btnDeleteColumn2";
            this.btnDeleteColumn2.Size = new System.Drawing.Size(91, 23);
            this.btnDeleteColumn2.TabIndex = 17;
            this.btnDeleteColumn2.Text = "删除列";
            this.btnDeleteColumn2.UseVisualStyleBackColor = true;
            this.btnDeleteColumn2.Click += new System.EventHandler(this.btnDeleteColumn2_Click);
            // 
            // cboColumnType2
            // 
            this.cboColumnType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnType2.FormattingEnabled = true;
            this.cboColumnType2.Items.AddRange(new object[] {
            "string",
            "int",
            "double",
            "bool"});
            this.cboColumnType2.Location = new System.Drawing.Point(842, 384);
            this.cboColumnType2.Name = "cboColumnType2";
            this.cboColumnType2.Size = new System.Drawing.Size(91, 20);
            this.cboColumnType2.TabIndex = 16;
            // 
            // txColumnName2
            // 
            this.txColumnName2.Location = new System.Drawing.Point(842, 357);
            this.txColumnName2.Name = "txColumnName2";
            this.txColumnName2.Size = new System.Drawing.Size(91, 21);
            this.txColumnName2.TabIndex = 15;
            // 
            // btnInsertColumn2
            // 
            this.btnInsertColumn2.Location = new System.Drawing.Point(842, 410);
            this.btnInsertColumn2.Name = "btnInsertColumn2";
            this.btnInsertColumn2.Size = new System.Drawing.Size(91, 23);
            this.btnInsertColumn2.TabIndex = 14;
            this.btnInsertColumn2.Text = "插入列";
            this.btnInsertColumn2.UseVisualStyleBackColor = true;
            this.btnInsertColumn2.Click += new System.EventHandler(this.btnInsertColumn2_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 473);
            this.Controls.Add(this.btnDeleteColumn2);
            this.Controls.Add(this.cboColumnType2);
            this.Controls.Add(this.txColumnName2);
            this.Controls.Add(this.btnInsertColumn2);
            this.Controls.Add(this.btnDeleteColumn1);
            this.Controls.Add(this.cboColumnType1);
            this.Controls.Add(this.txColumnName1);
            this.Controls.Add(this.btnInsertColumn1);
            this.Controls.Add(this.btnColumnDelete);
            this.Controls.Add(this.btnColumnInsert);
            this.Controls.Add(this.btnTableDelete);
            this.Controls.Add(this.btnTableInsert);
            this.Controls.Add(this.dgvTables);
            this.Controls.Add(this.dgvTableParam);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "表格设计器";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// WriteSchema stores the column types, including fields added here, so the next ReadSchema
        /// load restores them.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Skips the write when neither rows nor fields changed since loading.
            if (m_ds.HasChanges() || m_SchemaChanged)
            {
                // Commits pending deletes and edits, so the file holds only the current rows and
                // the DataSet starts clean.
                m_ds.AcceptChanges();
                // Overwrites the file read at startup. A write failure throws out of this handler.
                m_ds.WriteXml(m_strRunPath + "\\Tables.xml", XmlWriteMode.WriteSchema);
            }
        }

        private void dgvTables_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The index is a row of the grid, which shows the default view (a header click sorts
            // it). Indices at or past its Count, such as the grid's new-row line, are ignored, so
            // the last real selection stays in force.
            if (e.RowIndex > -1 && e.RowIndex < m_Tables.DefaultView.Count)
            {
                // Stored before the name lookup, so the row buttons use this row even if the
                // lookup below fails.
                m_TableRowIndex = e.RowIndex;
                //当前表格名设置
                try
                {
                    // A failure here, such as a file without a TableName field, is swallowed by
                    // the empty catch, and the previous filter stays in force.
                    m_strCurrentTableName = m_Tables.DefaultView[e.RowIndex]["TableName"].ToString();
                    // Doubling quotes keeps names with apostrophes valid in the filter. For
                    // example, ab'c becomes 'ab''c'.
                    m_DataView.RowFilter = "TableName = '" + m_strCurrentTableName.Replace("'", "''") + "'";
                }
                catch
                { }
            }
        }

        private void dgvTableParam_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < m_Columns.Rows.Count)
            {
                // This index is a row of the filtered lower grid, the same order
                // btnColumnDelete_Click reads through m_DataView.
                m_ColumnRowIndex = e.RowIndex;
            }
        }

        private void btnTableInsert_Click(object sender, EventArgs e)
        {
            // With no table rows this guard fails, so nothing is inserted.
            if (m_TableRowIndex > -1 && m_TableRowIndex < m_Tables.Rows.Count)
            {
                // The new row has the table's current schema, fields added at runtime included,
                // and stays detached until InsertAt.
                DataRow drNew = m_Tables.NewRow();
                // The name starts blank and is filled in through the grid.
                drNew["TableName"] = "";
                // The blank row goes before the selected one. If index 2 is selected, the new row
                // takes index 2 and the old one moves to 3.
                m_Tables.Rows.InsertAt(drNew, m_TableRowIndex);
            }
        }

        private void btnColumnInsert_Click(object sender, EventArgs e)
        {
            // With no Columns rows at all this guard fails, so a first Columns row cannot be added
            // with this button.
            if (m_ColumnRowIndex > -1 && m_ColumnRowIndex < m_Columns.Rows.Count)
            {
                // AddNew on the filtered view adds the row to m_Columns as well.
                DataRowView drNew = m_DataView.AddNew();
                // Matching the filter keeps the new row visible. With Orders selected, the row
                // gets TableName Orders and appears under it.
                drNew["TableName"] = m_strCurrentTableName;
                drNew["ColumnName"] = "";
            }
        }

        private void btnTableDelete_Click(object sender, EventArgs e)
        {
            if (m_TableRowIndex > -1 && m_TableRowIndex < m_Tables.DefaultView.Count)
            {
                if (m_Tables.Rows.Count > 0)
                {
                    // The name is read before Delete, since a row marked deleted no longer gives
                    // its current values.
                    string strTableName = m_Tables.DefaultView[m_TableRowIndex]["TableName"].ToString();
                    // Delete only marks the row. The default view hides it at once, and it is
                    // removed for good by AcceptChanges on close.
                    m_Tables.DefaultView[m_TableRowIndex].Delete();
                    //删除表格对应列
                    for (int i = m_Columns.Rows.Count - 1; i > -1; i--)
                    {
                        // Counting down keeps lower indices valid when Delete removes a newly
                        // added row from the collection outright.
                        if (m_Columns.Rows[i]["TableName"].ToString() == strTableName)
                        {
                            // Matching is by exact, case-sensitive string comparison of TableName.
                            m_Columns.Rows[i].Delete();
                        }
                    }
                }
            }
        }

        private void btnColumnDelete_Click(object sender, EventArgs e)
        {
            // The index is the selected row of dgvTableParam, which shows the filtered view.
            if (m_ColumnRowIndex > -1 && m_ColumnRowIndex < m_DataView.Count)
            {
                if (m_Columns.Rows.Count > 0)
                {
                    // The view hides the deleted row, so rows below it move up one index.
                    m_DataView[m_ColumnRowIndex].Delete();
                }
            }
        }

        private void btnInsertColumn1_Click(object sender, EventArgs e)
        {
            // Trimming makes " Size" and "Size" the same field name.
            string strName = txColumnName1.Text.Trim();
            if (m_Tables.Columns.IndexOf(strName) > -1)
            {
                // An existing field is left untouched and no flag is set.
                MessageBox.Show(this, "[" + strName + "] 已存在！");
            }
            else
            {
                // Any other text, including no selection, gives a string field.
                switch (cboColumnType1.Text)
                {
                    case "string":
                        m_Tables.Columns.Add(strName, typeof(string));
                        break;
                    case "double":
                        m_Tables.Columns.Add(strName, typeof(double));
                        break;
                    case "int":
                        m_Tables.Columns.Add(strName, typeof(Int32));
                        break;
                    case "bool":
                        m_Tables.Columns.Add(strName, typeof(Boolean));
                        break;
                    default:
                        m_Tables.Columns.Add(strName, typeof(string));
                        break;
                }
                // Set only after a successful add. Existing rows hold DBNull in the new field.
                m_SchemaChanged = true;
            }
        }

        private void btnDeleteColumn1_Click(object sender, EventArgs e)
        {
            string strName = txColumnName1.Text.Trim();
            if (m_Tables.Columns.IndexOf(strName) > -1)
            {
                // Removing the field drops its values from every row of Tables.
                m_Tables.Columns.Remove(strName);
                m_SchemaChanged = true;
            }
            else
            {
                // Nothing changes and the flag keeps its value.
                MessageBox.Show(this, "[" + strName + "] 不存在！");
            }
        }

        /// <summary>
        /// Same as the Tables field buttons, but changes the schema of Columns.
        /// </summary>
        private void btnInsertColumn2_Click(object sender, EventArgs e)
        {
            string strName = txColumnName2.Text.Trim();
            // Checked only against Columns fields, so the same name can exist in both tables.
            if (m_Columns.Columns.IndexOf(strName) > -1)
            {
                MessageBox.Show(this, "[" + strName + "] 已存在！");
            }
            else
            {
                switch (cboColumnType2.Text)
                {
                    case "string":
                        m_Columns.Columns.Add(strName, typeof(string));
                        break;
                    case "double":
                        m_Columns.Columns.Add(strName, typeof(double));
                        break;
                    case "int":
                        m_Columns.Columns.Add(strName, typeof(Int32));
                        break;
                    case "bool":
                        m_Columns.Columns.Add(strName, typeof(Boolean));
                        break;
                    default:
                        m_Columns.Columns.Add(strName, typeof(string));
                        break;
                }
                // Same save rule as for Tables: the flag forces the write on close.
                m_SchemaChanged = true;
            }
        }

        private void btnDeleteColumn2_Click(object sender, EventArgs e)
        {
            string strName = txColumnName2.Text.Trim();
            if (m_Columns.Columns.IndexOf(strName) > -1)
            {
                // btnColumnInsert_Click writes TableName and ColumnName by name, so removing
                // either makes that handler throw.
                m_Columns.Columns.Remove(strName);
                m_SchemaChanged = true;
            }
            else
            {
                MessageBox.Show(this, "[" + strName + "] 不存在！");
            }
        }
    }
}

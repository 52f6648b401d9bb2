/*
 * Shows a dialog, built on ModelessForm, where the user edits a list of building levels in a grid
 * before they are used. The grid is bound to a copy of one of two tables: a fixed single-storey
 * factory template built in the constructor, or the table the caller passed in. A combo box
 * chooses between them, and each change of selection reloads the grid. The add and delete buttons
 * insert or remove a row, shift the numbers in column 0, and then call SetStandrdFloorName, which
 * rewrites plan names and the types derived from them. The cell-change handler keeps elevation and
 * column height tied to the row whose plan name marks the foundation top, and OK hands the bound
 * table back through the public table field.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.WinForms;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.RevitFloor
{
    /// <summary>
    /// All grid logic reaches cells by column index 0 to 4, so the caller's table must have at
    /// least five columns in the same order as the template.
    /// </summary>
    public class LevelCreateForm : ModelessForm
    {
        #region 字段
        private Dictionary<string, object> items = new Dictionary<string, object>();

        /// <summary>
        /// btnOK_Click assigns the grid's bound table here. Until then this field stays null.
        /// </summary>
        public DataTable table;
        /// <summary>
        /// Built once and never bound directly. Each selection of the template binds a fresh Copy,
        /// so choosing it again restores the original six rows.
        /// </summary>
        private DataTable factoryTable;
        /// <summary>
        /// The caller's table is bound only as a copy when Id "1" is selected. A null table would
        /// throw at Copy when that entry is chosen.
        /// </summary>
        private DataTable commonTable;
        /// <summary>
        /// c holds the foundation-top elevation most recently read by the cell-change handler, and
        /// b holds the value being edited. Each branch sets c before reading it, so the starting
        /// value of 200 is never read.
        /// </summary>
        double c = 200, b;

        #endregion

        /// <summary>
        /// Builds the factory template up front; the grid only ever shows copies of it or of the
        /// passed table, so edits never change either source.
        /// </summary>
        public LevelCreateForm(DataTable table)
        {
            // InitializeComponent creates the controls and wires the Load and combo handlers. The
            // grid receives no data until Load runs.
            InitializeComponent();
            AutoConfigForm();
            this.commonTable = table;
            #region 创建模板数据表
            factoryTable = new DataTable();
            // Cell code reaches columns by index: 0 number, 1 type, 2 elevation, 3 column height,
            // 4 plan name.
            DataColumn dc1 = new DataColumn("序号", typeof(int));
            DataColumn dc2 = new DataColumn("区分", typeof(string));
            DataColumn dc3 = new DataColumn("标高(m)", typeof(double));
            DataColumn dc4 = new DataColumn("柱高(m)", typeof(double));
            DataColumn dc5 = new DataColumn("平面图名称");
            factoryTable.Columns.AddRange(new[] { dc1, dc2, dc3, dc4 ,dc5});
            // 添加行数据
            DataRow dr = factoryTable.NewRow();
            // Values are assigned as strings and converted by the typed columns, so "-0.200" is
            // stored as the double -0.2 and "1" as the int 1.
            dr[0] = "1";
            dr[1] = "室外地坪";
            // Column 3 is left unset here and in the next row, so it holds DBNull, because these
            // rows lie below the foundation top.
            dr[2] = "-0.200";
            // Plan names start with the row number and a dash; SetStandrdFloorName depends on that
            // prefix to renumber rows.
            dr[4] = dr[0].ToString() + "-室外地坪平面";
            factoryTable.Rows.Add(dr);

            DataRow dr2 = factoryTable.NewRow();
            dr2[0] = "2";
            dr2[1] = "室内地坪";
            dr2[2] = "0.000";
            dr2[4] = dr2[0].ToString() + "-±0.000平面图";
            factoryTable.Rows.Add(dr2);

            DataRow dr3 = factoryTable.NewRow();
            dr3[0] = "3";
            dr3[1] = "基础顶面";
            dr3[2] = "0.200";
            // The foundation top is the column base, so its column height is zero and rows below
            // it have none.
            dr3[3] = "0";
            dr3[4] = dr3[0].ToString() + "-基础顶面图";
            factoryTable.Rows.Add(dr3);

            DataRow dr4 = factoryTable.NewRow();
            dr4[0] = "4";
            dr4[1] = "吊车梁1";
            dr4[2] = "6.005";
            // Column height is elevation minus the foundation-top elevation, e.g. 6.005 - 0.200 =
            // 5.805.
            dr4[3] = Math.Round(Convert.ToDouble(dr4[2]) - Convert.ToDouble(dr3[2]), 3);
            dr4[4] = dr4[0].ToString() + "-吊车梁1平面图";
            factoryTable.Rows.Add(dr4);

            DataRow dr5 = factoryTable.NewRow();
            dr5[0] = "5";
            dr5[1] = "下柱柱顶";
            dr5[2] = "10.365";
            // 10.365 - 0.200 = 10.165.
            dr5[3] = Math.Round(Convert.ToDouble(dr5[2]) - Convert.ToDouble(dr3[2]), 3);
            dr5[4] = dr5[0].ToString() + "-吊车梁2平面图";
            factoryTable.Rows.Add(dr5);

            DataRow dr6 = factoryTable.NewRow();
            dr6[0] = "6";
            dr6[1] = "上柱柱顶";
            dr6[2] = "15.700";
            // 15.700 - 0.200 = 15.500.
            dr6[3] = Math.Round(Convert.ToDouble(dr6[2]) - Convert.ToDouble(dr3[2]), 3);
            dr6[4] = dr6[0].ToString() + "-屋面平面图";
            factoryTable.Rows.Add(dr6);
            #endregion
        }

        /// <summary>
        /// Inserts a row below the current one that copies its elevation and column height, then
        /// renumbers the plan names.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The insert position is taken from the current row, so a row must be current when Add
            // is clicked.
            int rowIndex = dataGridView1.CurrentRow.Index;
            DataTable dt = (DataTable)this.dataGridView1.DataSource;
            DataRow dr = dt.NewRow();
            int dgvCount = this.dataGridView1.Rows.Count;
            // When the current row is not the last, every number below it moves down one row to
            // leave room. For example, with numbers 1 to 6 and index 2 current, the rows become
            // 1,2,3,5,6,7, and the new row numbered 4 goes in at index 3.
            if (rowIndex < (dgvCount - 1))
            {
                for (int i = rowIndex + 1; i < (dgvCount - 1); i++)
                {
                    dataGridView1.Rows[i].Cells[0].Value = dataGridView1.Rows[i + 1].Cells[0].Value;
                }
                int j = Convert.ToInt32(dataGridView1.Rows[dgvCount - 1].Cells[0].Value);
                // The last number is raised by one, and zero is skipped, so -1 becomes 1 while 6
                // becomes 7.
                if (j + 1 == 0)
                {
                    j = j + 2;
                }
                else
                {
                    j++;
                }
                dataGridView1.Rows[dgvCount - 1].Cells[0].Value = j;
            }
            else
            {
                int k = Convert.ToInt32(dataGridView1.Rows[dgvCount - 1].Cells[0].Value) + 1;
                if (k == 0)
                {
                    k++;
                }
            }
            // The new number is one more than the current row's number, and it is shown in the
            // default type and plan name.
            dr[0] = Convert.ToInt32(dataGridView1.CurrentRow.Cells[0].Value) + 1;
            dr[1] = "标高" + dr[0];
            dr[2] = dataGridView1.Rows[rowIndex].Cells[2].Value;
            dr[3] = dataGridView1.Rows[rowIndex].Cells[3].Value;
            // For number 4 this gives the type "标高4" and the plan name "4-标高4".
            // SetStandrdFloorName later reads the type back from the text after the dash.
            dr[4] = dr[0] + "-" + dr[1];
            // Inserted into the bound table rather than the grid, since a bound grid does not
            // accept direct row inserts.
            dt.Rows.InsertAt(dr, rowIndex + 1);
            // Renaming runs after the insert so that each plan-name prefix matches the row's new
            // grid position.
            SetStandrdFloorName();
            this.dataGridView1.DataSource = dt;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The caller reads the bound table from this field after an OK result.
            table = (DataTable)dataGridView1.DataSource;
            this.DialogResult = DialogResult.OK;            
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the table field unassigned, so the caller sees no result.
            this.DialogResult = DialogResult.Cancel;            
            this.Close();
        }

        /// <summary>
        /// Keeps elevation and column height consistent with the foundation-top row, which is found
        /// by its plan name. Rows above it get elevation minus base; rows below it get no column
        /// height.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The edited row and column are taken from the current cell, not from e. Writes that
            // this handler makes to other cells are therefore still handled as edits of the
            // current cell.
            int index = dataGridView1.CurrentRow.Index;
            // Only elevation (column 2) and column-height (column 3) edits are handled. Edits in
            // any other column change nothing.
            if (dataGridView1.CurrentCell.ColumnIndex == 2)
            {
                // The grid is scanned from the top for the first plan name that contains the
                // foundation-top marker. If no row has it, nothing is changed.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("基础顶面图"))
                    {
                        // c is the base elevation. With a base of 0.2, a row at 6.005 gets a
                        // column height of 5.805.
                        c = dataGridView1.Rows[i].Cells[2].Value.ToString().ToDouble();
                        if (index == i)
                        {
                            // Every row after the base is recomputed from the new base. For
                            // example, a base of 0.5 gives a row at 6.005 a height of 5.505.
                            for (int j = i + 1; j < dataGridView1.Rows.Count; j++)
                            {
                                // The base row itself is being edited, so the new base is the
                                // value still in the editor, not the stored cell value.
                                c = Convert.ToDouble(dataGridView1.CurrentCell.EditedFormattedValue);
                                double k = dataGridView1.Rows[j].Cells[2].Value.ToString().ToDouble() - c;
                                // Writing a cell raises this event again; skipping equal values
                                // keeps that from repeating.
                                if (!dataGridView1.Rows[j].Cells[3].Value.ToString().ToDouble().IsEqual(k))
                                {
                                    dataGridView1.Rows[j].Cells[3].Value = k;
                                }
                            }
                            // The base row's own column height is held at 0.
                            if (!dataGridView1.CurrentRow.Cells[3].Value.ToString().ToDouble().IsEqual(0))
                            {
                                dataGridView1.CurrentRow.Cells[3].Value = 0;
                            }
                        }
                        else if (index > i)
                        {
                            // The edited value is used because the committed cell may still hold
                            // the old value.
                            b = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToDouble();
                            // Writing column 3 re-raises this event while the current cell is
                            // still in column 2, so the handler comes back to this branch and
                            // stops at this equality check.
                            if (dataGridView1.CurrentRow.Cells[3].Value.ToString().ToDouble().IsEqual(b - c))
                            {
                                break;
                            }
                            dataGridView1.CurrentRow.Cells[3].Value = b - c;
                        }
                        else if (dataGridView1.CurrentRow.Cells[3].Value.ToString() != "")
                        {
                            dataGridView1.CurrentRow.Cells[3].Value = DBNull.Value;
                        }
                        // Only the first marker row counts as the base, so the scan stops here in
                        // every branch.
                        break;
                    }
                }
            }
            else if (dataGridView1.CurrentCell.ColumnIndex == 3)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("基础顶面图"))
                    {
                        c = dataGridView1.Rows[i].Cells[2].Value.ToString().ToDouble();
                        if (index == i)
                        {
                            // A height typed on the base row is undone, and the height is always
                            // put back to 0.
                            if (!dataGridView1.CurrentRow.Cells[3].Value.ToString().ToDouble().IsEqual(0))
                            {
                                dataGridView1.CurrentRow.Cells[3].Value = 0;
                            }
                        }
                        else if (index > i)
                        {
                            // A column-height edit moves the elevation instead: height 5.805 on a
                            // base of 0.2 gives 6.005.
                            b = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToDouble();
                            if (Convert.ToDouble(dataGridView1.CurrentRow.Cells[2].Value) == b + c)
                            {
                                break;
                            }
                            // This write re-raises the event with the current cell still in column
                            // 3, so the next pass finds the elevation equal to b + c and stops.
                            dataGridView1.CurrentRow.Cells[2].Value = b + c;
                        }
                        else if (dataGridView1.CurrentRow.Cells[3].Value.ToString() != "")
                        {
                            dataGridView1.CurrentRow.Cells[3].Value = DBNull.Value;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// At least one row always remains. Numbers are shifted up from the bottom before removal
        /// so the sequence has no gap.
        /// </summary>
        private void btnDle_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count > 1)
            {
                // Working from the bottom, each row below the current one takes the number of the
                // row above it. With numbers 1 to 6 and index 2 selected, the rows become
                // 1,2,3,3,4,5, and after removing index 2 they read 1 to 5.
                int currentRowIndex = dataGridView1.CurrentCell.RowIndex;
                for (int i = dataGridView1.Rows.Count - 1; i > currentRowIndex; i--)
                {
                    dataGridView1.Rows[i].Cells[0].Value = dataGridView1.Rows[i - 1].Cells[0].Value;
                }
                this.dataGridView1.Rows.RemoveAt(currentRowIndex);                
                // If the last row was removed, the selection falls back to the new last row.
                if (currentRowIndex == this.dataGridView1.Rows.Count)
                {
                    currentRowIndex--;
                }
                if (currentRowIndex > -1)
                {
                    this.dataGridView1.Rows[currentRowIndex].Selected = true;
                    SetStandrdFloorName();
                }
            }
            else
            {
                // With only one row left, a warning is shown and nothing is removed.
                MessageBox.Show("不允许删除所有标高！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Rewrites plan names and types from row positions. Rows with negative numbers are named
        /// "标高 n" and counted first; the rest are numbered by grid position.
        /// </summary>
        private void SetStandrdFloorName()
        {
            // Rows are split by the sign of their number. Negative numbers are put at the front of
            // their list, so that list ends up in reverse grid order.
            List<int> positiveNumber = new List<int>();
            List<int> negativeNumber = new List<int>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                int k = Convert.ToInt32(dataGridView1.Rows[i].Cells[0].Value);
                int v = Convert.ToInt32(dataGridView1.Rows[i].Cells[0].Value);
                    if (k < 0)
                    {
                        negativeNumber.Insert(0, v);
                    }
                    else
                    {
                        positiveNumber.Add(v);
                    }
            }

            if (negativeNumber.Count > 0)
            {
                for (int i = 0; i < negativeNumber.Count; i++)
                {
                    if (negativeNumber[i] == 1)
                    {
                        // Negative-numbered rows are expected to fill the first grid rows. The
                        // i-th entry names row Count-1-i, so with three negatives, rows 2, 1 and 0
                        // are named "标高 1", "标高 2" and "标高 3".
                        dataGridView1.Rows[negativeNumber.Count - 1 - i].Cells[4].Value = "标高 " + (i + 1);
                    }
                    else
                    {
                        dataGridView1.Rows[negativeNumber.Count - 1 - i].Cells[4].Value = "标高 " + (i + 1);
                    }
                }
            }

            if (positiveNumber.Count > 0)
            {
                // The loop starts after the negative rows, and those rows keep their types. Names
                // are read from the bound table at the same index, so table row order must match
                // grid order.
                for (int i = negativeNumber.Count; i < dataGridView1.Rows.Count; i++)
                {
                    DataTable newTable = (DataTable)this.dataGridView1.DataSource;
                    string stringName = newTable.Rows[i][4].ToString();
                    if (stringName.Contains("-"))
                    {
                        // The old prefix up to the first dash is replaced, e.g. "3-基础顶面图" at
                        // index 4 becomes "5-基础顶面图".
                        dataGridView1.Rows[i].Cells[4].Value = (i + 1) + (stringName.Substring(stringName.IndexOf('-'))).ToString();
                    }
                    else
                    {
                        // A name without a dash keeps its first two characters and gets the new
                        // number after a space.
                        dataGridView1.Rows[i].Cells[4].Value = stringName.Substring(0, 2) + " " + (i + 1);
                    }

                    // Template plan names map back to their fixed types; any other name supplies
                    // the type itself.
                    if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("标高") != true)
                    {
                        if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("室外地坪平面"))
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "室外地坪";
                        }
                        else if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("±0.000平面图"))
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "室内地坪";
                        }
                        else if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("吊车梁1平面图"))
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "吊车梁1";
                        }
                        else if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("吊车梁2平面图"))
                        {
                            // These two names map to column-top types, "吊车梁2平面图" to "下柱柱顶" and
                            // "屋面平面图" to "上柱柱顶", which matches template rows 5 and 6.
                            dataGridView1.Rows[i].Cells[1].Value = "下柱柱顶";
                        }
                        else if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("屋面平面图"))
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "上柱柱顶";
                        }
                        else if (dataGridView1.Rows[i].Cells[4].Value.ToString().Contains("基础顶面图"))
                        {
                            dataGridView1.Rows[i].Cells[1].Value = "基础顶面";
                        }
                        else
                        {
                            // An unrecognised name becomes the type as it stands, number included,
                            // so "7-车间" gives the type "7-车间".
                            dataGridView1.Rows[i].Cells[1].Value = dataGridView1.Rows[i].Cells[4].Value.ToString();
                        }
                    }
                    else
                    {
                        string levelName = dataGridView1.Rows[i].Cells[4].Value.ToString();
                        // "4-标高4" gives "标高4". A name with no dash such as "标高 3" gets -1 + 1 = 0
                        // from IndexOf, so the whole trimmed name is kept.
                        dataGridView1.Rows[i].Cells[1].Value = levelName.Substring(levelName.IndexOf('-') + 1).Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Value "0" loads the factory template and "1" loads the model's levels. Loading a copy
        /// means switching templates discards edits.
        /// </summary>
        private void radioFactory_CheckedChanged(object sender, EventArgs e)
        {
            // The combo's Id column holds strings, so SelectedValue is compared with "0" and "1"
            // as strings. Any other value leaves the grid as it is.
            if (cboModelSelect.SelectedValue.Equals("0"))
            {
                this.dataGridView1.DataSource = factoryTable.Copy();
                // Sorting is turned off because numbering and base lookups depend on row order.
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Template numbers are read-only. With the model's levels the number column stays
                // editable, so users can enter numbers, negatives included, that
                // SetStandrdFloorName then sorts by sign.
                dataGridView1.Columns[0].ReadOnly = true;
            }
            if (cboModelSelect.SelectedValue.Equals("1"))
            {
                this.dataGridView1.DataSource = commonTable.Copy();
                dataGridView1.Columns[0].ReadOnly = false;
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void LevelCreateForm_Load(object sender, EventArgs e)
        {
            // The combo list maps Id "1" to the model's existing levels and Id "0" to the
            // single-storey factory template.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Id"));
            dt.Columns.Add(new DataColumn("Name"));
            DataRow dr = dt.NewRow();
            dr["Id"] = "1";
            dr["Name"] = "现有标高";
            dt.Rows.Add(dr);
            DataRow dr1 = dt.NewRow();
            dr1["Id"] = "0";
            dr1["Name"] = "单层厂房";
            dt.Rows.Add(dr1);
            cboModelSelect.DataSource = dt;
            cboModelSelect.DisplayMember = "Name";
            cboModelSelect.ValueMember = "Id";
            // Selecting the factory template and then calling the handler directly makes sure the
            // grid is filled when the form opens.
            cboModelSelect.SelectedValue = "0";
            radioFactory_CheckedChanged(sender, e);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDle = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboModelSelect = new ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(508, 170);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(24, 201);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(55, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(373, 201);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(55, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(434, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 158;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "标高";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 159;
            // 
            // btnDle
            // 
            this.btnDle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDle.Location = new System.Drawing.Point(85, 201);
            this.btnDle.Name = "btnDle";
            this.btnDle.Size = new System.Drawing.Size(55, 23);
            this.btnDle.TabIndex = 8;
            this.btnDle.Text = "删除";
            this.btnDle.UseVisualStyleBackColor = true;
            this.btnDle.Click += new System.EventHandler(this.btnDle_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new System.Drawing.Point(3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(508, 173);
            this.panel1.TabIndex = 12;
            // 
            // cboModelSelect
            // 
            this.cboModelSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModelSelect.FormattingEnabled = true;
            this.cboModelSelect.Location = new System.Drawing.Point(165, 180);
            this.cboModelSelect.MaxValue = null;
            this.cboModelSelect.MinValue = null;
            this.cboModelSelect.Name = "cboModelSelect";
            this.cboModelSelect.NumberOnly = false;
            this.cboModelSelect.Size = new System.Drawing.Size(204, 20);
            this.cboModelSelect.TabIndex = 15;
            this.cboModelSelect.SelectedIndexChanged += new System.EventHandler(this.radioFactory_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(118, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 16;
            this.label6.Text = "模板：";
            // 
            // LevelCreateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 228);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboModelSelect);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnDle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(518, 256);
            this.Name = "LevelCreateForm";
            this.Text = "创建标高";
            this.Load += new System.EventHandler(this.LevelCreateForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        /// <summary>
        /// The designer adds no columns to this grid, so its columns are generated from the bound
        /// table and their indexes follow the table's column order.
        /// </summary>
        private DataGridView dataGridView1;
        private Button btnAdd;
        private Button btnOK;
        private Button btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Button btnDle;
        private Panel panel1;
        /// <summary>
        /// The value selected in this combo decides which source table the grid is loaded from.
        /// </summary>
        private ComboBoxEx cboModelSelect;
        private Label label6;
    }
}

/*
 * Edits the layer stack of an interior wall in a dialog built on ModelessForm. A DataGridView,
 * built in code and hosted in pnlData, shows one row per layer with 功能区分, 材料 and 厚度 combo boxes.
 * Below the layers come a read-only 合计 row holding the thickness sum and a read-only 原墙厚 row
 * holding the existing wall thickness. A DataTable backs the layer rows and keeps each row's
 * option arrays and current values, so BoundData can rebuild the whole grid after an insert. The
 * edit handlers copy values into that table, swap option lists when a row's function changes, and
 * keep the total and wallWidth current. Callers read the result through GetNamedParams and
 * GetOrientation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Data;
using System.ComponentModel;
using ZENTANOR.DotNetDll;
using Panel = System.Windows.Forms.Panel;
using ComboBox = System.Windows.Forms.ComboBox;
using Color = System.Drawing.Color;

namespace ZENTANOR.RacWall.Walls
{
    /// <summary>
    /// Most handlers assume the last two grid rows are the 合计 and 原墙厚 rows, so layer rows are those
    /// with an index below Rows.Count - 2.
    /// </summary>
    public class WallMaterialInterior : ModelessForm
    {

       

        private IContainer components;
        private Panel pnlData;
        private Button btnDelete;
        private Button btnAdd;
        private Button btnConcel;
        private Button btnOK;
        private ComboBox CobOrientation;
        private Label label1;
        /// <summary>
        /// Row i backs layer row i of the grid. Function, Material and Thick hold option arrays,
        /// and the Default* columns hold the current values that BoundData puts back into the
        /// cells.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Created in InitDataGrid rather than in the designer code, so it only joins the form when
        /// InitData adds it to pnlData.
        /// </summary>
        public DataGridView dgvMaterial;
        /// <summary>
        /// Sum of the layer thicknesses in mm, refreshed by BoundData, UpdateThick and thickness
        /// edits; the default rows give 200 + 15 + 5 + 5 = 225.
        /// </summary>
        public double wallWidth;
        /// <summary>
        /// Set in BoundData from GetWallThickMm of the walls in wallList; the last wall wins, and
        /// an empty list leaves the earlier value, 0 at first.
        /// </summary>
        public  double dWallThick;

        /// <summary>
        /// Items of every row's 功能区分 combo. Each entry has its own material array and a d-suffixed
        /// thickness array below, and GetMaterials and GetThicks pick between them.
        /// </summary>
        private string[] 功能区分 = new string[] { "结构[1]", "粘接层", "找平层", "防水找平层", "界面层", "保温层", "过滤层", "抹面层", "饰面层" };

        private string[] 结构 = new string[] { "钢筋混凝土墙", "砌体墙", "隔墙" };
        private string[] 粘接层 = new string[] { "胶粘剂", "粘贴剂+锚栓", "胶粉EPS颗粒粘贴浆料" };
        private string[] 找平层 = new string[] { "胶粉EPS颗粒浆料", "胶粉EPS颗粒保温浆料" };
        private string[] 防水找平层 = new string[] { "1:3水泥砂浆" };
        private string[] 界面层 = new string[] { "界面砂浆", "聚氨酯界面剂" };
        private string[] 保温层 = new string[] { "胶粉聚苯颗粒", "膨胀玻化微珠", "KB憎水膨珠砂砂浆" };
        private string[] 过滤层 = new string[] { "水泥砂浆厚摸面层", "胶粉EPS颗粒保温浆料" };
        private string[] 抹面层 = new string[] { "天然安石粉" };
        private string[] 饰面层 = new string[] { "刮(抹)天然安石粉", "涂料", "面砖", "饰面砂浆" };

        /// <summary>
        /// Thickness choices in mm offered in the 厚度 combo. A typed value does not have to be one
        /// of them; CellValidating only requires at least 2.
        /// </summary>
        private double[] 结构d = new double[] { 120.0, 160.0, 180.0, 200.0, 240.0, 270.0, 300.0, 330.0, 360.0, 390.0, 420.0, 450.0, 480.0 };
        private double[] 粘接层d = new double[] { 3.0, 4.0, 5.0, 6.0, 7.0, 8.0, 9.0, 10.0 };
        private double[] 找平层d = new double[] { 15.0, 20.0, 25.0, 30.0 };
        private double[] 防水找平层d = new double[] { 10.0, 15.0, 20.0, 25.0 };
        private double[] 界面层d = new double[] { 3.0, 5.0, 7.0, 10.0, 15.0, 20.0 };
        private double[] 保温层d = new double[] { 15.0, 20.0, 22.0, 25.0, 30.0, 35.0 };
        private double[] 过滤层d = new double[] { 15.0, 20.0, 25.0, 30.0 };
        private double[] 抹面层d = new double[] { 3.0, 4.0, 5.0, 6.0, 7.0, 8.0, 9.0, 10.0 };
        private double[] 饰面层d = new double[] { 3.0, 5.0, 7.0, 10.0, 15.0, 20.0 };
        /// <summary>
        /// Defaults for the first row. GetMaterialData falls back to 钢筋混凝土墙 when the name is null
        /// or empty, and to 200 when the thickness is not positive.
        /// </summary>
        private double structionLayerThick;
        private string structionLayerName;
        private List<Wall> wallList;

        /// <summary>
        /// The grid and its columns exist once the constructor ends, but rows are added only in
        /// OnLoad. By then structionLayerThick and structionLayerName, assigned last here, are set
        /// for GetMaterialData to read.
        /// </summary>
        public WallMaterialInterior(string structionLayerMaterial, double structionLayerThick,List<Wall> wallList)
        {
            this.wallList = wallList;
            InitializeComponent();
            this.AutoConfigForm();
            InitDataGrid();
            this.structionLayerThick = structionLayerThick;
            this.structionLayerName = structionLayerMaterial;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filling the grid waits until the form loads, after base.OnLoad has run.
            InitData();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #region Private members

        /// <summary>
        /// Hosts the grid in pnlData and fills it from a fresh default table. Nothing happens if
        /// dgvMaterial is null.
        /// </summary>
        private void InitData()
        {
            if (this.dgvMaterial != null)
            {
                this.pnlData.Controls.Add(this.dgvMaterial);
                BoundData();
            }
        }

        /// <summary>
        /// Inserts a copy of the current layer row directly above it. A current cell on a summary
        /// row is first moved onto the last layer row: with 4 layers the grid has 6 rows, and both
        /// index 4 (合计) and index 5 (原墙厚) become 3. The Index column is then renumbered from 1 and
        /// the grid rebuilt, which also recomputes the total.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (table != null && this.dgvMaterial.CurrentCell != null)
            {

                int index = this.dgvMaterial.CurrentCell.RowIndex;
                if (index == this.dgvMaterial.Rows.Count - 2)
                    index--;
                else if (index == this.dgvMaterial.Rows.Count - 1)
                    index -= 2;

                DataRow newRow = table.NewRow();
                newRow[0] = (index + 1).ToString();
                newRow[1] = table.Rows[index][1];
                newRow[2] = table.Rows[index][2];
                newRow[3] = table.Rows[index][3];
                newRow[4] = table.Rows[index][4];
                newRow[5] = table.Rows[index][5];
                newRow[6] = table.Rows[index][6];
                // The copy takes position index and pushes the source row down by one.
                table.Rows.InsertAt(newRow, index);

                for (int i = 0; i < table.Rows.Count; i++)
                {
                    table.Rows[i][0] = (i + 1).ToString();
                }

                // Rebuilding clears every grid row, the summary rows included, so the current cell
                // is set again afterwards on column 0 of the inserted row.
                BoundData(table);
                this.dgvMaterial.CurrentCell = this.dgvMaterial.Rows[index].Cells[0];
            }
        }

        /// <summary>
        /// Removes the current layer row at the same index from both the grid and the table, then
        /// recomputes the total. Nothing happens when the current cell is on either summary row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvMaterial.CurrentCell != null && this.dgvMaterial.CurrentCell.RowIndex != this.dgvMaterial.Rows.Count - 1 && this.dgvMaterial.CurrentCell.RowIndex != this.dgvMaterial.Rows.Count - 2)
            {
                int index = this.dgvMaterial.CurrentCell.RowIndex;
                for (int i = index; i < this.dgvMaterial.Rows.Count - 2; i++)
                {
                    this.dgvMaterial.Rows[i].Cells["顺序"].Value = i;
                    table.Rows[i]["Index"] = i;
                }
                this.dgvMaterial.Rows.RemoveAt(index);
                table.Rows.RemoveAt(index);
                // After the removal the 合计 row is again at Rows.Count - 2, where UpdateThick
                // writes the new sum.
                UpdateThick();
            }
        }

        /// <summary>
        /// Sets DialogResult to OK only when at least one layer row has 保温层 as its 功能区分. Otherwise
        /// a TaskDialog shows a message and DialogResult is not set. d keeps the last matching row,
        /// but only whether it is non-negative is checked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            int d = -1;
            if (dgvMaterial.Rows.Count > 1)
            {
                // Checks only the layer rows; the two summary rows are left out.
                for (int i = 0; i < this.dgvMaterial.Rows.Count - 2; i++)
                {
                    if (dgvMaterial.Rows[i].Cells["功能区分"].Value.Equals("保温层"))
                    {
                        d = i;
                    }
                    
                }
            }

            if (d >=0)
            { 
            this.DialogResult = DialogResult.OK;
            }
            else
            {
                TaskDialog.Show("revit", "内墙保温参数中缺少保温层！");
               
            }
        }

        private  void btnConcel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Treats the editing control of any edited cell as the extended combo control and hooks
        /// its KeyPress, so that edit_KeyPress can filter typing.
        /// </summary>
        private void dgvMaterial_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboBoxEditingControlExtend combobox = e.Control as DataGridViewComboBoxEditingControlExtend;
            combobox.KeyPress += edit_KeyPress;
        }

        /// <summary>
        /// Marks every key press in the 材料 and 功能区分 columns as handled, so those values can only be
        /// picked from the list. The 厚度 column still takes typed numbers, which CellValidating
        /// checks.
        /// </summary>
        private void edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewColumn column = this.dgvMaterial.Columns[this.dgvMaterial.CurrentCell.ColumnIndex];
            if (column.Name == "材料")
            {
                e.Handled = true;
            }
            if (column.Name == "功能区分")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// When the pointer leaves a cell that is being edited, the current cell moves to column 0
        /// of the same row. That ends the edit, so CellValidating and CellEndEdit run at that
        /// moment.
        /// </summary>
        private  void dgvMaterial_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell != null && dgv.CurrentCell.IsInEditMode && dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
            {
                dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[0];
            }
        }

        /// <summary>
        /// Copies each changed value into the table's Default* columns, so a later rebuild after an
        /// insert keeps it. Cells that were not changed are skipped.
        /// </summary>
        private void dgvMaterial_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (this.dgvMaterial.IsCurrentCellDirty)
            {
                DataGridViewColumn column = this.dgvMaterial.Columns[e.ColumnIndex];
                if (column.Name == "厚度")
                {
                    try
                    {
                        // A thickness must convert to a number and be at least 2 mm. For example,
                        // "1.5" shows a message and the edit is cancelled, bringing back the
                        // earlier value, while "2" is stored.
                        double value = Convert.ToDouble(e.FormattedValue);
                        if (value >= 2.0)
                        {
                            table.Rows[e.RowIndex]["DefaultThick"] = value;
                        }
                        else
                        {
                            TaskDialog.Show("revit", "厚度不得低于2mm，请重新输入！");
                            this.dgvMaterial.CancelEdit();
                            return;
                        }

                    }
                    catch
                    {
                        TaskDialog.Show("revit", "输入的厚度无效，请重新输入！");
                        this.dgvMaterial.CancelEdit();
                        return;
                    }
                    
                }
                if (column.Name == "功能区分")
                {
                    table.Rows[e.RowIndex]["DefaultFunction"] = e.FormattedValue.ToString();
                }

                if (column.Name == "材料")
                {
                    table.Rows[e.RowIndex]["DefaultMaterial"] = e.FormattedValue.ToString();
                }
            }
        }

        /// <summary>
        /// After a 厚度 edit the 合计 row is recomputed, as UpdateThick does. After a 功能区分 edit, the
        /// row's 材料 and 厚度 option lists are replaced with those of the new function, in both grid
        /// and table, before the total is recomputed.
        /// </summary>
        private  void dgvMaterial_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn column = this.dgvMaterial.Columns[e.ColumnIndex];
            if (column.Name == "厚度")
            {
                double thickSum = 0.0;
                // Cells that fail to convert are skipped, so a blank thickness adds 0 to the sum
                // instead of aborting it.
                for (int i = 0; i < this.dgvMaterial.Rows.Count - 2; i++)
                {
                    try
                    {
                        double value = Convert.ToDouble(this.dgvMaterial.Rows[i].Cells[e.ColumnIndex].Value);
                        thickSum += value;
                    }
                    catch
                    {

                    }
                }
                this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 2].Cells["厚度"].Value = thickSum;
                wallWidth = thickSum;
            }
            if (column.Name == "功能区分")
            {
                DataGridViewComboBoxCellExtend materialCell = this.dgvMaterial.Rows[e.RowIndex].Cells["材料"] as DataGridViewComboBoxCellExtend;
                materialCell.Items.Clear();
                // GetMaterials returns the 界面层 list for any name it does not match.
                string[] curMaterial = GetMaterials(this.dgvMaterial.Rows[e.RowIndex].Cells["功能区分"].Value.ToString());
                materialCell.Items.AddRange(curMaterial);
                // The restored values come from the table, as CellValidating last stored them. A
                // material that the new list does not hold gives way to its first item.
                string defaultValue = (string)table.Rows[e.RowIndex]["DefaultMaterial"];
                if (Array.IndexOf(curMaterial, defaultValue) < 0)
                {
                    defaultValue = curMaterial[0];
                }
                table.Rows[e.RowIndex]["Material"] = curMaterial;
                table.Rows[e.RowIndex]["DefaultMaterial"] = defaultValue;
                materialCell.Value = defaultValue;
                materialCell.AutoComplete = false;

                DataGridViewComboBoxCellExtend thickCell = this.dgvMaterial.Rows[e.RowIndex].Cells["厚度"] as DataGridViewComboBoxCellExtend;
                thickCell.Items.Clear();
                double[] curThick = GetThicks(this.dgvMaterial.Rows[e.RowIndex].Cells["功能区分"].Value.ToString());
                thickCell.Items.AddRange(curThick);
                table.Rows[e.RowIndex]["Thick"] = curThick;
                // The thickness keeps the value last stored by CellValidating, even if that value
                // is not in curThick.
                double defaultThick = (double)table.Rows[e.RowIndex]["DefaultThick"];
                thickCell.Value = defaultThick;
                thickCell.AutoComplete = false;
                thickCell.Numeric = true;
                UpdateThick();
            }
        }

        /// <summary>
        /// Sums the 厚度 cells of the layer rows into the 合计 row and into wallWidth, and cells that
        /// fail to convert add nothing. The 合计 row is taken as Rows.Count - 2, so this relies on
        /// both summary rows being present.
        /// </summary>
        private  void UpdateThick()
        {
            double thickSum = 0.0;
            for (int i = 0; i < this.dgvMaterial.Rows.Count - 2; i++)
            {
                try
                {
                    double value = Convert.ToDouble(this.dgvMaterial.Rows[i].Cells["厚度"].Value);
                    thickSum += value;
                }
                catch
                {

                }
            }
            this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 2].Cells["厚度"].Value = thickSum;
            wallWidth = thickSum;  
        }

        // 初始化表格
        private  void InitDataGrid()
        {
            // Builds the grid and its four columns in code. The handlers look cells up by these
            // column names, and GetNamedParams reads positions 1, 2 and 3.
            dgvMaterial = new DataGridView();
            dgvMaterial.BackgroundColor = Color.White;
            // Editing starts as soon as a cell gets focus, so a combo opens without an extra
            // click.
            dgvMaterial.EditMode = DataGridViewEditMode.EditOnEnter;
            dgvMaterial.Dock = DockStyle.Fill;
            // Rows come only from BoundData and btnAdd, which keeps the two summary rows at the
            // end.
            dgvMaterial.AllowUserToAddRows = false;
            dgvMaterial.AllowUserToDeleteRows = false;
            dgvMaterial.AllowUserToResizeColumns = false;
            dgvMaterial.AllowUserToResizeRows = false;
            dgvMaterial.RowHeadersVisible = false;
            dgvMaterial.MultiSelect = false;
            dgvMaterial.RowHeadersWidth = 20;
            dgvMaterial.RowTemplate.Height = 23;
            dgvMaterial.BorderStyle = System.Windows.Forms.BorderStyle.None;

            dgvMaterial.DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;
            dgvMaterial.DefaultCellStyle.SelectionForeColor = Color.White;

            dgvMaterial.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Handlers are attached here because the grid is not part of the designer code.
            this.dgvMaterial.CellMouseLeave += new DataGridViewCellEventHandler(dgvMaterial_CellMouseLeave);
            this.dgvMaterial.CellEndEdit += new DataGridViewCellEventHandler(dgvMaterial_CellEndEdit);
            this.dgvMaterial.CellValidating += new DataGridViewCellValidatingEventHandler(dgvMaterial_CellValidating);
            this.dgvMaterial.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvMaterial_EditingControlShowing);

            // ID
            DataGridViewTextBoxColumn txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            txtColumn.HeaderText = "顺序";
            txtColumn.Name = "顺序";
            txtColumn.Width = 50;
            txtColumn.ReadOnly = true;
            txtColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvMaterial.Columns.Insert(0, txtColumn);
            // 功能
            DataGridViewComboBoxColumnExtend cmbFunColumn = new DataGridViewComboBoxColumnExtend();
            cmbFunColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            cmbFunColumn.HeaderText = "功能区分";
            cmbFunColumn.Name = "功能区分";
            cmbFunColumn.Width = 80;
            dgvMaterial.Columns.Insert(1, cmbFunColumn);
            // 材料
            DataGridViewComboBoxColumnExtend cmbMatemialColumn = new DataGridViewComboBoxColumnExtend();
            cmbMatemialColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            cmbMatemialColumn.HeaderText = "材料";
            cmbMatemialColumn.Name = "材料";
            cmbMatemialColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvMaterial.Columns.Insert(2, cmbMatemialColumn);
            // 厚
            DataGridViewComboBoxColumnExtend cmbThickColumn = new DataGridViewComboBoxColumnExtend();
            cmbThickColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            cmbThickColumn.HeaderText = "厚度(mm)";
            cmbThickColumn.Name = "厚度";
            cmbThickColumn.Width = 60;
            cmbThickColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvMaterial.Columns.Insert(3, cmbThickColumn);
        }

        /// <summary>
        /// Replaces the table with a new default one, so any earlier edits held in the old table
        /// are discarded.
        /// </summary>
        private  void BoundData()
        {
            table = GetMaterialData();
            BoundData(table);
        }

        /// <summary>
        /// Rebuilds every grid row from the given table. Each layer row gets its option arrays as
        /// combo items and its Default* values as cell values, and the DefaultThick values are
        /// summed for the 合计 row. A null or empty table leaves the grid as it was.
        /// </summary>
        private  void BoundData(DataTable table)
        {
            if (table != null && table.Rows.Count > 0)
            {
                double thickSum = 0.0;

                this.dgvMaterial.Rows.Clear();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    // The grid was just cleared, so the added row's index equals i, and the
                    // lookups below by i address that new row.
                    int index = this.dgvMaterial.Rows.Add();
                    DataGridViewTextBoxCell idCell = (DataGridViewTextBoxCell)this.dgvMaterial.Rows[i].Cells["顺序"];
                    idCell.Value = row["Index"].ToString();
                    idCell.ToolTipText = row["Index"].ToString();

                    DataGridViewComboBoxCellExtend funcCell = (DataGridViewComboBoxCellExtend)this.dgvMaterial.Rows[i].Cells["功能区分"];
                    funcCell.Items.Clear();
                    string[] functions = (string[])row["Function"];
                    funcCell.Items.AddRange(functions);
                    string defaultValue = (string)row["DefaultFunction"];

                    funcCell.Value = defaultValue;
                    funcCell.AutoComplete = false;

                    DataGridViewComboBoxCellExtend materialCell = (DataGridViewComboBoxCellExtend)this.dgvMaterial.Rows[i].Cells["材料"];
                    materialCell.Items.Clear();
                    string[] materials = (string[])row["Material"];
                    materialCell.Items.AddRange(materials);
                    string defaultMaterial = (string)row["DefaultMaterial"];
                    materialCell.Value = defaultMaterial;
                    materialCell.AutoComplete = false;


                    DataGridViewComboBoxCellExtend thickCell = (DataGridViewComboBoxCellExtend)this.dgvMaterial.Rows[i].Cells["厚度"];
                    thickCell.Items.Clear();
                    double[] thicks = (double[])row["Thick"];
                    thickCell.Items.AddRange(thicks);
                    double defaultThick = (double)row["DefaultThick"];
                    thickCell.Value = defaultThick;
                    thickCell.AutoComplete = false;
                    thickCell.Numeric = true;

                    thickSum += defaultThick;
                }
                // The two summary rows are appended after the layer rows and made read-only, so
                // they cannot be edited directly.
                int totalIndex = this.dgvMaterial.Rows.Add();
                this.dgvMaterial.Rows[totalIndex].ReadOnly = true;
                DataGridViewTextBoxCell ttotalCell = (DataGridViewTextBoxCell)this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 1].Cells["顺序"];
                ttotalCell.Value = "合计";
                DataGridViewCell totalCell = this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 1].Cells["厚度"];
                // Stored as text, e.g. "225" for the default rows; UpdateThick later writes a
                // number into the same cell.
                totalCell.Value = thickSum.ToString();

                wallWidth = thickSum;

                int wallindex = this.dgvMaterial.Rows.Add();
                this.dgvMaterial.Rows[wallindex].ReadOnly = true;
                DataGridViewTextBoxCell twallCell = (DataGridViewTextBoxCell)this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 1].Cells["顺序"];
                twallCell.Value = "原墙厚";
                DataGridViewCell wallCell = this.dgvMaterial.Rows[this.dgvMaterial.Rows.Count - 1].Cells["厚度"];
                foreach (Wall w in wallList)
                {
                    dWallThick = w.GetWallThickMm();
                }

             
                wallCell.Value = dWallThick.ToString();

            }
        }

        /// <summary>
        /// Builds the four default layers: a first row from the caller's material and thickness or
        /// their fallbacks, then 保温层 15, 抹面层 5 and 饰面层 5 mm. The option columns use object type so
        /// that each cell can hold a whole array.
        /// </summary>
        private  DataTable GetMaterialData()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Index", typeof(string));
            table.Columns.Add("Function", typeof(object));
            table.Columns.Add("Material", typeof(object));
            table.Columns.Add("Thick", typeof(object));
            table.Columns.Add("DefaultFunction", typeof(string));
            table.Columns.Add("DefaultMaterial", typeof(string));
            table.Columns.Add("DefaultThick", typeof(double));
            string defaultMateriallayerName = string.IsNullOrEmpty(structionLayerName)? "钢筋混凝土墙": structionLayerName;
            double defaultThickness = structionLayerThick>0.0? structionLayerThick:200.0;

            // The material name passed in is used as given, even if it is not one of the items in
            // 结构.
            table.Rows.Add(new object[]
            {
                "1",
                this.功能区分,
                this.结构,
                this.结构d,
                "结构[1]",
                defaultMateriallayerName,
                defaultThickness
            });


            table.Rows.Add(new object[]
            {
                "2",
                this.功能区分,
                this.保温层,
                this.保温层d,
                "保温层",
                "胶粉聚苯颗粒",
                15.0
            });

            table.Rows.Add(new object[]
            {
                "3",
                this.功能区分,
                this.抹面层,
                this.抹面层d,
                "抹面层",
                "天然安石粉",
                5.0
            });

            table.Rows.Add(new object[]
            {
                "4",
                this.功能区分,
                this.饰面层,
                this.饰面层d,
                "饰面层",
                "刮(抹)天然安石粉",
                5.0
            });
            return table;
        }

        /// <summary>
        /// Turns the layer rows, in grid order and without the two summary rows, into LayerInfo
        /// values read by column position: 1 for function, 2 for material, 3 for thickness in mm.
        /// The list is empty when the grid has at most one row.
        /// </summary>
        public  List<LayerInfo> GetNamedParams()
        {
            List<LayerInfo> result = new List<LayerInfo>();
            if (this.dgvMaterial.Rows.Count > 1)
            {
                {
                    for (int i = 0; i < this.dgvMaterial.Rows.Count - 2; i++)
                    {
                        LayerInfo layerInfo = default(LayerInfo);
                        DataGridViewRow row = this.dgvMaterial.Rows[i];
                        layerInfo.Function = row.Cells[1].Value.ToString();
                        layerInfo.Material = row.Cells[2].Value.ToString();
                        layerInfo.Thick = Convert.ToDouble(row.Cells[3].Value);
                        result.Add(layerInfo);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a 功能区分 name to its material array by exact string comparison. Null or unmatched
        /// names get 界面层, which is also what 界面层 itself maps to.
        /// </summary>
        private  string[] GetMaterials(string function)
        {
            string[] result;
            if (function != null)
            {
                if (!(function == "结构[1]"))
                {
                    if (!(function == "粘接层"))
                    {
                        if (!(function == "找平层"))
                        {
                            if (!(function == "防水找平层"))
                            {
                                if (!(function == "界面层"))
                                {
                                    if (!(function == "保温层"))
                                    {
                                        if (!(function == "过滤层"))
                                        {
                                            if (!(function == "抹面层"))
                                            {
                                                if (!(function == "饰面层"))
                                                {
                                                    result = 界面层;
                                                }
                                                else
                                                {
                                                    result = 饰面层;
                                                }
                                            }
                                            else
                                            {
                                                result = 抹面层;
                                            }
                                        }
                                        else
                                        {
                                            result = 过滤层;
                                        }
                                    }
                                    else
                                    {
                                        result = 保温层;
                                    }
                                }
                                else
                                {
                                    result = 界面层;
                                }
                            }
                            else
                            {
                                result = 防水找平层;
                            }
                        }
                        else
                        {
                            result = 找平层;
                        }
                    }
                    else
                    {
                        result = 粘接层;
                    }
                }
                else
                {
                    result = 结构;
                }
            }
            else
            {
                result = 界面层;
            }
            return result;
        }

        /// <summary>
        /// Does the same as GetMaterials but returns the d-suffixed thickness arrays; for example
        /// "保温层" gives 保温层d, and null or an unmatched name gives 界面层d.
        /// </summary>
        private  double[] GetThicks(string function)
        {
            double[] result;
            if (function != null)
            {
                if (!(function == "结构[1]"))
                {
                    if (!(function == "粘接层"))
                    {
                        if (!(function == "找平层"))
                        {
                            if (!(function == "防水找平层"))
                            {
                                if (!(function == "界面层"))
                                {
                                    if (!(function == "保温层"))
                                    {
                                        if (!(function == "过滤层"))
                                        {
                                            if (!(function == "抹面层"))
                                            {
                                                if (!(function == "饰面层"))
                                                {
                                                    result = 界面层d;
                                                }
                                                else
                                                {
                                                    result = 饰面层d;
                                                }
                                            }
                                            else
                                            {
                                                result = 抹面层d;
                                            }
                                        }
                                        else
                                        {
                                            result = 过滤层d;
                                        }
                                    }
                                    else
                                    {
                                        result = 保温层d;
                                    }
                                }
                                else
                                {
                                    result = 界面层d;
                                }
                            }
                            else
                            {
                                result = 防水找平层d;
                            }
                        }
                        else
                        {
                            result = 找平层d;
                        }
                    }
                    else
                    {
                        result = 粘接层d;
                    }
                }
                else
                {
                    result = 结构d;
                }
            }
            else
            {
                result = 界面层d;
            }
            return result;
        }


        /// <summary>
        /// Returns the combo's text, 墙中线对齐 unless it was changed. The combo keeps the default
        /// DropDown style, so text typed by the user comes back exactly as entered.
        /// </summary>
        public  string GetOrientation()
        {
            return this.CobOrientation.Text;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlData = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnConcel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.CobOrientation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pnlData
            // 
            this.pnlData.Location = new System.Drawing.Point(5, 9);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(361, 171);
            this.pnlData.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(70, 209);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(55, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(9, 209);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(55, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "插入";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnConcel
            // 
            this.btnConcel.Location = new System.Drawing.Point(296, 208);
            this.btnConcel.Name = "btnConcel";
            this.btnConcel.Size = new System.Drawing.Size(70, 23);
            this.btnConcel.TabIndex = 6;
            this.btnConcel.Text = "取消";
            this.btnConcel.UseVisualStyleBackColor = true;
            this.btnConcel.Click += new System.EventHandler(this.btnConcel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CobOrientation
            // 
            this.CobOrientation.FormattingEnabled = true;
            this.CobOrientation.Items.AddRange(new object[] {
            "外墙皮对齐",
            "墙中线对齐",
            "结构层外皮",
            "结构层内皮",
            "核心层中心线"});
            this.CobOrientation.Location = new System.Drawing.Point(70, 186);
            this.CobOrientation.Name = "CobOrientation";
            this.CobOrientation.Size = new System.Drawing.Size(85, 20);
            this.CobOrientation.TabIndex = 10;
            this.CobOrientation.Text = "墙中线对齐";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "定位方式：";
            // 
            // WallMaterialInterior
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 234);
            this.Controls.Add(this.CobOrientation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnConcel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(374, 262);
            this.MinimumSize = new System.Drawing.Size(374, 262);
            this.Name = "WallMaterialInterior";
            this.Text = "内墙保温参数";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

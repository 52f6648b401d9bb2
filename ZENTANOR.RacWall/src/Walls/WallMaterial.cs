/*
 * Shows a Revit dialog for choosing an external wall insulation build-up: eight tabs (presets A–G
 * and a custom one) share one DataGridView, which is moved into the selected tab and refilled from
 * a DataTable built for that type. The grid always holds the layer rows followed by a read-only
 * total row and a read-only original-wall-thickness row, so every loop over layers stops two rows
 * short of the end. Edit handlers keep the total and wallWidth in step. For the custom type they
 * also copy edits back into the table, so a rebind after an insert keeps them. OK requires a
 * structure layer and an insulation layer, and GetNamedParams, wallWidth, dWallThick and
 * GetOrientation expose the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Panel = System.Windows.Forms.Panel;
using Label = System.Windows.Forms.Label;

namespace ZENTANOR.RacWall.Walls
{
    public class WallMaterial : ModelessForm
    {
        /// <summary>
        /// Backing table for the current tab, built by GetMaterialData. Table row i corresponds to
        /// grid row i, and the custom-mode handlers write the Default columns here so that
        /// BoundData can rebuild the grid from it.
        /// </summary>
        DataTable table;
        /// <summary>
        /// Type of the selected tab, set in tabControl1_SelectedIndexChanged. It decides whether
        /// BoundData fills the function combos and whether CellValidating writes edits back to
        /// table.
        /// </summary>
        public MaterialType materialType;
        public DataGridView dgvMaterial;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sum of the layer thicknesses in mm, refreshed by BoundData, UpdateThick and the
        /// thickness branch of CellEndEdit. It never includes the original wall row.
        /// </summary>
        public double wallWidth;

        /// <summary>
        /// wallList is stored first because BoundData, and type A in GetMaterialData, read it. The
        /// grid is created here, but it is only placed on a tab and filled once OnLoad runs
        /// InitData.
        /// </summary>
        public WallMaterial(List<Wall> wallList)
        {
            this.wallList = wallList;
            InitializeComponent();

            this.AutoConfigForm();
            InitDataGrid();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitData();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);           
        }

        private void InitData()
        {
            // The first tab is loaded directly because SelectedIndexChanged does not fire for the
            // tab that is selected initially. Insert and delete are hidden because that tab is a
            // preset.
            if (dgvMaterial != null)
            {
                LoadTabPage(tabControl1.TabPages[0], "A型 - 粘贴保温板系统");
                btnAdd.Visible = false;
                btnDelete.Visible = false;
            }
        }



        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            String strCaption = "";
            // The tab texts come from the designer. Any text not listed falls back to type A.
            switch (tabControl1.SelectedTab.Text)
            {
                case "A":
                    materialType = MaterialType.A;
                    strCaption = "A型 - 粘贴保温板系统";
                    break;
                case "B":
                    materialType = MaterialType.B;
                    strCaption = "B型 - 保温浆料系统";
                    break;
                case "C":
                    materialType = MaterialType.C;
                    strCaption = "C型 – 无网现浇系统";
                    break;
                case "D":
                    materialType = MaterialType.D;
                    strCaption = "D型 – 有网现浇系统";
                    break;
                case "E":
                    materialType = MaterialType.E;
                    strCaption = "E型 – 贴砌EPS板系统";
                    break;
                case "F":
                    materialType = MaterialType.F;
                    strCaption = "F型 – PUR喷涂系统";
                    break;
                case "G":
                    materialType = MaterialType.G;
                    strCaption = "G型 – 保温装饰板系统";
                    break;
                case "自定义":
                    materialType = MaterialType.Custom;
                    strCaption = "自定义 – 外保温系统";
                    break;
                default:
                    materialType = MaterialType.A;
                    strCaption = "A型 - 粘贴保温板系统";
                    break;
            }

            if (dgvMaterial != null)
            {
                LoadTabPage(tabControl1.SelectedTab, strCaption);
                // Only the custom type lets the function column be edited and shows insert and
                // delete. Presets also get white-on-black selection colours, so a selected cell
                // looks unselected.
                if (materialType == MaterialType.Custom)
                {
                    dgvMaterial.Columns["功能区分"].ReadOnly = false;
                    btnAdd.Visible = true;
                    btnDelete.Visible = true;
                    dgvMaterial.DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;
                    dgvMaterial.DefaultCellStyle.SelectionForeColor = Color.White;
                }
                else
                {
                    dgvMaterial.Columns["功能区分"].ReadOnly = true;
                    btnAdd.Visible = false;
                    btnDelete.Visible = false;
                    dgvMaterial.DefaultCellStyle.SelectionBackColor = Color.White;
                    dgvMaterial.DefaultCellStyle.SelectionForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Inserts a copy of the current layer row into table, renumbers the rows and rebuilds the
        /// grid. A copy of a layer at index k ends up at k, and the source row moves to k+1.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (table != null && dgvMaterial.CurrentCell != null)
            {
                int index = dgvMaterial.CurrentCell.RowIndex;
                // If the current cell is on the total row (Count-2) or the original thickness row
                // (Count-1), both adjustments land on the last layer row. For example, 5 layers
                // give 7 grid rows, and both row 5 and row 6 become index 4.
                if (index == dgvMaterial.Rows.Count - 2)
                {
                    index = index - 1;
                }
                else if (index == dgvMaterial.Rows.Count - 1)
                {
                    index = index - 2;
                }
                DataRow row = table.NewRow();
                row[0] = (index + 1).ToString();
                row[1] = table.Rows[index][1];
                row[2] = table.Rows[index][2];
                row[3] = table.Rows[index][3];
                row[4] = table.Rows[index][4];
                row[5] = table.Rows[index][5];
                row[6] = table.Rows[index][6];

                table.Rows.InsertAt(row, index);

                // Renumbering overwrites the value put in row[0] above and leaves Index as 1-based
                // strings "1".."n".
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    table.Rows[i][0] = (i + 1).ToString();
                }
                // Rebinding rebuilds every grid row, the two summary rows and wallWidth from
                // table. Custom edits survive this only because CellValidating copied them into
                // the Default columns.
                BoundData(materialType, table);
                dgvMaterial.CurrentCell = dgvMaterial.Rows[index].Cells[0];
            }
        }

        /// <summary>
        /// Removes the current layer row from both the grid and table, then renumbers and
        /// recomputes the total. The button is only visible on the custom tab.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvMaterial.CurrentCell != null)
            {
                // The last two grid rows are the total row and the original thickness row, so they
                // cannot be deleted.
                if (dgvMaterial.CurrentCell.RowIndex != dgvMaterial.Rows.Count - 1 
                    && dgvMaterial.CurrentCell.RowIndex != dgvMaterial.Rows.Count - 2)
                {
                    int index = dgvMaterial.CurrentCell.RowIndex;

                    // Rows are renumbered before the removal: each row from index onward gets its
                    // zero-based position. For example, deleting row 1 of 5 sets rows 1–4 to 1–4,
                    // and once row 1 is gone the survivors read 1, 2, 3, 4.
                    for (int i = index; i < dgvMaterial.Rows.Count - 2; i++)
                    {
                        dgvMaterial.Rows[i].Cells["顺序"].Value = i;
                        table.Rows[i]["Index"] = i;
                    }
                    dgvMaterial.Rows.RemoveAt(index);
                    table.Rows.RemoveAt(index);

                    // Recomputes the total row and wallWidth, because a layer's thickness just
                    // left the sum.
                    UpdateThick();
                }
            }
        }

        /// <summary>
        /// Walls the dialog was opened for. BoundData reads the thickness of the last one, and
        /// preset A uses that thickness as the default structure thickness.
        /// </summary>
        List<Wall> wallList = new List<Wall>();
        /// <summary>
        /// Thickness in mm of the last wall in wallList, set by BoundData and shown in the original
        /// thickness row.
        /// </summary>
        public double dWallThick;
        private void btnOK_Click(object sender, EventArgs e)
        {
            int index = -1;
            int index结构 = -1;
            if (dgvMaterial.Rows.Count > 1)
            {
                // Only layer rows are scanned. 功能区分[5] is 保温层 and 功能区分[0] is 结构[1]; the last
                // matching row is kept, but only whether one was found matters.
                for (int i = 0; i < dgvMaterial.Rows.Count - 2; i++)
                {
                    if (dgvMaterial.Rows[i].Cells["功能区分"].Value.Equals(功能区分[5]))
                    {
                        index = i;
                    }
                    if (dgvMaterial.Rows[i].Cells["功能区分"].Value.Equals(功能区分[0]))
                    {
                        index结构 = i;
                    }

                }
            }
            // DialogResult becomes OK only when both layers are present. Otherwise a TaskDialog
            // names the missing layer and DialogResult is left as it was.
            if (index >= 0 && index结构 >= 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (index < 0)
                {
                    TaskDialog.Show("revit", "外墙外保温参数中缺少功能层：" + 功能区分[5] + "。");
                }
                else if (index结构 < 0)
                {
                    TaskDialog.Show("revit", "外墙外保温参数中缺少功能层：" + 功能区分[0] + "。");
                }
                else
                {
                    TaskDialog.Show("revit", "外墙外保温参数中缺少功能层："+功能区分[5]+"、" + 功能区分[0] + "。");
                }
            }
        }

        private void btnConcel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Attaches edit_KeyPress to the combo editing control. Because InitDataGrid sets
        /// EditOnEnter, this runs as soon as a cell takes focus.
        /// </summary>
        private void dgvMaterial_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewComboBoxEditingControlExtend cbo = e.Control as DataGridViewComboBoxEditingControlExtend;
            cbo.KeyPress += new KeyPressEventHandler(edit_KeyPress);
        }

        /// <summary>
        /// Swallows typed characters in 材料 and 功能区分, so those values can only be picked from the
        /// drop-down. 厚度 still accepts typed numbers, which CellValidating checks.
        /// </summary>
        void edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            DataGridViewColumn col = dgvMaterial.Columns[dgvMaterial.CurrentCell.ColumnIndex];
            if (col.Name == "材料")
            {
                e.Handled = true;
            }
            if (col.Name == "功能区分")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moving the current cell to column 0 of the same row ends the edit when the mouse leaves
        /// the cell. CellValidating and CellEndEdit then run and the total updates without the user
        /// clicking elsewhere.
        /// </summary>
        private void dgvMaterial_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell != null)
            {
                if (dgv.CurrentCell.IsInEditMode)
                {
                    if (dgv.Rows.Count > 0 && dgv.Columns.Count > 0)
                    {
                        dgv.CurrentCell = dgv.Rows[dgv.CurrentCell.RowIndex].Cells[0];
                    }
                }
            }
        }



        private void dgvMaterial_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (dgvMaterial.IsCurrentCellDirty)
            {
                DataGridViewColumn col = dgvMaterial.Columns[e.ColumnIndex];
                
                // A thickness must parse as a double and be at least 2 mm. For example, "1.5" or
                // "abc" shows a message, CancelEdit discards the typed value, and the return skips
                // the write-back below.
                if (col.Name == "厚度")
                {
                    try
                    {
                        double dThick = Convert.ToDouble(e.FormattedValue);
                        if(dThick<2)
                        {
                            TaskDialog.Show("revit", "厚度不得低于2mm，请重新输入！");
                            dgvMaterial.CancelEdit();
                            return;
                        }
                    }
                    catch
                    {
                        TaskDialog.Show("revit", "输入的厚度无效，请重新输入！");
                        dgvMaterial.CancelEdit();
                        return;
                    }
                }
                // Custom mode copies the edited value into the row's Default columns, because a
                // later BoundData after an insert rebuilds the grid from those columns. Preset
                // tables are never rebound from edits, since each tab change builds a new table.
                if (materialType == MaterialType.Custom)
                {
                    if (col.Name == "厚度")
                    {
                        double dThick = Convert.ToDouble(e.FormattedValue);
                        table.Rows[e.RowIndex]["DefaultThick"] = dThick;
                    }
                    if (col.Name == "功能区分")
                    {
                        table.Rows[e.RowIndex]["DefaultFunction"] = e.FormattedValue.ToString();
                    }
                    if (col.Name == "材料")
                    {
                        table.Rows[e.RowIndex]["DefaultMaterial"] = e.FormattedValue.ToString();
                    }
                }
            }
        }

        private void dgvMaterial_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn col = dgvMaterial.Columns[e.ColumnIndex];
            // Recomputes the total the same way UpdateThick does. Cells that do not convert count
            // as 0; for example, the custom defaults give 200+5+55+5+5 = 270 in the total row.
            if (col.Name == "厚度")
            {
                double thick = 0;
                for (int i = 0; i < dgvMaterial.Rows.Count - 2; i++)
                {
                    try
                    {
                        double row厚度 = Convert.ToDouble(dgvMaterial.Rows[i].Cells[e.ColumnIndex].Value);
                        thick = thick + row厚度;
                    }
                    catch { }
                }
                dgvMaterial.Rows[dgvMaterial.Rows.Count - 2].Cells["厚度"].Value = thick;
                this.wallWidth = thick;
            }
            // After a function change, the material and thickness lists are replaced with those of
            // the new function. The row's stored defaults are kept if the new lists hold them,
            // otherwise the first entries of the new lists are used.
            if (col.Name == "功能区分")
            {
                //材料
                DataGridViewComboBoxCellExtend cbo材料 = (DataGridViewComboBoxCellExtend)dgvMaterial.Rows[e.RowIndex].Cells["材料"];
                cbo材料.Items.Clear();
                string[] arrStr材料 = GetMaterials(dgvMaterial.Rows[e.RowIndex].Cells["功能区分"].Value.ToString());
                cbo材料.Items.AddRange(arrStr材料);
                string s材料 = (string)table.Rows[e.RowIndex]["DefaultMaterial"];
                // For example, switching a row to 界面层 while 胶粘剂 is stored finds no match, so 界面砂浆,
                // the first entry of 界面层, is used.
                if (Array.IndexOf(arrStr材料, s材料) < 0)
                {
                    s材料 = arrStr材料[0];
                }
                // The new lists are stored in table, so a rebind after an insert offers the same
                // choices as the cell now does.
                table.Rows[e.RowIndex]["Material"] = arrStr材料;
                table.Rows[e.RowIndex]["DefaultMaterial"] = s材料;
                cbo材料.Value = s材料;
                cbo材料.AutoComplete = false;
                //厚度
                DataGridViewComboBoxCellExtend cbo厚度 = (DataGridViewComboBoxCellExtend)dgvMaterial.Rows[e.RowIndex].Cells["厚度"];
                cbo厚度.Items.Clear();
                double[] arr = GetThicks(dgvMaterial.Rows[e.RowIndex].Cells["功能区分"].Value.ToString());
                cbo厚度.Items.AddRange(arr);
                double d厚度 = (double)table.Rows[e.RowIndex]["DefaultThick"];
                // The match is an exact double comparison. For example, a stored 55 is not in 界面层d
                // {3,5,7,10,15,20}, so it becomes 3.
                if (Array.IndexOf(arr, d厚度) < 0)
                {
                    d厚度 = arr[0];
                }
                table.Rows[e.RowIndex]["Thick"] = arr;
                table.Rows[e.RowIndex]["DefaultThick"] = d厚度;
                cbo厚度.Value = d厚度;
                cbo厚度.AutoComplete = false;
                cbo厚度.Numeric = true;
                // The total is refreshed because the thickness may just have been replaced by the
                // first entry of the new list.
                UpdateThick();
            }
        }

        /// <summary>
        /// Sums the thickness cells of all layer rows, skipping values that do not convert, and
        /// writes the result to the total row and wallWidth. It relies on the two summary rows that
        /// BoundData adds whenever the table has rows.
        /// </summary>
        private void UpdateThick()
        {
            double thick = 0;
            for (int i = 0; i < dgvMaterial.Rows.Count - 2; i++)
            {
                try
                {
                    double row厚度 = Convert.ToDouble(dgvMaterial.Rows[i].Cells["厚度"].Value);
                    thick = thick + row厚度;
                }
                catch { }
            }
            dgvMaterial.Rows[dgvMaterial.Rows.Count - 2].Cells["厚度"].Value = thick;
            this.wallWidth = thick;
        }

        /// <summary>
        /// Builds the grid with four columns at fixed positions: 0 顺序, 1 功能区分, 2 材料 and 3 厚度.
        /// GetNamedParams reads cells by these indices, while the handlers look columns up by name.
        /// </summary>
        private void InitDataGrid()
        {
            this.dgvMaterial = new DataGridView();
            this.dgvMaterial.BackgroundColor = Color.White;
            this.dgvMaterial.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvMaterial.Dock = DockStyle.Fill;
            // AllowUserToAddRows is false, which keeps out the new-row placeholder. All the
            // Count-1 and Count-2 arithmetic depends on the last two rows being the summary rows.
            this.dgvMaterial.AllowUserToAddRows = false;
            this.dgvMaterial.AllowUserToDeleteRows = false;
            this.dgvMaterial.AllowUserToResizeColumns = false;
            this.dgvMaterial.AllowUserToResizeRows = false;
            this.dgvMaterial.RowHeadersVisible = false;
            this.dgvMaterial.MultiSelect = false;
            this.dgvMaterial.RowHeadersWidth = 20;
            this.dgvMaterial.RowTemplate.Height = 23;
            this.dgvMaterial.BorderStyle = BorderStyle.None;
            dgvMaterial.DefaultCellStyle.SelectionBackColor = Color.White;
            dgvMaterial.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvMaterial.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //事件
            this.dgvMaterial.CellMouseLeave += new DataGridViewCellEventHandler(dgvMaterial_CellMouseLeave);
            this.dgvMaterial.CellEndEdit += new DataGridViewCellEventHandler(dgvMaterial_CellEndEdit);
            this.dgvMaterial.CellValidating += new DataGridViewCellValidatingEventHandler(dgvMaterial_CellValidating);
            this.dgvMaterial.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvMaterial_EditingControlShowing);

            DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
            colIndex.SortMode = DataGridViewColumnSortMode.NotSortable;
            colIndex.HeaderText = "顺序";
            colIndex.Name = "顺序";
            colIndex.Width = 50;
            colIndex.ReadOnly = true;
            colIndex.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvMaterial.Columns.Insert(0, colIndex);

            DataGridViewComboBoxColumnExtend colFunction = new DataGridViewComboBoxColumnExtend();
            colFunction.SortMode = DataGridViewColumnSortMode.NotSortable;
            colFunction.HeaderText = "功能区分";
            colFunction.Name = "功能区分";
            colFunction.Width = 80;
            // materialType has not been set by any tab change yet, so its initial value decides
            // this. tabControl1_SelectedIndexChanged later sets ReadOnly explicitly on every
            // change.
            if (materialType != MaterialType.Custom)
            {
                colFunction.ReadOnly = true;
            }
            this.dgvMaterial.Columns.Insert(1, colFunction);

            DataGridViewComboBoxColumnExtend colMaterial = new DataGridViewComboBoxColumnExtend();
            colMaterial.SortMode = DataGridViewColumnSortMode.NotSortable;
            colMaterial.HeaderText = "材料";
            colMaterial.Name = "材料";
            colMaterial.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvMaterial.Columns.Insert(2, colMaterial);

            DataGridViewComboBoxColumnExtend colThick = new DataGridViewComboBoxColumnExtend();
            colThick.SortMode = DataGridViewColumnSortMode.NotSortable;
            colThick.HeaderText = "厚度(mm)";
            colThick.Name = "厚度";
            colThick.Width = 60;
            colThick.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The thickness column is a combo as well. Numeric and the list of allowed values are
            // set per cell in BoundData.
            this.dgvMaterial.Columns.Insert(3, colThick);

        }

        /// <summary>
        /// 加载页面所需的信息
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="caption"></param>
        private void LoadTabPage(TabPage tp, String caption)
        {
            // Clearing the page stops caption panels from piling up on repeated visits. Adding
            // dgvMaterial to the new content panel takes it off the tab it was on before, since a
            // control has only one parent.
            tp.Controls.Clear();
            Panel pnlCaption = GetCaption(caption);
            Panel pnlContent = new Panel();
            tp.Controls.Add(pnlCaption);
            tp.Controls.Add(pnlContent);
            // The content panel fills the page below the caption. With the designer sizes
            // (370×216, padding 3, caption 23) it becomes 364×187.
            int width = tp.Width - tp.Padding.Left - tp.Padding.Right;
            int height = tp.Height - pnlCaption.Height - tp.Padding.Top - tp.Padding.Bottom;
            pnlContent.Size = new Size(width, height);
            int x = pnlCaption.Location.X;
            int y = pnlCaption.Location.Y + pnlCaption.Height;
            pnlContent.Location = new Point(x, y);
            pnlContent.Controls.Add(dgvMaterial);
            // Builds a fresh table for the type, so edits made on the previously shown tab, custom
            // ones included, are discarded.
            BoundData(materialType);
        }

        /// <summary>
        /// Builds the caption strip: a 23-px grey panel whose padding leaves a 1-px grey frame on
        /// the left, top and right around a white inner panel holding the label.
        /// </summary>
        private Panel GetCaption(String caption)
        {
            Panel pnlCaption = new Panel();
            pnlCaption.Height = 23;
            pnlCaption.Dock = DockStyle.Top;
            pnlCaption.Padding = new Padding(1, 1, 1, 0);
            pnlCaption.BackColor = Color.FromArgb(160, 160, 160);
            Panel pnlText = new Panel();
            pnlText.Dock = DockStyle.Fill;
            pnlText.BackColor = Color.White;
            pnlCaption.Controls.Add(pnlText);

            Label lblCaption = new Label();
            lblCaption.AutoSize = true;
            lblCaption.Text = caption;
            pnlText.Controls.Add(lblCaption);

            // The label is centred horizontally against the first tab page's width. Vertically it
            // is offset by half of 30 minus its height, so a 12-px label sits at y = 9.
            int xText = (tabControl1.TabPages[0].Width - lblCaption.Width) / 2;
            int yText = (30 - lblCaption.Height) / 2;
            lblCaption.Location = new Point(xText, yText);

            return pnlCaption;
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="materialType"></param>
        private void BoundData(MaterialType materialType)
        {
            // Replaces table with the data for the type before binding, so any earlier changes to
            // table are dropped.
            table = GetMaterialData(materialType);
            BoundData(materialType, table);
        }

        /// <summary>
        /// Rebuilds the grid from table: one row per table row, then the total row and the original
        /// thickness row. A null or empty table leaves the grid and wallWidth untouched.
        /// </summary>
        private void BoundData(MaterialType materialType, DataTable table)
        {
            if (table != null && table.Rows.Count > 0)
            {
                double thick = 0;
                dgvMaterial.Rows.Clear();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    dgvMaterial.Rows.Add();
                    DataGridViewTextBoxCell cellIndex = (DataGridViewTextBoxCell)dgvMaterial.Rows[i].Cells["顺序"];
                    cellIndex.Value = row["Index"].ToString();
                    cellIndex.ToolTipText = row["Index"].ToString();
                    DataGridViewComboBoxCellExtend cellFun = (DataGridViewComboBoxCellExtend)dgvMaterial.Rows[i].Cells["功能区分"];
                    // Custom rows get the full function list with their stored function selected.
                    // Preset rows just show the fixed function text, since the column is read-only
                    // for them.
                    if (materialType == MaterialType.Custom)
                    {
                        cellFun.Items.Clear();
                        String[] fun = (String[])row["Function"];
                        cellFun.Items.AddRange(fun);
                        String s = (string)row["DefaultFunction"];
                        cellFun.Value = s;
                        cellFun.AutoComplete = false;
                    }
                    else
                    {
                        cellFun.Value = row["Function"].ToString();
                        cellFun.ToolTipText = row["Function"].ToString();
                    }
                    DataGridViewComboBoxCellExtend cellMat = (DataGridViewComboBoxCellExtend)dgvMaterial.Rows[i].Cells["材料"];
                    cellMat.Items.Clear();
                    String[] mat = (String[])row["Material"];
                    cellMat.Items.AddRange(mat);
                    // Presets always show the first material, because their DefaultMaterial is
                    // empty. Every type takes its thickness from DefaultThick.
                    if (materialType == MaterialType.Custom)
                    {
                        String s = (String)row["DefaultMaterial"];
                        cellMat.Value = s;
                    }
                    else
                    {
                        cellMat.Value = mat[0];
                    }
                    cellMat.AutoComplete = false;
                    DataGridViewComboBoxCellExtend cellThi = (DataGridViewComboBoxCellExtend)dgvMaterial.Rows[i].Cells["厚度"];
                    cellThi.Items.Clear();
                    Double[] th = (double[])row["Thick"];
                    cellThi.Items.AddRange(th);
                    var s1 = (double)row["DefaultThick"];
                    cellThi.Value = s1;
                    cellThi.AutoComplete = false;
                    cellThi.Numeric = true;

                    // The total is summed from DefaultThick, not read back from the cells.
                    thick = thick + s1;
                }
                // Total row at Count-2, read-only, showing the sum and setting wallWidth.
                int irowIndex = dgvMaterial.Rows.Add();
                dgvMaterial.Rows[irowIndex].ReadOnly = true;
                DataGridViewTextBoxCell cell合计 = (DataGridViewTextBoxCell)dgvMaterial.Rows[dgvMaterial.Rows.Count - 1].Cells["顺序"];
                cell合计.Value = "合计";
                DataGridViewCell cell合计厚度 = dgvMaterial.Rows[dgvMaterial.Rows.Count - 1].Cells["厚度"];
                cell合计厚度.Value = thick.ToString();
                this.wallWidth = thick;

                // Original thickness row at Count-1, read-only.
                int irowIndex1 = dgvMaterial.Rows.Add();
                dgvMaterial.Rows[irowIndex1].ReadOnly = true;
                DataGridViewTextBoxCell cell原墙厚 = (DataGridViewTextBoxCell)dgvMaterial.Rows[dgvMaterial.Rows.Count - 1].Cells["顺序"];
                cell原墙厚.Value = "原墙厚";
                DataGridViewCell cell原墙厚厚度 = dgvMaterial.Rows[dgvMaterial.Rows.Count - 1].Cells["厚度"];
                // The loop leaves dWallThick holding the last wall's thickness. With an empty
                // wallList the previous value is kept.
                foreach (var item in wallList)
                {
                    dWallThick = item.GetWallThickMm();
                }
                cell原墙厚厚度.Value = dWallThick.ToString();//原墙厚
            }
        }

        /// <summary>
        /// Builds the layer table for a type, layers listed from structure outward. Preset rows
        /// hold a single function string, a material list, a thickness list in mm, empty default
        /// strings and a default thickness. Custom rows hold the whole function array and their own
        /// selections.
        /// </summary>
        private DataTable GetMaterialData(MaterialType materialType)
        {
            DataTable list = new DataTable();
            list.Columns.Add("Index", typeof(string));
            list.Columns.Add("Function", typeof(object));
            list.Columns.Add("Material", typeof(object));
            list.Columns.Add("Thick", typeof(object));
            list.Columns.Add("DefaultFunction", typeof(String));
            list.Columns.Add("DefaultMaterial", typeof(String));
            list.Columns.Add("DefaultThick", typeof(double));
            switch (materialType)
            {
                case MaterialType.A:
                    // Type A takes its default structure thickness from the last wall. The other
                    // presets use 200.
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},
                    "","", wallList[wallList.Count - 1].GetWallThickMm()});
                    list.Rows.Add(new object[]{"2", 功能区分[1], new String[]{"胶粘剂"}, new double[]{3,4,5,6,7,8,9,10},"","", 5});
                    list.Rows.Add(new object[]{"3", 功能区分[5], new String[]{"EPS板","XPS板","PUR板"}, new double[]{20,25,30,35,40,45,50,55,60,65,70,75,80,85,90,95,100}, "","",55 });
                    list.Rows.Add(new object[]{"4", 功能区分[7], new String[]{"抹面胶浆+玻纤网","抹面胶浆+2层耐碱玻纤网","2遍抗裂砂浆+耐碱玻纤网"}, new double[]{3,4,5,6,7,8,9,10},"","",5 });
                    list.Rows.Add(new object[]{"5", 功能区分[8], new String[]{"涂料","面砖","饰面砂浆"}, new double[]{3,5,7,10,15,2,25},"","",5 });
                    break;
                case MaterialType.B:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","",200});
                    list.Rows.Add(new object[]{"2", 功能区分[4], new String[]{"界面砂浆"}, new double[]{3,5,7,10,15,20},"","",5});
                    list.Rows.Add(new object[]{"3", 功能区分[5], new String[]{"EPS颗粒浆料"}, new double[]{20,25,30,35,40,45,50,55,60,65,70,75,80,85,90,95,100},"","", 50 });
                    list.Rows.Add(new object[]{"4", 功能区分[7], new String[]{"抹面胶浆+玻纤网","抹面胶浆+2层耐碱玻纤网","2遍抗裂砂浆+热镀锌网"}, new double[]{3,4,5,6,7,8,9,10},"","", 10});
                    list.Rows.Add(new object[]{"5", 功能区分[8], new String[]{"涂料","面砖"}, new double[]{3,5,7,10,15,20,25},"","", 5});
                    break;
                case MaterialType.C:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","", 200});
                    list.Rows.Add(new object[]{"2", 功能区分[5], new String[]{"双面经界面砂浆处理的凹槽EPS板"}, 
                    new double[]{30,35,40,45,50,55,60,65,70,75,80,85,90,95,100},"","", 55});
                    list.Rows.Add(new object[]{"3", 功能区分[6], new String[]{"胶粉EPS颗粒保温浆料"}, new double[]{15,20,25,30 },"","",10 });
                    list.Rows.Add(new object[]{"4", 功能区分[7], new String[]{"抹面胶浆+玻纤网","加强型","2遍抗裂砂浆+热镀锌网"}, new double[]{3,4,5,6,7,8,9,10,15,20},"","", 10});
                    list.Rows.Add(new object[]{"5", 功能区分[8], new String[]{"涂料","饰面砂浆","面砖"}, new double[]{3,5,7,10,15,20,25},"","", 5});
                    break;
                case MaterialType.D:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","", 200});
                    list.Rows.Add(new object[]{"2", 功能区分[5], new String[]{"双面经界面砂浆处理的钢丝网架EPS板"}, 
                    new double[]{40,45,50,55,60,65,70,75,80,85,90,95,100},"","", 50});
                    list.Rows.Add(new object[]{"3", 功能区分[6], new String[]{"胶粉EPS颗粒保温浆料","水泥砂浆厚摸面层"}, new double[]{15,20,25,30},"","", 20});
                    list.Rows.Add(new object[]{"4", 功能区分[7], new String[]{"2遍抗裂砂浆+热镀锌网","抹面胶浆+2层耐碱玻纤网"}, new double[]{3,4,5,6,7,8,9,10,15,20},"","", 10});
                    list.Rows.Add(new object[]{"5", 功能区分[8], new String[]{"涂料","面砖"}, new double[]{3,5,7,10,15,20,25},"","", 20});
                    break;
                case MaterialType.E:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","", 200});
                    list.Rows.Add(new object[]{"2", 功能区分[4], new String[]{"界面砂浆"}, new double[]{3,5,7,10,15,20},"","", 5});
                    list.Rows.Add(new object[]{"3", 功能区分[1], new String[]{"胶粉EPS颗粒粘贴浆料"}, new double[]{15,20,25,30},"","", 15});
                    list.Rows.Add(new object[]{"4", 功能区分[5], new String[]{"梯形槽EPS板","双孔XPS板"}, 
                    new double[]{30,35,40,45,50,55,60,65,70,75,80,85,90,95,100},"","", 50});
                    list.Rows.Add(new object[]{"5", 功能区分[2], new String[]{"胶粉EPS颗粒保温浆料"}, new double[]{15,20,25,30},"","", 10});
                    list.Rows.Add(new object[]{"6", 功能区分[7], new String[]{"抹面砂浆+耐碱网格布"}, new double[]{3,5,7,10,15,20},"","",  5});
                    list.Rows.Add(new object[]{"7", 功能区分[8], new String[]{"涂料"}, new double[]{3,4,5,6,7},"","",  5});
                    break;
                case MaterialType.F:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","", 200});
                    list.Rows.Add(new object[]{"2", 功能区分[4], new String[]{"聚氨酯界面剂"}, new double[]{3,5,7,10,15,20},"","", 5});
                    list.Rows.Add(new object[]{"3", 功能区分[5], new String[]{"梯形槽EPS板","双孔XPS板"}, 
                    new double[]{30,35,40,45,50,55,60,65,70,75,80,85,90,95,100},"","", 55});
                    list.Rows.Add(new object[]{"4", 功能区分[2], new String[]{"胶粉EPS颗粒保温浆料"}, new double[]{15,20,25,30},"","", 20});
                    list.Rows.Add(new object[]{"5", 功能区分[7], new String[]{"抹面砂浆+耐碱网格布"}, new double[]{3,5,7,10,15,20},"","", 5});
                    list.Rows.Add(new object[]{"6", 功能区分[8], new String[]{"涂料"}, new double[]{3,4,5,6,7},"","", 5});
                    break;
                case MaterialType.G:
                    list.Rows.Add(new object[]{"1", 功能区分[0], new String[]{"钢筋混凝土墙","砌体墙","非粘土砖","砼砌块","加气砼"}, 
                    new double[]{120,160,180,200,240,270,300,330,360,390,420,450,480},"","", 200});
                    list.Rows.Add(new object[]{"2", 功能区分[3], new String[]{"1:3水泥砂浆"}, new double[]{10,15,20,25},"","", 15});
                    list.Rows.Add(new object[]{"3", 功能区分[1], new String[]{"粘贴剂+锚栓"}, new double[]{3,5,7,10,15,20,25},"","", 5});
                    list.Rows.Add(new object[]{"4", 功能区分[5], new String[]{"EPS板","XPS板","PUR板加衬底"}, 
                    new double[]{20,25,30,35,40,45,50,55,60,65,70,75,80,85,90},"","", 55});
                    list.Rows.Add(new object[]{"5", 功能区分[8], new String[]{"涂料","薄石材"}, new double[]{3,5,7,10,15},"","", 5});
                    break;
                case MaterialType.Custom:
                    // Custom rows store the field arrays themselves as their choice lists, plus a
                    // default function, material and thickness per layer; the thicknesses total
                    // 270.
                    list.Rows.Add(new object[]{"1", 功能区分, 结构1, 结构1d, "结构[1]","钢筋混凝土墙", 200 });
                    list.Rows.Add(new object[]{"2", 功能区分, 粘接层, 粘接层d, "粘接层","胶粘剂",5});
                    list.Rows.Add(new object[]{"3", 功能区分, 保温层, 保温层d, "保温层","EPS板",55});
                    list.Rows.Add(new object[]{"4", 功能区分, 抹面层, 抹面层d, "抹面层","抹面胶浆+玻纤网",5});
                    list.Rows.Add(new object[]{"5", 功能区分, 饰面层, 饰面层d, "饰面层","涂料",  5});
                    break;
                // Any other value yields a table with columns but no rows, which BoundData
                // ignores.
                default:
                    break;
            }
            return list;
        }

        /// <summary>
        /// Returns one LayerInfo per layer row in reverse grid order, starting at Count-3 so the
        /// two summary rows are skipped. For preset A with 5 layers, rows 4 down to 0 are read, so
        /// the 饰面层 layer comes first and the structure layer last.
        /// </summary>
        public List<LayerInfo> GetNamedParams()
        {
            List<LayerInfo> listNames = new List<LayerInfo>();
            if (dgvMaterial.Rows.Count > 1)
            {
                for (int i = dgvMaterial.Rows.Count - 3; i >= 0; i--)
                {
                    LayerInfo info = new LayerInfo();
                    DataGridViewRow row = dgvMaterial.Rows[i];
                    info.Function = row.Cells[1].Value.ToString();
                    info.Material = row.Cells[2].Value.ToString();
                    info.Thick = Convert.ToDouble(row.Cells[3].Value);
                    listNames.Add(info);
                }
            }
            return listNames;
        }

        /// <summary>
        /// Maps a function name to its material list and returns the field array itself. Any name
        /// not listed falls back to the 界面层 list.
        /// </summary>
        private string[] GetMaterials(String function)
        {
            String[] arrStr;
            switch (function)
            {
                case "结构[1]":
                    arrStr = 结构1;
                    break;
                case "粘接层":
                    arrStr = 粘接层;
                    break;
                case "找平层":
                    arrStr = 找平层;
                    break;
                case "防水找平层":
                    arrStr = 防水找平层;
                    break;
                case "界面层":
                    arrStr = 界面层;
                    break;
                case "保温层":
                    arrStr = 保温层;
                    break;
                case "过滤层":
                    arrStr = 过滤层;
                    break;
                case "抹面层":
                    arrStr = 抹面层;
                    break;
                case "饰面层":
                    arrStr = 饰面层;
                    break;
                default:
                    arrStr = 界面层;
                    break;
            }
            return arrStr;
        }

        /// <summary>
        /// Counterpart of GetMaterials for thickness lists in mm, with the same names and the same
        /// fallback to 界面层.
        /// </summary>
        private double[] GetThicks(String function)
        {
            double[] arrThi;
            switch (function)
            {
                case "结构[1]":
                    arrThi = 结构1d;
                    break;
                case "粘接层":
                    arrThi = 粘接层d;
                    break;
                case "找平层":
                    arrThi = 找平层d;
                    break;
                case "防水找平层":
                    arrThi = 防水找平层d;
                    break;
                case "界面层":
                    arrThi = 界面层d;
                    break;
                case "保温层":
                    arrThi = 保温层d;
                    break;
                case "过滤层":
                    arrThi = 过滤层d;
                    break;
                case "抹面层":
                    arrThi = 抹面层d;
                    break;
                case "饰面层":
                    arrThi = 饰面层d;
                    break;
                default:
                    arrThi = 界面层d;
                    break;
            }
            return arrThi;
        }

        /// <summary>
        /// Function names used everywhere by position: GetMaterialData and btnOK_Click index them,
        /// with [0] for structure and [5] for 保温层. The strings must also match the case labels in
        /// GetMaterials and GetThicks.
        /// </summary>
        private String[] 功能区分 = new String[]{"结构[1]", "粘接层", "找平层", "防水找平层", "界面层", "保温层", "过滤层", "抹面层", "饰面层"};
        /// <summary>
        /// Material choices per function for the custom type and for CellEndEdit, each paired with
        /// the thickness array of the same name plus a "d" suffix.
        /// </summary>
        private String[] 结构1 = new String[]{"钢筋混凝土墙", "砌体墙"};
        private String[] 粘接层 = new String[]{"胶粘剂", "粘贴剂+锚栓", "胶粉EPS颗粒粘贴浆料"};
        private String[] 找平层 = new String[]{"胶粉EPS颗粒浆料", "胶粉EPS颗粒保温浆料"};
        private String[] 防水找平层 = new String[]{"1:3水泥砂浆"};
        private String[] 界面层 = new String[]{"界面砂浆", "聚氨酯界面剂"};
        private String[] 保温层 = new String[]{"EPS板", "XPS板", "PUR板", "双孔XPS板", "梯形槽EPS板", "EPS颗粒浆料", "喷涂硬泡聚氨酯", "双面经界面砂浆处理的钢丝网架EPS板", "双面经界面砂浆处理的凹槽EPS板"};
        private String[] 过滤层 = new String[]{"水泥砂浆厚摸面层", "胶粉EPS颗粒保温浆料"};
        private String[] 抹面层 = new String[]{"加强型", "抹面胶浆+玻纤网", "抹面胶浆+耐碱玻纤网", "抹面砂浆+耐碱网格布", "抹面胶浆+2层耐碱玻纤网", "2遍抗裂砂浆+热镀锌网", "2遍抗裂砂浆+耐碱玻纤网"};
        private String[] 饰面层 = new String[]{"涂料", "面砖", "饰面砂浆", "薄石材"};

        /// <summary>
        /// Thickness choices in mm per function, paired with the material arrays above.
        /// </summary>
        private double[] 结构1d = new double[] { 120, 160, 180, 200, 240, 270, 300, 330, 360, 390, 420, 450, 480 };
        private double[] 粘接层d = new double[] { 3, 4, 5, 6, 7, 8, 9, 10 };
        private double[] 找平层d = new double[] { 15, 20, 25, 30 };
        private double[] 防水找平层d = new double[] { 10, 15, 20, 25 };
        private double[] 界面层d = new double[] { 3, 5, 7, 10, 15, 20 };
        private double[] 保温层d = new double[] { 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95, 100 };
        private double[] 过滤层d = new double[] { 15, 20, 25, 30 };
        private double[] 抹面层d = new double[] { 3, 4, 5, 6, 7, 8, 9, 10 };
        private double[] 饰面层d = new double[] { 3, 5, 7, 10, 15, 2, 25 };

        /// <summary>
        /// Returns the orientation combo's text. It starts as 外墙皮对齐, and because DropDownStyle is
        /// left at its default the user can also type a value that is not in the list.
        /// </summary>
        public string GetOrientation()
        {
            return CobOrientation.Text;
        }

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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnConcel = new System.Windows.Forms.Button();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.CobOrientation = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(223, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnConcel
            // 
            this.btnConcel.Location = new System.Drawing.Point(299, 276);
            this.btnConcel.Name = "btnConcel";
            this.btnConcel.Size = new System.Drawing.Size(70, 23);
            this.btnConcel.TabIndex = 2;
            this.btnConcel.Text = "取消";
            this.btnConcel.UseVisualStyleBackColor = true;
            this.btnConcel.Click += new System.EventHandler(this.btnConcel_Click);
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.Color.White;
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(370, 216);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "自定义";
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.Color.White;
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(370, 216);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "G";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.Color.White;
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(370, 216);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "F";
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.White;
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(370, 216);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "E";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.White;
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(370, 216);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "D";
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(370, 216);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "C";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(370, 216);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "B";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(370, 216);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "A";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.ItemSize = new System.Drawing.Size(45, 18);
            this.tabControl1.Location = new System.Drawing.Point(2, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(378, 242);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(73, 276);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(55, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 276);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(55, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "插入";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 255);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "定位方式：";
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
            this.CobOrientation.Location = new System.Drawing.Point(71, 252);
            this.CobOrientation.Name = "CobOrientation";
            this.CobOrientation.Size = new System.Drawing.Size(83, 20);
            this.CobOrientation.TabIndex = 6;
            this.CobOrientation.Text = "外墙皮对齐";
            // 
            // WallMaterial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 302);
            this.Controls.Add(this.CobOrientation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnConcel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(384, 330);
            this.MinimumSize = new System.Drawing.Size(384, 330);
            this.Name = "WallMaterial";
            this.Text = "外墙外保温参数";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnConcel;
        /// <summary>
        /// The Text of each tab page (A–G and 自定义) must match the case labels in
        /// tabControl1_SelectedIndexChanged, or that tab is treated as type A.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Combo read by GetOrientation; it lists five alignment choices.
        /// </summary>
        private System.Windows.Forms.ComboBox CobOrientation;

    }
}

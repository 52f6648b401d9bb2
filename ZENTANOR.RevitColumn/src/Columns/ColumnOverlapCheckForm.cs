/*
 * Walks the user through groups of overlapping columns held by ColumnOverlapCheckOper, one group
 * at a time, and deletes the columns the user chose not to keep. BindData fills the grid for the
 * group at index number, then selects and shows that group in the active view; Previous and Next
 * move the index and rebind. Unchecking a row hides its element and records it in deleteList, the
 * edit button replaces the row's element with the edited instance, and OK deletes everything
 * recorded in one transaction. The operation object must be passed in before the form loads, and
 * at least one non-empty group must exist, since loading binds group 0 and selects its first row.
 */
namespace ZENTANOR.RevitColumn.Columns
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;

    public class ColumnOverlapCheckForm : ModelessForm
    {
        /// <summary>
        /// Unchecked columns from every group, matched by Id. Nothing is deleted until OK, so
        /// Cancel or closing the form deletes nothing.
        /// </summary>
        private List<Element> deleteList = new List<Element>();
        /// <summary>
        /// Holds the overlap groups in elementList and recolors an element after it is edited; the
        /// form reads and writes those groups through AllElementList.
        /// </summary>
        private ColumnOverlapCheckOper oper;
        /// <summary>
        /// Compared in BindData against the two column categories; for any other category the
        /// button cells get no text and the designer titles stay.
        /// </summary>
        private BuiltInCategory category;
        /// <summary>
        /// Index of the current group. The Previous and Next enabling keeps it within 0 to Count -
        /// 1.
        /// </summary>
        private int number;
        private IContainer components;
        private Label label1;
        private Label labCount;
        private Label label3;
        private Button btnPre;
        private Button btnNext;
        private GroupBox groupBox1;
        private DataGridView dataGrid;
        private Button btnOK;
        private Button btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// Column1, Column2 and Column3 become grid columns 0, 1 and 2 in AddRange order, holding
        /// the keep checkbox, the label and the edit button; the handlers address them by index,
        /// not by name.
        /// </summary>
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewButtonColumn Column3;

        /// <summary>
        /// Both arguments are only stored here; nothing reads the groups until OnLoad runs.
        /// </summary>
        public ColumnOverlapCheckForm(ColumnOverlapCheckOper oper, BuiltInCategory category)
        {
            this.InitializeComponent();
            base.AutoConfigForm();
            this.oper = oper;
            this.category = category;
        }

        /// <summary>
        /// Always the first group, whatever group the form is showing; number plays no part here.
        /// </summary>
        public List<Element> ElementList
        {
            get
            {
                if (this.oper.elementList.Count > 0)
                {
                    return this.oper.elementList[0];
                }
                // With no groups, callers get an empty list instead of an index error.
                return new List<Element>();
            }
        }

        /// <summary>
        /// Returns oper's own list rather than a copy, so the edit methods' assignments through it
        /// change the groups that oper holds.
        /// </summary>
        public List<List<Element>> AllElementList
        {
            get
            {
                return this.oper.elementList;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // number starts at 0, so there is no earlier group to step back to.
            this.btnPre.Enabled = false;
            // With one group there is nowhere to step, so both navigation buttons start disabled.
            if (this.AllElementList.Count == 1)
            {
                this.btnNext.Enabled = false;
            }
            this.BindData();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Closing by any path clears the selection and re-shows columns that unchecking hid.
            // Without this, they would stay hidden in the model.
            base.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
            HideOrDisplayElement.ShowAllHideElement();
            base.OnClosed(e);
        }

        private void BindData()
        {
            // The selection is cleared before the grid is rebuilt; further down it is cleared
            // again and refilled with the new group.
            base.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
            // Old rows go first so rows and group members stay one-to-one, which both grid click
            // handlers depend on when they index the group by row.
            this.dataGrid.Rows.Clear();
            List<Element> groupElements = this.AllElementList[this.number];
            // This shows the number of overlap groups, not the members of the current one.
            this.labCount.Text = this.AllElementList.Count.ToString();
            using (List<Element>.Enumerator groupEnumerator = groupElements.GetEnumerator())
            {
                while (groupEnumerator.MoveNext())
                {
                    int index;
                    Element element = groupEnumerator.Current;
                    // Rows.Add returns the new row's index, which addresses all three cells for
                    // this element.
                    index = this.dataGrid.Rows.Add();
                    // The checkbox is restored from deleteList, so a column unchecked in another
                    // group stays unchecked when the user returns to it. Matching is by Id, not by
                    // reference.
                    if (!this.deleteList.Exists(p => p.Id.IntegerValue == element.Id.IntegerValue))
                    {
                        // Checked means keep; only columns already recorded for deletion appear
                        // unchecked.
                        this.dataGrid.Rows[index].Cells[0].Value = true;
                    }
                    else
                    {
                        this.dataGrid.Rows[index].Cells[0].Value = false;
                    }
                    // The cast assumes every member is a FamilyInstance. The label is the family
                    // name, a hyphen, then the element name, so family F with name T shows as F-T.
                    this.dataGrid.Rows[index].Cells[1].Value = (element as FamilyInstance).Symbol.Family.Name + "-" + element.Name;
                    BuiltInCategory builtInCategory = this.category;
                    // The group box and title are changed only for column categories. Otherwise
                    // the designer texts stay.
                    if ((builtInCategory == BuiltInCategory.OST_StructuralColumns) || (builtInCategory == BuiltInCategory.OST_Columns))
                    {
                        this.groupBox1.Text = "勾选保留的柱";
                        this.Text = "柱重叠检查";
                        // The button text decides which editor CellClick opens, so it must match
                        // the strings compared there exactly.
                        if (element.Category.Name == "柱")
                        {
                            this.dataGrid.Rows[index].Cells[2].Value = "建筑柱编辑";
                        }
                        else
                        {
                            this.dataGrid.Rows[index].Cells[2].Value = "结构柱编辑";
                        }
                    }
                }
            }
            // Users can tick the checkbox and press the button but cannot type into the label
            // column.
            this.dataGrid.Columns[1].ReadOnly = true;
            this.dataGrid.Columns[0].Width = 40;
            // The widths add up to 40 + 195 + 80 = 315 px, which fits the 318 px grid with no
            // horizontal scroll.
            this.dataGrid.Columns[1].Width = 0xc3;
            this.dataGrid.Columns[2].Width = 80;
            // The edit methods write back to SelectedRows[0]. They rely on the clicked row being
            // the selected one, which FullRowSelect with MultiSelect off provides.
            this.dataGrid.Rows[0].Selected = true;
            // Commits any cell still in edit mode so the grid holds the values just set.
            this.dataGrid.EndEdit();
            Selection selection = base.wrapper.UIApp.ActiveUIDocument.Selection;
            SelElementSet elements = selection.Elements;
            elements.Clear();
            // Selecting the group's members and calling ShowElements makes the view show the
            // current group.
            groupElements.ForEach(p => { elements.Add(p); });
            base.wrapper.UIApp.ActiveUIDocument.ShowElements(elements);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the button column opens an editor; checkbox clicks are handled in
            // CellContentClick instead.
            if (e.ColumnIndex == 2)
            {
                // The row index doubles as the list index because BindData adds one row per
                // element, in list order.
                FamilyInstance column = this.AllElementList[this.number][e.RowIndex] as FamilyInstance;
                string cellText = this.dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (cellText == null)
                {
                    return;
                }
                // A button text that matches neither editor string does nothing.
                if (cellText != "结构柱编辑")
                {
                    if (cellText == "建筑柱编辑")
                    {
                        if (!this.dataGrid.Rows[e.RowIndex].Cells[2].ReadOnly)
                        {
                            this.ModifyArcColumn(column);
                        }
                    }
                    return;
                }
                if (!this.dataGrid.Rows[e.RowIndex].Cells[2].ReadOnly)
                {
                    this.ModifyStruColumn(column);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The transaction is opened on the wrapper's document before any deletion, as the
            // Revit API requires for changes to the model.
            Transaction transaction = new Transaction(base.wrapper.Doc, "DeleteElement");
            transaction.Start();
            try
            {
                // All deletions share one transaction. If any one throws, every deletion is rolled
                // back, and the form still closes.
                this.deleteList.ForEach(p => { base.wrapper.Doc.DeleteVer(p); });
                transaction.Commit();
            }
            catch
            {
                transaction.RollBack();
            }
            // Closing runs OnClosed, which clears the selection and re-shows hidden columns after
            // the deletions.
            base.Close();
        }

        /// <summary>
        /// Runs the column edit with true for the clicked column, recolors the result through oper,
        /// and writes it back into both the group and the grid row. bus.ins may be null, which the
        /// branch below handles.
        /// </summary>
        private void ModifyStruColumn(FamilyInstance column)
        {
            string strNme = string.Empty;
            List<Element> list = new List<Element> { column };
            ColumnModifySetupBus bus = new ColumnModifySetupBus(base.wrapper);
            // The list holds only the clicked column.
            bus.ModifyColumn(list, true);
            this.oper.ChangeElementColor(bus.ins, out strNme);
            // The edited instance replaces the list entry so that later checkbox and delete
            // actions use it. The row label then takes its name from strNme rather than Name.
            if (bus.ins != null)
            {
                this.AllElementList[this.number][this.dataGrid.SelectedRows[0].Index] = bus.ins;
                this.dataGrid.SelectedRows[0].Cells[1].Value = (bus.ins.Symbol.Family as Element).Name + "-" + strNme;
            }
            else
            {
                // With no new instance, the original stays in place and its label is rebuilt from
                // its own name.
                this.AllElementList[this.number][this.dataGrid.SelectedRows[0].Index] = column;
                this.dataGrid.SelectedRows[0].Cells[1].Value = (column.Symbol.Family as Element).Name + "-" + column.Name;
            }
        }

        /// <summary>
        /// Same steps as ModifyStruColumn, except that ModifyColumn receives false; CellClick sends
        /// the other button text here.
        /// </summary>
        private void ModifyArcColumn(FamilyInstance column)
        {
            string strNme = string.Empty;
            List<Element> list = new List<Element> { column };
            ColumnModifySetupBus bus = new ColumnModifySetupBus(base.wrapper);
            bus.ModifyColumn(list, false);
            this.oper.ChangeElementColor(bus.ins, out strNme);
            if (bus.ins != null)
            {
                this.AllElementList[this.number][this.dataGrid.SelectedRows[0].Index] = bus.ins;
                this.dataGrid.SelectedRows[0].Cells[1].Value = (bus.ins.Symbol.Family as Element).Name + "-" + strNme;
            }
            else
            {
                this.AllElementList[this.number][this.dataGrid.SelectedRows[0].Index] = column;
                this.dataGrid.SelectedRows[0].Cells[1].Value = (column.Symbol.Family as Element).Name + "-" + column.Name;
            }
        }

        /// <summary>
        /// Example with three groups: from 0, Next gives 1 and enables Previous; from 1 it gives 2,
        /// which equals Count - 1, so Next is disabled.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.number++;
            this.btnPre.Enabled = true;
            // At the last group, Next is disabled so number cannot pass the end.
            if (this.number == (this.AllElementList.Count - 1))
            {
                this.btnNext.Enabled = false;
            }
            this.BindData();
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            // Mirror of btnNext_Click: Next becomes usable again, and Previous is disabled on
            // reaching group 0.
            this.number--;
            this.btnNext.Enabled = true;
            if (this.number == 0)
            {
                this.btnPre.Enabled = false;
            }
            this.BindData();
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox column toggles between keep and delete.
            if ((this.dataGrid.Rows.Count > 0) && (e.ColumnIndex == 0))
            {
                // EditedFormattedValue is read because, during CellContentClick, the checkbox's
                // new state has not yet been committed to Value.
                bool isShow = Convert.ToBoolean(this.dataGrid.Rows[e.RowIndex].Cells[0].EditedFormattedValue);
                // Uses the same row-to-member mapping as CellClick.
                Element element = this.AllElementList[this.number][e.RowIndex];
                // Unchecking hides the column and checking shows it again, mirroring the add and
                // remove on deleteList below.
                HideOrDisplayElement.HideOrShowElement(element, isShow);
                if (!isShow)
                {
                    // The Id check keeps deleteList free of duplicates if the same column is
                    // unchecked again.
                    if (!this.deleteList.Exists(p => p.Id.IntegerValue == element.Id.IntegerValue))
                    {
                        this.deleteList.Add(element);
                    }
                }
                else if (this.deleteList.Exists(p => p.Id.IntegerValue == element.Id.IntegerValue))
                {
                    // RemoveAll drops every entry with this Id, so checking the box once fully
                    // cancels the deletion.
                    this.deleteList.RemoveAll(p => p.Id.IntegerValue == element.Id.IntegerValue);
                }
            }
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal; the base class then
        /// releases the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. BindData overwrites the column widths set here on every
        /// bind, and it overwrites the group box and title texts for column categories.
        /// SuspendLayout and BeginInit at the start pair with EndInit and ResumeLayout at the end,
        /// so the settings are applied in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.labCount = new Label();
            this.label3 = new Label();
            this.btnPre = new Button();
            this.btnNext = new Button();
            this.groupBox1 = new GroupBox();
            this.dataGrid = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewButtonColumn();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.dataGrid).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1d, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "共有";
            this.labCount.AutoSize = true;
            this.labCount.ForeColor = System.Drawing.Color.Red;
            this.labCount.Location = new Point(0x2c, 9);
            this.labCount.Name = "labCount";
            this.labCount.Size = new Size(0x17, 12);
            this.labCount.TabIndex = 1;
            this.labCount.Text = "100";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x41, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "处重叠";
            this.btnPre.Location = new Point(140, 4);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new Size(0x4b, 0x17);
            this.btnPre.TabIndex = 3;
            this.btnPre.Text = "前一处";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new EventHandler(this.btnPre_Click);
            this.btnNext.Location = new Point(0xee, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x4b, 0x17);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "后一处";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.groupBox1.Controls.Add(this.dataGrid);
            this.groupBox1.Location = new Point(1, 0x21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x144, 0xbc);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "勾选保留的墙";
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeColumns = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.BackgroundColor = SystemColors.ButtonHighlight;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.ColumnHeadersVisible = false;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3 });
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new Point(3, 0x11);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.Height = 0x17;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new Size(0x13e, 0xa8);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGrid.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.Column1.FillWeight = 76.14214f;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.Width = 5;
            this.Column2.FillWeight = 149.8867f;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.Width = 5;
            this.Column3.FillWeight = 73.97112f;
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.Width = 5;
            this.btnOK.Location = new Point(0x60, 0xe3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(200, 0xe3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.dataGridViewTextBoxColumn1.FillWeight = 185.143f;
            this.dataGridViewTextBoxColumn1.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 0x69;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(325, 0x103);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnNext);
            base.Controls.Add(this.btnPre);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.labCount);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "BeamOverlapCheckForm";
            this.Text = "墙重叠检查";
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGrid).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

namespace ZENTANOR.RevitBeam.Beams
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;

    /// <summary>
    /// 梁重叠检查：逐处列出重叠的梁，勾选保留的梁；确定时删除未勾选的梁。
    /// </summary>
    public class BeamOverlapCheckForm : ModelessForm
    {
        /// <summary>
        /// Unchecked beams from every group, matched by Id. Nothing is deleted until OK.
        /// </summary>
        private List<Element> deleteList = new List<Element>();
        private BeamOverlapCheckOper oper;
        private BuiltInCategory category;
        /// <summary>
        /// Index of the current group.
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
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;

        public BeamOverlapCheckForm(BeamOverlapCheckOper oper, BuiltInCategory category)
        {
            this.InitializeComponent();
            base.AutoConfigForm();
            this.oper = oper;
            this.category = category;
        }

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
            this.btnPre.Enabled = false;
            // The check serves columns as well as beams; the texts follow the category checked.
            if (this.category == BuiltInCategory.OST_Columns || this.category == BuiltInCategory.OST_StructuralColumns)
            {
                this.groupBox1.Text = "勾选保留的柱";
                this.Text = "柱重叠检查";
            }
            if (this.AllElementList.Count == 1)
            {
                this.btnNext.Enabled = false;
            }
            this.BindData();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Beams hidden by unchecking are shown again, whichever way the form closes.
            base.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
            HideOrDisplayElement.ShowAllHideElement();
            base.OnClosed(e);
        }

        private void BindData()
        {
            this.dataGrid.Rows.Clear();
            List<Element> list = this.AllElementList[this.number];
            this.labCount.Text = this.AllElementList.Count.ToString();
            foreach (Element element in list)
            {
                int index = this.dataGrid.Rows.Add();
                this.dataGrid.Rows[index].Cells[0].Value = !this.deleteList.Exists(p => p.Id.IntegerValue == element.Id.IntegerValue);
                this.dataGrid.Rows[index].Cells[1].Value = (element as FamilyInstance).Symbol.Family.Name + "-" + element.Name;
            }
            this.dataGrid.EndEdit();
            // The current group is selected and shown in the view.
            Selection selection = base.wrapper.UIApp.ActiveUIDocument.Selection;
            SelElementSet elements = selection.Elements;
            elements.Clear();
            list.ForEach(p => { elements.Add(p); });
            base.wrapper.UIApp.ActiveUIDocument.ShowElements(elements);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Clicking a beam's name selects and shows that beam alone.
        /// </summary>
        private void dataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                string name;
                base.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Clear();
                this.oper.ChangeElementColor(this.AllElementList[this.number][e.RowIndex], out name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Transaction transaction = new Transaction(base.wrapper.Doc, "DeleteElement");
            transaction.Start();
            try
            {
                this.deleteList.ForEach(p => { base.wrapper.Doc.DeleteVer(p); });
                transaction.Commit();
            }
            catch
            {
                transaction.RollBack();
            }
            base.Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.number++;
            this.btnPre.Enabled = true;
            if (this.number == (this.AllElementList.Count - 1))
            {
                this.btnNext.Enabled = false;
            }
            this.BindData();
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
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
            if ((this.dataGrid.Rows.Count > 0) && (e.ColumnIndex == 0) && e.RowIndex >= 0)
            {
                // The checkbox's new state is not yet committed to Value during this event.
                bool keep = Convert.ToBoolean(this.dataGrid.Rows[e.RowIndex].Cells[0].EditedFormattedValue);
                Element element = this.AllElementList[this.number][e.RowIndex];
                HideOrDisplayElement.HideOrShowElement(element, keep);
                this.deleteList.RemoveAll(p => p.Id.IntegerValue == element.Id.IntegerValue);
                if (!keep)
                {
                    this.deleteList.Add(element);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.dataGrid).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "共有";
            this.labCount.AutoSize = true;
            this.labCount.ForeColor = System.Drawing.Color.Red;
            this.labCount.Location = new Point(0x2c, 9);
            this.labCount.Name = "labCount";
            this.labCount.Text = "0";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x41, 9);
            this.label3.Name = "label3";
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
            this.groupBox1.Text = "勾选保留的梁";
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.BackgroundColor = SystemColors.ButtonHighlight;
            this.dataGrid.ColumnHeadersVisible = false;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2 });
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellClick += new DataGridViewCellEventHandler(this.dataGrid_CellClick);
            this.dataGrid.CellContentClick += new DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.Column1.Name = "Column1";
            this.Column1.Width = 40;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 0x113;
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
            this.Text = "梁重叠检查";
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGrid).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

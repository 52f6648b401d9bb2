/*
 * Shows a fixed dialog where the user picks a section style from a drop-down and edits that
 * style's parameters in a two-column grid, then builds beams from those values along chosen floor
 * edges. Picking a style loads, by reflection, the IVerandahBeam class whose name matches the
 * style, and fills the grid from the table that class returns. CreateVerandahSub later hands the
 * grid's values to that same instance. Form data is restored in the constructor and saved when the
 * form closes.
 */
namespace ZENTANOR.RevitSlab.Verandah
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using Color = System.Drawing.Color;
    using System.Reflection;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.DotNetDll.WinForms;
    using ZENTANOR.RevitBaseDll.Extends;

    public class VerandahBeam : BaseForm, IVerandahSub
    {
        /// <summary>
        /// Set only by LoadSectionParam. It stays null until a style loads or when no matching type
        /// exists, and CreateVerandahSub then returns null.
        /// </summary>
        private IVerandahBeam m_VerandahBeam;
        private IContainer components;
        private ComboBoxEx drpSection;
        private GroupBox groupBox2;
        private DataGridView dgvSectionPara;
        private DataGridViewTextBoxColumn ParamName;
        private DataGridViewComboBoxColumnExtend ParamValue;
        private Label label1;
        private PictureBox picPlanView;

        public VerandahBeam()
        {
            this.InitializeComponent();
            base.StartPosition = FormStartPosition.Manual;
            // Places the form at the top-right of the primary screen's working area, 5 pixels in
            // from the right and top edges.
            base.Location = new Point(((Screen.PrimaryScreen.WorkingArea.Right - base.Size.Width) - 5), 5);
            base.OnLoad(null);
            // If nothing was restored, the first style is selected. Otherwise the grid is rebuilt,
            // the saved style is restored, the grid is rebuilt again for that style, and only then
            // are the saved grid values applied, because those values need the rows to exist.
            if (!base.LoadFormData())
            {
                this.drpSection.SelectedIndex = 0;
            }
            else
            {
                this.drpSection_SelectedIndexChanged(null, null);
                if (base.LoadFormData(this.drpSection.Name))
                {
                    this.drpSection_SelectedIndexChanged(null, null);
                    base.LoadFormData(this.dgvSectionPara.Name);
                }
            }
        }

        /// <summary>
        /// Always takes the edge at start, and adds the edge at end only when end is greater than
        /// start. For example, start 2 and end 2 give a single edge.
        /// </summary>
        public List<Element> CreateVerandahSub(Floor floor, CurveArray ca, int start, int end, Level level, double slabOffset, bool IsBeamVerandah)
        {
            CurveArray arr = new CurveArray();
            arr.Append(ca[start]);
            if (end > start)
            {
                arr.Append(ca[end]);
            }
            // Edge references are taken with the direction -Z.
            ReferenceArray edgeReferenceArray = floor.GetEdgeReferenceArray(arr, -XYZ.BasisZ);
            if (this.m_VerandahBeam != null)
            {
                return this.m_VerandahBeam.CreateBeam(floor.Document, edgeReferenceArray, this.DicSectionPara);
            }
            return null;
        }

        private void DataGridView_MouseLeave(object sender, EventArgs e)
        {
            DataGridView view = sender as DataGridView;
            // Moving the current cell while a cell is being edited ends that edit, so the typed
            // value reaches the cell's Value, which DicSectionPara reads.
            if ((((view.CurrentCell != null) && view.CurrentCell.IsInEditMode) && (view.Rows.Count > 0)) && (view.Columns.Count > 0))
            {
                view.CurrentCell = view.Rows[0].Cells[0];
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

        private void drpSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.drpSection.SelectedIndex > -1)
            {
                this.LoadSectionParam();
            }
            else
            {
                this.picPlanView.Image = null;
            }
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.drpSection = new ComboBoxEx();
            this.groupBox2 = new GroupBox();
            this.dgvSectionPara = new DataGridView();
            this.ParamName = new DataGridViewTextBoxColumn();
            this.ParamValue = new DataGridViewComboBoxColumnExtend();
            this.label1 = new Label();
            this.picPlanView = new PictureBox();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.dgvSectionPara).BeginInit();
            ((ISupportInitialize) this.picPlanView).BeginInit();
            base.SuspendLayout();
            this.drpSection.AllowCacheHistoryData = false;
            this.drpSection.AllowFireSelectedIndexChanged = true;
            this.drpSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drpSection.FormattingEnabled = true;
            this.drpSection.HistoryDataCacheName = null;
            this.drpSection.Items.AddRange(new object[] { "矩形" });
            this.drpSection.Location = new Point(0xf3, 3);
            this.drpSection.MaxValue = null;
            this.drpSection.MinValue = null;
            this.drpSection.Name = "drpSection";
            this.drpSection.NumberOnly = false;
            this.drpSection.Size = new Size(0x74, 20);
            this.drpSection.TabIndex = 30;
            this.drpSection.Value = null;
            this.drpSection.SelectedIndexChanged += new EventHandler(this.drpSection_SelectedIndexChanged);
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new Point(180, 0x1d);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0xb3, 0x99);
            this.groupBox2.TabIndex = 0x1d;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "平面参数";
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSectionPara.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSectionPara.BackgroundColor = SystemColors.Control;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new DataGridViewColumn[] { this.ParamName, this.ParamValue });
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Window;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = Color.White;
            style.SelectionForeColor = Color.Black;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvSectionPara.DefaultCellStyle = style;
            this.dgvSectionPara.Dock = DockStyle.Fill;
            this.dgvSectionPara.Location = new Point(3, 0x11);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 0x17;
            this.dgvSectionPara.Size = new Size(0xad, 0x85);
            this.dgvSectionPara.TabIndex = 0;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.Padding = new Padding(6, 0, 0, 0);
            style2.WrapMode = DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = style2;
            this.ParamName.FillWeight = 100.4367f;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            this.ParamValue.AutoComplete = false;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.FillWeight = 99.56332f;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0xc4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1d, 12);
            this.label1.TabIndex = 0x1c;
            this.label1.Text = "样式";
            this.picPlanView.BackColor = Color.White;
            this.picPlanView.BorderStyle = BorderStyle.FixedSingle;
            this.picPlanView.Location = new Point(1, 6);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new Size(0xad, 0xb0);
            this.picPlanView.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 0x1b;
            this.picPlanView.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x16d, 0xb8);
            base.Controls.Add(this.drpSection);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.picPlanView);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "VerandahBeam";
            this.Text = "挑梁";
            base.MouseLeave += new EventHandler(this.VerandahWall_MouseLeave);
            this.groupBox2.ResumeLayout(false);
            ((ISupportInitialize) this.dgvSectionPara).EndInit();
            ((ISupportInitialize) this.picPlanView).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LoadSectionParam()
        {
            // EditOnEnter opens the value combo for editing as soon as a cell is entered.
            if (this.dgvSectionPara.EditMode != DataGridViewEditMode.EditOnEnter)
            {
                this.dgvSectionPara.EditMode = DataGridViewEditMode.EditOnEnter;
            }
            // The same preview image is shown whatever style is selected.
            Bitmap bitmap = ResourceVerandah.tBeam;
            this.picPlanView.Image = bitmap;
            // The type name is the enum member's name. The type must sit in the same assembly as
            // VerandahSetup and implement IVerandahBeam.
            string className = "ZENTANOR.RevitSlab.Verandah." + this.VerandahBeamStyle.ToString();
            this.m_VerandahBeam = Assembly.GetAssembly(typeof(VerandahSetup)).CreateInstance(className) as IVerandahBeam;
            DataTable sectionPara = (this.m_VerandahBeam == null) ? null : this.m_VerandahBeam.GetSectionPara();
            // If there is no instance or the table is empty, the grid keeps its previous rows.
            if ((sectionPara != null) && (sectionPara.Rows.Count > 0))
            {
                this.dgvSectionPara.Rows.Clear();
                for (int i = 0; i < sectionPara.Rows.Count; i++)
                {
                    DataRow row2 = sectionPara.Rows[i];
                    this.dgvSectionPara.Rows.Add();
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) this.dgvSectionPara.Rows[i].Cells["ParamName"];
                    cell.Value = row2["ParamName"].ToString();
                    cell.ToolTipText = row2["ParamName"].ToString();
                    DataGridViewComboBoxCellExtend extend = (DataGridViewComboBoxCellExtend) this.dgvSectionPara.Rows[i].Cells["ParamValue"];
                    extend.Items.Clear();
                    // The table's ParamValue column must hold int arrays, because this cast
                    // requires them.
                    extend.Items.AddRange((int[]) row2["ParamValue"]);
                    extend.Value = row2["DefaultValue"].ToString();
                    extend.AutoComplete = false;
                    extend.Numeric = true;
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Saves the form's data after the base close handling runs.
            this.SaveFormData();
        }

        private void VerandahWall_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the form also ends any edit still open in the grid.
            this.DataGridView_MouseLeave(this.dgvSectionPara, EventArgs.Empty);
        }

        public System.Collections.Generic.Dictionary<string, double> DicSectionPara
        {
            get
            {
                // Builds a new dictionary on each read. Two rows with the same parameter name make
                // Add throw.
                Dictionary<string, double> sectionParams = new Dictionary<string, double>();
                for (int i = 0; i < this.dgvSectionPara.Rows.Count; i++)
                {
                    sectionParams.Add(this.dgvSectionPara.Rows[i].Cells["ParamName"].Value.ToString(), this.dgvSectionPara.Rows[i].Cells["ParamValue"].Value.ToString().ToDouble());
                }
                return sectionParams;
            }
        }

        public VerandahBeamStyle VerandahBeamStyle
        {
            get
            {
                // The style is the drop-down index cast to the enum, so the order of the items
                // must match the enum's member values.
                return (VerandahBeamStyle) this.drpSection.SelectedIndex;
            }
        }
    }
}

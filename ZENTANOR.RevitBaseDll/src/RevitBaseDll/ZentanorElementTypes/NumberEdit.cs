/*
 * Hosts a WinForms control that lists a family's named types in a drop-down and loads the selected
 * type's parameters into a grid. It also lets the user copy, rename or delete types, and writes
 * each change back to the family object passed to SetFamily. That family field is shared by every
 * handler, and each family call is skipped while it is null, so SetFamily must run before edits
 * reach the family. The drop-down and the family stay index-aligned because every insert, rename
 * and removal is applied to both at the same position. Grid edits are only flagged when made, and
 * are pushed to the family when the mouse leaves the grid. The extension class at the end turns
 * the control's category, path, type name and grid values into a Revit family and element type for
 * a given document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using System.Xml.XPath;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.ElementTypes.Base;

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    public class TypeParameters : UserControl
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the guarded Dispose below
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region

        /// <summary>
        /// Managed members are released only when disposing is true; when it is false, the call
        /// comes from finalization, and other managed objects must not be touched.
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
        /// The edit panel starts hidden and 34 high. Its rule and number fields sit at y 32 and 54,
        /// so they only show once a handler expands the panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelSet = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.tbRegular = new System.Windows.Forms.TextBox();
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.NameInRevit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameShowUse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.btnEdit = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.drpNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.panelSet.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSet
            // 
            this.panelSet.AllowDrop = true;
            this.panelSet.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panelSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSet.Controls.Add(this.label3);
            this.panelSet.Controls.Add(this.label2);
            this.panelSet.Controls.Add(this.btnRename);
            this.panelSet.Controls.Add(this.btnDelete);
            this.panelSet.Controls.Add(this.btnCancel);
            this.panelSet.Controls.Add(this.btnCopy);
            this.panelSet.Controls.Add(this.btnYes);
            this.panelSet.Controls.Add(this.tbRegular);
            this.panelSet.Controls.Add(this.tbNumber);
            this.panelSet.Location = new System.Drawing.Point(8, 32);
            this.panelSet.Name = "panelSet";
            this.panelSet.Size = new System.Drawing.Size(173, 34);
            this.panelSet.TabIndex = 51;
            this.panelSet.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 38;
            this.label3.Text = "编号规则";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 37;
            this.label2.Text = "编    号";
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(60, 3);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(51, 23);
            this.btnRename.TabIndex = 52;
            this.btnRename.Text = "重命名";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(117, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(39, 23);
            this.btnDelete.TabIndex = 50;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(123, 81);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(45, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(9, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(45, 23);
            this.btnCopy.TabIndex = 49;
            this.btnCopy.Text = "复制";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(58, 81);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(45, 23);
            this.btnYes.TabIndex = 35;
            this.btnYes.Text = "确定";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // tbRegular
            // 
            this.tbRegular.Location = new System.Drawing.Point(58, 32);
            this.tbRegular.Name = "tbRegular";
            this.tbRegular.Size = new System.Drawing.Size(110, 21);
            this.tbRegular.TabIndex = 1;
            this.tbRegular.TextChanged += new System.EventHandler(this.tbRegular_TextChanged);
            // 
            // tbNumber
            // 
            this.tbNumber.Location = new System.Drawing.Point(58, 54);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(110, 21);
            this.tbNumber.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 47;
            this.label1.Text = "编号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new System.Drawing.Point(5, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(178, 143);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSectionPara.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameInRevit,
            this.NameShowUse,
            this.Value});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSectionPara.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSectionPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSectionPara.Location = new System.Drawing.Point(3, 17);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(172, 123);
            this.dgvSectionPara.TabIndex = 0;
            this.dgvSectionPara.MouseLeave += new System.EventHandler(this.dgvSectionPara_MouseLeave);
            this.dgvSectionPara.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSectionPara_CellValueChanged);
            // 
            // NameInRevit
            // 
            this.NameInRevit.HeaderText = "Revit中名字";
            this.NameInRevit.Name = "NameInRevit";
            this.NameInRevit.Visible = false;
            // 
            // NameShowUse
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.NameShowUse.DefaultCellStyle = dataGridViewCellStyle2;
            this.NameShowUse.FillWeight = 100.4367F;
            this.NameShowUse.HeaderText = "参数";
            this.NameShowUse.Name = "NameShowUse";
            this.NameShowUse.ReadOnly = true;
            this.NameShowUse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            this.Value.AutoComplete = false;
            this.Value.DataSource = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Value.DefaultCellStyle = dataGridViewCellStyle3;
            this.Value.DisplayMember = null;
            this.Value.FillWeight = 99.56332F;
            this.Value.HeaderText = "值";
            this.Value.Name = "Value";
            this.Value.Numeric = null;
            this.Value.ValueMember = null;
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("宋体", 5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEdit.Location = new System.Drawing.Point(159, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(27, 23);
            this.btnEdit.TabIndex = 53;
            this.btnEdit.Text = "...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Revit中名字";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.FillWeight = 100.4367F;
            this.dataGridViewTextBoxColumn2.HeaderText = "参数";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 85;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumnExtend1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.FillWeight = 99.56332F;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 84;
            // 
            // drpNumber
            // 
            this.drpNumber.AllowCacheHistoryData = false;
            this.drpNumber.AllowFireSelectedIndexChanged = true;
            this.drpNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpNumber.FormattingEnabled = true;
            this.drpNumber.HistoryDataCacheName = null;
            this.drpNumber.Location = new System.Drawing.Point(38, 6);
            this.drpNumber.MaxValue = null;
            this.drpNumber.MinValue = null;
            this.drpNumber.Name = "drpNumber";
            this.drpNumber.NumberOnly = false;
            this.drpNumber.Size = new System.Drawing.Size(115, 20);
            this.drpNumber.TabIndex = 48;
            this.drpNumber.Value = null;
            this.drpNumber.SelectedIndexChanged += new System.EventHandler(this.drpNumber_SelectedIndexChanged);
            // 
            // TypeParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSet);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.drpNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Name = "TypeParameters";
            this.Size = new System.Drawing.Size(185, 180);
            this.SizeChanged += new System.EventHandler(this.TypeParameters_SizeChanged);
            this.panelSet.ResumeLayout(false);
            this.panelSet.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Only lays out controls; the drop-down and grid stay empty until SetFamily binds a
        /// family.
        /// </summary>
        public TypeParameters()
        {
            InitializeComponent();

            // Callers assign a PictureBox afterwards; while null, SetFamily skips the image.
            ShowImage = null;
        }
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// AutoNumber finds rows by the read-only display-name column and reads their Value cells
        /// by column name. The whole grid is read and written as a dictionary through the schema
        /// extension methods.
        /// </summary>
        private DataGridView dgvSectionPara;
        /// <summary>
        /// Holds type names in the family's own order, so its SelectedIndex is also the family
        /// entry index.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpNumber;
        private Button btnEdit;
        private Panel panelSet;
        private Label label3;
        private Label label2;
        private Button btnCancel;
        private Button btnYes;
        private TextBox tbRegular;
        private TextBox tbNumber;
        private Button btnRename;
        private Button btnDelete;
        private Button btnCopy;
        private DataGridViewTextBoxColumn NameInRevit;
        private DataGridViewTextBoxColumn NameShowUse;
        private DotNetDll.DataGridViewComboBoxColumnExtend Value;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;

        /// <summary>
        /// Set by any grid cell change and cleared only after the edits have been written to the
        /// family on mouse leave.
        /// </summary>
        private bool m_IsValueChanged;

        private IFamily m_IFamily;
        /// <summary>
        /// 绑定到窗体，设置默认值
        /// </summary>
        /// <param name="iFamily"></param>
        public void SetFamily(IFamily iFamily)
        {
            m_IFamily = iFamily;

            // A null family leaves the grid and drop-down showing their previous contents.
            if (m_IFamily == null)
            {
                return;
            }
            // The schema is loaded first so that SectionParam below returns its default values for
            // the "默认" type.
            this.dgvSectionPara.LoadETypeBaseSchema(m_IFamily.ParameterSchemas);

            // A family with no types gets one entry at index 0, so the drop-down never starts
            // empty.
            if (m_IFamily.TypeNames.Length <= 0)
            {
                m_IFamily.Insert(0, "默认", SectionParam);
            }

            if (ShowImage != null)
            {
                this.ShowImage.Image = m_IFamily.ShowImage;
            }

            // The list is rebuilt from the family each time, so no items from an earlier family
            // remain.
            this.drpNumber.Items.Clear();
            this.drpNumber.Items.AddRange(m_IFamily.TypeNames);
            // A stored index outside the list is ignored, leaving nothing selected.
            if (m_IFamily.CurrentIndex < this.drpNumber.Items.Count)
            {
                this.drpNumber.SelectedIndex = m_IFamily.CurrentIndex;
            }
            // Setting this text fires tbRegular_TextChanged, which writes the same value back to
            // the family.
            this.tbRegular.Text = m_IFamily.NumRegular;

            // Loads the grid for the selected type whether or not the selection event fired.
            drpNumber_SelectedIndexChanged(null, null);

            // Resets the panel to its collapsed state with all three buttons enabled, so a copy or
            // rename left open is dropped.
            btnCancel_Click(null, null);
            this.panelSet.Visible = false;
        }

        /// <summary>
        /// 参数section
        /// </summary>
        public Dictionary<string, object> SectionParam
        {
            get
            {
                // Reads the grid's current rows on each access, so the result follows whichever
                // type the grid is showing.
                return dgvSectionPara.GetETypeBaseData();
            }
        }


        public string FamilyPath
        {
            get
            {
                // GetFamily in the extension class passes this path straight to the document
                // loader; without a family it is empty.
                if (m_IFamily != null)
                {
                    return m_IFamily.FamilyPath;
                }
                return "";
            }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string FamilyCategory
        {
            get
            {
                if (m_IFamily != null)
                {
                    return m_IFamily.FamilyCategory;
                }
                return "";
            }
        }

        /// <summary>
        /// 族Type名称
        /// </summary>
        public string TypeName
        {
            get
            {
                // Uses the drop-down's displayed text rather than its selected item.
                string str = this.drpNumber.Text.Trim();
                // A blank selection, or the "_1" that GetUniquelyNumber yields for a blank name
                // already in the list, becomes a new GUID, so this never returns an empty name and
                // two reads of a blank selection differ.
                if (str == "" || str == string.Empty || "_1" == str)
                {
                    str = Guid.NewGuid().ToString();
                }
                return str;
            }
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="strTypeName"></param>
        /// <returns></returns>
        private string GetUniquelyNumber(string strTypeName)
        {
            // The items are strings, so Contains uses string equality: an exact, case-sensitive
            // match.
            if (!this.drpNumber.Items.Contains(strTypeName))
            {
                return strTypeName;
            }
            // Appends the lowest free "_n" suffix. Example: with "A" and "A_1" listed, "A" becomes
            // "A_2". Only names in the drop-down are checked.
            int i = 1;
            string name = strTypeName + "_";
            // The loop always ends, because at most the item count of names can be taken, so i
            // never exceeds that count plus one.
            while (this.drpNumber.Items.Contains(name + i.ToString()))
            {
                i++;
            }
            name += i.ToString();
            return name;
        }

        /// <summary>
        /// 自动编号
        /// </summary>
        private string AutoNumber
        {
            // Supplies the proposed name placed in the number box when Copy or Rename is clicked.
            get
            {
                string number = "";
                if ("" == this.tbRegular.Text.Trim())
                {
                    // With no rule, the current name is already in the list and gets a suffix.
                    // Example: "A" becomes "A_1".
                    number = GetUniquelyNumber(this.drpNumber.Text);
                }
                else
                {
                    try
                    {
                        string rule = this.tbRegular.Text;
                        // The rule is "format,name1,name2,...": the first part is a string.Format
                        // pattern and each later part is a parameter's display name. Example:
                        // "H{0}x{1},Height,Width" with Height 200 and Width 100 gives "H200x100",
                        // then the uniqueness suffix if taken.
                        string[] parts = rule.Split(',');
                        int nLen = parts.GetCount();
                        // A rule with no comma is a single part and leaves number empty, so the
                        // number box is cleared.
                        if (nLen > 1)
                        {
                            string format = parts[0];
                            string[] args = new string[nLen - 1];
                            for (int i = 1; i < parts.GetCount(); i++)
                            {
                                // Looks the name up in the display-name column, not the hidden
                                // first column; a negative result means no row matched.
                                int rowIndex = this.dgvSectionPara.IndexOfRow("NameShowUse", parts[i]);
                                // A name with no matching row leaves its argument null, which
                                // string.Format writes as empty text.
                                if (rowIndex > -1)
                                {
                                    // A matched row whose Value cell is null throws here, and the
                                    // catch below turns that into the fallback name.
                                    args[i - 1] = this.dgvSectionPara.Rows[rowIndex].Cells["Value"].Value.ToString();
                                }
                            }
                            // The string array is passed as Format's argument array, so {0} is the
                            // first named parameter and {1} the second.
                            number = GetUniquelyNumber(string.Format(format, args));
                        }
                    }
                    catch
                    {
                        // Any failure here, such as a placeholder index past the supplied names,
                        // falls back to a unique copy of the current name.
                        number = GetUniquelyNumber(this.drpNumber.Text);
                    }
                }
                return number;
            }
            // Writing a rule also reaches the family through tbRegular_TextChanged.
            set
            {
                tbRegular.Text = value;
            }
        }


        /// <summary>
        /// Pushes pending grid edits into the family entry at the selected index, under the name
        /// the drop-down shows.
        /// </summary>
        private void dgvSectionPara_MouseLeave(object sender, EventArgs e)
        {
            // Moving the current cell ends edit mode and commits the pending value, so the change
            // flag is set before the flush below.
            if (this.dgvSectionPara.CurrentCell != null && this.dgvSectionPara.CurrentCell.IsInEditMode)
            {
                if (this.dgvSectionPara.Rows.Count > 0 && this.dgvSectionPara.Columns.Count > 0)
                {
                    this.dgvSectionPara.CurrentCell = this.dgvSectionPara.Rows[0].Cells[1];
                }
            }
            if (m_IsValueChanged && m_IFamily != null)
            {
                // With nothing selected the flag stays set, so the next mouse leave retries the
                // update.
                if (this.drpNumber.SelectedIndex > -1)
                {
                    // Passing TypeName resends the displayed name along with the values, so a
                    // blank name would be stored as a new GUID here.
                    m_IFamily.Update(this.drpNumber.SelectedIndex, TypeName, SectionParam);
                    m_IsValueChanged = false;
                }
            }
        }

        private void dgvSectionPara_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only marks the flag. Anything read from the family before the mouse leaves the grid
            // lacks this edit.
            m_IsValueChanged = true;
        }


        private void tbRegular_TextChanged(object sender, EventArgs e)
        {
            if (m_IFamily != null)
            {
                // The rule is written back to the family so it persists with the family rather
                // than this control.
                m_IFamily.NumRegular = tbRegular.Text;
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // Names are compared exactly and case-sensitively; a duplicate is rejected with
            // nothing changed.
            if (!drpNumber.Items.Contains(tbNumber.Text))
            {
                // 35 collapses the panel to its button row; 112 in the copy and rename handlers
                // reveals the rule, number and confirm fields.
                panelSet.Height = 35;
                // Copy mode and rename mode are told apart by which button the opening click left
                // enabled.
                if (btnCopy.Enabled)
                {
                    // The drop-down and the family both insert at 0, so their indices stay
                    // aligned.
                    drpNumber.Items.Insert(0, this.tbNumber.Text);
                    if (m_IFamily != null)
                    {
                        // The new entry takes the grid's current values, which are those of the
                        // type being copied.
                        m_IFamily.Insert(0, tbNumber.Text, SectionParam);
                    }
                    drpNumber.SelectedIndex = 0;
                }
                else if (btnRename.Enabled && drpNumber.Text != tbNumber.Text)
                {
                    int selectIndex = this.drpNumber.SelectedIndex;

                    if (m_IFamily != null)
                    {
                        // Passes no parameter values, only the new name for the entry at this
                        // index.
                        m_IFamily.Update(selectIndex, tbNumber.Text, null);
                    }

                    // Removing and reinserting replaces the item text at the same index, keeping
                    // it aligned with the family entry just renamed.
                    this.drpNumber.Items.RemoveAt(selectIndex);
                    this.drpNumber.Items.Insert(selectIndex, tbNumber.Text);
                    this.drpNumber.SelectedIndex = selectIndex;

                    // The grid is reloaded explicitly so it shows the renamed entry's values.
                    drpNumber_SelectedIndexChanged(null, null);
                }
                // Re-enabling all three buttons ends copy or rename mode, so the next click on
                // Copy or Rename chooses the mode afresh.
                btnCopy.Enabled = true;
                btnRename.Enabled = true;
                btnDelete.Enabled = true;

            }
            else
            {
                // The panel stays open with its mode unchanged, so the user can edit the number
                // and confirm again.
                MessageBox.Show(this, "编号已存在，请更改...");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            panelSet.Height = 35;

            btnCopy.Enabled = true;
            btnRename.Enabled = true;
            btnDelete.Enabled = true;
        }

        private void drpNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Other handlers call this with null arguments to force a reload, so sender and e are
            // never read.
            int nIndex = drpNumber.SelectedIndex;

            // Index -1 (nothing selected) and an index past the items are ignored, leaving the
            // grid as it was.
            if (nIndex > -1 && nIndex < drpNumber.Items.Count && m_IFamily != null)
            {
                m_IFamily.CurrentIndex = nIndex;
                // Replaces the grid values with the stored parameters of that family entry, and
                // records it as the family's current type first.
                this.dgvSectionPara.SetETypeBaseData(m_IFamily.GetElementType(this.drpNumber.SelectedIndex).TypeParameters);
            }
        }

        /// <summary>
        /// Opens copy mode. It proposes a name, expands the panel, and disables Rename and Delete,
        /// which btnYes_Click uses to tell the mode.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            tbNumber.Text = AutoNumber;
            panelSet.Height = 112;

            btnRename.Enabled = false;
            btnDelete.Enabled = false;
        }

        /// <summary>
        /// Opens rename mode the same way, but leaves only Rename enabled.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            tbNumber.Text = AutoNumber;
            panelSet.Height = 112;

            btnCopy.Enabled = false;
            btnDelete.Enabled = false;
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // At least one type must remain. The family entry is removed before the list item so
            // both use the same index.
            if (drpNumber.Items.Count > 1 && drpNumber.SelectedIndex > -1)
            {
                int nSelect = this.drpNumber.SelectedIndex;
                if (m_IFamily != null)
                {
                    // With no family bound, only the list item is removed.
                    m_IFamily.RemoveAt(drpNumber.SelectedIndex);
                }
                this.drpNumber.Items.RemoveAt(drpNumber.SelectedIndex);
                // Example: with A, B and C listed and B selected, both sides drop index 1, leaving
                // A and C, and A is then selected.
                this.drpNumber.SelectedIndex = 0;
                // Index 0 may already be selected after the removal, so the change event may not
                // fire and the grid is reloaded here.
                if (nSelect == 0)
                {
                    drpNumber_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        /// 参数自定义项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            if (panelSet.Visible)
            {
                // Closing the panel also collapses it and re-enables all three buttons.
                btnCancel_Click(null, null);
            }
            panelSet.Visible = !panelSet.Visible;
        }

        /// <summary>
        /// Assigned by the host. SetFamily copies the family's image into it only if it is set at
        /// that moment.
        /// </summary>
        public PictureBox ShowImage { get; set; }

        private void TypeParameters_SizeChanged(object sender, EventArgs e)
        {

        }
    }
    /// <summary>
    /// Bridges the control to Revit: the category name becomes an enum value, the path a loaded
    /// family, and the type name plus grid values an element type.
    /// </summary>
    public static class TypeParametersExtend
    {
        public static BuiltInCategory GetFamilyCategory(this TypeParameters eTB)
        {
            // Enum.Parse throws when FamilyCategory is empty (no family set) or is not a
            // BuiltInCategory member name.
            return (Autodesk.Revit.DB.BuiltInCategory)Enum.Parse(typeof(Autodesk.Revit.DB.BuiltInCategory), eTB.FamilyCategory);
        }

        public static Autodesk.Revit.DB.Family GetFamily(this TypeParameters eTB, Document doc)
        {
            // The category is parsed before the load is called, so with no family bound this
            // throws before anything is loaded.
            return doc.LoadFamilyExt(eTB.FamilyPath, eTB.GetFamilyCategory());
        }

        /// <summary>
        /// Each call goes through GetFamily and LoadFamilyExt again, and reads the grid values as
        /// they are at that moment.
        /// </summary>
        public static ElementType GetElementType(this TypeParameters eTB, Document doc, string TypeName="")
        {
            Autodesk.Revit.DB.Family family = eTB.GetFamily(doc);
            // An empty argument means the type selected in the drop-down, or a GUID when nothing
            // usable is selected.
            string typeName = TypeName == "" ? eTB.TypeName : TypeName;
            if (family != null)
            {
                // The grid's current values are passed with the name, so the result depends on
                // which type the grid shows, not only on typeName.
                return family.GetFamilySymbol(typeName, eTB.SectionParam);
            }
            // Null when the family could not be loaded into the document.
            return null;
        }
    }
}

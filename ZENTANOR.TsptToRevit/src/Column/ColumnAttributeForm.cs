/*
 * A modeless WinForms dialog that shows one column's section size, number, rebar and ratios in a
 * two-column grid, and lets the user edit four rebar rows. The constructor wraps the instance in
 * ColumnInfo, and OnLoad fills the grid from it through LoadData. CellBeginEdit and CellEndEdit
 * share m_oldValue, so a text cell whose new text fails a pattern is put back to what it held
 * before. Execute is called with the selected columns and reads the grid by fixed row index. It
 * writes the four rebar values into ColumnInfo, then either applies them to every column with the
 * same number (checkbox row ticked) or gives this column a new sequence number and builds its
 * rebar.
 */
namespace ZENTANOR.TsptToRevit.Column
{
    using ZENTANOR.RevitBaseDll.WinForms;
    using Autodesk.Revit.DB;

    using System.Windows.Forms;
    using System.Collections.Generic;
    using ZENTANOR.RevitBaseDll.Extends;
    using System.Text.RegularExpressions;
    using System;
    using System.Linq;

    /// <summary>
    /// description of ColumnAttributeForm.
    /// </summary>
    public class ColumnAttributeForm : ModelessForm
    {
        /// <summary>
        /// Only disposed in Dispose; nothing else in the form uses it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private DataGridView dataGridRebar;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;

        /// <summary>
        /// 柱信息
        /// </summary>
        private readonly ColumnInfo m_column;

        /// <summary>
        /// Set by CellBeginEdit for text cells and read by CellEndEdit to restore a rejected edit,
        /// so the two handlers must run as a pair.
        /// </summary>
        private String m_oldValue = "";

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dataGridRebar = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)this.dataGridRebar).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(147, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(234, 331);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dataGridRebar
            // 
            this.dataGridRebar.AllowUserToAddRows = false;
            this.dataGridRebar.AllowUserToDeleteRows = false;
            this.dataGridRebar.AllowUserToResizeColumns = false;
            this.dataGridRebar.AllowUserToResizeRows = false;
            this.dataGridRebar.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridRebar.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridRebar.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridRebar.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2 });
            this.dataGridRebar.Location = new System.Drawing.Point(15, 12);
            this.dataGridRebar.Name = "dataGridRebar";
            this.dataGridRebar.RowHeadersVisible = false;
            this.dataGridRebar.RowTemplate.Height = 23;
            this.dataGridRebar.Size = new System.Drawing.Size(294, 313);
            this.dataGridRebar.TabIndex = 31;
            this.dataGridRebar.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridRebar_CellBeginEdit);
            this.dataGridRebar.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridRebar_CellEndEdit);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "参数名称";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "参数值";
            this.Column2.Name = "Column2";
            // 
            // ColumnAttributeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 355);
            this.Controls.Add(this.dataGridRebar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "ColumnAttributeForm";
            this.Text = "柱集中标修改";
            ((System.ComponentModel.ISupportInitialize)this.dataGridRebar).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="instance">柱实例</param>
        /// <param name="wrapper">数据包</param>
        /// <param name="beamNoList">有关联的梁编号列表</param>
        public ColumnAttributeForm(FamilyInstance instance, ExternalDataWrapper wrapper, List<string> beamNoList = null)
        {
            this.InitializeComponent();
            this.AutoConfigForm();
            // LoadData reads m_column during OnLoad, so it has to be set here in the constructor.
            this.m_column = new ColumnInfo(instance);
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender">系统参数</param>
        /// <param name="e">系统参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e">系统参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadData();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            // The row order is a contract with Execute, which reads rows 3, 4, 5, 7 and 9 by
            // index; inserting or reordering rows here breaks it. Ratios are multiplied by 100, so
            // 0.012 shows as "1.2%".
            List<RowInfo> list = new List<RowInfo>
            {
                new RowInfo("截面尺寸", this.m_column.B.ConvertFromAPI() + "×" + this.m_column.H.ConvertFromAPI(), true),
                new RowInfo("编号", this.m_column.No, true),
                new RowInfo("柱箍筋类型", this.m_column.HoopRebar, true),
                new RowInfo("柱角筋", this.m_column.ConnerRebar, false),
                new RowInfo("截面B边中部筋", this.m_column.BMidRebar, false),
                new RowInfo("截面H边中部筋", this.m_column.HMidRebar, false),
                new RowInfo("配筋率", this.m_column.GetColumnRebarRadte() * 100 + "%", true),
                new RowInfo("柱箍筋", this.m_column.HRebar, false),
                new RowInfo("配箍率", this.m_column.GetColumnHoopRadte() * 100 + "%", true),
                new RowInfo("是否关联修改", "", false)
            };
            // A single style object is shared by all read-only rows and greys them out.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = System.Drawing.Color.LightGray;
            
            foreach (RowInfo item in list)
            {
                int index = this.dataGridRebar.Rows.Add();
                DataGridViewRow row = this.dataGridRebar.Rows[index];
                row.Cells[0].Value = item.Name;
                row.Cells[0].ReadOnly = true;
                row.Cells[1].Value = item.Value;
                row.Cells[1].ReadOnly = item.IsReadOnly;
                if (item.IsReadOnly)
                {
                    row.DefaultCellStyle = style;
                }
                // The last row's value cell becomes a checkbox that starts unticked; because it is
                // not a text box cell, the edit handlers ignore it.
                if (item.Name == "是否关联修改")
                {
                    DataGridViewCheckBoxCell checkbox = new DataGridViewCheckBoxCell();
                    checkbox.Value = false;
                    row.Cells[1] = checkbox;
                }
            }
        }

        /// <summary>
        /// 选择柱模型后执行
        /// </summary>
        /// <param name="columns">柱模型列表</param>
        public void Execute(List<FamilyInstance> columns)
        {
            string columnConnerRebar = this.dataGridRebar.Rows[3].Cells[1].Value.ToString();
            string columnBMidRebar = this.dataGridRebar.Rows[4].Cells[1].Value.ToString();
            string columnHMidRebar = this.dataGridRebar.Rows[5].Cells[1].Value.ToString();
            string columnHRebar = this.dataGridRebar.Rows[7].Cells[1].Value.ToString();

            // If none of the four editable values changed, nothing is written, and the checkbox is
            // not even read.
            if (this.m_column.ConnerRebar == columnConnerRebar && this.m_column.BMidRebar == columnBMidRebar &&
                this.m_column.HMidRebar == columnHMidRebar && this.m_column.HRebar == columnHRebar)
            {
                return;
            }

            this.m_column.ConnerRebar = columnConnerRebar;
            this.m_column.BMidRebar = columnBMidRebar;
            this.m_column.HMidRebar = columnHMidRebar;
            this.m_column.HRebar = columnHRebar;
           
            // EditedFormattedValue counts a tick the user has made but not yet committed to the
            // cell.
            bool isSinceChanged = Convert.ToBoolean((this.dataGridRebar.Rows[9].Cells[1] as DataGridViewCheckBoxCell).EditedFormattedValue);

            //如果选中"是否关联修改"，则相同编号的柱子都修改
            if (isSinceChanged)
            {
                // A column matches when its 柱编号 text followed by its 柱序号 number equals No; for
                // example, "A" and 3 give "A3".
                List<FamilyInstance> lstColumn = columns.Where(t => t.GetParameterString("柱编号") + t.GetParameterInteger("柱序号") == this.m_column.No).ToList();

                this.m_column.SetParameter(lstColumn);
                return;
            }

            // 序号不能重复，重复会修改
            int Num = columns.Max(t => Convert.ToInt32(t.GetParameterString("柱序号")));
            this.m_column.No = (Num + 1).ToString();

            this.m_column.SetParameter(null);

            // The CreateRebar object is built only for what its constructor does; the reference is
            // not kept.
            CreateRebar cr = new CreateRebar(this.m_column, this.wrapper, this.wrapper.ActiveView, null);
        }

        /// <summary>
        /// 表单类
        /// </summary>
        private class RowInfo
        {
            public string Name { get; set; }

            public string Value { get; set; }

            public bool IsReadOnly { get; set; }

            /// <summary>
            /// 构造
            /// </summary>
            public RowInfo()
            {
            }

            /// <summary>
            /// 构造器
            /// </summary>
            /// <param name="name">文本框值</param>
            /// <param name="value">控件值</param>
            /// <param name="isReadOnly">是否只读</param>
            public RowInfo(string name, string value, bool isReadOnly)
            {
                this.Name = name;
                this.Value = value;
                this.IsReadOnly = isReadOnly;
            }
        }
       
      
        /// <summary>
        /// 编辑开始时触发
        /// </summary>
        /// <param name="sender">系统参数</param>
        /// <param name="e">系统参数</param>
        private void dataGridRebar_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int rowIndex = e.RowIndex;
            DataGridViewCell cell = this.dataGridRebar.Rows[rowIndex].Cells[e.ColumnIndex];
            if (cell is DataGridViewTextBoxCell)
            {
                // Only text cells record their old value, so m_oldValue keeps the last text cell's
                // value.
                this.m_oldValue = cell.Value.ToString();
            }
        }

        /// <summary>
        /// 编辑单元修改完成时触发
        /// </summary>
        /// <param name="sender">系统参数</param>
        /// <param name="e">系统参数</param>
        private void dataGridRebar_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            DataGridViewCell cell = this.dataGridRebar.Rows[rowIndex].Cells[e.ColumnIndex];
            if (cell is DataGridViewTextBoxCell)
            {
                string newValue = cell.Value.ToString();
                // Edits that only add or remove surrounding spaces are accepted without
                // validation.
                if (this.m_oldValue.Trim() == newValue.Trim())
                {
                    return;
                }

                // The pattern is chosen by the row label. The 柱箍筋 row needs one character from
                // U+E530–U+E539, then digits, "@", and either digits or digits "/" digits. Other
                // rows need digits, one such character, then digits. The untrimmed text is tested,
                // so surrounding spaces make a real change fail.
                string pattern = string.Concat(this.dataGridRebar.Rows[rowIndex].Cells[0].Value) == "柱箍筋" ? @"^[\uE530-\uE539]\d+@(\d+|(\d+\/\d+))$" : @"^\d+[\uE530-\uE539]\d+$";
                Regex reg = null;
                
                reg = new Regex(pattern);

                if (!reg.IsMatch(newValue))
                {
                    // A value that does not match is replaced by the text saved when editing
                    // began.
                    this.dataGridRebar.Rows[rowIndex].Cells[e.ColumnIndex].Value = this.m_oldValue;
                }
            }
        }
    }
}

/*
 * A Windows Forms dialog for reviewing and editing the keyboard shortcuts of Revit commands, held
 * as KeyData objects that ShortcutKeyManage loads and saves. dataList is the working copy. The
 * filter combo and the search box project it into a new DataTable bound to the grid, with one row
 * per key. Grid edits and Excel imports flow back into dataList by Id through GetKeyData and
 * UpdateDataList, but only for commands whose hidden IsEdit column is 1. OK saves dataList and
 * closes, reset reloads the stored defaults, and a separate check scans the XML file at
 * manage.RevitPath for shortcuts that begin with another item's shortcut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ZENTANOR.DotNetDll.Office;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// Derives from ModelessForm, which supplies the wrapper, revitHandle, ActiveRevitForm and
    /// AutoConfigForm members used here.
    /// </summary>
    public class ShortcutKeyForm : ModelessForm
    {
        private IContainer components = null;
        private Button btnCancel;
        private Button btnSure;
        private Button btnReset;
        private DataGridView dgvShow;
        private Button btnExport;
        private Button btnInput;
        private Label label1;
        private TextBox txtSearch;
        private Label label2;
        private ComboBoxEx cboFilter;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnCheck;
        /// <summary>
        /// Created in the constructor, so it already exists when OnLoad calls InitData; it loads,
        /// saves and resets the shortcuts and gives the file path that IsExists and IsRepeat read.
        /// </summary>
        private ShortcutKeyManage manage;
        /// <summary>
        /// Null until InitData runs. The grid only ever shows a filtered copy, so this list, not
        /// the grid, is what SaveXml writes; setting it to null makes the next InitData read it
        /// again.
        /// </summary>
        private List<KeyData> dataList;//允许修改的数据主体
        private bool IsSearch = false;
        //释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //界面设计
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.dgvShow = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnInput = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboFilter = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCheck = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShow)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(450, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(369, 316);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 4;
            this.btnSure.Text = "确定(&O)";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(170, 316);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 3;
            this.btnReset.Text = "恢复默认值";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // dgvShow
            // 
            this.dgvShow.AllowUserToAddRows = false;
            this.dgvShow.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvShow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShow.Location = new System.Drawing.Point(3, 17);
            this.dgvShow.Name = "dgvShow";
            this.dgvShow.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvShow.RowTemplate.Height = 23;
            this.dgvShow.Size = new System.Drawing.Size(517, 231);
            this.dgvShow.TabIndex = 0;
            this.dgvShow.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShow_CellEndEdit);
            this.dgvShow.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvShow_CellValidating);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(8, 316);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "导出Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnInput
            // 
            this.btnInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInput.Location = new System.Drawing.Point(89, 316);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(75, 23);
            this.btnInput.TabIndex = 2;
            this.btnInput.Text = "导入Excel";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "搜索：";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(63, 19);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(153, 21);
            this.txtSearch.TabIndex = 7;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(247, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "过滤：";
            // 
            // cboFilter
            // 
            this.cboFilter.AllowCacheHistoryData = false;
            this.cboFilter.AllowFireSelectedIndexChanged = true;
            this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilter.FormattingEnabled = true;
            this.cboFilter.HistoryDataCacheName = null;
            this.cboFilter.Location = new System.Drawing.Point(294, 19);
            this.cboFilter.MaxValue = null;
            this.cboFilter.MinValue = null;
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.NumberOnly = false;
            this.cboFilter.Size = new System.Drawing.Size(153, 20);
            this.cboFilter.TabIndex = 9;
            this.cboFilter.Value = null;
            this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboFilter);
            this.groupBox1.Controls.Add(this.txtSearch);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(5, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(523, 50);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "条件过滤";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dgvShow);
            this.groupBox2.Location = new System.Drawing.Point(5, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(523, 251);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "快捷键";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(254, 315);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Text = "冲突检测";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // ShortcutKeyForm
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 351);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(483, 308);
            this.Name = "ShortcutKeyForm";
            this.Text = "星图快捷键设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgvShow)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        //构造窗体
        public ShortcutKeyForm()
        {
            // InitializeComponent has to run first so the controls exist; manage is built from the
            // base form's wrapper.
            InitializeComponent();
            AutoConfigForm();
            manage = new ShortcutKeyManage(wrapper);
        }
        //窗体加载事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData fills dataList and the filter combo, and through the combo it also binds
            // the grid; LoadFormData runs only after that.
            InitData();
            LoadFormData();

        }
        //初始化数据
        protected virtual void InitData()
        {
            //初始化数据
            if (dataList == null)
            {
                // Loads only when the list is empty, so a list kept from an earlier call is
                // reused; btnReset_Click clears it to force a reload.
                dataList = manage.LoadKeyData();
            }
            //初始化过滤条件
            if (dataList != null)
            {
                // Selecting the first filter entry inside SetFilterData raises
                // SelectedIndexChanged, and that handler is what fills the grid.
                SetFilterData(dataList);
            }
        }
        //确定按钮
        private void btnSure_Click(object sender, EventArgs e)
        {
            try
            {
                //保存设置
                manage.SaveXml(dataList);
                // The success message appears only when the list has entries, but the form closes
                // either way; if SaveXml throws, the error is shown and the form stays open.
                if (dataList.Count > 0)
                {
                    MessageShow.Show("设置成功,将在下次启动Revit时生效。");
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }

        }
        //恢复默认值
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (MessageShowBase.Confirm("确定要将TszRevit菜单快捷键恢复到默认值吗?"))
            {
                // The stored shortcuts are reset first, then dataList is cleared so that InitData
                // reads it again and rebuilds the filter and the grid.
                manage.EditKeyXml(true);
                dataList = null;
                InitData();
                MessageShow.Show("恢复成功");
            }
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //数据重复检测
        private void dgvShow_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is bound to the table built by SetData, where every column is unsortable,
            // so grid row indexes match table row indexes, which this handler relies on.
            DataTable dt = dgvShow.DataSource as DataTable;
            if (dt != null)
            {
                object tempValue = dt.Rows[e.RowIndex][e.ColumnIndex];
                // Column 0 is the hidden Id column; it keeps the edited command's own rows out of
                // the duplicate search.
                var rowId = dt.Rows[e.RowIndex][0].ToString();
                // Blank input is neither uppercased nor checked for duplicates; it removes the
                // row's key from dataList.
                if (tempValue != null && !String.IsNullOrEmpty(tempValue.ToString().Trim()))
                {
                    //快捷键自动转成大写
                    var strUpper = tempValue.ToString().Trim().ToUpper();
                    dt.Rows[e.RowIndex][e.ColumnIndex] = strUpper;
                    //过滤不可以重复的列
                    DataRow[] drs = dt.Select(String.Format("{0}='{1}' and {2}<>'{3}'",
                        KeyData.KeyStr, strUpper.Replace("'", "''"), KeyData.IdStr, rowId.Replace("'", "''")));
                    if (drs.Length >= 1)//存在重复数据
                    {
                        MessageShow.Show("快捷键重复,请重新输入!");
                        // The duplicate key is cleared from the cell, and dataList is not updated
                        // in this branch.
                        dgvShow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    }
                    else//更新字典数据
                    {
                        dgvShow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = strUpper.ToUpper();
                        // The grid keeps the row's edit open; ended here, the edited row is found.
                        dt.Rows[e.RowIndex].EndEdit();
                        UpdateDataList();
                    }
                }
                else
                {
                    dt.Rows[e.RowIndex].EndEdit();
                    UpdateDataList();
                }
            }
        }
        // 更新dataList数据
        private void UpdateDataList()
        {
            // Rebuilds KeyData from the shown table, only for commands that have a flagged row.
            var editedKeys = GetKeyData();
            // Every dataList entry with a rebuilt Id is removed and the rebuilt entry is appended,
            // so edited commands move to the end of dataList and keep one entry per Id.
            dataList.RemoveAll(p => editedKeys.Exists(d => d.Id.Equals(p.Id)));
            dataList.AddRange(editedKeys);
        }
        //更改单元格数据值
        private void dgvShow_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // 若是修改值，则替换修改列表是否修改状态为1
            string strText = e.FormattedValue.ToString();
            // The entered text (CellValidating carries it on every WinForms; Mono's grid raises no
            // CellParsing) is compared with the value before the edit, so a commit that leaves
            // the value unchanged does not flag the row.
            string cell = dgvShow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            if (!strText.Equals(cell))
            {
                // Cells[1] is the IsEdit column, second in GetTable's order; once set, the row
                // stays flagged until the table is rebuilt.
                dgvShow.Rows[e.RowIndex].Cells[1].Value = 1;
            }

        }
        //导出Excel
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Exports the current, filtered table, hidden columns included; when it has no rows,
            // only a message is shown.
            DataTable dt = dgvShow.DataSource as DataTable;
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                using (var savefiledialog = new SaveFileDialog())
                {
                    savefiledialog.FileName = "ZentanorRevit快捷键";
                    savefiledialog.Filter = "Excel 工作薄(*.xlsx)|*.xlsx|Excel 97-2003 工作簿(*.xls)|*.xls";
                    if (savefiledialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string path = savefiledialog.FileName;

                        // Keys 1 to 6 follow GetTable's six columns in order (Id, IsEdit, Name,
                        // Key, Path, Shortcut); the three columns hidden in the grid get 0.
                        Dictionary<int, double> dic = new Dictionary<int, double>();
                        dic.Add(1, 0);
                        dic.Add(2, 0);
                        dic.Add(3, 40);
                        dic.Add(4, 10);
                        dic.Add(5, 50);
                        dic.Add(6, 0);
                        // ExportToExcel reports failure through its return value, which picks the
                        // message shown.
                        if (ExcelUtility.ExportToExcel(dt, path, dic))
                        {
                            MessageShow.Show("导出成功!");
                        }
                        else
                        {
                            MessageShow.Show("导出失败!");
                        }
                    }
                }
            }
            else
            {
                MessageShow.Show("没有数据!");
            }
        }
        //导入Excel
        private void btnInput_Click(object sender, EventArgs e)
        {
            using (var OpenFileDialog = new OpenFileDialog())
            {
                OpenFileDialog.Filter = "Excel 工作薄(*.xlsx)|*.xlsx|Excel 97-2003 工作簿(*.xls)|*.xls";
                if (OpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The sheet is read into a DataTable, which needs columns named by
                    // KeyData.IdStr and KeyData.KeyStr, since the Select calls and row indexing
                    // below use those names.
                    var excel = ExcelUtility.LoadExcel(OpenFileDialog.FileName);
                    if (excel != null)
                    {
                        DataTable dt = dgvShow.DataSource as DataTable;
                        // Only rows of the currently shown table are updated, so a filtered view
                        // limits the import to the commands it lists.
                        if (dt != null && dt.Rows != null)
                        {
                            List<string> idList = new List<string>();
                            foreach (DataRow row in dt.Rows)
                            {
                                var id = row[KeyData.IdStr].ToString();
                                string where = string.Format("{0}='{1}'", KeyData.IdStr, id.Replace("'", "''"));
                                DataRow[] drExcel = excel.Select(where);
                                if (drExcel != null && drExcel.Length > 0)
                                {
                                    // A command can span several rows, so idList makes sure each
                                    // Id is matched only once, on its first row.
                                    if (!idList.Exists(p => p.Equals(id)))
                                    {
                                        DataRow[] drs = dt.Select(where);

                                        // Keys are copied by position, the i-th sheet row for an
                                        // Id to its i-th table row. For example, table rows A, B
                                        // and sheet rows A, C for one Id change only the second
                                        // row, to C. If the sheet has fewer rows for the Id than
                                        // the table, the command is left unchanged; extra sheet
                                        // rows are ignored.
                                        if (drExcel.Length >= drs.Length)
                                        {
                                            for (int i = 0; i < drs.Length; i++)
                                            {
                                                DataRow dr = drs[i];
                                                var keyOld = dr[KeyData.KeyStr].ToString();
                                                var keyNew = drExcel[i][KeyData.KeyStr].ToString();
                                                if (keyOld != keyNew)
                                                {
                                                    // Keys are uppercased as in manual edits; imported
                                                    // keys get no duplicate check.
                                                    dr[KeyData.KeyStr] = keyNew == null ? "" : keyNew.ToUpper();
                                                    // Imported changes are flagged here because they
                                                    // bypass CellValidating, and GetKeyData only collects
                                                    // the commands of flagged rows.
                                                    dr[KeyData.IsEditStr] = 1;
                                                }
                                            }
                                        }
                                        idList.Add(id);
                                    }
                                }
                            }
                            dgvShow.DataSource = dt;
                            // Flagged rows are merged into dataList in a single pass after all
                            // rows have been updated.
                            UpdateDataList();
                            MessageShow.Show("导入成功!");
                        }
                    }
                    else
                    {
                        // LoadExcel returning null is the only read failure reported here.
                        MessageShow.Show("读取文件错误!");
                    }
                }
            }
        }
        //过滤条件值改变
        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the table from dataList, so the old table is dropped, and edits carry over
            // only through dataList, with each row's IsEdit taken from its KeyData.
            var list = Search();
            SetData(list);
        }
        //输入框改变
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Same rebuild as the filter change, run on every keystroke.
            var list = Search();
            SetData(list);
        }
        //初始化过滤条件
        private void SetFilterData(List<KeyData> list)
        {
            // Works on a copy so that the removals below leave dataList untouched.
            List<KeyData> temp = new List<KeyData>();
            list.ForEach(p => temp.Add(p));
            List<string> values = new List<string>();
            // Each pass takes the first remaining command, uses its Path up to the first '>' as a
            // group name, and drops every command whose Path contains that name anywhere. The
            // first command always matches itself, so the loop ends. For example, paths A>B, A>C
            // and D give the groups A and D. An empty name matches every path and ends the loop at
            // once.
            while (temp.Count > 0)
            {
                var data = temp[0];
                var name = data.Path;
                int index = name.IndexOf('>');
                if (index != -1)
                {
                    name = name.Substring(0, index);
                }
                if (!String.IsNullOrEmpty(name))
                {
                    values.Add(name);
                }
                temp.RemoveAll(p => p.Path.IndexOf(name) != -1);
            }
            cboFilter.Items.Clear();
            // The four fixed entries come before the group names. Search matches their texts
            // literally, so they must stay in step with its switch.
            cboFilter.Items.Add("星图");
            cboFilter.Items.Add("全部");
            cboFilter.Items.Add("全部已定义");
            cboFilter.Items.Add("全部未定义");
            cboFilter.Items.AddRange(values.ToArray());
            // After Clear the combo has no selection, so selecting index 0, the first fixed entry,
            // changes the index and raises SelectedIndexChanged, which binds the grid.
            cboFilter.SelectedIndex = 0;
        }
        //搜索过滤
        private List<KeyData> Search()
        {
            List<KeyData> list = new List<KeyData>();
            // The copy holds the same KeyData objects as dataList; FindAll below returns new lists
            // and leaves dataList untouched.
            dataList.ForEach(p => list.Add(p));
            //按照条件过滤
            var filter = cboFilter.Text;
            // A blank filter text skips this stage.
            if (!String.IsNullOrEmpty(filter.Trim()))
            {
                switch (filter)
                {
                    case "全部":
                        break;
                    case "全部已定义":
                        list = list.FindAll(p => !String.IsNullOrEmpty(p.Shortcuts));
                        break;
                    case "全部未定义":
                        list = list.FindAll(p => String.IsNullOrEmpty(p.Shortcuts));
                        break;
                    case "星图":
                        // This entry keeps only commands whose Id contains "ZENTANOR.".
                        list = list.FindAll(p => p.Id.IndexOf("ZENTANOR.") != -1);
                        break;
                    default:
                        // A group name matches the commands whose Path starts with it;
                        // String.IndexOf(string) compares case-sensitively and by culture.
                        list = list.FindAll(p => p.Path.IndexOf(filter) == 0);
                        break;
                }
            }
            //按照输入框内容过滤
            var strSearch = txtSearch.Text;
            if (!String.IsNullOrEmpty(strSearch.Trim()))
            {
                // A case-sensitive substring match on Name using the untrimmed text; the trim only
                // decides whether to filter at all.
                list = list.FindAll(p => p.Name.IndexOf(strSearch) != -1);
            }
            return list;
        }
        //设置过滤后的界面数据
        private void SetData(List<KeyData> list)
        {
            // Each command becomes one row per key that Keys() returns, or a single row when it
            // returns none.
            DataTable dt = GetTable();
            if (list != null)
            {
                if (list.Count > 0)
                {
                    foreach (var data in list)
                    {
                        List<string> keys = data.Keys();
                        if (keys.Count > 0)
                        {
                            for (int i = 0; i < keys.Count; i++)
                            {
                                DataRow newRow = dt.NewRow();
                                var key = keys[i];
                                newRow[KeyData.IdStr] = data.Id;
                                newRow[KeyData.KeyStr] = key;
                                newRow[KeyData.IsEditStr] = data.IsEdit;
                                // Only a command's first row carries its Name, Path and full
                                // Shortcuts. Later rows leave Name as DBNull and Path and
                                // Shortcuts blank, so GetKeyData takes the name and path from the
                                // first row. For example, Shortcuts A#B gives row A with the name
                                // and row B without it.
                                if (i == 0)
                                {
                                    newRow[KeyData.NameStr] = data.Name;
                                    newRow[KeyData.PathStr] = data.Path;
                                    newRow[KeyData.ShortcutStr] = data.Shortcuts;
                                }
                                else
                                {
                                    newRow[KeyData.PathStr] = "";
                                    newRow[KeyData.ShortcutStr] = "";
                                }
                                dt.Rows.Add(newRow);
                            }
                        }
                        else
                        {
                            // With no keys, the Key column gets the Shortcuts string as it is.
                            DataRow newRow = dt.NewRow();
                            newRow[KeyData.IdStr] = data.Id;
                            newRow[KeyData.NameStr] = data.Name;
                            newRow[KeyData.KeyStr] = data.Shortcuts;
                            newRow[KeyData.PathStr] = data.Path;
                            newRow[KeyData.ShortcutStr] = data.Shortcuts;
                            newRow[KeyData.IsEditStr] = data.IsEdit;
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }
            dgvShow.DataSource = dt;
            // A new DataSource brings new columns, so hiding and read-only settings are applied
            // again on every rebind; Key is the only visible column left editable.
            dgvShow.Columns[KeyData.IdStr].Visible = false;
            dgvShow.Columns[KeyData.IsEditStr].Visible = false;
            dgvShow.Columns[KeyData.ShortcutStr].Visible = false;

            dgvShow.Columns[KeyData.NameStr].ReadOnly = true;
            dgvShow.Columns[KeyData.PathStr].ReadOnly = true;

            // Sorting is turned off on every column so that grid rows keep the table's order,
            // which CellEndEdit and the import's positional copy assume.
            dgvShow.Columns[KeyData.IdStr].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[KeyData.IsEditStr].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[KeyData.NameStr].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[KeyData.KeyStr].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[KeyData.PathStr].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvShow.Columns[KeyData.ShortcutStr].SortMode = DataGridViewColumnSortMode.NotSortable;
        }
        //获取界面展示表格
        private DataTable GetTable()
        {
            // The column order fixes indexes used elsewhere: 0 is Id, 1 is IsEdit (Cells[1] in
            // CellValidating), and the export map keys 1 to 6 follow this same order.
            return new DataTable()
            {
                Columns =
                {
                new DataColumn(KeyData.IdStr, typeof(string)),
                new DataColumn(KeyData.IsEditStr, typeof(int)),
                new DataColumn(KeyData.NameStr, typeof(string)),
                new DataColumn(KeyData.KeyStr, typeof(string)),
                new DataColumn(KeyData.PathStr, typeof(string)),
                new DataColumn(KeyData.ShortcutStr, typeof(string))
                }
            };
        }
        //获取展示界面已经修改的列表
        private List<KeyData> GetKeyData(bool isAll = false)
        {
            // Rows are read in table order, so a command's first row, which carries its name and
            // path, is met before its other rows.
            var list = new List<KeyData>();
            DataTable dt = dgvShow.DataSource as DataTable;
            if (dt != null)
            {
                // Only commands with a row flagged as edited are returned, each with all of its
                // rows, so that it keeps its other keys and its first row's name and path.
                // Commands whose IsEdit column never became 1 do not reach dataList.
                var editedIds = dt.Select(String.Format("{0}={1}", KeyData.IsEditStr, 1)).Select(r => r[KeyData.IdStr].ToString()).ToList();
                var rows = dt.Rows.ToList<DataRow>().FindAll(r => editedIds.Contains(r[KeyData.IdStr].ToString())).ToArray();
                if (isAll)
                {
                    // With isAll set, every row of the table is used, not only the flagged
                    // commands.
                    rows = dt.Rows.ToList<DataRow>().ToArray();
                }
                if (rows != null && rows.Length > 0)
                {
                    foreach (var dr in rows)
                    {
                        var id = dr[KeyData.IdStr].ToString();
                        var key = dr[KeyData.KeyStr].ToString();
                        KeyData find = list.Find(p => p.Id.Equals(id));
                        if (find != null)
                        {
                            // A command shown on several rows comes back as a single KeyData whose
                            // keys are joined with '#', as Keys reads them. For example, rows "A"
                            // and "B" for one Id give Shortcuts "A#B". The entry is removed and
                            // added again, so it moves to the end of the list.
                            find.Shortcuts = find.Shortcuts + "#" + key;
                            list.RemoveAll(p => p.Id.Equals(id));
                            list.Add(find);
                        }
                        else
                        {
                            // ToInt converts the stored flag, and only 1 becomes IsEdit true; name
                            // and path come from this first row of the command.
                            var isEdit = dr[KeyData.IsEditStr].ToString().ToInt();
                            var name = dr[KeyData.NameStr].ToString();
                            var path = dr[KeyData.PathStr].ToString();
                            var keyData = new KeyData()
                            {
                                Id = id,
                                Shortcuts = key,
                                Name = name,
                                Path = path,
                                IsEdit = isEdit == 1 ? true : false
                            };
                            list.Add(keyData);
                        }
                    }
                }
            }
            return list;
        }

        //弹出提示是否导入文件
        public bool IsExists()
        {
            //判断地址是否存在
            var filePath = manage.RevitPath;//Revit路径
            // Runs only when no file exists at manage.RevitPath.
            if (!File.Exists(filePath))
            {
                var path = ShortcutKeyManage.ZentanorFilePath;
                // The path of the file to import is put on the clipboard before the user is asked.
                Clipboard.SetText(path);
                var message = "您第一次使用星图快捷键，请先导入配置文件。(文件路径已复制到剪切板，请直接粘贴导入。)";
                bool b = MessageShowBase.Confirm(message);
                if (b)
                {
                    // On confirmation the Revit window is brought forward and gets the keystrokes
                    // K and then S.
                    ActiveRevitForm();
                    PressHelper.KeyPress(revitHandle, 'K');
                    PressHelper.KeyPress(revitHandle, 'S');
                }
                // Returns false whenever the file is missing, whatever the user chose, and true
                // only when it exists.
                return false;
            }
            return true;
        }

        // 快捷键冲突检测
        private void btnCheck_Click(object sender, EventArgs e)
        {
            IsRepeat();
        }
        /// <summary>
        /// 检测是否相同
        /// </summary>
        public void IsRepeat()
        {
            string strRepeat = "";
            string strAppendText = "";
            string filePath = manage.RevitPath;//Revit路径
            // Reads the file at RevitPath directly, so unsaved changes in dataList are not part of
            // this check; Load throws if the file is absent.
            XDocument myDocument = XDocument.Load(filePath);
            // Only ShortcutItem elements directly under a root named Shortcuts that have a
            // non-empty Shortcuts attribute take part.
            List<XElement> myElements
                = myDocument.Elements("Shortcuts").Elements("ShortcutItem")
                    .Where(s => (s.Attribute("Shortcuts") != null && s.Attribute("Shortcuts").Value != ""))
                    .ToList();
            
            List<string> myEachRepeat = new List<string>();
            strAppendText += "冲突检测结果：";
            //查找相同
            foreach (XElement element in myElements)
            {
                // Matches are the items whose whole Shortcuts attribute begins with this item's
                // value, so the item always matches itself and a count above one means another
                // item shares or extends it. For example, items A, AB and C in that order give one
                // group for A that lists A and AB; AB on its own matches only itself.
                var findElements = myElements.Where(c => c.Attribute("Shortcuts").Value.StartsWith(element.Attribute("Shortcuts").Value));

                if (findElements.Count() > 1)
                {
                    // The group is named after the first match in document order, and myEachRepeat
                    // keeps a group with that name from being listed twice.
                    var striy = findElements.ElementAt(0).Attribute("Shortcuts").Value;
                    if (!myEachRepeat.Contains(striy))
                    {
                        strRepeat += "************************************";
                        strRepeat += "\n" + "\r";

                        strRepeat += striy;
                        strRepeat += "\n" + "\r";

                        myEachRepeat.Add(striy);
                        // Each line joins CommandName with the Shortcuts and Paths attributes as
                        // XAttribute.ToString renders them, in name="value" form; a missing Paths
                        // attribute adds nothing.
                        strRepeat = findElements.Aggregate(strRepeat,
                            (current, xElement) =>
                                current +
                                (xElement.Attribute("CommandName").Value + "--" +
                                 xElement.Attribute("Shortcuts") + "--" +
                                 xElement.Attribute("Paths") + "\n" + "\r"));
                    }
                }
            }
            // An empty result means no item's shortcut begins with another item's, so the
            // no-conflict message is shown instead.
            if (strRepeat != "")
            {
                strAppendText += "\n" + "\r" + strRepeat;
            }
            else
            {
                strAppendText += "\n" + "\r" + "检测无冲突!";
            }
            MessageShow.Show(strAppendText);
        }
    }
}

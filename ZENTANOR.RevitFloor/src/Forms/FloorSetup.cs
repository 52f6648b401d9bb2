/*
 * Shows a dialog grid where the user lays out standard floors as rows of standard floor number,
 * floor count and height in millimetres, then turns those rows into an ordered list of level
 * records held in CurrentFloorData. On load, columns are built for the architecture or structure
 * discipline. The grid is then filled from existing level data, one row per run of identical
 * floors, or from a default. Add, insert and delete keep the standard floor numbers consecutive.
 * The next button expands every row into one level per floor via GetGridData and adds or keeps a
 * bottom or roof level depending on discipline; for existing data it also carries names and ids
 * over and recomputes elevations from the zero floor. Row Tag objects link grid rows back to their
 * original levels so that level ids survive editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitFloor.Forms
{
    /// <summary>
    /// The result of editing is left in CurrentFloorData, and DialogResult becomes OK only after
    /// btnOK_Click has rebuilt it without an exception.
    /// </summary>
    public class FloorSetup : ModelessForm
    {
        /// <summary>
        /// Designer container; it stays null unless components are added to it, which the Dispose
        /// override checks before disposing.
        /// </summary>
        private IContainer components = null;
        private Button btnDelete;
        private Button btnCancel;
        private Button btnOK;
        private Button btnInsert;
        /// <summary>
        /// Grid set up in InitializeComponent with user add and delete turned off, so rows change
        /// only through the buttons, and with single full-row selection, so handlers can take
        /// SelectedRows[0] as the one selected row.
        /// </summary>
        private DataGridView dgMain;
        private Button btnAdd;
        private Button btnDeleteAll;
        /// <summary>
        /// 默认构件类型、建筑或结构层表
        /// </summary>
        private ViewDisciplineT m_FuType;
        /// <summary>
        /// 是否处于层高修改阶段，即重新绘制
        /// </summary>
        private bool m_IsModify = false;
        /// <summary>
        /// 当前要调整的层表数据类型
        /// </summary>
        public FloorData CurrentFloorData;
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal (disposing true) releases the designer container; base
            // disposal runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelete = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnInsert = new Button();
            this.dgMain = new DataGridView();
            this.btnAdd = new Button();
            this.btnDeleteAll = new Button();
            ((ISupportInitialize)this.dgMain).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(175, 233);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(79, 26);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(430, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 26);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(345, 233);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(79, 26);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "下一步";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new Point(90, 234);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new Size(79, 26);
            this.btnInsert.TabIndex = 8;
            this.btnInsert.Text = "插入 ";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new EventHandler(this.btnInsert_Click);
            // 
            // dgMain
            // 
            this.dgMain.AllowUserToAddRows = false;
            this.dgMain.AllowUserToDeleteRows = false;
            this.dgMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgMain.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgMain.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMain.Location = new Point(12, 12);
            this.dgMain.MultiSelect = false;
            this.dgMain.Name = "dgMain";
            this.dgMain.RowHeadersVisible = false;
            this.dgMain.RowTemplate.Height = 23;
            this.dgMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgMain.Size = new Size(490, 215);
            this.dgMain.TabIndex = 6;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(5, 234);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(79, 26);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Text = "增加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new Point(260, 234);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new Size(79, 26);
            this.btnDeleteAll.TabIndex = 13;
            this.btnDeleteAll.Text = "全删";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            // 
            // FloorSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(514, 272);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.dgMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FloorSetup";
            this.Text = "楼层信息";
            this.Load += new EventHandler(this.FloorSetup_Load);
            ((ISupportInitialize)this.dgMain).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 构造函数传入构件类型及层的当前数据，数据为NULL时，新建默认数据
        /// </summary>
        /// <param name="currentFloorData"></param>
        /// <param name="fuType"></param>
        public FloorSetup(FloorData currentFloorData, ViewDisciplineT fuType)
        {
            // Controls are created first; the grid columns themselves are built later, in
            // FloorSetup_Load.
            InitializeComponent();
            AutoConfigForm();
            // The discipline picks the config name, the column titles, the level thickness and
            // which boundary level (BF or WF) is added or kept.
            m_FuType = fuType;
            // A null value here means a new table: LoadFloorData then seeds defaults, and
            // btnOK_Click builds a fresh FloorData instead of updating this one.
            this.CurrentFloorData = currentFloorData;
        }
        /// <summary>
        /// 配置文件名称
        /// </summary>
        public override string ConfigName
        {
            get
            {
                // Architecture maps to "tsraFloor"; structure and any other discipline share
                // "tsrsFloor".
                switch (m_FuType)
                {
                    case ViewDisciplineT.Architecture:
                        return "tsraFloor";
                    case ViewDisciplineT.Structure:
                        return "tsrsFloor";
                    default:
                        return "tsrsFloor";
                }
                
            }
        }
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FloorSetup_Load(object sender, EventArgs e)
        {
            // Choices for the floor count combo column, stored as strings "1" to "10".
            string[] floorNum = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
            // Height choices from 1800 to 6000 in steps of 300, stored as boxed ints, unlike the
            // string count choices.
            object[] floorHeight = { 1800, 2100, 2400, 2700, 3000, 3300, 3600, 3900, 4200, 4500, 4800, 5100, 5400, 5700, 6000 };
            // Left empty for disciplines other than architecture and structure, in which case no
            // columns are created.
            string[] titles = { };
            string[] columnNames = { };
            switch (m_FuType)
            {
                case ViewDisciplineT.Architecture:
                    this.Text = "建筑楼层信息";
                    titles = new string[] { "标准层号", "自然层数", "层高(mm)" };
                    columnNames = new string[] { "StandrdFloorNum", "FloorCount", "FloorHeight" };
                    break;
                case ViewDisciplineT.Structure:
                    this.Text = "结构楼层信息";
                    titles = new string[] { "标准层号", "结构层数", "层高(mm)" };
                    columnNames = new string[] { "StandrdFloorNum", "FloorCount", "FloorHeight" };
                    break;
                default:
                    break;
            }
            dgMain.Columns.Clear();
            for (int i = 0; i < columnNames.Length; i++)
            {
                DataGridViewColumn dgvColumn = new DataGridViewColumn();
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Columns 1 and 2 become combo columns listing the count and height choices above.
                if (columnNames[i] == "FloorCount")
                {
                    DataGridViewComboBoxColumnExtend cmbCombinationList = new DataGridViewComboBoxColumnExtend();
                    cmbCombinationList.Items.AddRange(floorNum);
                    dgvColumn = cmbCombinationList;
                    dgvColumn.Name = columnNames[i];
                    dgvColumn.HeaderText = titles[i];
                    dgMain.Columns.Add(dgvColumn);
                }
                else if (columnNames[i] == "FloorHeight")
                {
                    DataGridViewComboBoxColumnExtend cmbCombinationList = new DataGridViewComboBoxColumnExtend();
                    cmbCombinationList.Items.AddRange(floorHeight);
                    dgvColumn = cmbCombinationList;
                    dgvColumn.Name = columnNames[i];
                    dgvColumn.HeaderText = titles[i];
                    dgMain.Columns.Add(dgvColumn);
                }
                else
                {
                    // Column 0 is read-only text, so the standard floor number changes only
                    // through the add, insert and delete handlers.
                    DataGridViewTextBoxColumn dgvTextBox = new DataGridViewTextBoxColumn();
                    dgvTextBox.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvTextBox.Name = columnNames[i];
                    dgvTextBox.HeaderText = titles[i];
                    dgvTextBox.ReadOnly = true;
                    dgMain.Columns.Add(dgvTextBox);
                }
            }

            // Rows are filled only after the columns exist, because LoadFloorData writes cells by
            // index 0 to 2.
            LoadFloorData();
        }
        /// <summary>
        /// 加载楼层表到列表中
        /// 加载不分当前加载对象，逐行加载
        /// </summary>
        private void LoadFloorData()
        {
            dgMain.Rows.Clear();
            //如果没有已保存好的楼表，即新建
            if (CurrentFloorData == null)
            {
                //如果文件中能够读取到楼表格式则更改默认的1～10层的格式
                bool resultBool = LoadFormData();
                // When LoadFormData reports nothing loaded, the grid starts with one row: standard
                // floor 1, one floor, 3000 mm.
                if (!resultBool)
                {
                    int rowIndex = dgMain.Rows.Add();
                    dgMain.Rows[rowIndex].Cells[0].Value = "1";
                    dgMain.Rows[rowIndex].Cells[1].Value = "1";
                    dgMain.Rows[rowIndex].Cells[2].Value = "3000";
                }
            }
            else
            {
                // One list per run of identical floors; each list becomes one grid row.
                List<List<LevelFloorData>> groupData = new List<List<LevelFloorData>> { };
                for (int i = 0; i < CurrentFloorData.LevelData.Count; i++)
                {
                    List<LevelFloorData> floorLevelDatas = new List<LevelFloorData>();
                    LevelFloorData floor = CurrentFloorData.LevelData[i];
                    // A level starts a run when its order equals the run's start order; boundary
                    // levels such as BF and WF have SameFloorCont 0 and are skipped. Example:
                    // orders 1 to 3 in standard floor 1 (start 1) and order 4 in standard floor 2
                    // give groups [1,2,3] and [4].
                    if (floor.FloorOrder == floor.StartFloorOrder && floor.SameFloorCont > 0)
                    {
                        // FindAll collects every level carrying that standard floor number, not
                        // just the consecutive run, so the group holds all of them in list order.
                        floorLevelDatas.AddRange(CurrentFloorData.LevelData.FindAll(p => p.StandardFloor == floor.StandardFloor));
                        groupData.Add(floorLevelDatas);
                    }
                }
                foreach (List<LevelFloorData> group in groupData)
                {
                    LevelFloorData floor = group[0];
                    // A LevelId above -1 on the first level of any group switches the form into
                    // modify mode, which colours the standard floor number of later added or
                    // inserted rows red.
                    if (floor.LevelId > -1)
                    {
                        m_IsModify = true;
                    }
                    // Rows are added in group order; the row shows the run length and the first
                    // level's height, and the Tag set below lets GetGridData reuse these levels'
                    // LevelId values by position.
                    int rowIndex = dgMain.Rows.Add();
                    dgMain.Rows[rowIndex].Cells[0].Value = floor.StandardFloor;
                    dgMain.Rows[rowIndex].Cells[1].Value = floor.SameFloorCont;
                    dgMain.Rows[rowIndex].Cells[2].Value = floor.FloorHigh;
                    //将每一个标准层所有层的LEVEL存储在单元格当中
                    dgMain.Rows[rowIndex].Tag = group;
                }
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Adds nothing beyond the base close handling.
            base.OnClosed(e);
        }
        /// <summary>
        /// 增加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The row is always appended at the end, whatever row is selected.
            DataGridViewRow row = new DataGridViewRow();
            int rowIndex = dgMain.Rows.Add(row);
            DataGridViewRow rowData = dgMain.Rows[rowIndex];
            // Red marks a row added while existing levels are being edited.
            if (m_IsModify)
            {
                dgMain.Rows[rowIndex].Cells[0].Style.ForeColor = Color.Red;
            }
            //设置新插入的行为选中状态
            dgMain.Rows[rowIndex].Selected = true;
            // The first row gets standard floor 1, one floor and 4500 mm, which differs from the
            // 3000 mm default that LoadFloorData seeds.
            if (rowIndex == 0)
            {
                rowData.Cells[0].Value = 1;
                rowData.Cells[1].Value = 1;
                rowData.Cells[2].Value = 4500;
            }
            else
            {
                // Each further row numbers itself one past the row above and copies its count and
                // height; a row above numbered -1 would give 0, which is bumped to 1. Example:
                // above is (3, 2, 3300), so the new row is (4, 2, 3300).
                int stdFloorNum = Convert.ToInt32(dgMain.Rows[rowIndex - 1].Cells[0].Value) + 1;
                if (stdFloorNum == 0)
                {
                    //不存在第0层
                    stdFloorNum++;
                }
                rowData.Cells[0].Value = stdFloorNum;
                rowData.Cells[1].Value = dgMain.Rows[rowIndex - 1].Cells[1].Value;
                rowData.Cells[2].Value = dgMain.Rows[rowIndex - 1].Cells[2].Value;
            }
            //如果此时dgMain大于一行，则插入删除按钮变为可用
            if (dgMain.Rows.Count > 0)
            {
                // Re-enables the buttons that btnDelete_Click turns off when the grid empties.
                this.btnInsert.Enabled = true;
                this.btnDelete.Enabled = true;
            }
        }
        /// <summary>
        /// 插入按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // On an empty grid, insert behaves like add so the first row gets its defaults.
            if (dgMain.RowCount == 0)
            {
                btnAdd_Click(null, null);
                return;
            }
            if (dgMain.SelectedRows.Count == 0)
                return;
            // MultiSelect is off, so there is at most one selected row.
            int rowIndex = dgMain.SelectedRows[0].Index;
            // The new blank row takes the selected row's index and the selected row moves down
            // one; the new row has no Tag, so the moved row keeps its link to the original levels.
            dgMain.Rows.Insert(rowIndex, 1);
            // The new row copies number, count and height from the row it displaced; the numbers
            // are fixed up below.
            dgMain.Rows[rowIndex].Cells[0].Value = dgMain.Rows[rowIndex + 1].Cells[0].Value;
            dgMain.Rows[rowIndex].Cells[1].Value = dgMain.Rows[rowIndex + 1].Cells[1].Value;
            dgMain.Rows[rowIndex].Cells[2].Value = dgMain.Rows[rowIndex + 1].Cells[2].Value;
            if (m_IsModify)
            {
                dgMain.Rows[rowIndex].Cells[0].Style.ForeColor = Color.Red;
            }
            //设置选中行为新插入的行
            dgMain.Rows[rowIndex + 1].Selected = true;
            // Every row after the new one takes the number of the row below it, then the last row
            // gets its old number plus one, skipping 0. Example: numbers 1,2,3 with row 1 selected
            // become 1,2,2,3 after the insert, 1,2,3,3 after the shift and 1,2,3,4 once the last
            // row is raised.
            int rowCount = dgMain.Rows.Count;
            for (int i = rowIndex + 1; i < rowCount - 1; i++)
            {
                dgMain.Rows[i].Cells[0].Value = dgMain.Rows[i + 1].Cells[0].Value;
            }
            int stdFloorNum = Convert.ToInt32(dgMain.Rows[rowCount - 1].Cells[0].Value);
            // A last number of -1 jumps straight to 1, since there is no floor 0.
            if (stdFloorNum + 1 == 0)
            {
                //不存在第0层
                stdFloorNum += 2;
            }
            else
            {
                stdFloorNum++;
            }
            dgMain.Rows[rowCount - 1].Cells[0].Value = stdFloorNum;
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Without a selection nothing is deleted.
            if (dgMain.SelectedRows.Count == 0)
                return;
            int rowIndex = dgMain.SelectedRows[0].Index;
            // Before removal, each row after the deleted one takes the number of the row above, so
            // numbering stays gapless. Example: 1,2,3,4 with row 1 selected becomes 1,2,2,3, and
            // removing row 1 leaves 1,2,3.
            for (int i = dgMain.Rows.Count - 1; i > rowIndex; i--)
            {
                dgMain.Rows[i].Cells[0].Value = dgMain.Rows[i - 1].Cells[0].Value;
            }
            dgMain.Rows.RemoveAt(rowIndex);
            // Deleting the last row moves the selection to the new last row; on an emptied grid
            // the index becomes -1 and nothing is selected.
            if (rowIndex == dgMain.Rows.Count)
            {
                rowIndex--;
            }
            if (rowIndex > -1)
            {
                dgMain.Rows[rowIndex].Selected = true;
            }
            if (dgMain.Rows.Count == 0)
            {
                //已无数据，插入删除按钮不可用
                this.btnInsert.Enabled = false;
                this.btnDelete.Enabled = false;
            }
        }
        /// <summary>
        /// 下一步按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no rows there is nothing to convert, and the dialog result is left unchanged.
            if (dgMain.RowCount == 0)
                return;
            try
            {
                // A new table is built from the grid alone; an existing one is updated so that
                // names, view names, thickness and level ids carry over.
                if (CurrentFloorData == null)
                {
                    List<LevelFloorData> floorData = new List<LevelFloorData>();
                    double currentZ = 0;
                    LevelFloorData wfLevelData = null;
                    // Structure tables start with a BF level at elevation 0, order 0 and thickness
                    // 0.1, placed before every grid level.
                    if (m_FuType == ViewDisciplineT.Structure)
                    {
                        LevelFloorData bfLevelData = new LevelFloorData();
                        bfLevelData.FloorOrder = 0;
                        bfLevelData.FloorNo = 0;
                        bfLevelData.StandardFloor = 0;
                        bfLevelData.SameFloorCont = 0;
                        bfLevelData.FloorHigh = 0;
                        bfLevelData.LevelName = "BF";
                        bfLevelData.ViewName = "底面";
                        bfLevelData.Thick = 0.1;
                        bfLevelData.Elevation = currentZ;
                        floorData.Add(bfLevelData);
                    }
                    floorData.AddRange(GetGridData());
                    // The last entry here is the top grid level, used below for the roof or for
                    // clearing the top thickness.
                    LevelFloorData topLevelData = floorData[floorData.Count - 1];
                    // Architecture elevations are level bases, so the roof level WF sits one
                    // storey height above the top level. Example: two 3000 mm floors at 0 and 3000
                    // give WF at 6000.
                    if (m_FuType == ViewDisciplineT.Architecture)
                    {
                        wfLevelData = new LevelFloorData();
                        wfLevelData.FloorOrder = 0;
                        wfLevelData.FloorNo = 0;
                        wfLevelData.StandardFloor = 0;
                        wfLevelData.SameFloorCont = 0;
                        wfLevelData.FloorHigh = 0;
                        wfLevelData.LevelName = "WF";
                        wfLevelData.ViewName = "屋面";
                        wfLevelData.Thick = 0;
                        wfLevelData.Elevation = topLevelData.Elevation + topLevelData.FloorHigh;
                        floorData.Add(wfLevelData);
                    }
                    else
                    {
                        //结构模式下最高层不设置板厚
                        topLevelData.Thick = 0;
                    }
                    // The new table records the discipline, an OutPlanElev of -0.5 and ZeroFloor
                    // 1, so the level with FloorOrder 1 is the zero level when the table is later
                    // updated.
                    CurrentFloorData = new FloorData();
                    CurrentFloorData.FunType = m_FuType;
                    CurrentFloorData.OutPlanElev = -0.5;
                    CurrentFloorData.ZeroFloor = 1;
                    CurrentFloorData.LevelData = floorData;
                }
                else
                {
                    //重新绘制的楼表数据
                    List<LevelFloorData> newLevelDataList = new List<LevelFloorData>();
                    //原楼表数据
                    List<LevelFloorData> oldLevelDataList = CurrentFloorData.LevelData;
                    //读取界面中的绘制的楼表数据
                    List<LevelFloorData> gridLevelDataList = GetGridData();
                    // Structure tables are taken to hold BF as their first level, which is kept
                    // unchanged.
                    if (m_FuType == ViewDisciplineT.Structure)
                    {
                        //结构模式将BF-1存储起来
                        newLevelDataList.Add(oldLevelDataList[0]);
                    }
                    //读取DataGridView行数，用于循环
                    int rowCount = dgMain.RowCount;
                    //判定是否存在更改，即层数不一致
                    bool lessGrid = false;
                    // Standard floors are processed by number from 1 to the row count, so the new
                    // list is ordered by standard floor number, and levels numbered outside that
                    // range are not carried over.
                    for (int intStdFloor = 1; intStdFloor < rowCount + 1; intStdFloor++)
                    {
                        int index = intStdFloor;
                        //根据行号获取原数据，以标准层号为准
                        List<LevelFloorData> getOldLevelDataList = oldLevelDataList.FindAll(p => p.StandardFloor == index);
                        //读取新数据
                        List<LevelFloorData> getGridLevelDataList = gridLevelDataList.FindAll(p => p.StandardFloor == index);
                        // Once any standard floor's level count differs from before, lessGrid
                        // stays true for the rest of the loop, so neither that floor nor any later
                        // one copies old names; they keep the names GetGridData generated.
                        if (getGridLevelDataList.Count != getOldLevelDataList.Count)
                        {
                            lessGrid = true;
                        }
                        for (int i = 0; i < getGridLevelDataList.Count; i++)
                        {
                            LevelFloorData gridLevelData = getGridLevelDataList[i];
                            // Old and new levels are paired by position within the same standard
                            // floor; FloorOrder, elevation, height and LevelId stay as GetGridData
                            // set them.
                            if (i < getOldLevelDataList.Count && !lessGrid)
                            {
                                LevelFloorData levelFloorData = getOldLevelDataList[i];
                                //更新项：层号、层面编号、视图名称、板厚
                                gridLevelData.FloorNo = levelFloorData.FloorNo;
                                gridLevelData.LevelName = levelFloorData.LevelName;
                                gridLevelData.ViewName = levelFloorData.ViewName;
                                gridLevelData.Thick = levelFloorData.Thick;
                            }
                        }
                        //LevelDataList数据替换读取的DataGridView到LevelDataList绝对标高集合
                        newLevelDataList.AddRange(getGridLevelDataList);
                    }
                    // Architecture tables are taken to end with WF, which is kept and re-placed by
                    // the elevation pass below.
                    if (m_FuType == ViewDisciplineT.Architecture)
                    {
                        //建筑模式将WF存储起来
                        newLevelDataList.Add(oldLevelDataList[oldLevelDataList.Count - 1]);
                    }

                    CurrentFloorData.LevelData = newLevelDataList;
                    //计算0层的位置
                    if (CurrentFloorData.ZeroFloor > newLevelDataList.Count - 1)
                    {
                        // Reached when ZeroFloor points past the last index of the new list, for
                        // example after rows were removed; floor order 1 becomes the zero level
                        // again.
                        CurrentFloorData.ZeroFloor = 1;
                    }
                    // Elevations are measured from the level whose FloorOrder equals ZeroFloor;
                    // levels before it in the list get negative values, and it and those after it
                    // get values counted upward.
                    int zeroIndex = newLevelDataList.FindIndex(p => p.FloorOrder == CurrentFloorData.ZeroFloor);
                    double totalHigh = 0;
                    //从0层往下，层高为负
                    for (int i = zeroIndex - 1; i > -1; i--)
                    {
                        // Going down, architecture subtracts a level's height before assigning
                        // (its base), while structure assigns before subtracting, matching
                        // GetGridData, where a structure level sits at the top of its storey.
                        LevelFloorData levelFloorData = newLevelDataList[i];
                        switch (m_FuType)
                        {
                            case ViewDisciplineT.Architecture:
                                totalHigh -= levelFloorData.FloorHigh;
                                //重新计算标高
                                levelFloorData.Elevation = totalHigh;
                                break;
                            case ViewDisciplineT.Structure:
                                //重新计算标高
                                levelFloorData.Elevation = totalHigh;
                                //下一层高度
                                totalHigh -= levelFloorData.FloorHigh;
                                break;
                            default:
                                break;
                        }
                    }
                    totalHigh = 0;
                    //从0层往上，层高为正
                    for (int i = zeroIndex; i < newLevelDataList.Count; i++)
                    {
                        // Going up, architecture assigns then adds (base) and structure adds then
                        // assigns (top). Example: in structure, BF then floors of 3000 and 3300
                        // with ZeroFloor 1 give BF 0, floor 1 at 3000 and floor 2 at 6300; in
                        // architecture the same floors with WF last give 0, 3000 and WF 6300.
                        LevelFloorData levelFloorData = newLevelDataList[i];
                        switch (m_FuType)
                        {
                            case ViewDisciplineT.Architecture:
                                levelFloorData.Elevation = totalHigh;
                                totalHigh += levelFloorData.FloorHigh;
                                break;
                            case ViewDisciplineT.Structure:
                                totalHigh += levelFloorData.FloorHigh;
                                //重新计算标高
                                levelFloorData.Elevation = totalHigh;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown in full and the dialog stays open without an OK result; in
                // the update branch CurrentFloorData.LevelData may already hold the new list at
                // that point.
                MessageBox.Show(ex.ToString());
                return;
            }
            // Reached only when no exception occurred.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves CurrentFloorData as it was.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 全删按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Rows are cleared without disabling insert and delete; insert then falls back to add,
            // and next does nothing on the empty grid.
            dgMain.Rows.Clear();
        }
        /// <summary>
        /// 获取楼板默认厚度
        /// 建筑模式为0，结构模式为0.1
        /// </summary>
        /// <returns></returns>
        private double GetFloorFaceThick()
        {
            // Disciplines other than architecture and structure also get 0.
            double result = 0;
            switch (m_FuType)
            {
                case ViewDisciplineT.Architecture:
                    result = 0;
                    break;
                case ViewDisciplineT.Structure:
                    result = 0.1;
                    break;
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// 读取表格数据
        /// </summary>
        /// <returns></returns>
        private List<LevelFloorData> GetGridData()
        {
            // Running height used for elevations; it starts at 0 for the first grid level,
            // independent of BF.
            double currentZ = 0.0;
            LevelFloorData levelFloorData = null;
            List<LevelFloorData> floorLevelDatas = new List<LevelFloorData>();
            // The order counter is shared across all rows, so FloorOrder and FloorNo number every
            // expanded floor consecutively from 1 in row order.
            int levelOrder = 1;
            foreach (DataGridViewRow row in dgMain.Rows)
            {
                int stdFloorNo = row.Cells[0].Value.ToString().ToInt();
                int sameFloorCont = row.Cells[1].Value.ToString().ToInt();
                double floorHeight = row.Cells[2].Value.ToString().ToDouble();
                // Rows loaded from existing data carry their original levels in Tag; added or
                // inserted rows have none.
                List<LevelFloorData> preFloorDatas = row.Tag as List<LevelFloorData>;
                // A single-floor row gets a view name without a range; multi-floor rows go through
                // the loop below.
                if (sameFloorCont == 1)
                {
                    levelFloorData = new LevelFloorData();
                    levelFloorData.FloorOrder = levelOrder;
                    levelFloorData.FloorNo = levelOrder;
                    levelFloorData.StandardFloor = stdFloorNo;
                    levelFloorData.SameFloorCont = sameFloorCont;
                    levelFloorData.StartFloorOrder = levelFloorData.FloorOrder;
                    levelFloorData.EndFloorOrder = levelFloorData.FloorOrder;
                    levelFloorData.FloorHigh = floorHeight;
                    if (preFloorDatas != null)
                    {
                        // Only the first old level's id is reused here.
                        levelFloorData.LevelId = preFloorDatas[0].LevelId;
                    }
                    // Level names combine the floor number and the standard floor number; for
                    // example, floor 5 in standard floor 2 is "5F-2".
                    levelFloorData.LevelName = levelFloorData.FloorNo + "F" + "-" + levelFloorData.StandardFloor;
                    levelFloorData.ViewName = levelFloorData.FloorNo + "层平面";
                    levelFloorData.Thick = GetFloorFaceThick();
                    // Architecture stores the base of the storey and structure the top. Example:
                    // heights 3000 then 3300 give 0 and 3000 in architecture, and 3000 and 6300 in
                    // structure.
                    switch (m_FuType)
                    {
                        case ViewDisciplineT.Architecture:
                            levelFloorData.Elevation = currentZ;
                            currentZ += floorHeight;
                            break;
                        case ViewDisciplineT.Structure:
                            currentZ += floorHeight;
                            levelFloorData.Elevation = currentZ;
                            break;
                        default:
                            break;
                    }
                    floorLevelDatas.Add(levelFloorData);
                    levelOrder++;
                }
                else
                {
                    // A count of zero or less yields no levels for the row.
                    for (int i = 0; i < sameFloorCont; i++)
                    {
                        levelFloorData = new LevelFloorData();
                        levelFloorData.FloorOrder = levelOrder;
                        levelFloorData.FloorNo = levelOrder;
                        levelFloorData.StandardFloor = stdFloorNo;
                        levelFloorData.SameFloorCont = sameFloorCont;
                        // Each level in a run records the run's first and last order. Example: a
                        // run of 3 starting at order 4 gives start 4 and end 6 on all three
                        // levels.
                        levelFloorData.StartFloorOrder = levelFloorData.FloorOrder - i;
                        levelFloorData.EndFloorOrder = levelFloorData.FloorOrder + (sameFloorCont - i - 1);
                        levelFloorData.FloorHigh = floorHeight;
                        if (preFloorDatas != null)
                        {
                            // Old ids are reused by position; levels beyond the old group's
                            // length, such as after raising the count, keep the LevelFloorData
                            // default id.
                            if (i < preFloorDatas.Count)
                            {
                                levelFloorData.LevelId = preFloorDatas[i].LevelId;
                            }
                        }
                        levelFloorData.LevelName = levelFloorData.FloorNo + "F" + "-" + levelFloorData.StandardFloor;
                        // Only the first level of a run gets a view name, covering the range, such
                        // as "4～6层平面"; the rest get an empty name.
                        if (i == 0)
                        {
                            levelFloorData.ViewName = levelFloorData.FloorNo + "～"
                                + (levelFloorData.FloorNo + sameFloorCont - 1) + "层平面";
                        }
                        else
                        {
                            levelFloorData.ViewName = "";
                        }
                        levelFloorData.Thick = GetFloorFaceThick();
                        switch (m_FuType)
                        {
                            case ViewDisciplineT.Architecture:
                                levelFloorData.Elevation = currentZ;
                                currentZ += floorHeight;
                                break;
                            case ViewDisciplineT.Structure:
                                currentZ += floorHeight;
                                levelFloorData.Elevation = currentZ;
                                break;
                            default:
                                break;
                        }
                        floorLevelDatas.Add(levelFloorData);
                        levelOrder++;
                    }
                }
            }
            return floorLevelDatas;
        }
    }
}

/*
 * Lists generic-model family instances from the Revit document whose family name contains a fixed
 * text, in a C1FlexGrid table with one row per distinct row content. Loading the form builds the
 * header row, fills one row per instance, then merges identical rows into one row with a count and
 * a summed volume. The grid can be saved as an Excel file, and static helpers set up the named
 * cell styles the header uses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using C1.Win.C1FlexGrid;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.Exceptions;

namespace ZENTANOR.Roof.FlashingList
{
    public class FlashingListCreat : ModelessForm
    {
        /// <summary>
        /// Instances found at load time, already filtered by family name; row i+1 of the grid holds
        /// item i until GetCount merges rows.
        /// </summary>
        List<FamilyInstance> listFlashing;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private C1FlexGrid dgvView;
        private Panel panel2;
        private Button btnClose;
        private Button btnOutExcel;
        private Panel panel1;
        /// <summary>
        /// Style keys shared by CreateStyles, which registers them, and the load handler, which
        /// looks the header style up by name.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";

        public FlashingListCreat()
        {
            InitializeComponent();


        }

        private void FlashingListCreat_Load_1(object sender, EventArgs e)
        {

            string[] arrTextHead = { "编号", "类型", "体积(m³)", "数量", "总体积(m³)" };
            int rowsHead = 1;
            int colsHead = 5;
            //清空表头
            dgvView.Clear();
            // One fixed header row and no fixed columns, so data rows start at grid index 1 and
            // column 0 holds the serial number.
            dgvView.Rows.Count = rowsHead;
            dgvView.Rows.Fixed = rowsHead;
            dgvView.Cols.Count = colsHead;
            dgvView.Cols.Fixed = 0;
            //合并方式更改后采用合并方式进行排序取消
            dgvView.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;

            for (int i = 0; i < rowsHead; i++)
            {
                for (int j = 0; j < colsHead; j++)
                {
                    dgvView.Rows[i][j] = arrTextHead[j];
                }
                dgvView.Rows[i].AllowMerging = true;

            }
            //自动排序
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            // The styles must exist before the header range is given the strTextHeader style on
            // the next lines.
            CreateStyles(dgvView);
            CellRange range = dgvView.GetCellRange(0, 0, rowsHead - 1, colsHead - 1);
            range.Style = dgvView.Styles[strTextHeader];

            // FullData must run before GetCount, because GetCount reads the rows that FullData
            // adds.
            listFlashing = FamilyInstanceExtend.GetFamilyInstance(wrapper.Doc, BuiltInCategory.OST_GenericModel);
            listFlashing.RemoveAll(p => !p.Symbol.Family.Name.Contains("雨蓬"));
            FullData(listFlashing);
            GetCount();
        }
        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="listFlashing"></param>
        private void FullData(List<FamilyInstance> listFlashing)
        {
            for (int i = 0; i < listFlashing.Count; i++)
            {
                FamilyInstance fin = listFlashing[i];
                dgvView.Rows.Add();
                // Grid rows are offset by one for the header; each instance starts with a count of
                // 1 and a total equal to its own volume text.
                dgvView.Rows[i + 1][0] = i + 1;
                dgvView.Rows[i + 1][1] = fin.Symbol.Family.Name;
                dgvView.Rows[i + 1][2] = fin.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
                dgvView.Rows[i + 1][3] = 1;
                dgvView.Rows[i + 1][4] = fin.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
            }
        }
        /// <summary>
        /// 统计数量
        /// </summary>
        private void GetCount()
        {
            // Works in three passes: it builds a text key per row from columns 1 onward, leaving
            // out the serial number; it removes later rows whose key equals an earlier one; then
            // it renumbers the remaining rows and sets each count to the number of original rows
            // with the same key.
            List<string> lstStr = new List<string>();
            //用于记录需要删除的索引
            List<int> lstRemoveIndex = new List<int>();
            string sRow = null;
            string sRow2 = null;

            List<string> lstCmpStr = new List<string>();
            int m = 0;//数量判断
            int index = 1;
            int removeCount = 0;

            //记录行的内容
            for (int i = 1; i < dgvView.Rows.Count; i++)
            {
                // Column 0 is skipped so the serial number doesn't make otherwise equal rows
                // differ.
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    sRow = sRow + dgvView.Rows[i][j].ToString() + ",";
                }
                lstStr.Add(sRow);
                sRow = null;
            }
            //判断列表里是否有重复项
            for (int i = 0; i < lstStr.Count; i++)
            {
                for (int j = i + 1; j < lstStr.Count; j++)
                {
                    // The Contains check stops an index from being queued twice when three or more
                    // rows share a key.
                    if (lstStr[i] == lstStr[j] && !lstRemoveIndex.Contains(j))
                    {
                        lstRemoveIndex.Add(j);
                    }
                }
            }
            //如果有重复项,删除重复项
            if (lstRemoveIndex.Count > 0)
            {
                // Ascending order is needed because each removal shifts later rows up by one,
                // which removeCount offsets; rowNo + 1 turns a list index into a grid row index.
                lstRemoveIndex.Sort();
                foreach (int rowNo in lstRemoveIndex)
                {
                    dgvView.Rows.Remove(rowNo + 1 - removeCount);
                    removeCount++;
                }
            }

            //重新记录有无变化
            for (int k = 1; k < dgvView.Rows.Count; k++)
            {
                // Serial numbers are rewritten as 1..n after removal.
                dgvView.Rows[k][0] = index;

                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    sRow2 = sRow2 + dgvView.Rows[k][j] + ",";
                }
                lstCmpStr.Add(sRow2);
                sRow2 = null;
                // Example: keys [A, B, A] leave rows A and B; A matches two original keys, so m =
                // 2 and the total becomes 2 × volume, rounded to 3 decimals. The row key is built
                // before columns 3 and 4 change, so it still equals the original keys.
                foreach (var item in lstStr)
                {
                    if (item == lstCmpStr[k - 1])
                    {
                        m = m + 1;

                        dgvView.Rows[k][3] = m;

                        dgvView.Rows[k][4] = Math.Round(m * dgvView.Rows[k][2].ToString().ToDouble(), 3);
                    }

                }
                // Reset so each row counts only its own matches.
                m = 0;
                index++;
            }
        }
        /// <summary>
        /// 导出为EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfdEx = new SaveFileDialog();
                sfdEx.Filter = @"excel(*.xls)|*.xls";
                sfdEx.Title = "导出数据";
                DialogResult dlrEx = sfdEx.ShowDialog();
                if (dlrEx == DialogResult.OK)
                {
                    // IncludeFixedCells writes the header row into the file as well.
                    dgvView.SaveExcel(sfdEx.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出错误:" + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adds five named alignment styles; the header style also gets the system control
        /// background. It subscribes the row-autosize handler to AfterResizeColumn on each call.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            C1.Win.C1FlexGrid.CellStyle cs = dgView.Styles.Add(strTextConter);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            cs = dgView.Styles.Add(strTextLeft);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            cs = dgView.Styles.Add(strTextRight);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            cs = dgView.Styles.Add(strTextNumber);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            cs.Font = new Font("Arial", 9);
            cs = dgView.Styles.Add(strTextHeader);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            cs.BackColor = SystemColors.Control;
            dgView.Styles.Normal.WordWrap = true;
            dgView.AfterResizeColumn += dgMain_AfterResizeColumn;
        }

        /// <summary>
        /// Rows are re-fitted after a column resize because word wrap can change how tall a row
        /// needs to be.
        /// </summary>
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid flex = sender as C1FlexGrid;
            if (flex != null)
                flex.AutoSizeRows();
        }

        /// <summary>
        /// Docks the grid, makes it read-only with white backgrounds, gray borders and a minimum
        /// row height of 25, and adds a zero-margin style named "nullMargin".
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default; //活动的Cell颜色无变化
            dgView.BackColor = Color.White;
            //flex 整个表格的边框颜色
            dgView.Styles.Normal.Border.Color = Color.Gray;
            //设置空白区的背景颜色
            dgView.Styles.EmptyArea.BackColor = Color.White;
            CellStyle csMbox = dgView.Styles.Add("nullMargin");
            csMbox.Margins.Right = 0;
            csMbox.Margins.Left = 0;
        }

        /// <summary>
        /// Disposes the components container when disposing, then lets the base form release the
        /// rest.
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
        /// Builds the layout: the grid fills a group box, and the two buttons sit in a right-docked
        /// panel inside a bottom-docked panel. It also wires the Load and Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvView = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOutExcel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.dgvView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 480);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "统计结果";
            // 
            // dgvView
            // 
            this.dgvView.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.dgvView.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.dgvView.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.Location = new System.Drawing.Point(3, 17);
            this.dgvView.Name = "dgvView";
            this.dgvView.Rows.DefaultSize = 18;
            this.dgvView.Size = new System.Drawing.Size(767, 460);
            this.dgvView.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnOutExcel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(361, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(412, 43);
            this.panel2.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(301, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOutExcel
            // 
            this.btnOutExcel.Location = new System.Drawing.Point(201, 9);
            this.btnOutExcel.Name = "btnOutExcel";
            this.btnOutExcel.Size = new System.Drawing.Size(94, 25);
            this.btnOutExcel.TabIndex = 1;
            this.btnOutExcel.Text = "导出Excel";
            this.btnOutExcel.UseVisualStyleBackColor = true;
            this.btnOutExcel.Click += new System.EventHandler(this.btnOutExcel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 485);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(773, 43);
            this.panel1.TabIndex = 3;
            // 
            // FlashingListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "FlashingListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "雨棚统计表";
            this.Load += new System.EventHandler(this.FlashingListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

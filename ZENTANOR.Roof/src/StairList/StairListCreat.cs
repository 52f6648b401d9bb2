/*
 * Shows a modeless window that lists the stair family instances of the current Revit document in a
 * grid and can save that grid as an .xls file. On load, the form builds a one-row header and
 * registers named cell styles through CreateStyles. It then gathers the generic-model family
 * instances, keeps those whose family name contains "台阶", and fills one row per instance with a
 * number, a type label and the computed volume. The export button writes the grid, header
 * included, to a file the user picks, and the close button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Roof.StairList
{
    /// <summary>
    /// 台阶统计表
    /// </summary>
    public class StairListCreat : ModelessForm
    {
        #region 字段（中文）
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Filtered instances shown in the grid; FullData maps listStep[i] to grid row i + 1, so
        /// the list order decides the numbering.
        /// </summary>
        private List<FamilyInstance> listStep;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计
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
            // StairListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "StepListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "台阶统计表";
            this.Load += new System.EventHandler(this.StairListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region 属性（中文）

        #region 获取或设置全局变量
        #region 获取或设置字符串“TextLeft”
        /// <summary>
        /// Keys of the named styles that CreateStyles adds; the header key is looked up again by
        /// name on load, so the two uses must keep the same string.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        #endregion

        #region 获取或设置字符串“TextRight”
        private static readonly string strTextRight = "TextRight";
        #endregion

        #region 获取或设置字符串“TextConter”
        private static readonly string strTextConter = "TextConter";
        #endregion

        #region 获取或设置字符串“TextNumber”
        private static readonly string strTextNumber = "TextNumber";
        #endregion

        #region 获取或设置字符串“TextHead”
        private static readonly string strTextHeader = "TextHead";
        #endregion
        #endregion
        #endregion

        #region 窗体初始化

        #region 构造方法:StepListCreat()
        public StairListCreat()
        {
            InitializeComponent();
        }
        #endregion

        #endregion

        #region 事件方法（中文）

        #region 窗体加载
        private void StairListCreat_Load_1(object sender, EventArgs e)
        {
            string[] ssHeader
           = new string[] { "编号", "类型", "体积(m³)" };//设置列名
            // One fixed header row and three columns; fcols must not exceed ssHeader's length,
            // because j indexes that array.
            int frows = 1;
            int fcols = 3;
            // Clearing and then setting Count equal to Fixed leaves only the header row, so
            // FullData's appended rows start at index 1.
            dgvView.Clear();
            dgvView.Rows.Count = frows;
            dgvView.Rows.Fixed = frows;
            dgvView.Cols.Count = fcols;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            for (int i = 0; i < frows; i++)
            {
                for (int j = 0; j < fcols; j++)
                {
                    dgvView.Rows[i][j] = ssHeader[j];
                }
                dgvView.Rows[i].AllowMerging = true;
            }
            dgvView.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn;
            // Must run before the Styles[strTextHeader] lookup two lines down, because that style
            // only exists once CreateStyles has added it.
            CreateStyles(dgvView);
            // Covers row 0, columns 0 to 2, which is the whole header row.
            C1.Win.C1FlexGrid.CellRange dgvViewRange = dgvView.GetCellRange(0, 0, frows - 1, fcols - 1);
            dgvViewRange.Style = dgvView.Styles[strTextHeader];
            listStep = base.wrapper.Doc.GetFamilyInstance(BuiltInCategory.OST_GenericModel);
            // Only a substring match on the family name, so any generic-model family whose name
            // contains "台阶" is kept.
            listStep.RemoveAll(p => p.Symbol.Family.Name.Contains("台阶") == false);//移除非台阶的元素
            FullData(listStep);

        }
        //填充数据
        private void FullData(List<FamilyInstance> listStep)
        {
            for (int i = 0; i < listStep.Count; i++)
            {
                FamilyInstance item = listStep[i];
                // The header sits at row 0, so the row just added has index i + 1, and column 0
                // gets the 1-based number; for example, the third instance (i = 2) goes to row 3
                // with number 3.
                dgvView.Rows.Add();
                dgvView.Rows[i + 1][0] = i + 1;
                // Only the three family names tested here are copied as they are; every other kept
                // family, including any name that merely contains "台阶", is labeled "三面台阶".
                if (item.Symbol.Family.Name == "一面台阶")
                {
                    dgvView.Rows[i + 1][1] = "一面台阶";
                }
                else if (item.Symbol.Family.Name == "带挡墙一面台阶")
                {
                    dgvView.Rows[i + 1][1] = "带挡墙一面台阶";
                }
                else if (item.Symbol.Family.Name == "二面台阶")
                {
                    dgvView.Rows[i + 1][1] = "二面台阶";
                }
                else
                {
                    dgvView.Rows[i + 1][1] = "三面台阶";
                }
                // Text of the built-in computed-volume parameter, read through the
                // GetParameterString extension; its format comes from that helper, not from this
                // form.
                dgvView.Rows[i + 1][2] = item.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
            }
        }
        #endregion
        #region 导出Excel数据
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog sfdDialog = new System.Windows.Forms.SaveFileDialog();
                sfdDialog.Filter = "excel(*.xls)|*.xls";
                sfdDialog.Title = "导出数据";
                System.Windows.Forms.DialogResult result = sfdDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // IncludeFixedCells makes the header row part of the saved file.
                    dgvView.SaveExcel(sfdDialog.FileName, C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells);
                    System.Windows.Forms.MessageBox.Show("导出完成!");
                }
            }
            catch (System.IO.IOException)
            {
                System.Windows.Forms.MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("导出错误:" + ex.Message);
            }
        }
        #endregion

        #region 关闭
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #endregion

        #region 自定义方法（中文）

        #region 格式化界面cell
        /// <summary>
        /// 格式化界面
        /// </summary>
        /// <param name="dgView"></param>
        public static void CreateStyles(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // Five named styles are added to the grid's style collection; only the header style is
            // applied in this file, and the others are available by name.
            C1.Win.C1FlexGrid.CellStyle csSerial = dgView.Styles.Add(strTextConter);
            csSerial.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            C1.Win.C1FlexGrid.CellStyle csText = dgView.Styles.Add(strTextLeft);
            csText.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            C1.Win.C1FlexGrid.CellStyle csDate = dgView.Styles.Add(strTextRight);
            csDate.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            C1.Win.C1FlexGrid.CellStyle csNumber = dgView.Styles.Add(strTextNumber);
            csNumber.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            csNumber.Font = new System.Drawing.Font("Arial", 9);
            C1.Win.C1FlexGrid.CellStyle csHeader = dgView.Styles.Add(strTextHeader);
            csHeader.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            csHeader.BackColor = System.Drawing.SystemColors.Control;
            dgView.Styles.Normal.WordWrap = true;
            // Each call attaches one more handler. Because Normal has WordWrap on, a narrower
            // column can wrap text onto more lines, so rows are resized after every column resize.
            dgView.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(dgMain_AfterResizeColumn);
        }
        #endregion

        #region 当列宽改变时设置对应行的高度
        /// <summary>
        /// 当列宽改变时设置对应行的高度
        /// </summary>
        private static void dgMain_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The sender is the grid whose column was resized; the handler is static, so it works
            // on whichever grid CreateStyles was given.
            C1.Win.C1FlexGrid.C1FlexGrid dgMain = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (dgMain != null)
            {
                dgMain.AutoSizeRows();
            }
        }
        #endregion

        #region 格式化表格
        /// <summary>
        /// 格式化数据
        /// </summary>
        /// <param name="dgView"></param>
        public static void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // Makes the grid fill its parent and be read-only, sets rows to at least 25 pixels
            // high, stretches the last column, and uses white backgrounds with gray borders. It
            // also adds a "nullMargin" style with zero left and right margins, which callers can
            // give to cells by that name.
            dgView.Dock = System.Windows.Forms.DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            //空白区域
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            //设置左右边距为0
            C1.Win.C1FlexGrid.CellStyle csNullMargin = dgView.Styles.Add("nullMargin");
            csNullMargin.Margins.Right = 0;
            csNullMargin.Margins.Left = 0;
        }
        #endregion

        #endregion
    }
}

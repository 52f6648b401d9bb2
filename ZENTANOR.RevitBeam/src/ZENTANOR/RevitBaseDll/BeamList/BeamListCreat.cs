/*
 * Builds a modeless grid that lists the document's structural framing elements and can export that
 * list to Excel or turn it into a Revit schedule; elements whose name contains 平台梁 are left out.
 * On load, FullData writes one row per element with its material, grade, concrete and steel
 * section type, and section areas derived from computed volume divided by segment length. GetCount
 * then folds identical rows into one row with a quantity and total volumes. The element list
 * loaded then is kept in a field and reused by the schedule button. That button binds shared
 * parameters and writes the same values into each instance inside a transaction; only if that
 * succeeds does it create and format the schedule view and close the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using Document = Autodesk.Revit.DB.Document;

namespace ZENTANOR.RevitBaseDll.BeamList
{
    /// <summary>
    /// The form is driven by its Load event and three buttons, and it reaches Revit through
    /// wrapper.Doc and wrapper.UIDoc.
    /// </summary>
    public class BeamListCreat : WinForms.ModelessForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// These are the grid header labels. Load maps 14 grid columns onto these 12 entries:
        /// entries 4 and 5 each label two columns, and later columns shift by two, so grid column 8
        /// reads entry 6 and column 13 reads entry 11.
        /// </summary>
        private string[] headers = new[] { "编号", "位置", "材料", "强度", "混凝土截面", "型钢截面", "梁长(m)", "数量", "混凝土体积(m³)", "型钢体积(m³)","混凝土总体积(m³)", "型钢总体积(m³)" };
        /// <summary>
        /// These are the shared parameter names bound to structural framing and written per
        /// instance. The same array is the schedule's field list, so Execute's header groups 4–5
        /// and 6–7 and its field indexes 9 and 10 refer to positions in this order.
        /// </summary>
        private string[] BeamArray = new[] { "编号", "位置", "材料", "强度", "混凝土类型", "混凝土面积(m²)", "型钢类型", "型钢面积(m²)", "梁长", "混凝土体积(m³)", "型钢体积(m³)" };

        public BeamListCreat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid fills the group box, and a bottom panel holds a right-docked strip with the
        /// schedule, Excel and close buttons; Load is wired to the data fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvView = new C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSchedule = new System.Windows.Forms.Button();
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
            this.dgvView.AllowFreezing = AllowFreezingEnum.Both;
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
            this.panel2.Controls.Add(this.btnSchedule);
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
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(101, 9);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(94, 25);
            this.btnSchedule.TabIndex = 1;
            this.btnSchedule.Text = "创建明细表";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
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
            // BeamListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "BeamListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "梁明细表";
            this.Load += new System.EventHandler(this.BeamListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void BeamListCreat_Load_1(object sender, EventArgs e)
        {
            // There are two header rows: row 0 carries group labels and row 1 carries the
            // sub-labels under each group.
            int rows = 2;
            int cols = 14;

            dgvView.Clear();

            dgvView.Rows.Count = rows;
            // Making both header rows fixed places every data row at index 2 or later, which
            // FullData and GetCount both rely on.
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            // With no fixed column, column 0 holds the sequence number as ordinary data.
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;


            int i;
            int j;
            int p;
            for (i = 0; i < rows; i++)
            {
                if (i == 0)
                {
                    for (j = 0; j < cols; j++)
                    {
                        // Columns 4–5 both get the concrete-section label and 6–7 the
                        // steel-section label. Columns 8–13 read headers[6..11], so column 10 gets
                        // headers[8], the per-beam concrete volume.
                        if (j < 4)
                            dgvView.Rows[i][j] = headers[j];
                        else if (j >= 4 && j < 6)
                            dgvView.Rows[i][j] = headers[4];

                        else if (j >= 6 && j < 8)
                            dgvView.Rows[i][j] = headers[5];

                        else
                            dgvView.Rows[i][j] = headers[j - 2];

                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {

                    for (p = 0; p < cols; p++)
                    {

                        // Row 1 repeats the ungrouped labels from row 0, so columns 0–3 and 8–13
                        // show the same text in both header rows. Only the grouped columns get
                        // type and area sub-labels.
                        if (p < 4)
                            dgvView.Rows[i][p] = headers[p];
                        else if (p == 4)
                            dgvView.Rows[i][p] = "类型";
                        else if (p == 5)
                            dgvView.Rows[i][p] = "面积(m²)";
                        else if (p == 6)
                            dgvView.Rows[i][p] = "类型";
                        else if (p == 7)
                            dgvView.Rows[i][p] = "面积(m²)";
                        else
                            dgvView.Rows[i][p] = headers[p - 2];
                    }
                }

                dgvView.Rows[i].AllowMerging = true;
            }

            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;


            CreateStyles(dgvView);
            // This applies the TextHead style to the whole 2×14 header block. CreateStyles has to
            // run first because that is where the style is added.
            CellRange cellRange = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            cellRange.Style = dgvView.Styles["TextHead"];



            // The list is kept in a field because the schedule button later writes parameters to
            // these same elements, in the same order, numbering them by list position.
            listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralFraming, false).ToList<Element>();


            // Removing these before numbering keeps them out of both the grid and the parameter
            // writes.
            listElement.RemoveAll(el => el.Name.Contains("平台梁"));

            // FullData has to run before GetCount, because GetCount compares and collapses the
            // rows FullData writes and expects each row still to have quantity 1.
            this.FullData(listElement);
            this.GetCount();
        }


        /// <summary>
        /// This is filled on load and reused by ModifyWallData, so the schedule button relies on
        /// the load having run.
        /// </summary>
        private List<Element> listElement;
        /// <summary>
        /// This holds the length of the element currently being processed; FullData and
        /// ModifyWallData both overwrite it per element.
        /// </summary>
        private double length;

        /// <summary>
        /// Each element gets a grid row at index i + 2, below the two header rows, and all 14 of
        /// its columns are filled. Section areas come from computed volume divided by length, so a
        /// zero length yields a non-finite area.
        /// </summary>
        private void FullData(List<Element> listElement)
        {

            for (int i = 0; i < listElement.Count; i++)
            {
                string materialName = null;
                Element element = listElement[i];

                // The segment length text is parsed and passed through MmToM. The result is the
                // divisor for every area and the multiplier for every volume.
                length = element.GetParameterString(BuiltInParameter.STRUCTURAL_SEGMENT_LENGTH).ToDouble().MmToM();

                // Each non-null material overwrites the name, so the last one wins, and any name
                // containing 混凝土 collapses to that word. If no material is found, materialName
                // stays null and the row takes the composite (砼钢) branch.
                foreach (var material in element.GetMaterials())
                {
                    if (material != null)
                    {
                        if (material.Name.Contains("混凝土"))
                        {
                            materialName = "混凝土";
                        }
                        else
                        {
                            materialName = material.Name;
                        }
                    }
                }
                dgvView.Rows.Add();
                dgvView.Rows[i + 2][0] = i + 1;
                // The position column shows the name of the level taken from the family level
                // parameter.
                dgvView.Rows[i + 2][1] = ((Level)(element.GetParameterElement(BuiltInParameter.FAMILY_LEVEL_PARAM) as Level)).Name;
                if (materialName != null)
                {
                    dgvView.Rows[i + 2][2] = materialName;
                }
                else
                {
                    dgvView.Rows[i + 2][2] = "砼钢";
                }
                // A blank string instead of null keeps every data cell non-null, which GetCount
                // needs because it calls ToString on each cell.
                if (element.GetConcreteGrade() == null)
                {
                    dgvView.Rows[i + 2][3] = "";
                }
                else
                {
                    dgvView.Rows[i + 2][3] = element.GetConcreteGrade();
                }
                // For pure concrete, the type is the family name minus its last character and the
                // area is volume ÷ length; for example, 0.6 m³ over 5 m gives 0.12. The steel
                // columns are blanked and zeroed.
                if (materialName == "混凝土")
                {
                    dgvView.Rows[i + 2][4] = (element as FamilyInstance).Symbol.Family.Name.Substring(0, (element as FamilyInstance).Symbol.Family.Name.Length - 1);
                    dgvView.Rows[i + 2][5] = Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length, 3);
                    dgvView.Rows[i + 2][6] = "";
                    dgvView.Rows[i + 2][7] = 0;
                }
                else if (materialName != null && materialName != "混凝土")
                {
                    dgvView.Rows[i + 2][4] = "";
                    dgvView.Rows[i + 2][5] = 0;
                    dgvView.Rows[i + 2][6] = (element as FamilyInstance).Symbol.Family.Name;
                    dgvView.Rows[i + 2][7] = Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length, 3);
                }
                else
                {
                    // With no material, only the two listed composite families split the section.
                    // The steel area comes from the type's D, U, T and F values in millimetres,
                    // and the concrete area is the gross area minus that steel area.
                    if ((element as FamilyInstance).Symbol.Family.Name == "矩形砼内工形钢")
                    {
                        var width = (element as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var b1 = (element as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var t1 = (element as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var t2 = (element as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        // As a worked example, D=300, F=20, T=10 and U=200 give 300·20·2 + 10·200
                        // − 2·20·200 = 6000 mm², which ÷1e6 is 0.006 m². With a gross area of 0.12
                        // m², the concrete area is 0.114 m².
                        var area1 = (width * t2 * 2 + t1 * b1 - 2 * t2 * b1) / 1e6;
                        var area2 = (element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - area1);
                        dgvView.Rows[i + 2][4] = "矩形";
                        dgvView.Rows[i + 2][5] = Math.Round(area2, 3);
                        dgvView.Rows[i + 2][6] = "工字钢";
                        dgvView.Rows[i + 2][7] = Math.Round(area1, 3);
                    }
                    else if ((element as FamilyInstance).Symbol.Family.Name == "矩形砼内箱形钢")
                    {
                        var width = (element as FamilyInstance).Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var outThichk = (element as FamilyInstance).Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var inThickness = (element as FamilyInstance).Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        var b3 = (element as FamilyInstance).Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                        // As a worked example, D=300, U=20, T=400 and F=10 give 2·(20·300 + 10·400
                        // − 2·300·10) = 8000 mm², or 0.008 m², which is then subtracted from the
                        // gross area for column 5.
                        var area3 = 2 * (outThichk * width + b3 * inThickness - 2 * width * b3) / 1e6;
                        var area4 = (element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - area3);
                        dgvView.Rows[i + 2][4] = "矩形";
                        dgvView.Rows[i + 2][5] = Math.Round(area4, 3);
                        dgvView.Rows[i + 2][6] = "内箱形钢";
                        dgvView.Rows[i + 2][7] = Math.Round(area3, 3);
                    }
                    else
                    {
                        // Other families without a material get empty types and zero areas, so
                        // both of their volumes come out as 0.
                        dgvView.Rows[i + 2][4] = "";
                        dgvView.Rows[i + 2][5] = 0;
                        dgvView.Rows[i + 2][6] = "";
                        dgvView.Rows[i + 2][7] = 0;
                    }

                }

                dgvView.Rows[i + 2][8] = Math.Round(length, 3);
                // The quantity starts at 1, and GetCount raises it when it folds identical rows
                // together.
                dgvView.Rows[i + 2][9] = 1;
                // Volumes use the already rounded area text times the unrounded length, for
                // example 0.114 × 5 = 0.57. Columns 12–13 start equal to the per-beam volumes, and
                // GetCount later multiplies them by the quantity.
                dgvView.Rows[i + 2][10] = Math.Round(dgvView.Rows[i + 2][5].ToString().ToDouble() * length, 3);
                dgvView.Rows[i + 2][11] = Math.Round(dgvView.Rows[i + 2][7].ToString().ToDouble() * length, 3);
                dgvView.Rows[i + 2][12] = Math.Round(dgvView.Rows[i + 2][5].ToString().ToDouble() * length, 3);
                dgvView.Rows[i + 2][13] = Math.Round(dgvView.Rows[i + 2][7].ToString().ToDouble() * length, 3);
     

            }

        }
        /// <summary>
        /// The whole grid, including both fixed header rows, is exported to the chosen .xls path;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {

            try
            {
                SaveFileDialog addlg = new SaveFileDialog();
                addlg.Filter = "excel(*.xls)|*.xls";
                addlg.Title = "导出数据";
                DialogResult dlgret = addlg.ShowDialog();

                if (dlgret == System.Windows.Forms.DialogResult.OK)
                {
                    dgvView.SaveExcel(addlg.FileName, FileFlags.IncludeFixedCells);

                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException)
            {
                // Revit's IOException is caught ahead of the general handler so it gets the
                // file-access message, while any other exception shows its own text.
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception er)
            {

                MessageBox.Show("导出错误:" + er.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The components container is disposed only when called with disposing true, and
        /// base.Dispose runs in every case.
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
        /// If writing the parameters throws, ModifyWallData has already rolled back, so the handler
        /// shows the message and returns without building a schedule. On success it builds the
        /// schedule and closes the form.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                this.ModifyWallData();
            }
            catch (Exception er)
            {
                MessageBox.Show("修改参数错误:" + er.Message);
                return;
            }
            this.Execute();
            this.Close();
        }

        #region "初始化datagrid中的数据"
        /// <summary>
        /// These are the names under which CreateStyles registers cell styles; Load looks up the
        /// header style by the literal value TextHead.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// This registers the alignment and header styles on the given grid, turns on word wrap for
        /// normal cells and hooks row auto-sizing to column resizes.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {

            CellStyle ArcStyle = dgView.Styles.Add(strTextConter);
            ArcStyle.TextAlign = TextAlignEnum.CenterCenter;

            ArcStyle = dgView.Styles.Add(strTextLeft);
            ArcStyle.TextAlign = TextAlignEnum.LeftCenter;    //设置字体从左边开始显示

            ArcStyle = dgView.Styles.Add(strTextRight);
            ArcStyle.TextAlign = TextAlignEnum.RightCenter;    //设置字体从右边开始显示

            ArcStyle = dgView.Styles.Add(strTextNumber);
            ArcStyle.TextAlign = TextAlignEnum.RightCenter;
            ArcStyle.Font = new System.Drawing.Font("Arial", 9);

            //设置表头样式
            CellStyle CellHeader = dgView.Styles.Add(strTextHeader);
            CellHeader.TextAlign = TextAlignEnum.CenterCenter;
            CellHeader.BackColor = System.Drawing.SystemColors.Control;

            dgView.Styles.Normal.WordWrap = true;
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// Because normal cells wrap, a narrower column can need taller rows, so rows are
        /// auto-sized after each column resize to keep wrapped text visible.
        /// </summary>
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid dgView = (C1FlexGrid)sender;
            if (dgView != null)
                dgView.AutoSizeRows();   //调整列宽后自动调整行高

        }
        /// <summary>
        /// 格式化dataGridview
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            // This sets a read-only, white, full-width look: the grid fills its parent, the last
            // column extends to the edge, rows have a minimum size of 25, and a zero-margin style
            // named nullMargin is added.
            dgView.Dock = DockStyle.Fill ;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            CellStyle nullMarginStyle = dgView.Styles.Add("nullMargin");
            nullMarginStyle.Margins.Right = 0;
            nullMarginStyle.Margins.Left = 0;


        }

        #endregion
        /// <summary>
        /// Each data row's key is all of its cells from column 1 on, joined with commas. Column 0
        /// is therefore ignored while the quantity and total columns take part; those still hold 1
        /// and the per-beam values here, so identical beams produce identical keys.
        /// </summary>
        private void GetCount()
        {
            List<string> ch = new List<string>();
            List<int> ch2 = new List<int>();
            string ch1 = null;
            string ch4 = null;
            List<string> ch5 = new List<string>();
            int count = 0;
            int j = 1;
            int f = 0;
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                for (int k = 1; k < dgvView.Cols.Count; k++)
                {
                    ch1 = ch1 + dgvView.Rows[i][k].ToString() + ",";
                }
                ch.Add(ch1);
                ch1 = null;
            }

            // This records the index of every row that repeats an earlier one. The first
            // occurrence is never listed because k starts after i, and Contains stops a row that
            // matches several earlier rows from being listed twice.
            for (int i = 0; i < ch.Count; i++)
            {
                for (int k = i + 1; k < ch.Count; k++)
                {
                    if (ch[i] == ch[k])
                    {
                        if (!ch2.Contains(k))
                        {
                            ch2.Add(k);
                        }
                    }
                }
            }
            if (ch2.Count > 0)
            {
                // Rows are removed in ascending order, and each removal shifts later rows up by
                // one, so f subtracts the number already removed. For example, indexes {3,5}
                // remove grid row 5 and then grid row 6, which were originally rows 5 and 7.
                ch2.Sort();
                foreach (int k in ch2)
                {
                    dgvView.Rows.Remove(k + 2 - f);
                    f = f + 1;
                }
            }


            // Surviving rows are renumbered from 1, and each row's quantity is the number of
            // original keys equal to its rebuilt key. Three identical beams leave one row with
            // quantity 3 and totals of three times columns 10 and 11, for example 3 × 0.57 = 1.71.
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                dgvView.Rows[i][0] = j;
                for (int k = 1; k < dgvView.Cols.Count; k++)
                {
                    // The key is rebuilt after column 0 changes but before columns 9, 12 and 13
                    // are updated, so it still matches the keys collected earlier.
                    ch4 = ch4 + dgvView.Rows[i][k] + ",";
                }
                ch5.Add(ch4);
                ch4 = null;

                foreach (string x in ch)
                {
                    if (x == ch5[i - 2])
                    {
                        count = count + 1;
                        dgvView.Rows[i][9] = count;
                        dgvView.Rows[i][12] = Math.Round(count * dgvView.Rows[i][10].ToString().ToDouble(), 3);
                        dgvView.Rows[i][13] = Math.Round(count * dgvView.Rows[i][11].ToString().ToDouble(), 3);
                    }
                }
                // Every surviving row matches at least its own original key, so its quantity is at
                // least 1; count is reset before the next row.
                count = 0;
                j = j + 1;
            }
        }

        /// <summary>
        /// This creates a schedule with BeamArray's names as its fields and makes it the active
        /// view. Inside a transaction it then aligns the body's heading row, groups the type/area
        /// pairs under two labels and turns on grand totals for the two volume fields.
        /// </summary>
        public Result Execute()
        {

            Transaction transaction = new Transaction(wrapper.Doc, "ModifyColumnData");
            ViewSchedule viewSchedule = wrapper.Doc.CreateViewSchedule("梁工程量统计明细表", BuiltInCategory.OST_StructuralFraming, BeamArray);
            if (viewSchedule != null)
            {
                this.wrapper.UIDoc.ActiveView = viewSchedule;
            }

            transaction.Start();
            //设置纵向居中、横向靠左对齐
            TableCellStyle tableCellStyle = new TableCellStyle();
            TableCellStyleOverrideOptions tableCellStyleOverrideOptions = tableCellStyle.GetCellStyleOverrideOptions();
            // All override flags are switched on so the alignment set on this style is applied
            // when it replaces each heading cell's style.
            tableCellStyleOverrideOptions.SetAllOverrides(true);
            tableCellStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            tableCellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
            tableCellStyle.SetCellStyleOverrideOptions(tableCellStyleOverrideOptions);
            // Section 1 is the body, whose row 0 holds the column headings; the loop restyles that
            // row across every column.
            TableSectionData tableSectionData = viewSchedule.GetTableData().GetSectionData(1);
            for (int i = 0; i < tableSectionData.NumberOfColumns; i++)
            {
                tableSectionData.SetCellStyle(0, i, tableCellStyle);
            }
            // Columns 4–5 and 6–7 are BeamArray's concrete and steel type/area pairs, grouped the
            // same way as the grid's two header rows.
            viewSchedule.GroupHeaders(0, 4, 0, 5, "混凝土截面");

            viewSchedule.GroupHeaders(0, 6, 0, 7, "型钢截面");
            viewSchedule.Definition.ShowGrandTotal = true;
            viewSchedule.Definition.ShowGrandTotalCount = true;
            viewSchedule.Definition.ShowGrandTotalTitle = true;
            // Field indexes 9 and 10 are the positions of the two volume names in BeamArray, so
            // those per-instance values are summed in the grand total row.
            viewSchedule.Definition.GetField(9).HasTotals = true;
            viewSchedule.Definition.GetField(10).HasTotals = true;
            transaction.Commit();
            return Result.Succeeded;
        }

        /// <summary>
        /// This writes to each family instance in listElement the same values FullData computes for
        /// the grid, all inside a single transaction. Numbering follows list position rather than
        /// the deduplicated grid, so instances sharing a grid row get distinct numbers. Any
        /// exception rolls back every write and is rethrown to btnSchedule_Click.
        /// </summary>
        public void ModifyWallData()
        {
            this.PrepareSharedParameters();
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {

                for (int i = 0; i < listElement.Count; i++)
                {
                    string materialName = null;
                    Element element = listElement[i];
                    length = element.GetParameterString(BuiltInParameter.STRUCTURAL_SEGMENT_LENGTH).ToDouble().MmToM();

                    // This uses the same last-material-wins rule as FullData; the two loops have
                    // to stay in step or the grid and the schedule will disagree.
                    foreach (var material in element.GetMaterials())
                    {
                        if (material != null)
                        {
                            if (material.Name.Contains("混凝土"))
                            {
                                materialName = "混凝土";
                            }
                            else
                            {
                                materialName = material.Name;
                            }
                        }
                    }

                    //查找元素
                    var famInst = listElement[i] as FamilyInstance;
                    // Elements that are not family instances receive no parameter values.
                    if (famInst != null)
                    {
                        famInst.SetParameter("编号", (i + 1).ToString());
                        famInst.SetParameter("位置", ((Level)(famInst.GetParameterElement(BuiltInParameter.FAMILY_LEVEL_PARAM) as Level)).Name);
                        if (materialName != null)
                        {
                            famInst.SetParameter("材料", materialName);
                        }
                        else
                        {
                            famInst.SetParameter("材料", "砼钢");
                        }
                        famInst.SetParameter("强度", famInst.GetConcreteGrade());
                        if (materialName == "混凝土")
                        {
                            famInst.SetParameter("混凝土类型", famInst.Symbol.Family.Name.Substring(0, famInst.Symbol.Family.Name.Length - 1));
                            // Nonzero areas go through SetParameterValue as rounded text, while
                            // zero areas go through SetParameter as doubles.
                            famInst.SetParameterValue("混凝土面积(m²)",
                                Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length, 3).ToString());
                            famInst.SetParameter("型钢类型", "");
                            famInst.SetParameter("型钢面积(m²)", 0d);
                        }
                        else if (materialName != null && materialName != "混凝土")
                        {
                            famInst.SetParameter("混凝土类型", "");
                            famInst.SetParameter("混凝土面积(m²)", 0d);
                            famInst.SetParameter("型钢类型", famInst.Symbol.Family.Name);
                            famInst.SetParameterValue("型钢面积(m²)",
                                Math.Round(element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length, 3).ToString());
                        }
                        else
                        {
                            if (famInst.Symbol.Family.Name == "矩形砼内工形钢")
                            {
                                var width = famInst.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var b1 = famInst.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var t1 = famInst.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var t2 = famInst.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var area1 = (width * t2 * 2 + t1 * b1 - 2 * t2 * b1) / 1e6;
                                var area2 = (element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - area1);
                                famInst.SetParameter("混凝土类型", "矩形");
                                famInst.SetParameterValue("混凝土面积(m²)", Math.Round(area2, 3).ToString());
                                famInst.SetParameter("型钢类型", "工字钢");
                                famInst.SetParameterValue("型钢面积(m²)", Math.Round(area1, 3).ToString());
                            }
                            else if (famInst.Symbol.Family.Name == "矩形砼内箱形钢")
                            {
                                var width = famInst.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var outThichk = famInst.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var inThickness = famInst.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var b3 = famInst.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                                var area3 = 2 * (outThichk * width + b3 * inThickness - 2 * width * b3) / 1e6;
                                var area4 = (element.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / length - area3);
                                famInst.SetParameter("混凝土类型", "矩形");
                                famInst.SetParameterValue("混凝土面积(m²)", Math.Round(area4, 3).ToString());
                                famInst.SetParameter("型钢类型", "内箱形钢");
                                famInst.SetParameterValue("型钢面积(m²)", Math.Round(area3, 3).ToString());
                            }
                            else
                            {
                                famInst.SetParameter("混凝土类型", "");
                                famInst.SetParameter("混凝土面积(m²)", 0d);
                                famInst.SetParameter("型钢类型", "");
                                famInst.SetParameter("型钢面积(m²)", 0d);
                            }
                        }

                        // The length is passed back through MToMm before being written to 梁长.
                        famInst.SetParameterValue("梁长", length.MToMm().ToString());
                        // Volumes are read back from the area parameters just written and
                        // multiplied by length, so they depend on those writes inside the open
                        // transaction.
                        famInst.SetParameterValue("混凝土体积(m³)", (famInst.GetParameterString("混凝土面积(m²)").ToDouble() * length).ToString());
                        famInst.SetParameterValue("型钢体积(m³)", (famInst.GetParameterString("型钢面积(m²)").ToDouble() * length).ToString());

                    }
                }

                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                throw;
            }

        }
        /// <summary>
        /// Each BeamArray name is bound as a shared parameter on structural framing, with its type
        /// chosen by name: the two volumes as Volume, 梁长 as Length, the two areas as Area, and the
        /// rest as Text. This runs in its own transaction. On any exception it rolls back and
        /// returns without rethrowing, so ModifyWallData carries on with whatever parameters
        /// already exist.
        /// </summary>
        private void PrepareSharedParameters()
        {
            List<BuiltInCategory> categories = new List<BuiltInCategory>();
            categories.Add(BuiltInCategory.OST_StructuralFraming);
            Transaction trans = new Transaction(wrapper.Doc, "Create Schedule");
            trans.Start();
            try
            {
                foreach (string str in BeamArray)
                {
                    if (str == "混凝土体积(m³)" || str == "型钢体积(m³)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(str, categories, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else if (str == "梁长")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(str, categories, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else if (str == "混凝土面积(m²)" || str == "型钢面积(m²)")
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(str, categories, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    else
                        ExternalDataWrapper.Current.UIApp.BindSharedParameter(str, categories, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                }

                trans.Commit();
            }
            catch
            {
                trans.RollBack();
            }
        }
    }

}

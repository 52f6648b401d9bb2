/*
 * Lists the document's wall sweeps whose type name contains 散水 in a C1FlexGrid, grouped by
 * computed volume, and can export that grid to Excel or turn the same data into a Revit schedule.
 * On load the grid gets one fixed header row and its styles, then GroupSweep fills rows from the
 * volumes GetWallSweepVolumns derives from each sweep's length and profile parameters. The
 * schedule button runs PrepareSharedParameters, writes 编号, 名称 and 体积(m³) onto every sweep in
 * ModifyWallData, then Execute builds a schedule over those fields, filters it to 散水 and makes it
 * the active view. WallSweepList reads the document again on every access, so each step sees the
 * current sweeps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.RevitWall.WallSweepList
{
    public class WallSweepListCreat : ModelessForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Releases the designer container's components only when disposing from managed code, then
        /// lets the base form finish.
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
        /// Builds the layout: the grid fills the group box, and a bottom panel holds the three
        /// buttons docked to the right. The Load handler is wired here, so grid setup waits until
        /// the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvView = new C1.Win.C1FlexGrid.C1FlexGrid();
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
            // WallSweepListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "RoofListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "散水明细表";
            this.Load += new System.EventHandler(this.WallSweepListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public WallSweepListCreat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Header texts for the four grid columns. Load writes headers[j] for every j below its
        /// column count of 4, so this array must keep at least that many entries.
        /// </summary>
        string[] headers = new string[] { "编号", "体积(m³)", "数量", "总体积(m³)" };
        /// <summary>
        /// Names of the cell styles CreateStyles registers. Load looks up the header style by
        /// strTextHeader, so the name used there and the one registered here must stay the same.
        /// </summary>
        static readonly string strTextLeft = "TextLeft";
        static readonly string strTextRight = "TextRight";
        static readonly string strTextConter = "TextConter";
        static readonly string strTextNumber = "TextNumber";
        static readonly string strTextHeader = "TextHead";

        List<Element> listElement;

        /// <summary>
        /// Gathers every element in OST_Cornices and drops those whose type name lacks 散水. Each
        /// read runs the filter again and returns a new list.
        /// </summary>
        private List<WallSweep> WallSweepList
        {
            get
            {
                //筛选出所有的散水
                List<WallSweep> tempList = wrapper.Doc.FilterElements(BuiltInCategory.OST_Cornices, false).ToList<WallSweep>();
                tempList.RemoveAll(p => !(p.GetElementType().Name.Contains("散水")));
                return tempList;
            }
        }

        /// <summary>
        /// Returns one volume per sweep, in the order WallSweepList yields them. The length comes
        /// from CURVE_ELEM_LENGTH and the profile sizes from the family symbol set as the type's
        /// sweep profile.
        /// </summary>
        private List<double> GetWallSweepVolumns()
        {
            List<double> tempList = new List<double>();
            foreach (WallSweep item in this.WallSweepList)
            {
                double length = item.GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble().MmToM();

                FamilySymbol profile = item.GetElementType().GetParameterElement(BuiltInParameter.WALL_SWEEP_PROFILE_PARAM) as FamilySymbol;
                // The length and the profile dimensions are all converted from mm to m, so the
                // result is in m³. For example, a 散水高度 1 of 40 mm and a 散水宽度 of 800 mm, thickened
                // to 散水高度 2 of 60 mm over W1 of 120 mm, along a 10 000 mm sweep give
                // (0.04 × 0.8 + 0.02 × 0.12) × 10 = 0.344 m³.
                double G1 = ((profile.GetParameterString("散水高度 1").ToDouble()).MmToM() * profile.GetParameterString("散水宽度").ToDouble().MmToM() + (profile.GetParameterString("散水高度 2").ToDouble().MmToM() - profile.GetParameterString("散水高度 1").ToDouble().MmToM()) * profile.GetParameterString("W1").ToDouble().MmToM()) * length;

                tempList.Add(G1);
            }

            return tempList;

        }

        /// <summary>
        /// Adds one grid row below the header for each distinct volume. Volumes are grouped by
        /// their text rounded to three decimals, so 0.3441 and 0.3443 both fall under 0.344, giving
        /// 数量 2 and a total of 0.688. Groups keep the order of first appearance and are numbered
        /// from 1.
        /// </summary>
        public void GroupSweep()
        {
            List<double> list = GetWallSweepVolumns();
            var ResList = list.GroupBy(p => p.ToString("0.000"), (key, vaules) => new
            {
                volumn = key,
                values = vaules
            });

            int i = 0;
            foreach (var item in ResList)
            {

                // Each new row is appended after the fixed header, so its index is the last one.
                dgvView.Rows.Add();
                var rows = dgvView.Rows.Count - 1;

                int count = item.values.GetCount();
                // The total uses the rounded key rather than the exact volumes, so it equals the
                // displayed 体积 times 数量.
                double sVolumn = Convert.ToDouble(item.volumn) * count;

                dgvView.Rows[rows][0] = ++i;
                dgvView.Rows[rows][1] = item.volumn;
                dgvView.Rows[rows][2] = count;
                dgvView.Rows[rows][3] = sVolumn;

            }

        }

        /// <summary>
        /// Shared parameter names that are bound on sweeps and used as schedule columns. Index 1
        /// must stay 名称 for the filter in Execute.
        /// </summary>
        string[] fieldNames = new string[] { "编号", "名称", "体积(m³)" };

        /// <summary>
        /// Creates a schedule named s for the category over fieldNames, adds a 散水 filter and
        /// switches the active view to it. It returns Succeeded whenever no exception is thrown.
        /// The fieldNames parameter hides the field of the same name, and btnSchedule passes that
        /// field in.
        /// </summary>
        public Result Execute(string s, BuiltInCategory category, string[] fieldNames)
        {

            ViewSchedule schdule = wrapper.Doc.CreateViewSchedule(s, category, fieldNames, null);
            List<SchedulableField> schedulableFields = schdule.Definition.GetSchedulableFields().ToList();

            // Field index 1 is the second column passed in fieldNames, 名称. The filter keeps rows whose
            // 名称 contains 散水, which is the value ModifyWallData writes.
            ScheduleFieldId fieldId = schdule.Definition.GetFieldId(1);

            ScheduleFilter filter = new ScheduleFilter(fieldId, ScheduleFilterType.Contains, "散水");

            // Changing the schedule definition edits the document, so the filter is inserted
            // inside a transaction. Index 0 puts it first among the schedule's filters.
            using (Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData"))
            {
                trans.Start();
                schdule.Definition.InsertFilter(filter, 0);
                trans.Commit();
            }
            if (schdule != null)
            {
                wrapper.UIDoc.ActiveView = schdule;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Resets the grid to one fixed header row and four columns, writes the headers, applies
        /// the header style and then loads the data. CreateStyles must run before the header style
        /// is looked up by name.
        /// </summary>
        private void WallSweepListCreat_Load_1(object sender, EventArgs e)
        {
            int rows = 1;
            int cols = 4;
            dgvView.Clear();
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;

            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;

            // Merging is limited to fixed cells, so only the header row can merge adjacent equal
            // cells.
            dgvView.AllowMerging = AllowMergingEnum.Fixed;

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    dgvView.Rows[i][j] = headers[j];
                }
                dgvView.Rows[i].AllowMerging = true;
            }

            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            CellRange range = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            range.Style = dgvView.Styles[strTextHeader];

            GroupSweep();
        }

        /// <summary>
        /// Exports the grid to the chosen .xls file, including the header row through IncludeFixed.
        /// Cancelling the dialog does nothing. File-access errors show one message, and any other
        /// error shows its own text.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "excel(*.xls)|*.xls";
                saveFileDialog.Title = "导出数据";

                DialogResult dr = saveFileDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    dgvView.SaveExcel(saveFileDialog.FileName, FileFlags.IncludeFixed);
                    System.Windows.Forms.MessageBox.Show("导出完成!");
                }

            }
            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("导出错误:" + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order matters. ModifyWallData binds the shared parameters and writes 名称 = 散水 on each
        /// sweep before Execute builds a schedule over those fields and filters on that value. The
        /// form then closes.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            this.ModifyWallData();
            this.Execute("散水工程量统计明细表", BuiltInCategory.OST_Cornices, this.fieldNames);
            this.Close();
        }

        /// <summary>
        /// 创建列样式
        /// </summary>
        public static void CreateStyles(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            //新增样式
            CellStyle cs;
            // Registers five named styles on the grid so that other code can fetch each one from
            // dgView.Styles by its static name.
            cs = dgView.Styles.Add(strTextConter);
            cs.TextAlign = TextAlignEnum.CenterCenter;

            cs = dgView.Styles.Add(strTextLeft);
            cs.TextAlign = TextAlignEnum.LeftCenter;

            cs = dgView.Styles.Add(strTextRight);
            cs.TextAlign = TextAlignEnum.RightCenter;

            cs = dgView.Styles.Add(strTextNumber);
            cs.TextAlign = TextAlignEnum.RightCenter;
            cs.Font = new Font("Arial", 9.0F);

            cs = dgView.Styles.Add(strTextHeader);

            cs.TextAlign = TextAlignEnum.CenterCenter;
            cs.BackColor = SystemColors.Control;
            // Word wrap on the normal style lets long text span several lines, and the resize
            // handler hooked below then regrows the row heights.
            dgView.Styles.Normal.WordWrap = true;
            //该事件触发网格高度自适应
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// 表格列宽调整事件，调整表格列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void dgMain_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Every column resize fits the row heights again, so wrapped cell text stays visible
            // at the new width.
            C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
            if (grid != null)
                grid.AutoSizeRows();
        }

        /// <summary>
        /// 统一格式化设置
        /// </summary>
        /// <param name="dgView"></param>
        public static void FormatData(C1.Win.C1FlexGrid.C1FlexGrid dgView)
        {
            // Applies a shared look: read-only cells, last column stretched, rows at least 25
            // pixels high, and a white background with gray borders.
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;

            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;

            // Adds a style named nullMargin with zero left and right margins, which callers can
            // assign to cells.
            CellStyle style = dgView.Styles.Add("nullMargin");
            style.Margins.Right = 0;
            style.Margins.Left = 0;

        }

        public void ModifyWallData()
        {
            // Binding runs first in its own transaction, so the parameters exist before their
            // values are set below.
            PrepareSharedParameters();
            using (Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData"))
            {
                trans.Start();
                try
                {
                    // i starts at 1, so 编号 numbers the sweeps 1 to n in list order. The whole loop
                    // shares one transaction, so any exception rolls back every value written in
                    // it.
                    for (int i = 1; i <= this.WallSweepList.Count; i++)
                    {
                        WallSweep wall = this.WallSweepList[i - 1];

                        double Length = this.WallSweepList[i - 1].GetParameterString(BuiltInParameter.CURVE_ELEM_LENGTH).ToDouble().MmToM();

                        FamilySymbol profile = this.WallSweepList[i - 1].GetElementType().GetParameterElement(BuiltInParameter.WALL_SWEEP_PROFILE_PARAM) as FamilySymbol;

                        // These parameter names must match the ones bound in
                        // PrepareSharedParameters and the schedule columns in fieldNames.
                        wall.SetParameter("编号", i.ToString());
                        wall.SetParameter("名称", "散水");
                        // Uses the same volume formula as GetWallSweepVolumns and passes the
                        // result as text.
                        wall.SetParameterValue("体积(m³)", (((profile.GetParameterString("散水高度 1").ToDouble()).MmToM() * profile.GetParameterString("散水宽度").ToDouble().MmToM() + (profile.GetParameterString("散水高度 2").ToDouble().MmToM() - profile.GetParameterString("散水高度 1").ToDouble().MmToM()) * profile.GetParameterString("W1").ToDouble().MmToM()) * Length).ToString());
                    }
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }

            }
        }

        /// <summary>
        /// Binds each name in fieldNames to the OST_Cornices category from
        /// ZentanorSharedParameters.txt under the group ZentanorParameters. 体积(m³) gets the Volume
        /// type and the others get Text. If any binding throws, the transaction rolls back all of
        /// them.
        /// </summary>
        private void PrepareSharedParameters()
        {

            List<BuiltInCategory> categories = new List<BuiltInCategory>();
            categories.AddRange(new BuiltInCategory[] { BuiltInCategory.OST_Cornices });

            using (Transaction trans = new Transaction(wrapper.Doc, "Create Schedule"))
            {
                trans.Start();
                try
                {
                    foreach (string item in fieldNames)
                    {
                        if (item == "体积(m³)")
                        {
                            ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                              ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);

                        }
                        else
                        {
                            ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, item, categories,
                                          ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                        }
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
}

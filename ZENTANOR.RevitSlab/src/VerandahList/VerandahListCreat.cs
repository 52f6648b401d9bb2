/*
 * Builds a balcony schedule form in Revit. On load it lays out a two-row header in a C1FlexGrid
 * and collects floors whose name contains "阳台板". It writes one row per floor from volumes stored
 * on the element, then folds identical rows into one row with a quantity and a total volume. The
 * order is GetHoleVol, header setup, CreateStyles, FullData, then GetCount; GetCount must follow
 * FullData because it reads data rows from index 2 and compares columns 1–9. The export button
 * saves the grid, header rows included, to an .xls file.
 */
using Autodesk.Revit.DB;
using C1.Win.C1FlexGrid;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using System.Drawing;
using System;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using System.Linq;

namespace ZENTANOR.RevitSlab.VerandahList
{

    /// <summary>
    /// description:阳台明细表统计
    /// </summary> 
    public class VerandahListCreat : ModelessForm
    {
        /// <summary>
        /// Running sum of hole volumes for the floor that GetHoleVol is visiting; it is reset to 0
        /// after each floor is stored.
        /// </summary>
        private double holeVol;//洞口体积
        /// <summary>
        /// One summed hole volume per floor, appended in the order the floor query returns them.
        /// </summary>
        private List<double> holeVolList = new List<double>();
        /// <summary>
        /// Header text source; the load handler maps grid columns onto these indexes, so reordering
        /// this array changes the header layout.
        /// </summary>
        string[] headers = new string[] { "编号", "位置", "类型", "构件体积(m³)", "阳台体积(m³)", "数量", "总体积(m³)" };
        /// <summary>
        /// Names under which CreateStyles registers cell styles in the grid's style collection; the
        /// load handler looks up strTextHeader by the same name.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// 提前定义明细组件集是为了减少函数循环时实例化对象的次数
        /// </summary>
        List<Element> listElement;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;

        public VerandahListCreat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 进行数据统计
        /// </summary>
        private void VerandahListCreat_Load_1(object sender, EventArgs e)
        {
            btnSchedule.Visible = false;
            GetHoleVol();
            // Two fixed header rows and ten columns: serial number, level, type, four part
            // volumes, their sum, quantity and total.
            int rows = 2; int cols = 10;
            dgvView.Clear();
            dgvView.Rows.Count = rows;
            dgvView.Rows.Fixed = rows;
            dgvView.Cols.Count = cols;
            dgvView.Cols.Fixed = 0;
            dgvView.AllowMerging = AllowMergingEnum.Spill;
            // 在第一行上填上列标题
            for (int c = 0; c < rows; c++)
            {
                // In row 0, columns 3–6 all get headers[4] as a shared group title; row 1 below
                // holds the four part names.
                if (c == 0)
                {
                    for (int i = 0; i < cols; i++)
                    {
                        if (i < 3)
                        {
                            dgvView.Rows[c][i] = headers[i];
                        }
                        else if (i >= 3 && i < 7)
                        {
                            dgvView.Rows[c][i] = headers[4];
                        }
                        else
                        {
                            // Columns 7–9 map to headers 4–6 through the shift by 3; for example
                            // column 8 gets headers[5] "数量" and column 9 gets headers[6] "总体积".
                            dgvView.Rows[c][i] = headers[i - 3];
                        }
                        dgvView.Cols[i].AllowMerging = true;
                    }
                }
                else
                {
                    for (int i = 0; i < cols; i++)
                    {
                        if (i < 3)
                        {
                            dgvView.Rows[c][i] = headers[i];
                        }
                        else if (i == 3)
                        {
                            dgvView.Rows[c][i] = "底板";
                        }
                        else if (i == 4)
                        {
                            dgvView.Rows[c][i] = "拦板";
                        }
                        else if (i == 5)
                        {
                            dgvView.Rows[c][i] = "阳台梁";
                        }
                        else if (i == 6)
                        {
                            dgvView.Rows[c][i] = "挑梁";
                        }
                        else
                        {
                            dgvView.Rows[c][i] = headers[i - 3];
                        }
                    }
                }

                // Merging is allowed on both header rows and on every column, so cells with equal
                // text can form group headers.
                dgvView.Rows[c].AllowMerging = true;

            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            // 创建cell style
            CreateStyles(dgvView);
            // Covers only the two fixed header rows, so data rows keep the default style.
            CellRange cells = dgvView.GetCellRange(0, 0, rows - 1, cols - 1);
            cells.Style = dgvView.Styles[strTextHeader];
            //根据条件进行过滤
            listElement = ((DocumentExtend.FilterElements(wrapper.Doc, BuiltInCategory.OST_Floors, false)).ToList()); //优化程序，减少函数计算次数
            //移除掉非阳台板
            listElement.RemoveAll(p => p.Name.Contains("阳台板") == false);
            // Rows must be filled before GetCount, which groups and counts them.
            FullData(listElement);
            GetCount();
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="listElement">所有结构构件集合</param>
        /// <returns></returns>
        private void FullData(List<Element> listElement)
        {
            #region
            // Data rows start at grid index 2 because rows 0 and 1 are the fixed headers; hence
            // the i + 2 offset below.
            for (int i = 0; i < listElement.Count; i++)
            {
                #region 添加明细表行信息
                Element elem = listElement[i];
                Floor floor = elem as Floor;
                dgvView.Rows.Add();
                // Provisional serial number; GetCount renumbers after removing duplicates.
                dgvView.Rows[i + 2][0] = i + 1;
                dgvView.Rows[i + 2][1] = elem.GetLevel().Name;
                // The stored BeamBalcony flag chooses the type label: true gives "梁式阳台", false
                // gives "板式阳台".
                dgvView.Rows[i + 2][2] = ElementDataStorage.GetElementData<bool>(floor, DataEnum.BeamBalcony) ? "梁式阳台" : "板式阳台";
                dgvView.Rows[i + 2][3] = ElementDataStorage.GetElementData<string>(floor, DataEnum.ElementVolumeForReinforcement).ToDouble();
                dgvView.Rows[i + 2][4] = ElementDataStorage.GetElementData<string>(floor, DataEnum.PlateVolumeForReinforcement).ToDouble();//拦板体积
                dgvView.Rows[i + 2][5] = ElementDataStorage.GetElementData<string>(floor, DataEnum.BeamVolumeForReinforcement).ToDouble();//阳台梁体积
                dgvView.Rows[i + 2][6] = ElementDataStorage.GetElementData<string>(floor, DataEnum.CornerVolumeForReinforcement).ToDouble();//阳台挑梁体积    
                // Column 7 sums the same four stored volumes shown in columns 3–6; for example 1.2
                // + 0.3 + 0.15 + 0.05 gives 1.7.
                dgvView.Rows[i + 2][7] = ElementDataStorage.GetElementData<string>(floor, DataEnum.ElementVolumeForReinforcement).ToDouble() + ElementDataStorage.GetElementData<string>(floor, DataEnum.PlateVolumeForReinforcement).ToDouble() + ElementDataStorage.GetElementData<string>(floor, DataEnum.CornerVolumeForReinforcement).ToDouble() + ElementDataStorage.GetElementData<string>(floor, DataEnum.BeamVolumeForReinforcement).ToDouble();//总体积
                // Each floor starts with quantity 1 and a total equal to its own sum; GetCount
                // overwrites both after grouping.
                dgvView.Rows[i + 2][8] = 1;
                dgvView.Rows[i + 2][9] = dgvView.Rows[i + 2][7];//总体积
                #endregion
            }
            #endregion
        }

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
                    // IncludeFixedCells makes the two header rows part of the exported sheet.
                    dgvView.SaveExcel(saveFileDialog.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }

            }
            catch (IOException)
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
            Close();
        }

        /// <summary>
        /// Registers the named alignment and header styles and turns on word wrap for the Normal
        /// style.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            CellStyle cs = dgView.Styles.Add(strTextConter);
            cs.TextAlign = TextAlignEnum.CenterCenter;
            cs = dgView.Styles.Add(strTextLeft);
            cs.TextAlign = TextAlignEnum.LeftCenter;
            cs = dgView.Styles.Add(strTextRight);
            cs.TextAlign = TextAlignEnum.RightCenter;
            cs = dgView.Styles.Add(strTextNumber);
            cs.TextAlign = TextAlignEnum.RightCenter;
            cs.Font = new System.Drawing.Font("Arial", 9);

            cs = dgView.Styles.Add(strTextHeader);
            cs.TextAlign = TextAlignEnum.CenterCenter;
            cs.BackColor = System.Drawing.SystemColors.Control;

            dgView.Styles.Normal.WordWrap = true;
            // 将列宽修改后加入该事件便可使行宽自动调整
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn); // 增加事件处理函数  
        }

        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid grid = (C1FlexGrid)sender;
            if (grid != null)
            {
                grid.AutoSizeRows();
            }
        }

        /// <summary>
        /// Sets read-only display options: the grid fills its parent, rows are at least 25 high,
        /// the last column stretches, borders are gray, and a zero-margin "nullMargin" style is
        /// added.
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {//数据显示区域格式处理
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            // 当表格大小变化时自动调整
            dgView.AutoResize = true;
            // 自动扩充最后一列
            dgView.ExtendLastCol = true;
            // 不允編辑
            dgView.AllowEditing = false;
            // 选择模式
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            // 格式
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            // 创建一个CellStyle
            CellStyle cs = dgView.Styles.Add("nullMargin");
            cs.Margins.Right = 0;
            cs.Margins.Left = 0;
        }
        /// <summary>
        /// 求出阳台的个数
        /// </summary>
        private void GetCount()
        {
            #region
            // Groups identical rows in three passes: build a signature per row, delete later
            // copies, then count matches for each survivor.
            List<string> datagridviewTotal = new List<string>();
            List<int> indexValue = new List<int>();
            string strBase = null;
            string strForSample = null;
            List<string> datagridEleRow = new List<string>();
            int vers = 0;
            int rowNumber = 1;
            int iChoose = 0;
            for (int i = 2; i < dgvView.Rows.Count; i++)
            {
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    // The signature joins columns 1–9 with trailing commas and skips column 0, so
                    // rows that differ only in serial number still match.
                    strBase = strBase + dgvView.Rows[i][j].ToString() + ",";
                }
                datagridviewTotal.Add(strBase);
                strBase = null;
            }
            #region
            for (int i = 0; i < datagridviewTotal.Count; i++)
            {
                for (int j = i + 1; j < datagridviewTotal.Count; j++)
                {
                    // Only the later index j of each equal pair is recorded, so the first
                    // occurrence of each signature stays in the grid.
                    if (datagridviewTotal[i] == datagridviewTotal[j])
                    {
                        if (!(indexValue.Contains(j)))
                            indexValue.Add(j);
                    }
                }
            }
            #endregion
            if (indexValue.Count > 0)
            {
                indexValue.Sort();
                foreach (int i in indexValue)
                {
                    // Each removal shifts later rows up by one, so iChoose subtracts the removals
                    // already made; with duplicates at data indexes 1 and 3, grid rows 3 and then
                    // 4 are removed.
                    dgvView.Rows.Remove(i + 2 - iChoose);
                    iChoose++;
                }
            }
            #region
            // The remaining rows keep quantity 1 and their own total, so their signatures still
            // equal the ones built before the removals.
            for (int i = 2; i < dgvView.Rows.Count; i++)//行
            {
                dgvView.Rows[i][0] = rowNumber;
                for (int j = 1; j < dgvView.Cols.Count; j++)
                {
                    strForSample = strForSample + dgvView.Rows[i][j] + ",";
                }
                datagridEleRow.Add(strForSample);
                strForSample = null;
                foreach (string originalSignature in datagridviewTotal)
                {
                    // vers counts how many original rows share this row's signature; three equal
                    // floors with a sum of 1.7 give quantity 3 and total Math.Round(3 × 1.7, 3) =
                    // 5.1.
                    if (originalSignature == datagridEleRow[i - 2])
                    {
                        vers += 1;
                        dgvView.Rows[i][8] = vers;
                        dgvView.Rows[i][9] = Math.Round(vers * dgvView.Rows[i][7].ToString().ToDouble(), 3);
                    }
                }
                vers = 0;
                rowNumber = rowNumber + 1;
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// For each floor in the document it sums the volumes of hole families hosted on that floor
        /// and appends the result to holeVolList.
        /// </summary>
        public void GetHoleVol()
        {
            // All family instances are queried again for each floor and then narrowed to those
            // whose host Id equals this floor's Id.
            List<Floor> elementFloor = DocumentExtend.FilterElements<Floor>(wrapper.Doc, null);
            foreach (Floor floor in elementFloor)
            {
                List<FamilyInstance> elemHole = DocumentExtend.FilterElements<FamilyInstance>
                    (wrapper.Doc, null);
                if (elemHole != null && elemHole.Count > 0)
                {
                    elemHole.RemoveAll(
                        p => p.Host == null || !(floor).Id.IntegerValue.Equals(
                            p.Host.Id.IntegerValue));
                }
                if (elemHole.Count == 0)
                {
                    holeVol = 0;
                }
                else
                {
                    #region
                    for (int k = 0; k < elemHole.Count; k++)
                    {
                        // Only instances in category "常规模型" whose family name contains "矩形洞口" or
                        // "圆形洞口" are added; other hosted instances add nothing.
                        if (elemHole[k].Category.Name == "常规模型")
                        {
                            if (elemHole[k].GetFamilySymbol().Family.Name.Contains("矩形洞口"))
                            {
                                double d1;
                                // Width and length are each divided by 1000 before their product
                                // is compared with 0.3; for B=500 and L=400 the product is 0.2, so
                                // with h=120 the volume is 0.12 × 0.5 × 0.4 = 0.024.
                                if (((elemHole[k].GetFamilySymbol().GetParameterString("宽度B")).ToDouble()) / 1000 * (((elemHole[k].GetFamilySymbol().GetParameterString("长度L")).ToDouble()) / 1000) <= 0.3)
                                    d1 = ((elemHole[k].GetFamilySymbol().GetParameterString("洞深h")).ToDouble()) / 1000 * (((elemHole[k].GetFamilySymbol().GetParameterString("宽度B")).ToDouble()) / 1000) * (((elemHole[k].GetFamilySymbol().GetParameterString("长度L")).ToDouble()) / 1000);
                                else d1 = 0;
                                holeVol += d1;
                            }
                            else if (elemHole[k].GetFamilySymbol().Family.Name.Contains("圆形洞口"))
                            {
                                double d2;
                                // The circle test is π·r²/10⁶ ≤ 0.3; for r=300 it gives about
                                // 0.283, so with depth 100 the volume is about 0.0283. Larger
                                // openings add 0.
                                if ((Math.PI * ((elemHole[k].GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble())) / 1000 * (((elemHole[k].GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()) / 1000) <= 0.3)
                                    d2 = Math.PI * ((elemHole[k].GetFamilySymbol().GetParameterString("洞口深度h")).ToDouble()) / 1000 * ((elemHole[k].GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()) / 1000 * ((elemHole[k].GetFamilySymbol().GetParameterString("洞口半径r")).ToDouble()) / 1000;
                                else d2 = 0;
                                holeVol += d2;
                            }
                        }
                    }
                    #endregion
                }
                // Floors with no matching holes still get an entry of 0, so the list has one entry
                // per floor.
                holeVolList.Add(holeVol);
                holeVol = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid inside a filling group box, with a bottom panel whose right-docked inner
        /// panel holds the three buttons; the Load handler that starts the statistics is attached
        /// near the end.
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
            // VerandahListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "VerandahListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "阳台明细表";
            this.Load += new System.EventHandler(this.VerandahListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Builds a summary table of roofs whose names contain 老虎窗. On load it lays out a two-row merged
 * header in the grid, collects those roofs from the document, and writes one row per roof with its
 * level, type, roof volume and wall volume. It then folds identical rows into one row with a count
 * and a total volume. FullData must run before GetCount, because GetCount reads the rows FullData
 * appends from index 2, just below the two fixed header rows. The export button saves the grid,
 * header included, to an Excel file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using C1.Win.C1FlexGrid;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Roof.TigWindowsList
{
    /// <summary>
    /// 老虎窗统计表
    /// </summary>
    public partial class TigWindowsListCreat : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// Names of the cell styles registered by CreateStyles. Of these, only strTextHeader is
        /// applied in this form, to the two header rows.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// 屋顶列表
        /// </summary>
        private List<RoofBase> listTigRoof;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TigWindowsListCreat()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 加载统计
        /// </summary>
        private void TigWindowsListCreat_Load_1(object sender, EventArgs e)
        {
            //表头
            string[] strArrays = new string[] { "编号", "位置", "类型", "构件体积(m³)", "老虎窗体积(m³)", "数量", "老虎窗总体积(m³)" };
            //第一行
            int dv = 2;
            //列数
            int cs = 8;
            dgvView.Clear();
            // Two fixed rows hold the header, and data rows are appended below them, so the first
            // roof lands at row index 2.
            this.dgvView.Rows.Count = dv;
            this.dgvView.Rows.Fixed = dv;
            this.dgvView.Cols.Count = cs;
            this.dgvView.Cols.Fixed = 0;
            // With Nodes merging, adjacent cells with equal text merge where both the row and the
            // column allow it. The header is written so that matching labels sit side by side and
            // form spans.
            dgvView.AllowMerging = AllowMergingEnum.Nodes;
            //表头
            for (int i = 0; i < dv; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < cs; j++)
                    {
                        if (j < 3)
                        {
                            dgvView.Rows[i][j] = strArrays[j];
                        }
                        else if (j >= 3 && j < 5)
                        {
                            // Columns 3 and 4 both get the 构件体积 label, so they merge horizontally
                            // into one group heading over the roof and wall sub-headings in row 1.
                            dgvView.Rows[i][j] = strArrays[3];
                        }
                        else
                        {
                            // j - 1 skips the duplicated label, so columns 5, 6 and 7 take
                            // strArrays[4], [5] and [6].
                            dgvView.Rows[i][j] = strArrays[j - 1];
                        }
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    for (int j = 0; j < cs; j++)
                    {
                        if (j < 3)
                        {
                            // Repeating the row 0 labels in columns 0-2 and 5-7 makes those cells
                            // merge vertically across both header rows.
                            dgvView.Rows[i][j] = strArrays[j];
                        }
                        else if (j == 3)
                        {
                            dgvView.Rows[i][j] = "屋顶";
                        }
                        else if (j == 4)
                        {
                            dgvView.Rows[i][j] = "墙";
                        }
                        else
                        {
                            dgvView.Rows[i][j] = strArrays[j -1];
                        }
                    }
                }
                dgvView.Rows[i].AllowMerging= true;
            }
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;
            CreateStyles(dgvView);
            CellRange rg = dgvView.GetCellRange(0, 0, dv - 1, cs - 1);
            rg.Style = dgvView.Styles[strTextHeader];
            // Keeps only roofs whose names contain 老虎窗.
            listTigRoof = wrapper.Doc.FilterElements<RoofBase>(null);
            listTigRoof.RemoveAll(p => p.Name.Contains("老虎窗") == false);
            //删除非平面的梯形屋顶
            listTigRoof.RemoveAll(p => p.Name.Contains("梯形") && !p.Name.Contains('平'));
            //填写数据
            FullData(listTigRoof);
            // GetCount runs after FullData because it deduplicates and counts the rows FullData
            // has just written.
            GetCount();
        }
        /// <summary>
        /// 填写数据
        /// </summary>
        /// <param name="listTigRoof"></param>
        private void FullData(List<RoofBase> listTigRoof)
        {
            for (int i = 0; i < listTigRoof.Count; i++)
            {
                RoofBase roof = listTigRoof[i];
                dgvView.Rows.Add();
                // Column 0 is a provisional sequence number that GetCount renumbers later. It is
                // left out of GetCount's comparison key, so it doesn't keep otherwise identical
                // roofs apart.
                dgvView.Rows[i + 2][0] = i + 1;
                // The level comes from the constraint level parameter when it is present, and from
                // the base level parameter otherwise.
                if (roof.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) != null)
                {
                    dgvView.Rows[i + 2][1] = (roof.GetParameterElement(BuiltInParameter.ROOF_CONSTRAINT_LEVEL_PARAM) as Level).Name;
                }
                else
                {
                    dgvView.Rows[i + 2][1] = (roof.GetParameterElement(BuiltInParameter.ROOF_BASE_LEVEL_PARAM) as Level).Name;
                }
                // The type is the name text before the first '-': "X-Y" gives "X", and a name
                // without '-' is kept whole.
                dgvView.Rows[i + 2][2] = roof.Name.Split('-')[0];
                // For names containing 梯形, the roof volume is read from stored element data
                // instead of the computed host volume parameter.
                if (roof.Name.Contains("梯形"))
                {
                    dgvView.Rows[i + 2][3] = roof.GetElementData<string>(DataEnum.老虎窗屋顶体积).ToDouble(); ;
                }
                else
                {
                    dgvView.Rows[i + 2][3] = roof.GetParameterString(BuiltInParameter.HOST_VOLUME_COMPUTED);
                }
                dgvView.Rows[i + 2][4] = roof.GetElementData<string>(DataEnum.老虎窗墙体积).ToDouble();
                // Column 5 is the total for one window: column 3 read back as a number plus the
                // wall volume. For example, 1.2 and 0.3 give 1.5.
                dgvView.Rows[i + 2][5] = dgvView.Rows[i + 2][3].ToString().ToDouble() + roof.GetElementData<string>(DataEnum.老虎窗墙体积).ToDouble();
                // Each row starts with a count of 1 and a total equal to column 5. GetCount
                // replaces both once identical rows are folded together.
                dgvView.Rows[i + 2][6] = 1;
                dgvView.Rows[i + 2][7] = dgvView.Rows[i + 2][5];
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "excel(*.xls)|*.xls";
                sfd.Title = "导出数据";
                var dialogResult = sfd.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
 
                        // IncludeFixedCells writes the two header rows to the file along with the
                        // data.
                        dgvView.SaveExcel(sfd.FileName, FileFlags.IncludeFixedCells);
                        MessageBox.Show("导出完成!");
                }
            }
            catch (IOException)
            {
                // A failure to open or create the file gets its own message. Any other exception
                // shows its message text.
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
        /// 格式化F1实体样式
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            CellStyle style;
            // Each style is added under a fixed name, so Load can look it up by that name through
            // dgView.Styles.
            style = dgView.Styles.Add(strTextConter);
            style.TextAlign = TextAlignEnum.CenterCenter;

            style = dgView.Styles.Add(strTextLeft);
            style.TextAlign = TextAlignEnum.LeftCenter;

            style = dgView.Styles.Add(strTextRight);
            style.TextAlign = TextAlignEnum.RightCenter;

            style = dgView.Styles.Add(strTextNumber);
            style.TextAlign = TextAlignEnum.RightCenter;
            style.Font = new Font("Arial", 9);

            style = dgView.Styles.Add(strTextHeader);
            style.TextAlign = TextAlignEnum.CenterCenter;
            style.BackColor = SystemColors.Control;

            // Word wrap is on for normal cells, so the resize handler re-fits row heights to the
            // wrapped text after a column width changes.
            dgView.Styles.Normal.WordWrap = true;
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid flex = (C1FlexGrid)sender;
            if (flex != null)
            {
                flex.AutoSizeRows();
            }
        }

        /// <summary>
        /// 格式化F1的实体
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            // Sets display options: the grid fills its parent, is read-only, has a white
            // background and gray grid lines.
            dgView.Dock = DockStyle.Fill;
            // Rows are never shorter than 25 pixels.
            dgView.Rows.MinSize = 25;
            //允许内容溢出
            dgView.AutoResize = true;
            //表格没有填满整个控件的时候，会加上额外空间。这样可以确保表格边框不显示在右面和底边。
            dgView.ExtendLastCol = true;
            //是否允许编辑
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            //整张表的颜色
            dgView.BackColor = System.Drawing.Color.White;
            //表格的网络线颜色
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            //空单元格颜色
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;
            // create a style to use without edge margins
            CellStyle style = dgView.Styles.Add("nullMargin");
            // The nullMargin style drops the left and right cell margins.
            style.Margins.Right = 0;
            style.Margins.Left = 0;
        }
        /// <summary>
        /// 统计数量
        /// </summary>
        private void GetCount()
        {
            // strTest holds one key per original data row: columns 1 to 7 joined with commas, with
            // column 0 excluded.
            List<string> strTest = new List<string>();            
            List<int> intRemove = new List<int>();

            string strS = null;
            string strC = null;
            List<string> strAll = new List<string>();
            int sum = 0;
            int i = 1;
            int m = 0;
            for (int r = 2; r < dgvView.Rows.Count; r++)
            {
                for (int c = 1; c < dgvView.Cols.Count; c++)
                {

                    strS += dgvView.Rows[r][c].ToString() + ",";

                }
                strTest.Add(strS);
                strS = null;
            }
            for (int x = 0; x < strTest.Count; x++)
            {
                for (int n = x + 1; n < strTest.Count; n++)
                {
                    // A later row equal to an earlier one is marked only once. For example, three
                    // identical rows at indices 0, 1 and 2 give intRemove = {1, 2}, and index 0
                    // survives.
                    if (strTest[x] == strTest[n] && !intRemove.Contains(n))
                    {
                        intRemove.Add(n);
                    }
                }
            }
            if (intRemove.Count > 0)
            {
                intRemove.Sort();
                foreach (int y in intRemove)
                {
                    // Each removal shifts the rows below it up by one, so m subtracts the number
                    // already removed. For intRemove {1, 3}, this removes grid row 3, then grid
                    // row 4 (3 + 2 - 1), which was originally row 5.
                    dgvView.Rows.Remove(y + 2 - m);
                    m++;

                }
            }
            for (int r = 2; r < dgvView.Rows.Count; r++)
            {
                dgvView.Rows[r][0] = i;
                for (int c = 1; c < dgvView.Cols.Count; c++)
                {

                    // The key is rebuilt before columns 6 and 7 are overwritten, so it still
                    // matches the original keys in strTest.
                    strC += dgvView.Rows[r][c] + ",";
                }
                strAll.Add(strC);
                strC = null;
                foreach (string m1 in strTest)
                {
                    // Each original row with the same key adds one to sum, so the survivor of
                    // three identical rows gets a count of 3.
                    if (m1 == strAll[r - 2])
                    {
                        sum++;
                        dgvView.Rows[r][6] = sum;
                        // The total is the count times the single-window total, rounded to 3
                        // decimals. For example, 3 × 1.5 = 4.5.
                        dgvView.Rows[r][7] = Math.Round(sum * dgvView.Rows[r][5].ToString().ToDouble(), 3);
                    }
                }
                sum = 0;
                i++;
            }
        }
    }
}

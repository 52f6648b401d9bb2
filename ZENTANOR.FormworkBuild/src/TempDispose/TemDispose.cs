/*
 * Lets the user pick and edit a board layout for one wall segment, then create the formwork from
 * it. The constructor stores the length, the arc flag, the curve and the direction. Load then sets
 * the controls according to the arc flag and rounds the length down to a multiple of 300. From
 * that it builds scheme strings such as "3000*1+1200*1" and fills the scheme list. Choosing a
 * scheme expands it into grid rows, and the grid buttons reorder, delete, insert or re-height
 * those rows while keeping the serial column numbered 1, 2, 3 in order. Confirm hands the rows,
 * curve and direction to CreatTempalte, but only when the curve is a line and the grid has rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FormworkBuild.BaseSetUp;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    /// <summary>
    /// 模板布置
    /// </summary>
    public partial class TemDispose : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// Reads the shared BaseData instance each time, so settings changed elsewhere (maximum
        /// length, standard-template flag, selected templates) are seen when Load runs.
        /// </summary>
        private BaseData BData { get { return BaseData.BData; } }
        //模板布置需要的长度
        private double length;
        //判断弧墙为直墙还是弧型模板
        private bool isHTemplate;
        //选中的线
        private Curve curve;
        /// <summary>
        /// Direction vector; it is not used on the form and is passed unchanged to template
        /// creation on confirm.
        /// </summary>
        private XYZ vec;
        /// <summary>
        /// 判断弧墙为直墙还是弧型模板
        /// </summary>
        /// <param name="_length">布置需要的长度</param>
        /// <param name="_isHTemplate">是否是弧墙</param>
        /// <param name="_curve">选中的线</param>
        /// <param name="_vec">方向向量</param>
        public TemDispose(double _length, bool _isHTemplate, Curve _curve, XYZ _vec)
        {
            // The fields are stored before InitializeComponent, and Load reads them later to pick
            // the layout and fill the defaults.
            this.isHTemplate = _isHTemplate;
            this.length = _length;
            this.curve = _curve;
            this.vec = _vec;
            InitializeComponent();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes the selected row and renumbers the rows below it. Before the removal, each later
        /// row takes the serial of the row above it. For example, deleting serial 2 from 1,2,3,4
        /// copies 3 into the fourth row and 2 into the third, leaving 1,2,3.
        /// </summary>
        private void btnDelTem_Click(object sender, EventArgs e)
        {
            if (this.dgView.Rows.Count > 0 && this.dgView.SelectedRows.Count > 0)
            {
                if (MessageShowBase.Confirm("确定要删除该模板吗？"))
                {
                    int index = this.dgView.SelectedRows[0].Index;
                    for (int i = this.dgView.Rows.Count - 1; i > index; i--)
                    {
                        this.dgView.Rows[i].Cells[0].Value = this.dgView.Rows[i - 1].Cells[0].Value;
                    }
                    this.dgView.Rows.RemoveAt(index);
                    // If the deleted row was the last one, the selection moves to the new last
                    // row. If the grid is now empty, index becomes -1 and nothing is selected.
                    if (index == this.dgView.Rows.Count) index--;
                    if (index > -1)
                    {
                        this.dgView.Rows[index].Selected = true;
                    }
                }
            }
            else MessageShowBase.Confirm("请选择要删除的模板！");
        }

        private void btnInsertBoard_Click(object sender, EventArgs e)
        {
            // InsertTem is given the grid itself and the layout length, and it is shown modally,
            // so any rows it adds appear here once it closes.
            InsertTem temp = new InsertTem(this.dgView, this.length);
            temp.ShowDialog();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current layout span. Its newScheme is added and
            // selected, which fires cmbScheme_SelectedIndexChanged and rebuilds the grid from it.
            DisposeScheme ds = new DisposeScheme(this.txtDisposeSpace.Text);
            ds.ShowDialog();
            if (ds.newScheme != null)
            {
                this.cmbScheme.Items.Add(ds.newScheme);
                this.cmbScheme.SelectedItem = ds.newScheme;
            }
        }

        private void TemDispose_Load(object sender, EventArgs e)
        {
            // A straight wall hides the arc-only inputs (arc module, inner/outer board, offsets,
            // maximum width) and widens the grid to start at x 12. An arc wall shows them and puts
            // the grid back at its designer size and position.
            if (!this.isHTemplate)
            {
                this.Text = "直墙模布置";
                this.lbDistance.Text = "实际距离";
                this.dgView.Size = new System.Drawing.Size(414, 221);
                this.dgView.Location = new System.Drawing.Point(12, 58);
                this.txtArcWallLength.Visible = false;
                this.lbArcWallLength.Visible = false;
                this.cmbSlabType.Visible = false;
                this.lbSlabType.Visible = false;
                this.cmbSlabType.Visible = false;
                this.lbLeftOffset.Visible = false;
                this.txtLeftOffset.Visible = false;
                this.lbRightOffset.Visible = false;
                this.txtRightOffset.Visible = false;
                this.lbMaxWidth.Visible = false;
                this.txtMaxWidth.Visible = false;
            }
            else
            {
                this.Text = "弧形模板布置";
                this.lbDistance.Text = "弧墙长度";
                this.dgView.Size = new System.Drawing.Size(346, 221);
                this.dgView.Location = new System.Drawing.Point(80, 58);
                this.txtArcWallLength.Visible = true;
                this.lbArcWallLength.Visible = true;
                this.cmbSlabType.Visible = true;
                this.lbSlabType.Visible = true;
                this.cmbSlabType.Visible = true;
                this.lbLeftOffset.Visible = true;
                this.txtLeftOffset.Visible = true;
                this.lbRightOffset.Visible = true;
                this.txtRightOffset.Visible = true;
                this.lbMaxWidth.Visible = true;
                this.txtMaxWidth.Visible = true;
            }
            this.txtFactSpace.Text = this.length.ToString();
            // A stored maximum length of 0 falls back to 3000. This text must be set before
            // GetSchemeData, which reads it when standard templates are not in use.
            if (BData.TemplateMaxLength == 0)
            {
                this.txtMaxWidth.Text = 3000.ToString();
            }
            else
            {
                this.txtMaxWidth.Text = BData.TemplateMaxLength.ToString();
            }
            // Rounds the length down to whole 300 modules; for example, 4350 becomes 4200.
            double disposeSpace = Math.Floor(this.length / 300) * 300; 
            this.txtDisposeSpace.Text = disposeSpace.ToString();
            //对齐方式下拉框得到数据
            if (this.cmbDQType.Items.Count == 0)
            {
                // The Items.Count guards stop a second Load from adding duplicate entries to the
                // lists.
                this.cmbDQType.Items.AddRange(new object[] { "左侧对齐", "右侧对齐"});
                if (this.cmbDQType.SelectedItem == null) this.cmbDQType.SelectedIndex = 0;
            }
            //内外板下拉框数据
            if (this.cmbSlabType.Items.Count == 0)
            {
                this.cmbSlabType.Items.AddRange(new object[]{"内板","外板"});
                if (this.cmbSlabType.SelectedItem == null) this.cmbSlabType.SelectedIndex = 0;
            }
            //创建表格
            string[] columnsTxt = {"序号","宽度","高度","备注"};
            // Other handlers address cells by position, so the column order must stay serial,
            // width, height, remark (indices 0 to 3).
            string[] columns = {"SerialNum","Width","Height","Remark"};
            this.dgView.Columns.Clear();
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewTextBoxColumn temp = new DataGridViewTextBoxColumn();
                temp.SortMode = DataGridViewColumnSortMode.NotSortable;
                temp.Name = columns[i];
                temp.HeaderText = columnsTxt[i];
                temp.ReadOnly = true;
                this.dgView.Columns.Add(temp); 
            }
            //根据布置距离得到布置方式
            object[] data = this.GetSchemeData(disposeSpace);
            //方案下拉框数据
            if (this.cmbScheme.Items.Count == 0)
            {
                // Distinct drops repeated scheme strings. Setting SelectedIndex to 0 fires the
                // selection handler, which fills the grid with the first scheme.
                this.cmbScheme.Items.AddRange(data.Distinct().ToArray());
                if (this.cmbScheme.SelectedItem == null && this.cmbScheme.Items.Count > 0) this.cmbScheme.SelectedIndex = 0;
            }
        }

        private void btnDelScheme_Click(object sender, EventArgs e)
        {
            // The selection moves to the next item, or to the previous one if the last item is
            // removed, before the removal, so the grid is rebuilt from the neighbour. Removing the
            // only item sets the index to -1, and the empty text then clears the grid.
            if (this.cmbScheme.SelectedIndex > -1)
            {
                int ss = this.cmbScheme.SelectedIndex;
                if (ss < this.cmbScheme.Items.Count - 1) this.cmbScheme.SelectedIndex = ss + 1;
                else this.cmbScheme.SelectedIndex = ss - 1;
                this.cmbScheme.Items.RemoveAt(ss);
            }
        }
        /// <summary>
        /// 表格上移
        /// </summary>
        private void btnUpMove_Click(object sender, EventArgs e)
        {
            if (this.dgView.Rows.Count > 0)
            {
                // Moves the selected row up by removing it and inserting a blank row one place
                // higher, then copying the saved values in. For example, with serials 1,2,3 and
                // index 2 selected, serialNum is 2. The blank row lands at index 1 and takes
                // serial 2, and the displaced row below it becomes 3.
                int index = this.dgView.SelectedRows[0].Index;
                int rowCount = this.dgView.Rows.Count;
                object width = this.dgView.Rows[index].Cells[1].Value;
                object height = this.dgView.Rows[index].Cells[2].Value;
                object remark = this.dgView.Rows[index].Cells[3].Value;
                object serialNum = Convert.ToInt32(this.dgView.Rows[index].Cells[0].Value) - 1;
                if (index > 0)
                {
                    this.dgView.Rows.RemoveAt(index);
                    index--;
                    this.dgView.Rows.Insert(index, 1);
                    this.dgView.Rows[index + 1].Cells[0].Value = Convert.ToInt32(serialNum) + 1;
                    this.dgView.Rows[index].Cells[0].Value = serialNum;
                    this.dgView.Rows[index].Cells[1].Value = width;
                    this.dgView.Rows[index].Cells[2].Value = height;
                    this.dgView.Rows[index].Cells[3].Value = remark;
                    this.dgView.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// The largest board width comes from the selected template keys when standard templates
        /// are on. Each key's text before '&amp;' is read as a width, and keys whose value contains
        /// 空板 are skipped. When standard templates are off, the width is read from the
        /// maximum-width box.
        /// </summary>
        private object[] GetSchemeData(double disposeSpace)
        {
            double ditBoard = 0;
            List<double> tem = new List<double>();
            if (BData.IsStandardTemplate == 1 && BData.SelectTem != null && BData.SelectTem.Count > 0)
            {
                foreach (string key in BData.SelectTem.Keys)
                {
                    if (!BData.SelectTem[key].Contains("空板")) 
                       tem.Add(Convert.ToDouble(key.Split('&')[0]));
                }
                tem.Sort();
                ditBoard = tem[tem.Count - 1];
            }
            else ditBoard = Convert.ToDouble(this.txtMaxWidth.Text);
            // cNum counts whole 300 modules in the layout span. For example, a span of 4200 with a
            // largest board of 3000 gives cNum 14 and widestModules 10. Those give one whole board and 4
            // modules left, so the scheme is "3000*1+1200*1". nextModules 9 gives "2700*1+1500*1" and thirdModules 8 gives
            // "2400*1+1800*1".
            int cNum = (int)disposeSpace / 300;
            // The three candidate board widths are the largest whole-module width and the next two
            // smaller ones. A width that comes out as zero or less when the largest board is
            // under 900 gives no scheme.
            int widestModules = (int)Math.Floor(ditBoard / 300);
            int nextModules = widestModules - 1;
            int thirdModules = nextModules - 1;
            // A span under 300 gives cNum 0, so every scheme reads like "3000*0" and produces no
            // grid rows.
            return new[] { widestModules, nextModules, thirdModules }.Where(modules => modules > 0)
                .Select(modules => (object)GetString(modules, cNum / modules, cNum % modules)).ToArray();
        }

        /// <summary>
        /// 得到对应的布置方案
        /// </summary>
        /// <param name="n">列数</param>
        /// <param name="c">单个列的行数</param>
        /// <param name="d">补列的行数</param>
        /// <returns></returns>
        private string GetString(int n,int c,int d)
        {
            // Builds the scheme text. If d is 0, the result is width times c, for example n 7 and
            // c 2 give "2100*2". If c is 0 (fewer modules than one board), a single board of d
            // modules is used, for example d 3 gives "900*1". Otherwise a remainder board is
            // appended, as in "3000*1+1200*1".
            string temp = null;
            if (d == 0)
            {
                temp = (n * 300).ToString() + "*" + c;
            }
            else
            {
                if (c == 0) temp = (d * 300).ToString() + "*" + 1;
                else temp = n*300+ "*" + c + "+" + d * 300 + "*" + 1;
            }
            return temp;
        }

        /// <summary>
        /// 表格下移
        /// </summary>
        private void btnDownMove_Click(object sender, EventArgs e)
        {
            if (this.dgView.Rows.Count > 0)
            {
                // Mirrors the move-up logic. For example, with serials 1,2,3 and index 0 selected,
                // serialNum is 2. The first row keeps serial 1, and the moved values land at index
                // 1 with serial 2.
                int index = this.dgView.SelectedRows[0].Index;
                int rowCount = this.dgView.Rows.Count;
                object width = this.dgView.Rows[index].Cells[1].Value;
                object height = this.dgView.Rows[index].Cells[2].Value;
                object remark = this.dgView.Rows[index].Cells[3].Value;
                object serialNum = Convert.ToInt32(this.dgView.Rows[index].Cells[0].Value) + 1;
                if (index < rowCount-1)
                {
                    this.dgView.Rows.RemoveAt(index);
                    index++;
                    this.dgView.Rows.Insert(index, 1);
                    this.dgView.Rows[index-1].Cells[0].Value = Convert.ToInt32(serialNum) - 1;
                    this.dgView.Rows[index].Cells[0].Value = serialNum;
                    this.dgView.Rows[index].Cells[1].Value = width;
                    this.dgView.Rows[index].Cells[2].Value = height;
                    this.dgView.Rows[index].Cells[3].Value = remark;
                    this.dgView.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Expands the selected scheme text into one row per board, numbered from 1. Each part must
        /// have the form "width*count" with numeric fields, or the Convert calls throw. For
        /// example, "3000*1+1200*1" yields row 1 of width 3000 and row 2 of width 1200.
        /// </summary>
        private void cmbScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dgView.Rows.Clear();
            string scheme = this.cmbScheme.Text;
            if (scheme != "")
            {
                if (scheme.Contains('+'))
                {
                    int CNum = 0;
                    foreach (string sch in scheme.Split('+'))
                    {
                        double boardType = Convert.ToDouble(sch.Split('*')[0]);
                        int count = Convert.ToInt32(sch.Split('*')[1]);
                        for (int i = 0; i < count; i++)
                        {
                            DataGridViewRow dr = new DataGridViewRow();
                            this.dgView.Rows.Add(dr);
                            DataGridViewRow r = this.dgView.Rows[CNum];
                            r.Cells[0].Value = CNum + 1;
                            r.Cells[1].Value = boardType;
                            // Height is set to the fixed value 3000 rather than taken from the
                            // height box. Update rewrites it afterwards.
                            r.Cells[2].Value = 3000;
                            CNum++;
                        }
                    }
                }
                else
                {
                    double boardType = Convert.ToDouble(scheme.Split('*')[0]);
                    int count = Convert.ToInt32(scheme.Split('*')[1]);
                    for (int i = 0; i < count; i++)
                    {
                        DataGridViewRow dr = new DataGridViewRow();
                        this.dgView.Rows.Add(dr);
                        DataGridViewRow r = this.dgView.Rows[i];
                        r.Cells[0].Value = i + 1;
                        r.Cells[1].Value = boardType;
                        r.Cells[2].Value = 3000;
                    }
                }
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Template creation happens only for a line curve with at least one row. The form
            // closes in every case, so an arc curve or an empty grid simply closes it.
            if (this.curve.IsLine())//表格没有数据不能确定
            {
                if (this.dgView.Rows.Count > 0)
                {
                    CreatTempalte creatTemp = new CreatTempalte();
                    creatTemp.Execute(wrapper, dgView, curve, vec);
                }
            }
            this.Close();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Writes the height box text into every row's height cell. The value is stored as a
            // string, whereas rows built from a scheme hold the number 3000.
            foreach (DataGridViewRow row in this.dgView.Rows)
            {
                row.Cells[2].Value = this.txtHeight.Text;
            }
        }

    }
    }

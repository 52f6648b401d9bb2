/*
 * Shows a room area table from RoomAreaStaticClass and lets the user export it to an .xlsx file. A
 * value of 0 covers the active view's level and 1 covers the whole building. OnLoad sets the
 * title, builds the table, and then either disposes the form or binds and styles the grid. A table
 * with one row counts as empty.
 */
using System;
using System.Data;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.Room.Forms
{
    public partial class RoomAreaForm : ModelessForm
    {
        private int value;
        public RoomAreaForm(int value)
        {
            InitializeComponent();
            this.value = value;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RoomAreaStaticClass roomAreaStatic = new RoomAreaStaticClass(wrapper);
            switch (value)
            {
                case 0:
                    this.Text = this.wrapper.Doc.ActiveView.GenLevel.Name + "层房间面积汇总表";
                    break;
                case 1:
                    this.Text = "全楼房间面积汇总表";
                    break;
            }
            DataTable table = roomAreaStatic.Execute(value);
            // With exactly one row, the table is treated as having no rooms. A message is shown
            // and the form is disposed before any data source is bound.
            if (table.Rows.Count == 1)
            {
                ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("当前层无房间或当前层为房间跨层！");
                this.Dispose();
                return;
            }
            this.roomAreaView.DataSource = table;
            // Turning off sorting on every column keeps rows in the table's order, so the last row
            // stays at the bottom with the dark grey, right-aligned style set below.
            this.roomAreaView.Columns.ToList().ForEach(column => column.SortMode = DataGridViewColumnSortMode.NotSortable);
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.DarkGray;
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.roomAreaView.Rows[this.roomAreaView.Rows.Count - 1].DefaultCellStyle = style;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = this.Text;
            saveFileDialog1.Filter = "Excel文件|*.xlsx";
            saveFileDialog1.Title = "导出Excel文件";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable dataTable = this.roomAreaView.DataSource as DataTable;
                // The exported data is the bound DataTable, not the grid's display. A failed
                // export shows an error box, but DialogResult is still set to OK once a file name
                // was confirmed.
                if (!AsistClass.ExportToExcel(dataTable, saveFileDialog1.FileName))
                {
                    MessageBox.Show("导出失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}

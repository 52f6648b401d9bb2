/*
 * Fills one C1FlexGrid with a summary chosen by value and lets the user export it to an .xls file.
 * OnLoad first lays down a seven-column header row, then hands the grid to one of three helper
 * classes, which add the data rows. The window title is set last and later reused for the export
 * dialog's title and file name. For cases 0 and 1, showLevel chooses between the active view's
 * level and the whole building; case 2 ignores it.
 */
using System;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.Room.HelperClass;
using C1.Win.C1FlexGrid;

namespace ZENTANOR.Room.Forms
{
    public partial class ProjectSummarySheetForm : ModelessForm
    {
        private int value;
        private bool showLevel;

        public ProjectSummarySheetForm(int value, bool showLevel)
        {
            InitializeComponent();
            this.value = value;
            this.showLevel = showLevel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // FillGridHeaders resets Rows.Count to 1, so calling it after a helper had filled the
            // grid would erase those rows.
            FillGridHeaders();
            string title = string.Empty;
            // A value other than 0, 1 or 2 leaves only the header row and sets an empty title.
            switch (value)
            {
                case 0:
                    title = showLevel ? this.wrapper.Doc.ActiveView.GenLevel.Name + "室内装修工程量表" : "全楼室内工程量汇总表";
                    IndoorDecorationClass indoorDecoration = new IndoorDecorationClass(wrapper);
                    indoorDecoration.CreateProjectSummarySheet(this.decorationGrid, showLevel);
                    break;
                case 1:
                    title = showLevel ? this.wrapper.Doc.ActiveView.GenLevel.Name + "外墙装修工程量汇总表" : "全楼外墙装修工程量汇总表";
                    ExteriorWallDecorationClass exteriorWallDecoration = new ExteriorWallDecorationClass(wrapper);
                    exteriorWallDecoration.CreatProjectSheet(this.decorationGrid, showLevel);
                    break;
                case 2:
                    title = "室外装修构件工程量汇总表";
                    OutDoorSetcionClass outDoor = new OutDoorSetcionClass(wrapper);
                    outDoor.CreatePorjectSummarySheet(this.decorationGrid);
                    break;
            }
            this.Text = title;
        }

        private void FillGridHeaders()
        {
            string[] headers = new string[] { "标高", "区分", "工程做法", "做法名称", "单位", "工程量", "说明" };
            this.decorationGrid.Cols.Count = headers.Length;
            this.decorationGrid.Cols.Fixed = 0;
            this.decorationGrid.Rows.Fixed = 1;
            this.decorationGrid.Rows.Count = 1;
            this.decorationGrid.AllowMerging = AllowMergingEnum.RestrictCols;
            int index = 0;
            foreach (string header in headers)
            {
                // Row 0 is the only fixed row, so header text goes there. Each column also gets
                // sorting turned off and a flat black border through its StyleNew.
                this.decorationGrid[0, index] = header;
                this.decorationGrid.Cols[index].AllowSorting = false;
                this.decorationGrid.Cols[index].StyleNew.Border.Color = Color.Black;
                this.decorationGrid.Cols[index].StyleNew.Border.Style = BorderStyleEnum.Flat;
                index++;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "导出" + this.Text;
            // The default file name is the form title, with the active view's level name put in
            // front of it when showLevel is set.
            saveFileDialog1.FileName = showLevel ? this.wrapper.Doc.ActiveView.GenLevel.Name + this.Text : this.Text;
            saveFileDialog1.Filter = "Excel 97-2003工作簿|*.xls";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // IncludeFixedCells writes the header row along with the data. The form closes
                // only after a confirmed save; cancelling the dialog leaves it open.
                this.decorationGrid.SaveExcel(saveFileDialog1.FileName, FileFlags.IncludeFixedCells);
                MessageShow.Show("导出成功");
                this.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Shows one of two area schedules in a read-only grid, chosen by the integer kept in value. OnLoad
 * fills the grid through ArcAreaClass. One button writes the grid's DataTable to an .xlsx file;
 * the other asks ArcAreaClass to create the matching schedule for the same value, using the
 * wrapper inherited from the base form.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.Room.HelperClass;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.Room.Forms
{
   public partial class ArcAreaForm : RevitBaseDll.WinForms.ModelessForm
   {
         /// <summary>
        /// 窗体创建函数
        /// </summary>
        /// <param name="value">明细表类型</param>
        public ArcAreaForm(int value)
        {
            InitializeComponent();
            // OnLoad reads value to pick the sheet, so it must be set before the form loads.
            this.value= value;
        }
        #region 窗口创建之前
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ArcAreaClass areaClass = new ArcAreaClass(wrapper);
            // Only 0 and 1 are handled; any other value leaves the grid without a data source and
            // the caption unchanged.
            switch (value)
            {
                case 0:
                    this.Text = "建筑面积明细表";
                  AreaGridView.DataSource = areaClass.ExecuteArcAreaSheet();
                    break;
                case 1:
                    this.Text = "套内面积明细表";
                   AreaGridView.DataSource = areaClass.ExecuteCellAreaSheet();

                    break;
             }
            foreach (DataGridViewColumn column in AreaGridView.Columns)
            {
                column.ReadOnly = true;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The last row is frozen and painted grey so it stands apart from the rest. An empty
            // grid is skipped so that row -1 is never indexed.
            int count = AreaGridView.Rows.Count;
            if (count > 0)
            {
                AreaGridView.Rows[count - 1].Frozen = true;
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                style.BackColor = System.Drawing.Color.Gray;
                AreaGridView.Rows[count - 1].DefaultCellStyle = style;
            }

        }
        //导出Excel
        private void btnOK_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = this.Text;
            saveFileDialog1.Filter = "Excel文件|*.xlsx";
            saveFileDialog1.Title = "导出Excel文件";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The export reads the bound table rather than the grid cells, so it writes what
                // OnLoad received.
                DataTable dt = AreaGridView.DataSource as DataTable;
                if (!AsistClass.ExportToExcel(dt, saveFileDialog1.FileName))
                {
                    MessageBox.Show("导出失败！", "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // DialogResult becomes OK even when the export failed and the error box was shown.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {          
            ArcAreaClass areaClass = new ArcAreaClass(wrapper);     
              areaClass.CreateAreaSchedule(value);
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;        
        }


       #endregion
   }
}

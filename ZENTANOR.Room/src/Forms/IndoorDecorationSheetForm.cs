using System;
using System.Data;
using System.Windows.Forms;
using Panel = System.Windows.Forms.Panel;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 室内装修表：每个房间的五项室内装修作法，可导出 Excel
    /// </summary>
    public class IndoorDecorationSheetForm : ModelessForm
    {
        public IndoorDecorationSheetForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DataTable table = new DataTable();
            string[] columns = { "编号", "名称", "标高", "墙面作法", "墙裙作法", "楼地面作法", "踢脚作法", "顶棚作法" };
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (Autodesk.Revit.DB.Architecture.Room room in AsistClass.GetEffectiveRooms(wrapper))
            {
                DataRow row = table.NewRow();
                row[0] = room.Number;
                row[1] = room.Name;
                row[2] = wrapper.Doc.GetElementT<Level>(room.LevelIdEx()).Name;
                for (int i = 3; i < columns.Length; i++)
                {
                    row[i] = room.GetParameterString(columns[i]);
                }
                table.Rows.Add(row);
            }
            this.decorationView.DataSource = table;
            foreach (DataGridViewColumn column in this.decorationView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = this.Text;
            saveFileDialog1.Filter = "Excel文件|*.xlsx";
            saveFileDialog1.Title = "导出Excel文件";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataTable dataTable = this.decorationView.DataSource as DataTable;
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

        #region 界面
        private DataGridView decorationView;
        private Button btnOK;
        private Button btnCancel;
        private Panel panel1;
        private SaveFileDialog saveFileDialog1;

        private void InitializeComponent()
        {
            this.decorationView = new DataGridView { Name = "decorationView", AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false, Dock = DockStyle.Fill, BackgroundColor = System.Drawing.SystemColors.ButtonHighlight };
            this.btnOK = new Button { Name = "btnOK", Text = "导出Excel表", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(495, 4), Size = new System.Drawing.Size(89, 25) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button { Name = "btnCancel", Text = "关闭", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(601, 4), Size = new System.Drawing.Size(77, 25) };
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.panel1 = new Panel { Dock = DockStyle.Bottom, Size = new System.Drawing.Size(681, 32) };
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.saveFileDialog1 = new SaveFileDialog();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 311);
            this.Controls.Add(this.decorationView);
            this.Controls.Add(this.panel1);
            this.Name = "IndoorDecorationSheetForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "室内装修表";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

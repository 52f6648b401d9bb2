using System;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Room.HelperClass;

namespace ZENTANOR.Room.Forms
{
    /// <summary>
    /// 外墙装修工程量表：每面外墙的作法与面积，可导出 Excel
    /// </summary>
    public class ExteriorWallProjectSheetForm : ModelessForm
    {
        public ExteriorWallProjectSheetForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ExteriorWallDecorationClass exterior = new ExteriorWallDecorationClass(wrapper);
            this.wallView.DataSource = exterior.CreateWallSheet();
            foreach (DataGridViewColumn column in this.wallView.Columns)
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
                DataTable dataTable = this.wallView.DataSource as DataTable;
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
        private DataGridView wallView;
        private Button btnOK;
        private Button btnCancel;
        private Panel panel1;
        private SaveFileDialog saveFileDialog1;

        private void InitializeComponent()
        {
            this.wallView = new DataGridView { Name = "wallView", AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false, Dock = DockStyle.Fill, BackgroundColor = System.Drawing.SystemColors.ButtonHighlight };
            this.btnOK = new Button { Name = "btnOK", Text = "导出Excel表", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(605, 4), Size = new System.Drawing.Size(89, 25) };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button { Name = "btnCancel", Text = "关闭", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new System.Drawing.Point(711, 4), Size = new System.Drawing.Size(77, 25) };
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.panel1 = new Panel { Dock = DockStyle.Bottom, Size = new System.Drawing.Size(791, 32) };
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.saveFileDialog1 = new SaveFileDialog();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 311);
            this.Controls.Add(this.wallView);
            this.Controls.Add(this.panel1);
            this.Name = "ExteriorWallProjectSheetForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "外墙装修工程量表";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

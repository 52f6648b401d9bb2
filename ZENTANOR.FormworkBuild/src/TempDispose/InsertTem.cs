using System;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    /// <summary>
    /// 插入模板：在布置表的选中行之后（无选中时在末尾）插入一块模板，序号随之顺延；宽度默认为布置长度的剩余部分
    /// </summary>
    public class InsertTem : Form
    {
        private readonly DataGridView dgView;
        private readonly double length;
        private NumericTextBox txtWidth;
        private NumericTextBox txtHeight;

        public InsertTem(DataGridView _dgView, double _length)
        {
            this.dgView = _dgView;
            this.length = _length;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            double used = dgView.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDouble(r.Cells[1].Value));
            this.txtWidth = new NumericTextBox { Name = "txtWidth", Text = Math.Max(length - used, 0).ToString(), Location = new System.Drawing.Point(70, 12) };
            this.txtHeight = new NumericTextBox { Name = "txtHeight", Text = "3000", Location = new System.Drawing.Point(70, 40) };
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(40, 72) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(121, 72) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.Add(new Label { Text = "宽度：", AutoSize = true, Location = new System.Drawing.Point(12, 15) });
            this.Controls.Add(new Label { Text = "高度：", AutoSize = true, Location = new System.Drawing.Point(12, 43) });
            this.Controls.AddRange(new Control[] { txtWidth, txtHeight, btnConfirm, btnCancle });
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(210, 106);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "插入模板";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            int index = dgView.SelectedRows.Count > 0 ? dgView.SelectedRows[0].Index + 1 : dgView.Rows.Count;
            dgView.Rows.Insert(index, 1);
            DataGridViewRow row = dgView.Rows[index];
            row.Cells[1].Value = txtWidth.GetDouble();
            row.Cells[2].Value = txtHeight.GetDouble();
            for (int i = index; i < dgView.Rows.Count; i++)
            {
                dgView.Rows[i].Cells[0].Value = i + 1;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    /// <summary>
    /// 新增布置方案：方案写作“宽度*块数”，多种宽度以“+”相连（如 1200*3+600*1）
    /// </summary>
    public class DisposeScheme : Form
    {
        private TextBox txtScheme;

        /// <summary>
        /// 新方案；未确定时为 null
        /// </summary>
        public string newScheme;

        /// <param name="space">布置距离</param>
        public DisposeScheme(string space)
        {
            InitializeComponent(space);
        }

        private void InitializeComponent(string space)
        {
            this.txtScheme = new TextBox { Name = "txtScheme", Text = space + "*1", Location = new System.Drawing.Point(12, 32), Width = 260 };
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(116, 62) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(197, 62) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.Add(new Label { Text = "布置距离：" + space, AutoSize = true, Location = new System.Drawing.Point(12, 12) });
            this.Controls.AddRange(new Control[] { txtScheme, btnConfirm, btnCancle });
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(284, 96);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "布置方案";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (txtScheme.Text.Trim() != "")
            {
                newScheme = txtScheme.Text.Trim();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

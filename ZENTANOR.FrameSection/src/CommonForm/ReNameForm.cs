using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.FrameSection.CommonForm
{
    /// <summary>
    /// 重命名：给出原名称，确定后 ReturnName 为输入的新名称（不能为空）。
    /// </summary>
    public class ReNameForm : Form
    {
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public ReNameForm(string name)
        {
            InitializeComponent();
            txtName.Text = name;
        }

        /// <summary>
        /// 新名称
        /// </summary>
        public string ReturnName
        {
            get { return txtName.Text.Trim(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ReturnName.Length == 0)
            {
                MessageBox.Show("名称不能为空！");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label { AutoSize = true, Location = new Point(12, 15), Name = "lblName", Text = "名称" };
            this.txtName = new TextBox { Location = new Point(50, 12), Name = "txtName", Size = new Size(220, 21) };
            this.btnOK = new Button { Location = new Point(114, 44), Name = "btnOK", Size = new Size(75, 23), Text = "确定" };
            this.btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(195, 44), Name = "btnCancel", Size = new Size(75, 23), Text = "取消" };
            this.btnOK.Click += this.btnOK_Click;
            this.SuspendLayout();
            this.Controls.AddRange(new Control[] { this.lblName, this.txtName, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 78);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReNameForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "重命名";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

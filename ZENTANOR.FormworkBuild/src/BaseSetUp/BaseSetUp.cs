using System;
using System.Windows.Forms;

namespace ZENTANOR.FormworkBuild.BaseSetUp
{
    /// <summary>
    /// 基础设置：在副本上编辑 BaseData.BData 的各项参数，确定后替换之
    /// </summary>
    public class BaseSetUp : Form
    {
        private PropertyGrid pgData;
        private BaseData m_Data = BaseData.BData.Clone();

        public BaseSetUp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pgData = new PropertyGrid { Name = "pgData", Dock = DockStyle.Top, Height = 360, SelectedObject = m_Data };
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "确定", Location = new System.Drawing.Point(216, 368) };
            Button btnCancle = new Button { Name = "btnCancle", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 368) };
            btnConfirm.Click += btnConfirm_Click;
            this.Controls.AddRange(new Control[] { pgData, btnConfirm, btnCancle });
            this.CancelButton = btnCancle;
            this.ClientSize = new System.Drawing.Size(384, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "基础设置";
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            BaseData.BData = m_Data;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

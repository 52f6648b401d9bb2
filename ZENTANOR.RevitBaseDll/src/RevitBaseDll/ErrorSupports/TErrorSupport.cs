using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.ErrorSupports
{
    /// <summary>
    /// 错误信息窗体：显示提示信息与异常详情
    /// </summary>
    public class TErrorSupport : Form
    {
        /// <summary>
        /// 是否有错误窗体正在显示
        /// </summary>
        public static bool IsShowed { get; private set; }

        public TErrorSupport(string strMessage, Exception ex)
        {
            this.Text = "错误";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 260);

            Label label = new Label();
            label.Text = string.IsNullOrEmpty(strMessage) ? (ex == null ? string.Empty : ex.Message) : strMessage;
            label.Location = new Point(12, 12);
            label.Size = new Size(396, 36);

            TextBox txtDetail = new TextBox();
            txtDetail.Multiline = true;
            txtDetail.ReadOnly = true;
            txtDetail.ScrollBars = ScrollBars.Both;
            txtDetail.Text = ex == null ? string.Empty : ex.ToString();
            txtDetail.Location = new Point(12, 52);
            txtDetail.Size = new Size(396, 160);

            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(333, 224);

            this.Controls.Add(label);
            this.Controls.Add(txtDetail);
            this.Controls.Add(btnOk);
            this.AcceptButton = btnOk;
        }

        protected override void OnShown(EventArgs e)
        {
            IsShowed = true;
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsShowed = false;
            base.OnFormClosed(e);
        }
    }
}

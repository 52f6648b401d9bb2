using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Information box with a "不再显示" (do not show again) check box.
    /// </summary>
    public class MessageShowForm : Form
    {
        private readonly CheckBox chkNoContinue;

        public MessageShowForm(string strText)
        {
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 130);

            Label label = new Label();
            label.Text = strText;
            label.Location = new Point(12, 12);
            label.Size = new Size(296, 66);

            chkNoContinue = new CheckBox();
            chkNoContinue.Text = "不再显示";
            chkNoContinue.Location = new Point(12, 92);
            chkNoContinue.AutoSize = true;

            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(233, 90);

            this.Controls.Add(label);
            this.Controls.Add(chkNoContinue);
            this.Controls.Add(btnOk);
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// True when the user ticked "do not show again".
        /// </summary>
        public bool NoContinueShow
        {
            get { return chkNoContinue.Checked; }
        }
    }
}

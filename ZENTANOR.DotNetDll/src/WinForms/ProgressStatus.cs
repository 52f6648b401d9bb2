using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 进度状态窗口：显示提示信息和进度条，由调用者在长时间操作中更新当前进度，完成后关闭
    /// </summary>
    public class ProgressStatus : Form
    {
        private readonly ProgressBar progressBar;
        private readonly Label lblMsg;

        /// <summary>
        /// 进度状态窗口
        /// </summary>
        /// <param name="intMaxCount">进度的总数</param>
        /// <param name="strMsg">提示信息</param>
        public ProgressStatus(int intMaxCount, string strMsg)
        {
            this.lblMsg = new Label { AutoSize = false, Location = new Point(12, 9), Size = new Size(345, 16), Text = strMsg, TextAlign = ContentAlignment.MiddleCenter };
            this.progressBar = new ProgressBar { Location = new Point(12, 31), Size = new Size(345, 16), Minimum = 0, Maximum = Math.Max(1, intMaxCount) };
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.progressBar);
            this.ClientSize = new Size(369, 60);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            if (AppBaseInfo.AppIcon != null)
            {
                this.Icon = AppBaseInfo.AppIcon;
            }
        }

        /// <summary>
        /// 当前进度
        /// </summary>
        public int Value
        {
            get { return this.progressBar.Value; }
        }

        /// <summary>
        /// 更新当前进度(超出总数时按总数显示)，标题显示完成的百分比
        /// </summary>
        /// <param name="intValue">已完成的数量</param>
        public void UpdateStatus(int intValue)
        {
            this.progressBar.Value = Math.Max(0, Math.Min(intValue, this.progressBar.Maximum));
            this.Text = "已完成 " + (this.progressBar.Value * 100 / this.progressBar.Maximum) + " %";
            Application.DoEvents();
        }

        /// <summary>
        /// 进度前进一步
        /// </summary>
        public void UpdateStatus()
        {
            this.UpdateStatus(this.progressBar.Value + 1);
        }

        /// <summary>
        /// 完成：关闭窗口
        /// </summary>
        public void Finish()
        {
            if (!this.IsDisposed)
            {
                this.Close();
            }
        }
    }
}

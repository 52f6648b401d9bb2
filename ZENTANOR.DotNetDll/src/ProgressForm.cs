/*
 * Shows a topmost, fixed-size dialog with a message, a progress bar and a cancel button while the
 * caller works through a known number of steps. The caller sets the total through the constructor
 * or AddMaximum, then calls UpdateProgressBar once per step. Each call advances the bar, writes
 * the percentage into the title bar and closes the form once the bar is full. From load until
 * disposal, a thread-pool timer asks the UI thread to repaint once a second. The cancel button
 * passes null to the base form's OnDoFreshParenForm.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ZENTANOR.DotNetDll
{
    public class ProgressForm : DataTransfersForm
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMsg;
        /// <summary>
        /// Created in ProgressForm_Load. Its callback runs on a thread-pool thread, so it reaches
        /// the form only through RefreshStatus.
        /// </summary>
        private System.Threading.Timer timer1;
		/// <summary>
		/// Counts the calls to UpdateProgressBar. The percentage is worked out from this count, not
		/// from progressBar1.Value.
		/// </summary>
		private int m_CurCount;
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Disposing and clearing the timer here stops further ticks from posting repaints to a
			// form that is being torn down.
			if( disposing && timer1 != null )
			{
				timer1.Dispose();
				timer1 = null;
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(303, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(11, 31);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(283, 16);
            this.progressBar1.TabIndex = 1;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMsg.Location = new System.Drawing.Point(12, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(59, 12);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "012345679";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 69);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        public ProgressForm()
        {
            InitializeComponent();
            this.TopMost = true;
        }
        /// <summary>
        /// Step is 1, so each UpdateProgressBar call moves the bar one unit of intMaxCount. The
        /// parameterless constructor keeps the ProgressBar defaults of Maximum 100 and Step 10.
        /// </summary>
        public ProgressForm(int intMaxCount, string strMsg)
        {
            InitializeComponent();
            this.TopMost = true;
            this.progressBar1.Maximum = intMaxCount;
            this.progressBar1.Step = 1;
            this.lblMsg.Text = strMsg;
            // lblMsg is AutoSize, so its width follows the new text. A narrower label is centred
            // over the bar: with the bar at Left 11, Width 283 and the label at Width 59, Left
            // becomes (283-59)/2+11 = 123.
            if (this.lblMsg.Width < this.progressBar1.Width)
            {
                this.lblMsg.Left = (this.progressBar1.Width - this.lblMsg.Width) / 2 + this.progressBar1.Left;
            }
        }
        /// <summary>
        /// 提示信息
        /// </summary>
        public String TipMessage
        {
            get;
            set;
        }
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            if (AppBaseInfo.AppIcon != null)
            {
                this.Icon = AppBaseInfo.AppIcon;
            }
            this.Cursor = Cursors.WaitCursor;
            TimerCallback callback = new TimerCallback(RefreshStatus);
            // With a due time of 0 and a period of 1000 ms, the first refresh fires at once and
            // then once a second until Dispose.
            this.timer1 = new System.Threading.Timer(callback, null, 0, 1000);
        }
        /// <summary>
        /// 刷新当前状态
        /// </summary>
        /// <param name="sender"></param>
        public void RefreshStatus(object sender)
        {
            try
            {
                // BeginInvoke posts Refresh to the UI thread without blocking the timer thread.
                // The empty catch drops any exception raised on this tick.
                if (this.InvokeRequired)
                    this.BeginInvoke(new MethodInvoker(this.Refresh));
                else
                    this.Refresh();
            }
            catch { }
        }
        public void CloseForm()
        {
            // The bar is filled, pending messages are pumped and the form is repainted before
            // Close, so the full bar is visible before the window goes.
            this.progressBar1.Value = this.progressBar1.Maximum;
            System.Windows.Forms.Application.DoEvents();
            this.Refresh();
            this.Close();
        }

        #region 公共函数
        public void UpdateProgressBar()
        {
            this.progressBar1.PerformStep();
            this.m_CurCount++;
            // The percentage comes from the call count. With Maximum 200, the 3rd call gives 1.5,
            // shown as 1. With Maximum 3000, the 7th call gives 0.2333, shown as 0.23.
            float value = m_CurCount * 100.0f / this.progressBar1.Maximum;

            String strPerCent = String.Empty;
			if(this.progressBar1.Maximum<1000)
            {
                strPerCent = ((int)value).ToString().Trim();
            }
            else
            {
                double dblValue = Math.Round(value, 2);
                strPerCent = dblValue.ToString().Trim();
            }

            this.Text = "已完成 " + strPerCent + " %";
            if (TipMessage != null && TipMessage.Length > 0)
                this.lblMsg.Text = TipMessage;
            Application.DoEvents();
            this.Refresh();
            // PerformStep stops at Maximum, so the form closes itself on the call that fills the
            // bar.
            if (this.progressBar1.Value == this.progressBar1.Maximum)
                this.Close();
        }

        public void AddMaximum(int intCount)
        {
            // Adds work found after construction. m_CurCount is kept, so the next percentage is
            // divided by the larger total and can drop.
            this.progressBar1.Maximum += intCount;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.OnDoFreshParenForm(null);
        }

        private void ProgressForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a close that happens before the bar is full goes on to OnDoFreshParenForm, the
            // same call the cancel button makes.
            if (this.progressBar1.Value != this.progressBar1.Maximum)
            {
                this.OnDoFreshParenForm(null);
            }
        }
        #endregion

        public void SetCancelBtnEnable(bool blnEnable)
        {
            this.btnCancel.Enabled = blnEnable;
        }

    }
}

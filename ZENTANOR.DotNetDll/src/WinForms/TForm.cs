using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Threading;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Form for the application.
    /// </summary>
    public class TForm : Form
    {
        #region MouseEnter & MouseLeave事件

        /// <summary>
        /// 计时器
        /// </summary>
        System.Windows.Forms.Timer timer;

        /// <summary>
        /// 鼠标进入标识:如果对象是System.Windows.Forms.Form的子类,当鼠标的光标位于对象的边界内,不包括窗体上各个子对象的边界.
        /// </summary>
        bool isMouseEnter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TForm()
        {
            // The timer is created lazily by StartTimer, so the enter and leave properties report
            // false until StartEnterLeaveT has been called.
            timer = null;
            isMouseEnter = false;
        }

        /// <summary>
        /// 如果对象是System.Windows.Forms.Form的子类,当鼠标的光标位于对象的边界内,不包括窗体上各个子对象的边界,则为 true。
        /// </summary>
        protected bool IsMouseEnter
        {
            // With no timer, this returns false even when the cursor is inside the form.
            get
            {
                if (timer == null)
                {
                    return false;
                }
                else
                {
                    return isMouseEnter;
                }
            }
        }

        /// <summary>
        /// 如果对象是System.Windows.Forms.Form的子类,当鼠标的光标位于对象的边界内,不包括窗体上各个子对象的边界,则为 false。
        /// </summary>
        protected bool IsMouseLeave
        {
            // IsMouseEnter and IsMouseLeave can both be false at once, before the timer exists;
            // callers cannot treat one as the negation of the other.
            get
            {
                if (timer == null)
                {
                    return false;
                }
                else
                {
                    return !isMouseEnter;
                }
            }
        }

        /// <summary>
        /// 是否已启动计时器
        /// </summary>
        protected bool IsStartEnterLeave
        {
            get
            {
                if (timer == null || !timer.Enabled)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 启动计时器
        /// </summary>
        protected void StartEnterLeaveT()
        {
            this.StartTimer();
        }

        #region 起始timer定义

        /// <summary>
        /// 启动计时器,检测鼠标在窗口内外的情况.
        /// </summary>
        private void StartTimer()
        {
            // A timer is created once and reused; StopTimer disposes it and clears it, so a later
            // start builds a new one.
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
            }

            if (!timer.Enabled)
            {
                // At 5 ms the timer is polling the cursor position, and the Windows Forms timer
                // runs Tick on the UI thread, so the handler may touch the form.
                timer.Interval = 5;

                // The handler is attached only while the timer is disabled, so calling this
                // repeatedly while it runs does not add duplicate handlers.
                timer.Tick +=
                    new EventHandler(timer_Tick);

                timer.Start();
            }
        }

        /// <summary>
        /// 计时器任务.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            // Only the client rectangle counts; the title bar and borders count as outside.
            Point pt = this.PointToClient(Control.MousePosition);
            if (this.ClientRectangle.Contains(pt))
            {
                // The flag makes each event fire once per crossing rather than on every tick.
                if (!isMouseEnter)
                {
                    isMouseEnter = true;
                    this.OnMouseEnterT();
                }
            }
            else
            {
                if (isMouseEnter)
                {
                    isMouseEnter = false;
                    this.OnMouseLeaveT();
                }
            }
        }

        /// <summary>
        /// 验证鼠标是否在窗口外,如果是,则触发MouseLeaveT事件.
        /// </summary>
        protected void CheckIfNeedRaiseOnMouseLeaveT()
        {
            // This raises MouseLeaveT whenever the cursor is outside, without checking or updating
            // isMouseEnter, so it can repeat a leave that the timer already reported.
            Point pt = this.PointToClient(Control.MousePosition);
            if (!this.ClientRectangle.Contains(pt))
            {
                this.OnMouseLeaveT();
            }
        }

        /// <summary>
        /// 停止计时器.
        /// </summary>
        private void StopTimer()
        {

            // Exceptions thrown while stopping or disposing the timer are swallowed, so Dispose
            // always goes on to the base call.
            try
            {
                if (timer != null)
                {
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }

                    timer.Dispose();
                    timer = null;
                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// MouseEnterT事件.
        /// </summary>
        public event EventHandler MouseEnterT;

        /// <summary>
        /// MouseLeaveT事件.
        /// </summary>
        public event EventHandler MouseLeaveT;

        /// <summary>
        /// 响应MouseEnterT事件的虚方法.
        /// </summary>
        protected virtual void OnMouseEnterT()
        {
            if (MouseEnterT != null)
            {
                this.MouseEnterT(this,
                    System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// 响应MouseLeaveT事件的虚方法.
        /// </summary>
        protected virtual void OnMouseLeaveT()
        {
            if (MouseLeaveT != null)
            {
                this.MouseLeaveT(this,
                    System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// 重写Dispose,停止计时器并释放资源.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The timer is stopped before the base dispose, so no Tick can reach a form whose
            // handle is being destroyed.
            this.StopTimer();
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// Required by the designer.
        /// </summary>
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TForm));
            this.SuspendLayout();
            // 
            // TForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

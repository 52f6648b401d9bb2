using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Watches with a timer whether the cursor is over a control, including its child controls
    /// (such as a grid's editing box, which keep the control's own MouseEnter/MouseLeave from
    /// firing), and raises MouseEnterT / MouseLeaveT when the cursor crosses the control's edge.
    /// </summary>
    public class ControlEnterLeaveListen : IDisposable
    {
        private readonly Control m_Control;
        private Timer m_Timer;
        private bool m_IsInside;

        public ControlEnterLeaveListen(Control control)
        {
            this.m_Control = control;
        }

        public event EventHandler MouseEnterT;
        public event EventHandler MouseLeaveT;

        /// <summary>Starts watching; the state at the start raises no event.</summary>
        public void StartEnterLeaveT()
        {
            if (m_Timer == null)
            {
                m_Timer = new Timer();
                m_Timer.Interval = 100;
                m_Timer.Tick += Timer_Tick;
            }
            m_IsInside = IsCursorInside();
            m_Timer.Start();
        }

        private bool IsCursorInside()
        {
            if (m_Control.IsDisposed || !m_Control.IsHandleCreated || !m_Control.Visible) return false;
            Rectangle bounds = m_Control.RectangleToScreen(m_Control.ClientRectangle);
            return bounds.Contains(Control.MousePosition);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            bool inside = IsCursorInside();
            if (inside == m_IsInside) return;
            m_IsInside = inside;
            EventHandler handler = inside ? MouseEnterT : MouseLeaveT;
            if (handler != null) handler(m_Control, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Dispose();
                m_Timer = null;
            }
        }
    }
}

/*
 * Builds a progress window for subclasses and tracks whether it was closed. NewProgressForm clears
 * m_Cancel and subscribes to the window's DoFreshParenForm event. The handler sets m_Cancel and
 * closes the window, so m_Cancel is the state other code reads.
 */
using System.Windows.Forms;
using ZENTANOR.EvlaTo;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo
{
    public class MemberRebar
    {
        #region 进度条操作
        /// <summary>
        /// 新申请进度条并打开
        /// </summary>
        /// <param name="strMsg"></param>
        /// <param name="intCount"></param>
        protected void NewProgressForm(string strMsg, int intCount)
        {
            m_Cancel = false;
            m_ProgressForm = new ProgressForm(intCount, strMsg);
            ((DataTransfersForm)m_ProgressForm).DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
            // A count of zero or less leaves the window built and subscribed but never shown.
            if (intCount > 0)
            {
                m_ProgressForm.Show();
            }
        }
        /// <summary>
        /// 事件处理代理,用于关闭进度条
        /// </summary>
        /// <param name="e"></param>
        protected void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }

        protected ProgressForm m_ProgressForm;
        protected bool m_Cancel; // 是否取消进度条
        #endregion
        public MemberRebar()
        {
        }

    }
}

/*
 * Shows message dialogs in two ways. The instance method opens a modal MessageShowForm and keeps a
 * per-instance flag recording whether the user asked not to see it again. The static helpers wrap
 * MessageBox with a fixed caption and turn the clicked button into a bool. The flag is read before
 * each ShowInfomationCheck call and written after it, and ResetIsContinue clears it so the dialog
 * can appear again.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.DotNetDll
{
    public class MessageShowBase
    {
        /// <summary>
        /// Starts false. Once the form sets it true, every later ShowInfomationCheck on this
        /// instance returns without showing anything until ResetIsContinue is called.
        /// </summary>
        private Boolean __NoContinueShow = false;
        
        /// <summary>
        /// 显示普通消息筐,带是否继续复选后,如果没有选择继续则进行显示,否则不显示
        /// 备注:不能涉及到当前文件
        /// </summary>
        /// <param name="strText">显示信息</param>
        public void ShowInfomationCheck(string strText)
        {
            if (__NoContinueShow == false)
            {
                MessageShowForm form = new MessageShowForm(strText);
                // ShowDialog blocks until the form closes, so NoContinueShow is read only after
                // the user has made a choice.
                form.ShowDialog();
                //获取是否继续显示
                __NoContinueShow = form.NoContinueShow;
            }
        }
        public void ResetIsContinue()
        {
            __NoContinueShow = false;
        }
        /// <summary>
        /// 显示一般消息筐
        /// </summary>
        /// <param name="strText">信息</param>
        public static void Infomation(String strText)
        {
            MessageBox.Show(strText, "示例公司", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="strText">信息</param>
        public static void Error(String strText)
        {
            MessageBox.Show(strText, "示例公司", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// 显示询问消息
        /// </summary>
        /// <param name="strText">信息</param>
        /// <returns>询问结果</returns>
        public static Boolean Question(String strText)
        {
            return MessageBox.Show(strText, "示例公司", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
        /// <summary>
        /// 显示确认消息
        /// </summary>
        /// <param name="strText">信息</param>
        /// <returns>确认结果</returns>
        public static Boolean Confirm(String strText)
        {
            // Only OK gives true; Cancel or closing the box gives false.
            return MessageBox.Show(strText, "示例公司", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }
        /// <summary>
        /// 显示重试消息
        /// </summary>
        /// <param name="strText">信息</param>
        /// <returns>重试结果</returns>
        public static Boolean Retry(String strText)
        {
            return MessageBox.Show(strText, "示例公司", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Retry;
        }
    }
}

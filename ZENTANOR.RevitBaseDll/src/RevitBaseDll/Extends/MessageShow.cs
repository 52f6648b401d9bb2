/*
 * Shows messages in a Revit TaskDialog, or in a TErrorSupport window for exceptions, through a set
 * of static Show overloads. The dictionary and Element overloads first format their input as text
 * lines, and most overloads hand off to Show(title, message) or call TaskDialog.Show directly.
 * Where a dialog needs a title and none or an empty one is given, the same fixed default title is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.ErrorSupports;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 显示TaskDialog对话框
    /// </summary>
    public class MessageShow : MessageShowBase
    {
        
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框,显示参数
        /// </summary>
        /// <param name="parameters">参数列表</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(Dictionary<string, string> parameters)
        {
            // Each pair becomes one line of key, a full-width colon and value; an empty dictionary
            // yields an empty message, and a null one throws in the foreach.
            StringBuilder strParameters = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                strParameters.AppendLine(pair.Key + " ：" + pair.Value);
            }
            // An empty title makes the two-string overload fall back to the default title.
            return MessageShow.Show(string.Empty, strParameters.ToString());
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框,显示参数
        /// </summary>
        /// <param name="elements">Element对象参数</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(Autodesk.Revit.DB.Element[] elements)
        {
            // Lists only each element's Id, one per line; a null array throws in the foreach.
            StringBuilder strParameters = new StringBuilder();
            foreach (Autodesk.Revit.DB.Element pair in elements)
            {
                strParameters.AppendLine(pair.Id.ToString());
            }
            return MessageShow.Show(string.Empty, strParameters.ToString());
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strMessage">对话框消息</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strMessage)
        {
            // The message goes through the two-string overload with an empty title, so the default
            // title is shown.
            return MessageShow.Show(string.Empty, strMessage);
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(Exception ex)
        {
            // Exceptions use the TErrorSupport form instead of a TaskDialog; OK maps to
            // TaskDialogResult.Ok and any other dialog result, such as closing the window, maps to
            // Cancel.
            TErrorSupport errorSupports = new TErrorSupport(string.Empty, ex);
            if (DialogResult.OK == errorSupports.ShowDialog())
            {
                return TaskDialogResult.Ok;
            }
            return TaskDialogResult.Cancel;
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strMessage">对话框消息</param>
        /// <param name="ex">异常信息</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strMessage, Exception ex)
        {
            // Same mapping as the exception-only overload, with strMessage also passed to the
            // form.
            TErrorSupport errorSupports = new TErrorSupport(strMessage, ex);
            if (DialogResult.OK == errorSupports.ShowDialog())
            {
                return TaskDialogResult.Ok;
            }
            return TaskDialogResult.Cancel;
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strMessage">对话框消息</param>
        /// <param name="buttons">TaskDialog窗体中上的对话框显示的按钮</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strMessage, TaskDialogCommonButtons buttons)
        {
            // The title is always the default one here; callers needing another title use the
            // overload that takes strTitle.
            string strTitle = "示例工作室";
            return TaskDialog.Show(strTitle, strMessage, buttons,
                TaskDialogResult.None);
        }
        /// <summary>
        ///  显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strMessage">对话框消息</param>
        /// <param name="buttons">TaskDialog窗体中上的对话框显示的按钮</param>
        /// <param name="defaultButton">默认返回值</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strMessage,
            TaskDialogCommonButtons buttons,
            TaskDialogResult defaultButton)
        {
            // Same as above, with a caller-chosen default button.
            string strTitle = "示例工作室";
            return TaskDialog.Show(strTitle, strMessage, buttons, defaultButton);
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strTitle">TaskDialog窗体名</param>
        /// <param name="strMessage">对话框消息</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strTitle, string strMessage)
        {
            // Only a null or empty title is replaced; a whitespace title is kept as given.
            if (string.IsNullOrEmpty(strTitle))
            {
                strTitle = "示例工作室";
            }
            return TaskDialog.Show(strTitle, strMessage);
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strTitle">TaskDialog窗体名</param>
        /// <param name="strMessage">对话框消息</param>
        /// <param name="buttons">TaskDialog窗体中上的对话框显示的按钮</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strTitle, string strMessage, TaskDialogCommonButtons buttons)
        {
            // Same title rule as the two-string overload before showing the chosen buttons.
            if (string.IsNullOrEmpty(strTitle))
            {
                strTitle = "示例工作室";
            }
            return TaskDialog.Show(strTitle, strMessage, buttons, TaskDialogResult.None);
        }
        /// <summary>
        /// 显示Revit8插件TaskDialog对话框
        /// </summary>
        /// <param name="strTitle">TaskDialog窗体名</param>
        /// <param name="strMessage">对话框消息</param>
        /// <param name="buttons">TaskDialog窗体中上的对话框显示的按钮</param>
        /// <param name="defaultButton">默认返回值</param>
        /// <returns>点击按钮返回值</returns>
        public static TaskDialogResult Show(string strTitle, string strMessage,
            TaskDialogCommonButtons buttons,
            TaskDialogResult defaultButton)
        {
            
            // The fullest overload: apart from the title fallback, every argument reaches
            // TaskDialog.Show unchanged.
            if (string.IsNullOrEmpty(strTitle))
            {
                strTitle = "示例工作室";
            }
            return TaskDialog.Show(strTitle, strMessage, buttons, defaultButton);
        }
    }
}

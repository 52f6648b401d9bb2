using System;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 异常扩展
    /// </summary>
    public static class ExceptionExtend
    {
        /// <summary> 在错误窗体中显示异常 </summary>
        public static TaskDialogResult Show(this Exception ex)
        {
            return MessageShow.Show(ex);
        }
    }
}

/*
 * Entry points for the ZJ setup commands. Execute works modelessly: if a cached setup exists, it
 * only reshows and activates that form, and it refuses a different type while one is open.
 * Otherwise it asks for a detail type and shows a new setup form owned by the Revit main window.
 * ExecuteModal repeats a modal setup dialog and builds a connection on each OK. In both methods,
 * cancelling any dialog counts as Succeeded.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitColumn.STS
{
    #region 插件入口
    /// <summary>
    /// 插件入口
    /// </summary>
    public class ZJCmds
    {
        
        /// <summary>
        /// 插件
        /// </summary>
        public static Result Execute(ZJTypes zjType, ExternalCommandData commandData,ref string message, ElementSet elements)
        {
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            // The handle wraps the Revit main window as the owner, so modeless forms stay on top
            // of Revit.
            System.IntPtr mainWindowHandle = RevitProcess.GetMainWindowHandle();
            // A non-null cache means a setup window from an earlier call still exists. That call
            // is brought back instead of starting a second one.
            if (ZJSetupCache.Default != null)
            {
                if (ZJSetupCache.Default.ZJType != zjType)
                {
                    message = "一次只能执行一个命令";
                    return Result.Failed;
                }
                // The form may have been hidden rather than closed, so it is shown again before
                // being activated.
                if (!ZJSetupCache.Default.OwnerForm.Visible)
                    ZJSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(mainWindowHandle));
                ZJSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }

            SelectZjDetailTypes select = new SelectZjDetailTypes(zjType);
            // Cancelling the detail-type choice returns Succeeded rather than Cancelled or Failed.
            if (select.ShowDialog() != DialogResult.OK)
            {
                return Result.Succeeded;
            }

            ISTSZJSetup setup = null;
            // Both known types build the same setup class and differ only in the type argument.
            // Any other value leaves setup null, so no form is shown.
            switch (zjType)
            {
                case ZJTypes.JiaoJie:
                    setup = new STSZJSetup(zjType, select.ZJTypeDetail);
                    break;
                case ZJTypes.GangJie:
                    setup = new STSZJSetup(zjType, select.ZJTypeDetail);
                    break;
            }
            if (setup!=null)
            {
                setup.OwnerForm.Show(new Win32WindowImpl(mainWindowHandle));
            }
            return Result.Succeeded;

        }

        /// <summary>
        /// 执行模态对话框
        /// </summary>
        public static Result ExecuteModal(ZJTypes zjType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            System.IntPtr mainWindowHandle = RevitProcess.GetMainWindowHandle();
            SelectZjDetailTypes select = new SelectZjDetailTypes(zjType);
            if (select.ShowDialog() != DialogResult.OK)
            {
                return Result.Succeeded;
            }

            ISTSZJSetup setup = null;
            switch (zjType)
            {
                case ZJTypes.JiaoJie:
                    setup = new STSZJSetup(zjType, select.ZJTypeDetail);
                    break;
                case ZJTypes.GangJie:
                    setup = new STSZJSetup(zjType, select.ZJTypeDetail);
                    break;
            }
            // Unlike in Execute, here a ZJ type outside the switch leaves setup null when this
            // line is reached.
            setup.OwnerForm.StartPosition = FormStartPosition.CenterScreen;
            // Each OK creates a new STSZJCreation with the same setup, so the user can place
            // several connections in turn. The loop ends only when the dialog is dismissed or
            // creation returns Failed, and both cases return Succeeded.
            while(true)
            {
                if (setup.OwnerForm.ShowDialog() != DialogResult.OK)
                {
                    return Result.Succeeded;
                }

                STSZJCreation creation = new STSZJCreation(wrapper, setup);
                if (creation.Create() == Result.Failed)
                {
                    return Result.Succeeded;
                }
            }
        }



    }
    #endregion
}

/*
 * Opens the door or window setup window for a command, or brings back the one already open. A
 * cached setup for another host type cancels the command with a message. A cached setup for the
 * same type has its form shown if hidden and then activated. Otherwise a new MCSetupNew is built
 * for hostType and shown.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.WindowDoor.Forms;

namespace ZENTANOR.WindowDoor.Create
{
    /// <summary>
    /// 创建门窗命令的处理程序。
    /// </summary>
    public class HostElementCmds
    {
        public static Result Execute(
            TelementTypes hostType,
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            // The Revit main window handle is wrapped as the owner of whichever form is shown
            // below.
            IntPtr mainWin = RevitProcess.GetMainWindowHandle();
            if (HostSetupCache.Default != null)
            {
                if (HostSetupCache.Default.HostTelementType != hostType)
                {
                    //只允许一次打开一个命令
                    message = "一次只能执行一个命令";
                    return Result.Cancelled;
                }

                if (!HostSetupCache.Default.OwnerForm.Visible)
                {
                    HostSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(mainWin));
                }
                HostSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }

            IHostEleSetup frmSetup = null;
            frmSetup = new MCSetupNew(hostType);

            if (frmSetup != null)
            {
                frmSetup.OwnerForm.Show(new Win32WindowImpl(mainWin));
            }

            return Result.Succeeded;
        }
    }
}

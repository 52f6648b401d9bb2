/*
 * Opens or brings forward a single modeless curtain wall setup window owned by the Revit main
 * window. A setup held in the shared static cache blocks a request for a different kind with a
 * message, while a request for the same kind re-shows its form if hidden and activates it. With
 * nothing cached, a new setup object is built for the requested kind and its form is shown.
 */
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RAWall.Forms;
using ZENTANOR.RAWall.Service;

namespace ZENTANOR.RAWall.Creation
{
    /// <summary>
    /// 幕墙命令
    /// </summary>
    public class CurtainWallCmds
    {
        public static Result Execute(
            CurtainNormerTypes normerType,
            ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            var pWnd = RevitProcess.GetMainWindowHandle();

            // The cached setup is shared across command calls, so only one setup window of any
            // kind can be open at once.
            if (CWallSetupCache.Default != null)
            {
                if (CWallSetupCache.Default.NormerType != normerType)
                {
                    message = "一次只能执行一个命令";
                    return Result.Failed;
                }
                if (!CWallSetupCache.Default.OwnerForm.Visible)
                    CWallSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(pWnd));
                CWallSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }

            ICurtainWallSetup cSetup = null;
            // Both listed kinds build the same setup class and differ only in the kind passed in;
            // any other kind leaves cSetup null, nothing is shown, and the command still reports
            // success.
            switch (normerType)
            {
                case CurtainNormerTypes.Curtain:
                    cSetup = new CurtainWallSetupEx(normerType);
                    break;
                case CurtainNormerTypes.WallCurtain:
                    cSetup = new CurtainWallSetupEx(normerType);
                    break;
            }

            if (cSetup != null)
            {
                cSetup.OwnerForm.Show(new Win32WindowImpl(pWnd));
            }
            return Result.Succeeded;
        }
    }
}

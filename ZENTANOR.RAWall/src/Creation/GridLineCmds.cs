/*
 * Shows a single modeless curtain grid line setup window owned by the Revit main window. If a
 * setup is already cached, its form is re-shown when hidden and then activated. Otherwise a new
 * setup is created and its form shown. Unlike the curtain wall command, there is no check on which
 * kind of setup is cached.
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
    /// 幕墙网格线命令
    /// </summary>
    public class GridLineCmds
    {
        public static Result Execute(
            ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            var pWnd = RevitProcess.GetMainWindowHandle();

            if (CGridLineSetupCache.Default != null)
            {
                // Showing a hidden form again with the Revit window as owner keeps it above Revit.
                if (!CGridLineSetupCache.Default.OwnerForm.Visible)
                    CGridLineSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(pWnd));
                CGridLineSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }

            IGridLineSetup cSetup = new GridLineSetup();
            cSetup.OwnerForm.Show(new Win32WindowImpl(pWnd));
            return Result.Succeeded;
        }
    }
}

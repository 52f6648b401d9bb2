/*
 * Opens one setup window per foundation command, chosen by foundation kind. Execute first checks
 * FoundSetupCache.Default. If a cached setup has a different kind, the command fails with a
 * message. If it has the same kind, its form is reshown and activated. Otherwise a setup object is
 * created for the kind, and its OwnerForm is shown with the handle from
 * RevitProcess.GetMainWindowHandle as owner. Finally that main window is sent to the foreground.
 */
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.Foundation.Forms;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Foundation
{
    public class FoundationCmds
    {
        /// <summary>
        /// Shared entry for the foundation commands; message is written only when a setup of a
        /// different kind is already cached.
        /// </summary>
        public static Result Execute(ExternalDataWrapper wrapper, FoundationTypes foundType, ExternalCommandData commandData,ref string message,ElementSet elements)
        {
            var processHandle = RevitProcess.GetMainWindowHandle();
            // A setup window already open blocks any other foundation kind; the same kind reuses
            // it.
            if (FoundSetupCache.Default != null)
            {
                if (FoundSetupCache.Default.FoundationType != foundType)
                {
                    message = "一次只能执行一个命令";
                    return Result.Failed;
                }
                // Owning the form by the main window keeps it above that window.
                if (!FoundSetupCache.Default.OwnerForm.Visible)
                    FoundSetupCache.Default.OwnerForm.Show(new Win32WindowImpl(processHandle));
                // Activate runs whether the form was hidden and just reshown or already visible,
                // so either way it comes to the front.
                FoundSetupCache.Default.OwnerForm.Activate();
                return Result.Succeeded;
            }
            IFoundationSetup iFoundation = null;
            // The three kinds mapped to ByPoint and the two mapped to ByCurve pass foundType to
            // their constructor, while the other four setup classes take no arguments.
            switch (foundType)
            {
                case FoundationTypes.独立基础:
                case FoundationTypes.杯口基础:
                case FoundationTypes.锥形基础:
                    iFoundation = new ByPoint(foundType);
                    break;
                case FoundationTypes.条形基础:
                case FoundationTypes.坡屋面基础:
                    iFoundation = new ByCurve(foundType);
                    break;
                case FoundationTypes.WallBar:
                    iFoundation = new WallBarSetup();
                    break;
                case FoundationTypes.StakeBar:
                    iFoundation = new ColumnBarSetup();
                    break;
                case FoundationTypes.Support:
                    iFoundation = new SupportSetup();
                    break;
                case FoundationTypes.SelfColumn:
                    iFoundation = new SelfStakeSetup();
                    break;
                case FoundationTypes.SelfColumn_NoStruct:
                    iFoundation = new StakeFoudSetup();
                    break;
                // Other kinds open no window, yet still report success.
                default:
                    break;
            }
            // iFoundation stays null only for kinds that fall to the default branch.
            if (iFoundation != null)
            {
                iFoundation.OwnerForm.Show(new Win32WindowImpl(processHandle));
            }
            // Runs even when no window opened, returning focus to the main window.
            Win32APIMethod.SetForegroundWindow(new HandleRef(null, processHandle));
            return Result.Succeeded;
        }
    }
}

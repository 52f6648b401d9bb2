/*
 * Opens the column placement setup window for a ColumnTypes value. Execute shows the window
 * modelessly under Revit's main window and allows only one open setup at a time through
 * ColumnSetupCache.Default. ExecuteModal shows it as a dialog and runs STSColumnCreation after
 * each OK, until creation reports Cancelled or the dialog closes without OK.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitColumn;

namespace ZENTANOR.RevitColumn.STS
{
    public class ColumnCmds
    {
        public static Autodesk.Revit.UI.Result Execute(ColumnTypes beamType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            //比较耗性能
            IntPtr pEptr = DotNetDll.RevitProcess.GetMainWindowHandle();
            // If a setup is already cached, a request for a different type is refused with a
            // message, and a request for the same type shows and activates the existing window
            // instead of building a new one.
            if (ColumnSetupCache.Default != null)
            {
                if (ColumnSetupCache.Default.ColumnType != beamType)
                {
                    message = "一次只能执行一个命令";
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                else
                {
                    if (!ColumnSetupCache.Default.OwnerForm.Visible)
                        ColumnSetupCache.Default.OwnerForm.Show(new DotNetDll.Win32WindowImpl(pEptr));
                    ColumnSetupCache.Default.OwnerForm.Activate();
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
            }

            // Only ColumnTypes.Single builds a setup; for any other value nothing is shown and
            // Succeeded is still returned.
            ISTSColumnSetup setup = null;
            switch (beamType)
            {
                case ColumnTypes.Single://单个布置
                    setup = new STSColumnSetup(wrapper);
                    break;

                default:
                    break;
            }
            if (setup != null)
            {
                // Show is used rather than ShowDialog, so the command returns while the window
                // stays open over Revit.
                setup.OwnerForm.Show(new DotNetDll.Win32WindowImpl(pEptr));
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        public static Autodesk.Revit.UI.Result ExecuteModal(ColumnTypes beamType, ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            ExternalDataWrapper wrapper = new ExternalDataWrapper(commandData);
            //比较耗性能
            DotNetDll.RevitProcess.GetMainWindowHandle();

            ISTSColumnSetup setup = null;
            switch (beamType)
            {
                case ColumnTypes.Single://单个布置
                    setup = new STSColumnSetup(wrapper);
                    break;
            }
            // The dialog reopens after each creation so several columns can be placed in one
            // command; any creation result other than Cancelled loops back to the dialog.
            while (true)
            {
                if (setup.OwnerForm.ShowDialog() != DialogResult.OK)
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                else
                {
                    var beamCreator = new STSColumnCreation(wrapper, setup);
                    var rst = beamCreator.Create();
                    if (rst == Autodesk.Revit.UI.Result.Cancelled)
                    {
                        break;
                    }
                }
            }
            return Autodesk.Revit.UI.Result.Succeeded;

        }
    }
}

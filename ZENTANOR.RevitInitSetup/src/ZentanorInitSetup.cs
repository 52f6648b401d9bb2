/*
 * Opens the initialization dialog after the shared command setup and a switch to a plan view. When
 * the dialog closes with Abort, it sends the keystrokes "KS" to the window handle held by the base
 * command. Exceptions are returned to Revit as Failed with their message.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using EventArgs = System.EventArgs;
using DataFormats = System.Windows.Forms.DataFormats;
using TR = Autodesk.Revit.UI.Result;

namespace ZENTANOR.RevitInitSetup
{
    /// <summary>
    /// 初始化软件
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorInitSetup : RevitBaseDll.Extends.ExternalCommand
    {
        public override TR Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == TR.Cancelled) return TR.Cancelled;
            // If GoToPlanView returns false, the command ends as Cancelled before any dialog is
            // shown.
            if (!wrapper.Doc.GoToPlanView()) return TR.Cancelled;
            try
            {
                InitSetup.InitSetups initForm = new InitSetup.InitSetups();
                // Only Abort triggers the key press; any other dialog result ends the command as
                // Succeeded.
                if (initForm.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                {
                    // 执行“KS”快捷键
                    DotNetDll.PressHelper.KeyPress(activeHandle, "KS");
                }
            }
            catch (Exception ec)
            {
                message = ec.Message;
                return TR.Failed;
            }
            return TR.Succeeded;
        }
    }
}

/*
 * Shows the custom shortcut-key form as a modal dialog owned by the base command's window, but
 * only when the form's IsExists check passes; otherwise the command ends as Succeeded without
 * showing anything.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using EventArgs = System.EventArgs;
using TR = Autodesk.Revit.UI.Result;

namespace ZENTANOR.RevitInitSetup
{
    /// <summary>
    /// 自定义快捷键
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorShortcutKey : RevitBaseDll.Extends.ExternalCommand
    {
        public override TR  Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A Cancelled result from the shared setup ends the command before the form is built.
            if (base.Execute(commandData, ref message, elements) == TR.Cancelled) return TR.Cancelled;
            try
            {
                ShortcutKeyForm shortcutKeyForm = new ShortcutKeyForm();
                if(shortcutKeyForm.IsExists())
                    shortcutKeyForm.ShowDialog(this.winImpl);
            }
            catch (Exception ec)
            {
                // Any exception from building or showing the form reaches Revit as Failed with its
                // message.
                message = ec.Message;
                return TR.Failed;
            }
            return TR.Succeeded;
        }
        
    }
}

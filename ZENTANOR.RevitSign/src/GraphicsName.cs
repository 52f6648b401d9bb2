/*
 * Two Revit external commands, one for graphics names and one for drawing levels. Each runs the
 * base Execute, returns Cancelled if that does, and otherwise hands its sign type to
 * ExecuteHelper.Execute.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
	RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSignGraphicsName : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            return ExecuteHelper.Execute(Signs.SignCreateTypes.GraphicsName, commandData, ref message, elements);
        }
    }

    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorDrawLevels : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            // This switches to a plan view through the inherited wrapper before delegating.
            // ExecuteHelper runs the same check again for DrawLevel, so a false result at either
            // point ends in Cancelled.
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;
            return ExecuteHelper.Execute(Signs.SignCreateTypes.DrawLevel, commandData, ref message, elements);
        }
    }
}

/*
 * Revit command that creates windows, using the same loop as the door command but with the setup
 * dialog set to the window type. It shows the dialog, runs HostEleCreate with its settings, and
 * repeats until the dialog is cancelled, then reports success.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor.Forms;
using ZENTANOR.WindowDoor.Create;

namespace ZENTANOR.WindowDoor
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWindow : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // 继承自IExternalCommand接口的函数
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
                return Autodesk.Revit.UI.Result.Cancelled;
			
			// A single dialog instance is reused on every pass, so the user's previous entries
			// remain between creation rounds.
			MCSetupNew2 hostEleCreate = new MCSetupNew2(TelementTypes.Window,this.wrapper);
            while (true)
            {
                // Any result other than Cancel leads to another HostEleCreate run.
                if (hostEleCreate.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    break;
                }
                HostEleCreate creator = new HostEleCreate(this.wrapper, hostEleCreate);
                creator.Execute();
            }
            
            return Autodesk.Revit.UI.Result.Succeeded;
        }

    }
}

/*
 * Revit command that creates doors. Once the base setup succeeds, it shows the door setup dialog,
 * runs HostEleCreate with that dialog's settings, and repeats this until the dialog is cancelled.
 * It then reports success.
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
    public class ZentanorDoor : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
                return Autodesk.Revit.UI.Result.Cancelled;
			
			// The dialog is created once and shown again on every loop pass, so values entered in
			// one round are still there in the next.
			MCSetupNew2 hostEleCreate = new MCSetupNew2(TelementTypes.Door,this.wrapper);
            while (true)
            {
                // Only Cancel ends the loop; any other dialog result goes on to creation.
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

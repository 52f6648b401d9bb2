/*
 * Runs the shared base command setup and then asks ItalicBeamBus to change beams, mapping any
 * exception to Failed and a normal finish to Succeeded.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;


namespace ZENTANOR.RevitBeam
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorItalicBeam : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
 
            // A Cancelled result from the base setup ends the command before any beam is touched.
            if (Result.Cancelled == base.Execute(commandData, ref message, elements))
            {
                return Result.Cancelled;
            }
            try
            {
                ZENTANOR.RevitBeam.Beams.ItalicBeamBus bu = new ZENTANOR.RevitBeam.Beams.ItalicBeamBus(wrapper);
                bu.ChangeBeam();
            }
            catch
            {
                // The exception is discarded and message is left unchanged.
                return (Result.Failed);
            }
        
            return Result.Succeeded;
        }

        
    }
}

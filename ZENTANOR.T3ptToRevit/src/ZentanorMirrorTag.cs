/*
 * Mirrors tags in the active view through MirrorTag. It opens no transaction of its own before
 * calling MirrorTag.Mirror.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorMirrorTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // A false result from GoToPlanView cancels the command before any tag is mirrored.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            MirrorTag tag = new MirrorTag(wrapper);
            tag.Mirror(wrapper.ActiveView);
            return Result.Succeeded;
        }
        
    }
}

/*
 * Revit command that builds a T3ptDrawProcess from the wrapper, loads Ofcep with the T3PT data
 * stored in the active document and then calls StartDrawFloor. A Cancelled base check ends it
 * early. Exceptions are shown and returned as Failed.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;


namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateT3ptIndex : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // The process is created before Ofcep is loaded, so its constructor runs before
                // the document's data is passed to LoadOfcep.
                T3ptDrawProcess process = new T3ptDrawProcess(wrapper);
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
               
                process.StartDrawFloor();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}

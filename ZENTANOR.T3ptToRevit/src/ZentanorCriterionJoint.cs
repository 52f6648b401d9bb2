/*
 * Revit command that runs joint drawing through T3ptDrawProcess. After the base check it builds
 * the process from the wrapper, loads Ofcep with the active document's T3PT data and starts the
 * joint drawing. Exceptions are shown to the user and returned as Failed.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// Joint drawing with the flag set to false; ZentanorCreateT3ptDraw calls it with true.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCriterionJoint : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                // The loop body always returns on its first pass, so a Cancelled base result exits
                // before the process is created.
                return Result.Cancelled;
            }
            try
            {
                // The process is constructed before LoadOfcep runs, so its constructor runs before
                // the document's T3PT data has been passed to Ofcep.
                T3ptDrawProcess process = new T3ptDrawProcess(wrapper);
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));
               
                // The false argument is the only difference from ZentanorCreateT3ptDraw.
                process.StartDrawJoint(false);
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

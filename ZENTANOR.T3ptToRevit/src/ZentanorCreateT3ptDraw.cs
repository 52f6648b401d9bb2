/*
 * Revit command that runs joint drawing through T3ptDrawProcess. After the base check it builds
 * the process from the wrapper, loads Ofcep with the active document's T3PT data and starts the
 * joint drawing. Exceptions are shown to the user and become Failed.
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
    /// Draws joints with the flag set to true; ZentanorCriterionJoint uses the same call with
    /// false.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateT3ptDraw : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                // The command returns before the process is created when the base Execute reports
                // Cancelled, because the loop body always returns on its first pass.
                return Result.Cancelled;
            }
            try
            {
                // The process is constructed before LoadOfcep runs, so its constructor runs before
                // the document's T3PT data has been passed to Ofcep.
                T3ptDrawProcess process = new T3ptDrawProcess(wrapper);
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                // The only difference from ZentanorCriterionJoint is the true argument.
                process.StartDrawJoint(true);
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

/*
 * Revit command that loads Ofcep with the active document's T3PT data and then asks a
 * T3ptDrawProcess, built from the wrapper, to create the joint view sheet. Base cancellation ends
 * it early.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorCreateJointViewSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                // Here the process is created after Ofcep has been loaded, while the drawing
                // commands create it before loading.
                T3ptDrawProcess process = new T3ptDrawProcess(wrapper);
                process.CreateJointViewSheet();
            }
            catch (Exception)
            {
                // Any exception is swallowed and only Failed is returned, with no message shown,
                // unlike the sibling commands that call MessageShow.Show.
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}

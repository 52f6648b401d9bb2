/*
 * Shows the Design dialog and stores its sSave result in SchemeDataSave.SData, which
 * ZentanorSchemeCompartmentalize requires before it will run.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FormworkBuild.StreamDesign;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorSchemeSetUp : ExternalCommand
    {
        #region Overrides of IExternalCommand
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Cancelled;
            }
            try
            {
                Design designBase = new Design();
                designBase.ShowDialog();
                // The assignment runs however the dialog was closed, replacing any earlier scheme
                // with whatever sSave holds at that point.
                SchemeDataSave.SData = designBase.sSave;
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        #endregion
    }
}

/*
 * Collects a closed boundary from curves chosen in a plan view and opens the Partition dialog with
 * it and the stream segments held in SchemeDataSave.SData. SData is assigned by
 * ZentanorSchemeSetUp after its Design dialog, so that command has to run first. Otherwise the
 * user is told and this command returns Cancelled.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using System.IO;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using ZENTANOR.FrameSection;
using ZENTANOR.FormworkBuild.StreamDesign;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorSchemeCompartmentalize : ExternalCommand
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

                CurveArray curveArray = null;
                // Selection only starts in a plan view; any other view cancels with a message
                // before curves are gathered.
                if (wrapper.Doc.ActiveView.IsPlan())
                {
                    ElementCreateStyle frame = new ElementCreateStyle(wrapper, 0);
                    // A null or empty selection cancels with no message, while curves that leave
                    // the loop open cancel with one, so Partition only receives a closed boundary.
                    List<Curve> curves = frame.GetCreateCurve(ZENTANOR.RevitBaseDll.CreateStyles.CurveSelect);
                    if (curves == null || curves.Count <= 0)
                    {
                        return Result.Cancelled;
                    }
                    CurveLoop curveloop = CurveLoop.Create(curves);
                    if (curveloop.IsOpen())
                    {
                        ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("该区域未封闭，请重试！");
                        return Result.Cancelled;
                    }
                    curveArray = curves.ToCurveArray();
                }
                else
                {
                    ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("请在平面上操作！");
                    return Result.Cancelled;
                }

                Design designBase = new Design();
                List<string> value = new List<string>();
                // This check comes after the boundary is selected, so a missing scheme is only
                // reported once the user has picked curves.
                if (SchemeDataSave.SData == null)
                {
                    ZENTANOR.RevitBaseDll.Extends.MessageShow.Show("请先进行流水段设计！");
                    return Result.Cancelled;
                }
                // streamSegment from the stored scheme replaces the empty list created above and
                // is passed with the boundary to Partition.
                value = SchemeDataSave.SData.streamSegment;
                Partition partition = new Partition(value, curveArray);
                partition.ShowDialog();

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

/*
 * Lets the user pick a wall and, when its location curve is an arc, opens the TemDispose dialog
 * with that arc, its rounded length, the flag true and no direction; a straight wall gets no
 * dialog and still returns Succeeded.
 */
using System;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.FormworkBuild.TempDispose;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorArcWallTemDispose : ExternalCommand
    {
        #region Overrides of IExternalCommand
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A failed base setup is returned as Cancelled, not Failed.
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Cancelled;
            }
            try
            {
                // The pick runs inside a transaction that is committed once a wall is chosen and
                // rolled back when the pick yields null.
                Transaction tran = new Transaction(wrapper.Doc, "PickLine");
                tran.Start();
                //选择墙体
                Wall wall = wrapper.UIApp.PickElement(typeof(Wall), "请选择布板弧墙：", null) as Wall;
                if (wall != null)
                {
                    LocationCurve location = wall.Location as LocationCurve;
                    tran.Commit();
                    if (location.Curve.IsArc())
                    {
                        // The length is converted with ConvertFromAPI and rounded to one decimal,
                        // e.g. 12345.67 becomes 12345.7. The straight-wall command passes false
                        // and a picked direction where this passes true and null.
                        double longth = Math.Round(location.Curve.Length.ConvertFromAPI(), 1);
                        TemDispose form = new TemDispose(longth, true, location.Curve, null);
                        form.ShowDialog();
                    }
                }
                else
                {
                    tran.RollBack();
                }
            }
            catch (System.Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        #endregion
    }
}

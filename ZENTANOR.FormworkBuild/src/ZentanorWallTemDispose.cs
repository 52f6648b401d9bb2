/*
 * Repeatedly asks for a straight line along a wall and a direction point, then opens the
 * TemDispose dialog for that line. The command ends only when one of the picks returns null.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FormworkBuild.BeilengManage;
using Autodesk.Revit.DB;
using ZENTANOR.FormworkBuild.TempDispose;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallTemDispose : ExternalCommand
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
                bool isRepeat = true;
                // Each round opens its own transaction for the picks and commits it before the
                // dialog opens, so no transaction from this command is active while the dialog
                // runs.
                while (isRepeat)
                {
                    Transaction tran = new Transaction(wrapper.Doc, "PickLine");
                    tran.Start();

                    // 选择点
                    Line curve = wrapper.UIApp.PickLine("请输入直墙模板布置起点（选取墙边上一点）：", "请输入直墙模板布置终点（选取墙边上一点）：");
                    // A null line or point means the pick was abandoned: the transaction is rolled
                    // back and the command returns Succeeded rather than Cancelled.
                    if (curve == null)
                    {
                        isRepeat = false;
                        tran.RollBack();
                        return Result.Succeeded;
                    }
                    // 选择方向
                    XYZ pPoint = wrapper.UIApp.PickPointT("请选择背楞方向：");
                    if (pPoint == null)
                    {
                        isRepeat = false;
                        tran.RollBack();
                        return Result.Succeeded;
                    }
                    // dir is the unit vector from the point VerticalPoint returns on the line
                    // toward the picked point; normalizing drops the distance, so only the
                    // direction reaches TemDispose.
                    XYZ midPoint = curve.VerticalPoint(pPoint);
                    XYZ dir = (pPoint - midPoint).Normalize();
                    tran.Commit();

                    // The length is converted with ConvertFromAPI and rounded to one decimal. The
                    // flag false and the picked dir are what set this apart from the arc command,
                    // which passes true and null.
                    double wallLong = Math.Round(curve.Length.ConvertFromAPI(), 1);
                    TemDispose form = new TemDispose(wallLong, false, curve, dir);
                    form.ShowDialog();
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

/*
 * Revit command that collects every wall in the document, drops walls whose name contains a fixed
 * text and walls whose type Function is not Exterior, then shows the remaining walls in a modal
 * list dialog. The two filters run in turn on the same list.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using ZENTANOR.RevitWall.WallList;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorOsWallListCreat : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            List<Wall> ele = wrapper.Doc.FilterElements<Wall>();
            ele.RemoveAll(p => p.Name.Contains("幕墙"));
            // FUNCTION_PARAM holds the WallFunction value, where 1 is Exterior, so a wall whose
            // type reads 0 (Interior) is removed here.
            ele.RemoveAll(p => !(p.WallType.GetParameterInteger( BuiltInParameter.FUNCTION_PARAM) == 1));
            string name = "外墙";
            WallList.WallListCreat OsWallPoint = new WallList.WallListCreat(ele, name);
            OsWallPoint.ShowDialog();
            // Succeeded is returned whatever the dialog result, even when the filtered list is
            // empty.
            return Result.Succeeded;
        }
    }
}

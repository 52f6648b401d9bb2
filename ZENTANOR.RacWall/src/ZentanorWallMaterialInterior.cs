/*
 * Interior counterpart of the exterior wall-material command: it prompts for a window selection of
 * walls, removes curtain walls by name, keeps only types whose function is 0
 * (WallFunction.Interior), and returns the result of
 * WallMaterialInteriorOper.WallMaterialInterior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using ZENTANOR.RacWall.Walls;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacWall
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallMaterialInterior : ExternalCommand
    {
        public override Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            // Built outside the try, so an exception from this constructor is not turned into
            // Failed.
            WallMaterialInteriorOper wallMaterialInteriorOper = new WallMaterialInteriorOper(this.wrapper);
            try
            {
                List<Wall> wallList = new List<Wall>();
                foreach (Element element in this.wrapper.UIApp.WindowSelectElement("请框选内墙", SelectionFilters.Wall))
                    wallList.Add(element as Wall);
                // Curtain walls are recognized only by the substring "幕墙" in the wall name.
                wallList.RemoveAll(p => p.Name.Contains("幕墙"));
                // Keeps only interior-function types, for example removing a wall whose type
                // function is 1 (Exterior).
                wallList.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != 0);
                return wallMaterialInteriorOper.WallMaterialInterior(wallList);
            }
            catch
            {
                // Any exception in selection, filtering or the operation ends the command as
                // Failed.
                return Result.Failed;
            }
        }
    }
}

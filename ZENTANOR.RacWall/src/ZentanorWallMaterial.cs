/*
 * Revit command that has the user window-select walls, drops curtain walls and interior-function
 * types, and returns the result of WallMaterialOper.WallMaterial on what remains.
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
    public class ZentanorWallMaterial : ExternalCommand
    {
        public override Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            // Returns Cancelled before any selection prompt when the base command reports
            // Cancelled.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            WallMaterialOper wallMaterialOper = new WallMaterialOper(this.wrapper);
            try
            {
                List<Wall> wallList = new List<Wall>();
                foreach (Element element in this.wrapper.UIApp.WindowSelectElement("请框选外墙", SelectionFilters.Wall))
                    wallList.Add(element as Wall);
                wallList.RemoveAll(p => p.Name.Contains("幕墙"));
                // FUNCTION_PARAM 0 is WallFunction.Interior in the Revit API, so only non-interior
                // types are kept; the interior command uses the opposite test.
                wallList.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) == 0);
                return wallMaterialOper.WallMaterial(wallList);
            }
            catch
            {
                // Any exception from selection, filtering or the material operation is reported as
                // Failed, and message is not set.
                return Result.Failed;
            }
        }
    }
}

/*
 * Derives from WallMaterialOper and adds only a constructor, which passes the wrapper to the base
 * and also assigns it to the wrapper field.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ZENTANOR.RevitBaseDll.Extends;
using Element = Autodesk.Revit.DB.Element;
using OperationCanceledException = Autodesk.Revit.Exceptions.OperationCanceledException;

namespace ZENTANOR.RacWall.Walls
{
    public class WallMaterialInteriorOper : WallMaterialOper
    {
        public WallMaterialInteriorOper(ExternalDataWrapper wrapper) : base(wrapper)
        {
            this.wrapper = wrapper;
        }
    }
}

/*
 * Holds process-wide static caches of floor and wall types keyed by string. Nothing here fills or
 * clears them.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;


namespace ZENTANOR.RevitBaseDll.Extends
{
    public class CacheHelper
    {
        public static Dictionary<string, FloorType> CacheFloorTypes = new Dictionary<string, FloorType>();
        public static Dictionary<string, WallType> CacheWallTypes = new Dictionary<string, WallType>();
    }
}

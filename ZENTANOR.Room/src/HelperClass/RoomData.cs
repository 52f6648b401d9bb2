/*
 * Plain struct pairing a room's area with its name.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Room.HelperClass
{
    /// <summary>
    /// 当前房间信息
    /// </summary>
    struct RoomData
    {
        public double Area;
        public string name;
    }
}

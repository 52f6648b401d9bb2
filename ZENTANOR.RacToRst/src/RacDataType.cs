/*
 * Kind tags stored in BaseRacData.Type, numbered 1 to 9 so that the default 0 matches none.
 */
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Events;

using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum RacDataType
    {
        Level = 1,
        Grid = 2,
        Beam = 3,
        /// <summary>
        /// Columns are split into two kinds here, ArcColumn and StColumn, unlike the single Column
        /// in DataType.
        /// </summary>
        ArcColumn = 4,
        StColumn = 5,
        Wall = 6,
        Floor = 7,
        RoofBase = 8,
        WindowAndDoor = 9
    }
}

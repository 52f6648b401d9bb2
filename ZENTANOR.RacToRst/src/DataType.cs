/*
 * Element categories numbered from 1, so the default 0 names none; the numbers differ from
 * RacDataType, where Beam is 3.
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
    /// 构件类型
    /// </summary>
    public enum DataType
    {
        Beam = 1,
        Column = 2,
        Wall = 3,
        Floor = 4,
    }
}

/*
 * Window or door record tied to a host element by id, name and a numeric type code, with one or
 * two located points.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 外墙内窗、外墙外门数据
    /// </summary>
    public class WindowAndDoorRacData : BaseRacData
    {
        public WindowAndDoorRacData() 
        { 
            // The tag is set here, so a new instance is marked WindowAndDoor without the caller
            // assigning Type.
            this.Type = RacDataType.WindowAndDoor;
        }
        //Revit中数据 id
        public int HostId { get; set; } 
        //Revit中数据 名称
        public string Name { get; set; }
        public int HostType { get; set; } 
        //窗或门在墙(内)上的点
        public XYZ Point1 { get; set; }
        //门在墙(外)上的点 
        public XYZ Point2 { get; set; }

    }
        
}

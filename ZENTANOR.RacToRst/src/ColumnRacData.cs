/*
 * Column record holding a placement point, rotation angle, height and named numeric parameters, on
 * top of the inherited Type tag.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 柱数据
    /// </summary>
    public class ColumnRacData : BaseRacData
    {
        public XYZ LocationPoint { get; set; }
        public double Angle { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// Null until a caller assigns a dictionary.
        /// </summary>
        public Dictionary<string, double> Parameters { get; set; }
    }
}

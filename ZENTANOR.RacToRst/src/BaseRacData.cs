/*
 * Base record for exchanged data, carrying a kind tag in Type.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 基本数据
    /// </summary>
    public class BaseRacData
    {
        /// <summary>
        /// Unless a derived constructor or a caller sets it, it is 0, which names no RacDataType
        /// member.
        /// </summary>
        public RacDataType Type { get; set; }
    }
}

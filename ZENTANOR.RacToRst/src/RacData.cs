/*
 * Top-level record that groups any number of BaseRacData records in Datas and is itself tagged
 * through the inherited Type.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// 总数据格式
    /// </summary>
    public class RacData : BaseRacData
    {
        /// <summary>
        /// Null until assigned; items may be of any derived record type.
        /// </summary>
        public List<BaseRacData> Datas { get; set; }
    }
}

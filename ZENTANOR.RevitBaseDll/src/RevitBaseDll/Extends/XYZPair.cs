using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 起点与终点
    /// </summary>
    public class XYZPair
    {
        public XYZPair()
        {
        }

        public XYZPair(XYZ start, XYZ end)
        {
            Start = start;
            End = end;
        }

        /// <summary> 起点 </summary>
        public XYZ Start { get; set; }

        /// <summary> 终点 </summary>
        public XYZ End { get; set; }
    }
}

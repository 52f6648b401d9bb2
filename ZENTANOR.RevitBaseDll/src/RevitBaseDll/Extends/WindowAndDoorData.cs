using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 墙上门窗的数据，用于在新墙上重新放置
    /// </summary>
    public class WindowAndDoorData
    {
        /// <summary> 宿主 </summary>
        public Element Host { get; set; }

        /// <summary> 门窗类型 </summary>
        public FamilySymbol Symbol { get; set; }

        /// <summary> 所在标高 </summary>
        public Level CreateLevel { get; set; }

        /// <summary> 放置点 </summary>
        public XYZ CreatePoint { get; set; }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 房间标记类型
    /// </summary>
    public static class RoomTagTypeExtend
    {
        /// <summary> 文档中的房间标记类型 </summary>
        public static List<RoomTagType> RoomTagTypesEx(this Document doc)
        {
            return doc.FilterElements<RoomTagType>();
        }
    }
}

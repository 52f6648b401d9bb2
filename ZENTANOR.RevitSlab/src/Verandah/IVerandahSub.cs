using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 阳台边接口
    /// </summary>
    public interface IVerandahSub
    {
        /// <summary>
        /// 阳台边
        /// </summary>
        /// <param name="floor">楼板</param>
        /// <param name="ca">线集</param>
        /// <param name="start">赋值索引，外侧开始边</param>
        /// <param name="end">赋值索引，外侧结束边</param>
        /// <param name="level">标高</param>
        /// <param name="slabOffset">楼板偏移量</param>
        /// <param name="IsBeamVerandah">是否以梁定位</param>
        /// <returns>板边单元</returns>
        List<Element> CreateVerandahSub(Floor floor, CurveArray ca, int start, int end, Level level, double slabOffset, bool IsBeamVerandah);
    }
}

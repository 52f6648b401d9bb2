using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Data;

namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 阳台墙接口
    /// </summary>
    public interface IVerandahWall
    {
        /// <summary>
        /// 获得阳台墙参数
        /// </summary>
        /// <returns></returns>
        DataTable GetSectionPara();

        /// <summary>
        /// 创建阳台墙
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="ca">线集</param>
        /// <param name="start">外侧开始边</param>
        /// <param name="end">外侧结束边</param>
        /// <param name="level">标高</param>
        /// <param name="slabOffset">楼板偏移量</param>
        /// <param name="dicPara">参数:墙1高(Height1)  墙2高(Height2)  墙1厚(Thick1)  墙2厚(Thick2)  zX:轴偏移(ZX)  zY:轴偏移(ZY)</param>
        /// <returns></returns>
        List<Element> CreateVerandahSub(Document doc, CurveArray ca, int start, int end, Level level, double slabOffset, Dictionary<string, double> dicPara);
    }
}

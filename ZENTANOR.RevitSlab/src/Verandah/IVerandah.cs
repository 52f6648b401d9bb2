using System.Collections.Generic;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 阳台接口
    /// </summary>
    public interface IVerandah
    {
        /// <summary>
        /// 获得阳台参数
        /// </summary>
        /// <returns></returns>
        DataTable GetSectionPara();

        /// <summary>
        /// 获得线集
        /// </summary>
        /// <param name="locationWay">定位方式:墙边定位,梁底定位</param>
        /// <param name="dicPara">参数:长(Len)  宽(Width)  角度(Angle)  半径(R)  Y轴偏移(Y)  宽度1(Width1)  宽度2(Width2) )--和创建阳台的键一致</param>
        /// <returns></returns>
        Autodesk.Revit.DB.CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara);

        /// <summary>
        /// 外侧开始边，赋值索引，默认从0开始
        /// </summary>
        int OutSideStart { get; }

        /// <summary>
        /// 外侧结束边，赋值索引，默认从0开始
        /// </summary>
        int OutSideEnd { get; }
    }
}

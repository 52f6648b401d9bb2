using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Data;

namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 阳台梁接口
    /// </summary>
    public interface IVerandahBeam
    {
        /// <summary>
        /// 获得阳台梁参数
        /// </summary>
        /// <returns></returns>
        DataTable GetSectionPara();

        /// <summary>
        /// 创建阳台梁
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="rA">引用集合</param>
        /// <param name="dicPara">参数选项</param>
        /// <returns></returns>
        List<Element> CreateBeam(Document doc, ReferenceArray rA, Dictionary<string, double> dicPara);
    }
}

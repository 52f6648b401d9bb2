using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 多层之间的信息
    /// </summary>
    public class LevelBetweenInfo
    {
        /// <summary>
        /// 终始标高
        /// </summary>
        public Level BaseLevel { get; private set; }

        /// <summary>
        /// 顶层标高
        /// </summary>
        public Level TopLevel { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="baseLevel"></param>
        /// <param name="topLevel"></param>
        public LevelBetweenInfo(Level baseLevel, Level topLevel)
        {
            // Both levels are stored without checks; a null BaseLevel only fails later, when its
            // Document is read.
            this.BaseLevel = baseLevel;
            this.TopLevel = topLevel;
        }

        /// <summary>
        /// 建筑视图可用的图元
        /// </summary>
        public Element[] ArchAvailablyElements { get { return GetAvailablyElements(ViewDisciplineT.Architectural); } }

        /// <summary>
        /// 结构视图可用的图元
        /// </summary>
        public Element[] StruAvailablyElements { get { return GetAvailablyElements(ViewDisciplineT.Structural); } }

        /// <summary>
        /// 获取可用的图元
        /// </summary>
        /// <param name="viewDisciplineT">视图专业</param>
        /// <returns></returns>
        public Element[] GetAvailablyElements(ViewDisciplineT viewDisciplineT)
        {
            // The default trims 10 from the bottom and 10 from the top of the span, in the
            // document's internal length units.
            return GetAvailablyElements(10, -10, viewDisciplineT);
        }

        /// <summary>
        /// 获取可用的图元
        /// </summary>
        /// <param name="baseOffset">下基准偏移 建议为正数</param>
        /// <param name="topOffset">上基准偏移 建议为负数</param>
        /// <param name="viewDisciplineT">视图专业</param>
        /// <returns></returns>
        public Element[] GetAvailablyElements(double baseOffset, double topOffset, ViewDisciplineT viewDisciplineT)
        {
            var doc = BaseLevel.Document;
            var eles = DocumentExtend.GetAvailablyElements(doc, BaseLevel, TopLevel, baseOffset, topOffset, viewDisciplineT);
            // A null result from the lookup becomes an empty array, so callers never receive null.
            if (eles == null)
            {
                eles = new List<Element>();
            }
            return eles.ToArray();
        }
    }
}

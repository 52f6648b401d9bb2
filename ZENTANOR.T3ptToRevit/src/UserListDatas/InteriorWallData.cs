/*
 * Narrows the wall statistics inherited from ExteriorWallData to interior walls, with both
 * constructors setting the base type field to 内墙.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// 内墙统计类
    /// </summary>
    public class InteriorWallData : ExteriorWallData
    {
        /// <summary>
        /// 内墙统计类构造函数
        /// </summary>
        /// <param name="_wrapper">外部命令数据</param>
        public InteriorWallData(ExternalDataWrapper _wrapper)
            : base(_wrapper)
        {
            base.type = "内墙";
        }
        /// <summary>
        /// 内墙统计类构造函数
        /// </summary>
        public InteriorWallData()
        {
            base.type = "内墙";
        }
        /// <summary>
        /// 过滤得到所有内墙
        /// </summary>
        /// <returns>经过过滤获得的内墙元素集合</returns>
        protected override List<Element> GetData()
        {
            List<Wall> list = wrapper.Doc.FilterElements<Wall>((View)null);
            // Walls whose name contains 幕墙 are dropped first, then any whose wall type
            // FUNCTION_PARAM is not 0, which is Interior in Revit's WallFunction enumeration.
            list.RemoveAll(p => p.Name.Contains("幕墙"));
            list.RemoveAll(p => p.WallType.GetParameterInteger(BuiltInParameter.FUNCTION_PARAM) != 0);
            return list.ToList<Element>();
        }
    }
}

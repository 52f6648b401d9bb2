using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 轴网交叉信息集合，每根轴网一项
    /// </summary>
    public class GridCrossInfoSet : List<GridCrossInfo>
    {
        /// <summary>
        /// 该轴网的交叉信息，没有时为 null
        /// </summary>
        public GridCrossInfo GetInfo(Grid grid)
        {
            return Find(info => info.Grid.Id == grid.Id);
        }
    }
}

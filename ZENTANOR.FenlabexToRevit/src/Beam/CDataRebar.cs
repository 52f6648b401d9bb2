using System.Collections.Generic;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// 节点钢筋配筋信息
    /// </summary>
    public class CDataRebar
    {
        /// <summary>
        /// 节点钢筋的分图名称
        /// </summary>
        public string RebarDivision { get; set; }
        /// <summary>
        /// 钢筋信息
        /// </summary>
        public List<RebarData> Datas { get; set; }
    }
}

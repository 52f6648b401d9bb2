using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.TsptEntityData.DatabaseServices;

namespace ZENTANOR.TsptToRevit.Column
{
    /// <summary>
    /// 柱标注代理类：图纸上的一根柱（涂实图元及其边界）与它的一组标注，以及从标注分析出的配筋数据
    /// </summary>
    public class ColumnProxy
    {
        /// <summary> 柱涂实图元（TddSolid 矩形柱，TddPolyline 圆柱） </summary>
        public TddEntity ColumnEntity { get; set; }

        /// <summary> 柱边界线 </summary>
        public List<Curve> Borders { get; set; }

        /// <summary> 该柱的整组标注图元 </summary>
        public List<TddEntity> RefDimEnt { get; set; }

        /// <summary> 位于柱内的平面节点 </summary>
        public List<XYZ> ContainsNode { get; set; }

        /// <summary>
        /// 柱编号：集中标注的第一行文字，如 "KZ12"；没有集中标注文字时为空字符串
        /// </summary>
        public string SerialNo
        {
            get
            {
                if (RefDimEnt == null)
                {
                    return string.Empty;
                }
                TddText text = RefDimEnt.Find(p => p.RXClassName == "AcDbText" && p.Layer == "柱集中标注") as TddText;
                return text == null || text.TextString == null ? string.Empty : text.TextString.Trim();
            }
        }

        /// <summary> 柱编号的字母部分，如 "KZ" </summary>
        public string ClassType { get; set; }

        /// <summary> 柱编号的序号部分，如 "12" </summary>
        public string ClassTypeNo { get; set; }

        /// <summary> 箍筋类型，如 "1(4x4)" </summary>
        public string HoopRebarType { get; set; }

        /// <summary> 截面宽（毫米） </summary>
        public double B { get; set; }

        /// <summary> 截面高（毫米） </summary>
        public double H { get; set; }

        /// <summary> 箍筋 </summary>
        public string HoopRebar { get; set; }

        /// <summary> 全部纵筋 </summary>
        public string MainRebar { get; set; }

        /// <summary> 角筋 </summary>
        public string MainRebarC { get; set; }

        /// <summary> 截面B边中部筋 </summary>
        public string MainRebarB { get; set; }

        /// <summary> 截面H边中部筋 </summary>
        public string MainRebarH { get; set; }

        /// <summary> B边原位标注文字 </summary>
        public TddText BText { get; set; }

        /// <summary> H边原位标注文字 </summary>
        public TddText HText { get; set; }
    }
}

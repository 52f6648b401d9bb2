/*
 * Stores an index-symbol figure: separate text and line layers, a data number, a list of anchor
 * points, index and map codes, upper and lower label texts, a node-type value and a text style.
 * The constructor calls Initialize, which resets every property, so a reused instance carries
 * nothing over from its previous content.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.Data.Figure.Text
{
    /// <summary>
    /// 索引符号图元。
    /// </summary>
    public class TDbIndex
    {

        public TDbIndex()
        {
            Initialize();
        }

        public void Initialize()
        {
            midLayerText = 0;
            midLayerLine = 0;
            midData = 0;
            mptCenter = new List<TDbPoint>();
            // The codes and texts start as empty strings rather than null, so they can be read or
            // joined before they are assigned.
            strIndexCode = "";
            strMapCode = "";
            strTextT = "";
            strTextB = "";
            mNodeType = 0;
            mtextStyle = new TDbTextInfo();
        }

        //文字图层
        public int midLayerText { get; set; }
        //线图层
        public int midLayerLine { get; set; }

        public int midData { get; set; }
        /// <summary>
        /// 引出定位点
        /// </summary>
        public List<TDbPoint> mptCenter { get; set; }
        /// <summary>
        /// 索引符号编码（C字符类型数组。）
        /// </summary>
        public string strIndexCode { get; set; }

        /// <summary>
        /// 引出符号编码（C字符类型数组。）
        /// </summary>
        public string strMapCode { get; set; }

        /// <summary>
        /// 索引符号分母文字描述。
        /// </summary>
        public string strTextT { get; set; }

        /// <summary>
        /// 索引符号分子文字描述。
        /// </summary>
        public string strTextB { get; set; }

        /// <summary>
        /// 节点属性
        /// </summary>
        public ulong mNodeType { get; set; }

        /// <summary>
        /// 文字样式信息。
        /// </summary>
        public TDbTextInfo mtextStyle { get; set; }

    };
}

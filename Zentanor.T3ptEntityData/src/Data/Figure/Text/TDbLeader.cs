/*
 * Stores a leader annotation: text and line layers, its located points, upper and lower text
 * lines, a text style and a leader length. The constructor runs Initialize to create the lists and
 * the style.
 */
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.Data.Figure.Text
{
    /// <summary>
    /// 折线型引出标注。
    /// </summary>
    public class TDbLeader
    {
        public TDbLeader()
        {
            Initialize();
        }

        public void Initialize()
        {
            // The point list starts empty, so the turning point and pointed point described below
            // exist only after they are added. The layer numbers are not reset here.
            mptCenter = new List<TDbPoint>();
            mpAryTextsB = new List<string>();
            mpAryTextsT = new List<string>();
            mtextStyle = new TDbTextInfo();
            LeaderD = 0;
        }

        //文字图层
        public int midLayerText { get; set; }
        //线图层
        public int midLayerLine { get; set; }

        /// <summary>
        /// 楼梯定位点,（0 为拐点，1为指引点）
        /// </summary>
        public List<TDbPoint> mptCenter { get; set; }

        /// <summary>
        /// 上面文本内容
        /// </summary>
        public List<string> mpAryTextsT { get; set; }

        /// <summary>
        /// 下面文本内容
        /// </summary>
        public List<string> mpAryTextsB { get; set; }

        /// <summary>
        /// 文字样式信息。
        /// </summary>
        public TDbTextInfo mtextStyle { get; set; }

        /// <summary>
        /// 引线长度
        /// </summary>
        public Double LeaderD { get; set; }
    };
}

using System;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// 弧形跨信息
    /// </summary>
    [Serializable]
    public class ArcStrideData : MarshalByRefObject
    {
        /// <summary>
        /// 圆半径
        /// </summary>
        private double m_Radius = 0;

        /// <summary>
        /// 起始角度
        /// </summary>
        private double m_StartAngle = 0;

        /// <summary>
        /// 结束角度
        /// </summary>
        private double m_EndAngle = 0;

        /// <summary>
        /// 宽度
        /// </summary>
        private double m_Width = 0;

        /// <summary>
        /// 圆半径
        /// </summary>
        public double Radius
        {
            get { return m_Radius; }
            // The radius rounds to a whole number, while both angles keep six decimals, so small
            // angular spans are not lost.
            set { m_Radius = Math.Round(value); }
        }

        /// <summary>
        /// 起始角度
        /// </summary>
        public double StartAngle
        {
            get { return m_StartAngle; }
            // Rounded to six decimals: 0.78539816 is stored as 0.785398.
            set { m_StartAngle = Math.Round(value, 6); }
        }

        /// <summary>
        /// 结束角度
        /// </summary>
        public double EndAngle
        {
            get { return m_EndAngle; }
            // Rounded to six decimals, like StartAngle. Nothing here requires EndAngle to be
            // greater than StartAngle.
            set { m_EndAngle = Math.Round(value, 6); }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public double Width
        {
            get { return m_Width; }
            // Rounded to a whole number on set.
            set { m_Width = Math.Round(value); }
        }
    }
}

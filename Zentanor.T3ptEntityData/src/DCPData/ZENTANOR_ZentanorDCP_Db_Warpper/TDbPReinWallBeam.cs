/*
 * Holds one wall beam's reinforcement settings as public fields that a caller fills in after
 * construction. The constructor only allocates the two three-slot offset arrays, and every other
 * field starts at zero.
 */
using System;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 墙梁配筋
    /// </summary>
    public class TDbPReinWallBeam
    {
        public Int32 mIdPMembXData;
        /// <summary>
        /// 端部钢筋起始偏移距离：(沿构件轴线方向)正属于内，负属于外侧钢筋端部与墙边距离；
        /// </summary>
        public Double[] m_dPort1;
        /// <summary>
        /// 中间钢筋起始偏移距离：(沿构件轴线方向)正属于内，负属于外侧钢筋端部与墙边距离
        /// </summary>
        public Double[] m_dPort2;
        /// <summary>
        /// 端部箍筋起始偏移距离：(沿构件轴线方向)正属于内，负属于外侧钢筋端部与墙边距离；
        /// </summary>
        public Double m_dHoop1;

        public Double m_dHoop2;

        public Double m_dFc;
        public Double m_dFore;

        public Double m_dPortDj;
        public Double m_dHoopDj;
        /// <summary>
        /// 箍筋间距
        /// </summary>
        public Double m_nHoopSpace;

        public TDbPReinWallBeam()
        {
            // Both arrays have exactly three slots, so an index above 2 throws
            // IndexOutOfRangeException.
            m_dPort1 = new double[3];
            m_dPort2 = new double[3];
        }
    }

}

using System;
using System.Diagnostics.CodeAnalysis;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 梁
    /// </summary>
    public class TDbDcpPBeam
    {
        /// <summary>
        /// 构件的id
        /// </summary>
        public Int32 mMembId;
        /// <summary>
        /// mMergId is not set by Init, so it is 0 on a new instance.
        /// </summary>
        public Int32 mMergId;
        /// <summary>
        /// 梁对应的层
        /// </summary>
        public Int32 mIdFloor;
        /// <summary>
        /// 梁对应的塔
        /// </summary>
        public Int32 mIdTower;
        /// <summary>
        /// 梁对应的组合
        /// </summary>
        public Int32 mIdGroup;
        /// <summary>
        /// 拱度
        /// </summary>
        public double m_dBulge;

        /// <summary>
        /// 编码
        /// </summary>
        public Int32 m_nNum;
        /// <summary>
        /// X轴
        /// </summary>
        public double mCx;
        /// <summary>
        /// Y轴
        /// </summary>
        public double mCy;
        /// <summary>
        /// 起始节点的铰接属性
        /// </summary>
        public TDbMembRelease miMembRelease;
        /// <summary>
        /// 终止节点的铰接属性
        /// </summary>
        public TDbMembRelease mjMembRelease;
        /// <summary>
        /// 偏心值I
        /// </summary>
        public TDbVector3 mVecEccentricityI;
        /// <summary>
        /// 偏心值J
        /// </summary>
        public TDbVector3 mVecEccentricityJ;

        public TDbDcpPBeam()
        {
            Init();
        }

        /// <summary>
        /// Only the two eccentricity vectors and the two releases are recreated. Ids, bulge, number
        /// and coordinates keep their values when Init is called again, and are 0 only on a new
        /// instance.
        /// </summary>
        public void Init()
        {
            mVecEccentricityI = new TDbVector3();
            mVecEccentricityJ = new TDbVector3();
            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();
        }
    }
}

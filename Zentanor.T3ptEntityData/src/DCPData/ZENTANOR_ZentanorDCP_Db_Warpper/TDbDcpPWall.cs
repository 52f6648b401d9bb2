using System;
using System.Diagnostics.CodeAnalysis;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 墙
    /// </summary>
    public class TDbDcpPWall
    {
        /// <summary>
        /// 构件的id
        /// </summary>
        public Int32 mMembId;
        /// <summary>
        /// 墙对应的层
        /// </summary>
        public Int32 mIdFloor;
        /// <summary>
        /// 墙对应的塔
        /// </summary>
        public Int32 mIdTower;
        /// <summary>
        /// 墙对应的组合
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
        /// 高度
        /// </summary>
        public double mHeight;
        /// <summary>
        /// 左偏心
        /// </summary>
        public TDbVector3 mvLeftOffset;
        /// <summary>
        /// 右偏心
        /// </summary>
        public TDbVector3 mvRightOffset;
        /// <summary>
        /// X轴定位
        /// </summary>
        public double mCx;
        /// <summary>
        /// Y轴定位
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
        /// Wall record. Besides ids and coordinates, it carries a height, left and right offsets,
        /// and releases at both ends.
        /// </summary>
        public TDbDcpPWall()
        {
            Init();
        }

        /// <summary>
        /// Recreates the two offset vectors and both releases. Ids, bulge, number, height and
        /// coordinates are left as they are, so they are 0 only on a new instance.
        /// </summary>
        public void Init()
        {
            mvLeftOffset = new TDbVector3();
            mvRightOffset = new TDbVector3();
            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();
        }
    }
}

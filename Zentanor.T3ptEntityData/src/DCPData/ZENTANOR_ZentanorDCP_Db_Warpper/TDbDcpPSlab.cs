using System;
using System.Diagnostics.CodeAnalysis;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 楼板
    /// </summary>
    public class TDbDcpPSlab
    {
        /// <summary>
        /// 构件的id
        /// </summary>
        public Int32 mMembId;
        /// <summary>
        /// 楼板对应的层
        /// </summary>
        public Int32 mIdFloor;
        /// <summary>
        /// 楼板对应的塔
        /// </summary>
        public Int32 mIdTower;
        /// <summary>
        /// 楼板对应的组合
        /// </summary>
        public Int32 mIdGroup;

        /// <summary>
        /// 编码
        /// </summary>
        public Int32 m_nNum;

        /// <summary>
        /// X轴定位
        /// </summary>
        public double mCx;
        /// <summary>
        /// Y轴定位
        /// </summary>
        public double mCy;
        /// <summary>
        /// 标高
        /// </summary>
        public double elevation;

        /// <summary>
        /// Init is empty, so every field starts at its default: ids and m_nNum are 0, and
        /// coordinates and elevation are 0.0.
        /// </summary>
        public TDbDcpPSlab()
        {
            Init();
        }

        /// <summary>
        /// Nothing is reset here. A slab has no reference fields, so none need creating.
        /// </summary>
        public void Init()
        {

        }
    }
}

using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbPWallBeam
    {
        public int    mMembId;
        public int    mMergId;
        public int    mIdFloor;
        public int    mIdTower;
        public int    mIdGroup;

        /// <summary>
        /// Stays 0 unless assigned, since the constructor leaves it alone.
        /// </summary>
        public double  m_dBulge;

        /// <summary>
        /// Total Number	
        /// </summary>
        public int m_nNum;

        /// <summary>
        /// Beam center pos x
        /// </summary>
        public double mCx;
        /// <summary>
        /// Beam center pos y
        /// </summary>
        public double mCy;

        /// <summary>
        /// I 端连接条件
        /// </summary>
        public TDbMembRelease miMembRelease;
        /// <summary>
        /// J 端连接条件
        /// </summary>
        public TDbMembRelease mjMembRelease;

        /// <summary>
        /// I 端偏心距
        /// </summary>
        public TDbPoint mVecEccentricityI;

        /// <summary>
        /// J 端偏心距
        /// </summary>
        public TDbPoint mVecEccentricityJ;
        /// <summary>
        /// 梁截面OC XY Dir 与结构局部坐标系的夹角。
        /// </summary>
        public double mAngle ;

        /// <summary>
        /// The constructor allocates both eccentricity points and both end releases, so a new beam
        /// never holds null for any of them.
        /// </summary>
        public TDbPWallBeam ()
        {
            mVecEccentricityI = new TDbPoint();
            mVecEccentricityJ = new TDbPoint();

            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();

        }
    }
    public class TDbPDistributeAreaLoad
    {
        /// <summary>
        /// 荷载工况Id
        /// </summary>
        public int mLoadCaseId;
        public double mQ;
        /// <summary>
        /// No shown code converts this value, so its unit is fixed only by the code that fills it.
        /// </summary>
        public double mAngel;
        /// <summary>
        /// EPDLoadType.EPDLT_UNIFORM    均布
        /// EPDLoadType.EPDLT_TRAPEZOID  梯形.
        /// </summary>
        public bool mLoadType;
    }
}

using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbPWallEndColumn
    {
        public int mMembId;
        public int mMergId;
        public int mIdFloor;
        public int mIdTower;
        public int mIdGroup;
        public double mAngle ;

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
        /// The same allocation as TDbPWallBeam, so the ends and releases are never null on a new
        /// column.
        /// </summary>
        public TDbPWallEndColumn()
        {
            mVecEccentricityI = new TDbPoint();
            mVecEccentricityJ = new TDbPoint();

            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();

        }
    }
}

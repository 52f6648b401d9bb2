using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.User;
using Zentanor.T3ptEntityData.Data.Par;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 柱
    /// </summary>
    public class TDbDcpPColumn
    {
        /**
            <remarks>构件全局编号</remarks>
        */
        public int mMembId;

        /**
            <remarks>合并组全局编号</remarks>
        */
        public int mMergId;

        /**
            <remarks>所属楼层全局编号</remarks>
        */
        public int mIdFloor;

        /**
            <remarks>所属塔号全局编号</remarks>
        */
        public int mIdTower;

        /**
            <remarks>组号</remarks>
        */
        public int mIdGroup;

        //偏心
        public TDbVector3 mVecEccentricityI;    //I端偏心

        public TDbVector3 mVecEccentricityJ;    //J端偏心

        //释放
        public TDbMembRelease miMembRelease;
        public TDbMembRelease mjMembRelease;

        //柱角度
        public double mAngle;

        //柱插入点X
        public double mCx;
        //柱插入点Y
        public double mCy;

        /**
        <remarks>构造函数</remarks>
        */
        public TDbDcpPColumn()
        {
            Init();
        }

        /**
            <remarks>初始化</remarks>
        */
        public void Init()
        {
            // A repeated Init swaps in new vector and release objects and does not touch mAngle,
            // mCx, mCy or the id fields.
            mVecEccentricityI = new TDbVector3();
            mVecEccentricityJ = new TDbVector3();
            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();
        }
    }
}

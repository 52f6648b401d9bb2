using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.User;
using Zentanor.T3ptEntityData.Data.Par;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 水平支撑
    /// </summary>
    public class TDbDcpPBrace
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

        //对应源模型的水平支撑全局编号
        public int mIdPBraceSrc;

        //水平支撑插入点X
        public double mCx;

        //水平支撑插入点Y
        public double mCy;

        //偏心
        public TDbVector3 mVecEccentricityI;    //偏心:I端偏心

        public TDbVector3 mVecEccentricityJ;    //偏心:J端偏心

        //释放
        public TDbMembRelease miMembRelease;
        public TDbMembRelease mjMembRelease;

        //水平支撑截面标记（1：工字钢；2：槽钢）
        public int mPBraceSectMark;

        /**
        <remarks>构造函数</remarks>
        */
        public TDbDcpPBrace()
        {
            Init();
        }

        /**
            <remarks>初始化</remarks>
        */
        public void Init()
        {
            // Init builds fresh vectors and release objects rather than resetting the old ones.
            // The integer ids, the insertion point and mPBraceSectMark keep their current values.
            mVecEccentricityI = new TDbVector3();
            mVecEccentricityJ = new TDbVector3();
            miMembRelease = new TDbMembRelease();
            mjMembRelease = new TDbMembRelease();
        }
    }
}

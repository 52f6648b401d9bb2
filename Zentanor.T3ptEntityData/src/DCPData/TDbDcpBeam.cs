using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.User;
using Zentanor.T3ptEntityData.Data.Par;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.DCPData
{
    /// <summary>
    /// 梁
    /// </summary>
    public class TDbDcpBeam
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

        /**
            <remarks>弧形梁凸度</remarks>
        */
        public double m_dBulge;

        public int m_nNum;

        public List<int> mIdNodes;  //节点
        public List<int> mIdBeams;  //单元

        public double mCx;  //梁定位点X
        public double mCy;  //梁定位点Y

        public ZENTANOR_ZentanorDCP_Db_Warpper.TDbMembRelease miMembRelease;
        public ZENTANOR_ZentanorDCP_Db_Warpper.TDbMembRelease mjMembRelease;

        public TDbVector3 mVecEccentricityI;    //偏心:I端偏心

        public TDbVector3 mVecEccentricityJ;    //偏心:J端偏心

        /**
        <remarks>构造函数</remarks>
        */
        public TDbDcpBeam()
        {
            Init();
        }

        /**
            <remarks>初始化</remarks>
        */
        public void Init()
        {
            // Existing lists are cleared in place and missing ones are created, so a second Init
            // empties them without swapping the list objects.
            if (mIdNodes == null)
            {
                mIdNodes = new List<int>();
            }
            else
            {
                mIdNodes.Clear();
            }

            if (mIdBeams == null)
            {
                mIdBeams = new List<int>();
            }
            else
            {
                mIdBeams.Clear();
            }

            // Unlike the lists, the vectors and release objects are replaced, so anyone still
            // holding the old ones keeps their old values. Numbers such as mMembId, m_dBulge and
            // mCx are not reset here.
            mVecEccentricityI = new TDbVector3();
            mVecEccentricityJ = new TDbVector3();
            miMembRelease = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbMembRelease();
            mjMembRelease = new ZENTANOR_ZentanorDCP_Db_Warpper.TDbMembRelease();
        }
    }
}

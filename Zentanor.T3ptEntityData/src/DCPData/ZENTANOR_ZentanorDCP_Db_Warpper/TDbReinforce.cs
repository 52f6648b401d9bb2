using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbPReinColumn
    {
        public int    mIdPMembXData;

        /// <summary>
        /// 定义墙梁钢筋类型
        /// mType == 11  轴压配筋
        /// mType == 21  框架柱纵向配筋
        /// mType == 22  框架柱箍筋配筋
        /// mType == 31  斜杆钢筋
        /// </summary>
        public int    mType;

        /// <summary>
        /// 柱籍筋
        /// 所定义的扰边构件内箍筋面积
        /// </summary>
        public TDbsDcpColumnHoopRein  m_mapHoop;
        /// <summary>
        /// 柱纵筋
        /// 所定义的抗颖构件内纵天面积
        /// </summary>
        public TDbsDcpColumnMainRein  m_mapMainC;
        public TDbsDcpColumnMainRein  m_mapMainX;
        public TDbsDcpColumnMainRein  m_mapMainY;
        public TDbsDcpColumnMainRein m_mapMain;
        public TDbsDcpColumnMainRein  m_mapMainFix;
        public TDbsDcpColumnMainRein  m_mapMainDis;

        /// <summary>
        /// Every reinforcement group is allocated up front, so readers never meet null whichever
        /// mType is set.
        /// </summary>
        public TDbPReinColumn()
        {
            m_mapHoop = new TDbsDcpColumnHoopRein();
            m_mapMainC = new TDbsDcpColumnMainRein();
            m_mapMainX = new TDbsDcpColumnMainRein();
            m_mapMainY = new TDbsDcpColumnMainRein();
            m_mapMain = new TDbsDcpColumnMainRein();
            m_mapMainFix = new TDbsDcpColumnMainRein();
            m_mapMainDis = new TDbsDcpColumnMainRein();
        }
    }
    /// <summary>
    /// The parameterless constructor does nothing, so all ids, positions, intensities and type
    /// codes start at 0.
    /// </summary>
    public class TDbPLineLoad
    {
        /// <summary>
        /// 荷载工况Id
        /// </summary>
        public int mLoadCaseId;

        public int mIPointId;
        public int mJPointId;

        public double mX1;
        public double mX2;
        public double mX3;
        public double mX4;

        public double mQ1;
        public double mQ2;
        public double mQ3;
        public double mQ4;

        public long mLoadType;
        /// <summary>
        /// Code 0 in the table below is gravity, so a new load points that way until it is set.
        /// </summary>
        public long mELoadDirectionType;

        //////0	Gravity	GB	FX	＋X
        //////1	Project	GBX	FY	＋Y
        //////2	Other	GBY	FZ	＋Z
        //////3			FZ-	-Z
        //////4			FYz	全局y方向（只能施加到板上，不能施加到线构件上）
        //////5			FXZ	全局x方向（只能施加到板上，不能施加到线构件上）
        //////6			FXY	全局XY方向（只能施加到板上，不能施加到线构件上）
        //////9			FS	按截面主轴
        //////10			FF	按截面形心轴
        //////11			FSy	按截面旋转y方向
        //////12			FSz	按截面旋转z方向

        public TDbPLineLoad ()
        {
        }

    }
    public class TDbPReinWall
    {
        public int    mIdPMembXData;

        /// <summary>
        /// 钢筋配筋区域的水平筋筋间距
        /// </summary>
        public double m_dReinHor;
        /// <summary>
        /// 钢筋配筋区域的垂直方向筋间距
        /// </summary>
        public double m_dReinVer;
        /// <summary>
        /// 钢筋配筋区域的垂直方向的拉筋间距
        /// </summary>
        public double m_dLajin;
        /// <summary>
        /// 是否在首端配置暗柱
        /// </summary>
        public bool m_bHasEnd1;
        /// <summary>
        /// 末端是否配置暗柱
        /// </summary>
        public bool m_bHasEnd2;
        /// <summary>
        /// 首端暗柱区域根据暗柱区域配置: 0为X向，1为Y向
        /// </summary>
        public double[] m_dReinArea1;
        /// <summary>
        /// 末端暗柱区域根据暗柱区域配置: 0为X向，1为Y向
        /// </summary>
        public double[] m_dReinArea2;
        /// <summary>
        /// 首端暗柱区域先配拉筋，根据拉筋的到的区域
        /// </summary>
        public double m_dReinAreaC1;
        /// <summary>
        /// 末端暗柱区域先配拉筋，根据拉筋的到的区域
        /// </summary>
        public double m_dReinAreaC2;

        public double m_dFc;
        public double m_dFore;

        /// <summary>
        /// Both area arrays always have exactly two entries: index 0 is X and index 1 is Y. Code
        /// that reads m_dReinArea1 or m_dReinArea2 by index depends on that length.
        /// </summary>
        public TDbPReinWall()
        {
            m_dReinArea1 = new double[2];
            m_dReinArea2 = new double[2];
        }
    }
    /// <summary>
    /// There is no constructor, so every field is 0 until assigned.
    /// </summary>
    public class TDbPReinWallEndColumn
    {
        public int mIdPMembXData;
        public double m_dAsvx;
        public double m_dAsvy;
        public double m_dAsvx0;
        public double m_dAsvy0;
        public double m_dFore;
        public double m_dPress;
    }
}

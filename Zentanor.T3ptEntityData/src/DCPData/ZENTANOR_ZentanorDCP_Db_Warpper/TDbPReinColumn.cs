/*
 * Holds the column reinforcement areas: one longitudinal bar area, and hoop areas split into X, Y
 * and tie parts. For round columns, m_dArea0 is the total and m_dArea1 is unused.
 */
namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    #region -----------钢筋截面柱------

    //--------钢筋截面柱-----柱（框架柱、框支柱、角柱、短柱、边缘构件、非边缘构件、暗柱、暗梁）----
    // 周边单筋柱 
    public class TDbsDcpColumnMainRein
    {
        public double m_dArea;  // 截面实配纵筋配筋天然面积（不考虑配筋强筋，运算标准值未折减，概念设计），mm2
    }
    // 圆柱
    // 矩柱
    // 周边多筋柱
    public class TDbsDcpColumnHoopRein
    {
        public double m_dArea0;// 截面沿X向单支箍筋配筋天然面积（运算标准值无折减）mm2，对于圆柱是总面积
        public double m_dArea1;// 截面沿Y向单支箍筋配筋天然面积（运算标准值无折减）mm2，对于圆柱无用
        public double m_dArea2;// 截面拉筋配筋天然面积（运算标准值无折减）mm2/mm,对矩形箍筋柱为拉筋
    }

    #endregion
} // namespace

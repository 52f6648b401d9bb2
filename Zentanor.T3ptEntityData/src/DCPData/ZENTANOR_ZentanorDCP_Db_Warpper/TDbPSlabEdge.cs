/*
 * Describes one slab edge segment of an owning member, running from a start node id to an end node
 * id, with a bulge value and an eccentric offset.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbPSlabEdge
    {
        public TDbPSlabEdge()
        {
            Initial();
        }
        /// <summary>
        /// Only mName needs setting here. The ids and numbers already default to zero.
        /// </summary>
        private void Initial()
        {
            mName = "";
        }
        public string mName;				// 要素名字
        public Int32 mIdPMembXData;			// 所属主构件id
        public Int32 mPNodeIdS;				// 起始点标号
        public Int32 mPNodeIdE;				// 终结点标号
        public double mBulge;				// 凸度值
        public double mEccent;				// 偏心
    }
}

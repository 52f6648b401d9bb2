/*
 * Places a slab opening by pointing to a section hole id and a node of the owning member, with a
 * rotation angle and a point offset.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    //板洞口类型
    public class TDbPSlabHole
    {
        public TDbPSlabHole()
        {
            Initial();
        }
        private void Initial()
        {
            mName = "";
            // Creating the point here means a new hole never has a null offset. The ids and the
            // angle start at zero.
            eccentricity = new TDbPoint();
        }
        public string mName;			// 洞口名字
        public Int32 mIdPMembXData;	// 所属主构件id
        public Int32 mSectHoleId;		// 截面洞口id
        public Int32 mPNodeId;		// 要素中节点id
        public double rotAngle;		// 旋转角度
        public TDbPoint eccentricity;	//  偏心    		
    }
}

/*
 * Positions a wall opening, defined by a section hole id, on its owning member by a left offset
 * and a bottom level.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    public class TDbPWallHole
    {
        public TDbPWallHole()
        {
            Initial();
        }
        /// <summary>
        /// Sets the name to empty so it is never null. The ids and offsets keep their zero
        /// defaults.
        /// </summary>
        private void Initial()
        {
            mName = "";
        }
        public string mName;					// 洞口名字
        public Int32 mIdPMembXData;				// 所属主构件id
        public Int32 mSectHoleId;				// 截面洞口id
        public double mholeLeftOffset;			// 洞口左偏移量
        public double mholeBottomLevel;			// 洞口底标高
    }
}

/*
 * Holds a node record with its floor id, position and pick state; the constructor calls Init,
 * which gives the position a fresh point so it is not null.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post
{
    public class TDbPNode
    {
        /// <summary>
        /// 所在的楼层
        /// </summary>
        public int mIdFloor;
        /// <summary>
        /// 节点的位置
        /// </summary>
        public TDbPoint mCenter;

        /// <summary>
        /// 节点拾取状态
        /// </summary>
        public int mType;

        public TDbPNode()
        {
            Init();
        }

        public void Init()
        {
            mCenter = new TDbPoint();
        }
    }
}

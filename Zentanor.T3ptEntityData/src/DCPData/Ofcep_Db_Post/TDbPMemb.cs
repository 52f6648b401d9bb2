/*
 * Holds one member's numeric references, its node list and a two-part long key for its data pool.
 * Init, which the constructor runs, empties the node list and replaces the key, while the plain
 * integer fields keep whatever they held.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post
{
    /// <summary>
    /// 杆
    /// </summary>
    public class TDbPMemb
    {
        public int mIdSect;   //截面标号
        public int mIdMat;   //材质标号	
        public int mIdPreMemb; //T20杆单元标号
        public int mIdPMembXData; //构件扩展全局编号	
        public TDb_K_CompositeStruct2<long, long> mDataPoolType; //T20包络数据池类型，杆方向	
        public List<int> mIdNodes;  //节点
        public int mIdPSElem;   //板单元全局编号
        public int mId;   //杆号

        /// <summary>
        /// 构造函数
        /// </summary>
        public TDbPMemb()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            //节点清空
            if (mIdNodes == null)
            {
                mIdNodes = new List<int>();
            }
            else
            {
                // Clearing keeps the same list object, so any reference to mIdNodes held elsewhere
                // sees it emptied.
                mIdNodes.Clear();
            }

            mDataPoolType = new TDb_K_CompositeStruct2<long, long>();
        }
    }
}

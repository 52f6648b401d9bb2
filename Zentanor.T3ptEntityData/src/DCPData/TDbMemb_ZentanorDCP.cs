/*
 * Holds a member's section, material and extended-data numbers, a data-pool type as a plain int,
 * and its node ids. The constructor runs Init, which only makes sure the node list is empty and
 * leaves the integer fields as they were.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.DCPData
{
    /// <summary>
    /// 杆
    /// </summary>
    public class TDbMemb_ZentanorDCP
    {
        public int mIdSect;   //截面标号

        public int mIdMat;   //材质标号	

        public int mIdMembXData; //构件扩展全局编号	

        public int mDataPoolType; //T20包络数据池类型，杆方向	

        public List<int> mIdNodes;  //节点

        /// <summary>
        /// 构造函数
        /// </summary>
        public TDbMemb_ZentanorDCP()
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
                mIdNodes.Clear();
            }
        }
    }
}

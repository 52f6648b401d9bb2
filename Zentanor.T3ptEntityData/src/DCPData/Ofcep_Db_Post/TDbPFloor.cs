using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post
{
    public class TDbPFloor
    {
        /// <summary>
        /// 实体对象在流中的标识，标记楼层对象在流中的唯一编号
        /// </summary>
        public int mHandle;

        /// <summary>
        /// 唯一编号
        /// </summary>
        public long mFloor;
        /// <summary>
        /// 习惯信息(层名称)
        /// </summary>
        public string mName;
        /// <summary>
        /// 层高
        /// </summary>
        public double mHeight;
        /// <summary>
        /// 海拔
        /// </summary>
        public double mEleVation;
        /// <summary>
        /// 构件对象的id列表
        /// </summary>
        public List<int> mMembIds;

        public TDbPFloor()
        {
            Init();
        }

        /// <summary>
        /// Only the member id list is created. mHandle, mFloor, mName and the two heights are not
        /// set, so mName is null on a new instance.
        /// </summary>
        public void Init()
        {
            mMembIds = new List<int>();
        }
    }
}

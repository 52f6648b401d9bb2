using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 节点连接数据：节点上的连接件（板、螺栓……）与各连接件所在的构件点
    /// </summary>
    public class JointData : EntityData
    {
        /// <summary>
        /// 节点的全部连接件
        /// </summary>
        public List<JointBase> AllJoint { get; set; }

        /// <summary>
        /// 连接件所在的构件点
        /// </summary>
        public List<JointNodeData> AllJointNode { get; set; }

        /// <summary>
        /// 连接件所在的构件点（文件数据）
        /// </summary>
        public List<JointNodeData> AllJointNodeData { get; set; }
    }
}

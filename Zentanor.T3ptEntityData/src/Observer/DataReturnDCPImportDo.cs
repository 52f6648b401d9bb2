using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// DCP导入完成后返回的数据结构
    /// </summary>
    public class DataReturnDCPImportDo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataReturnDCPImportDo()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Resets every field, with the three paths set to empty strings rather than null, so
            // one instance can be reused.
            mPluginToolName = "";
            mStrPath1 = "";
            mStrPath2 = "";
            mStrPath3 = "";
            // mOffsetVec, mBasePoint and mAngle are public fields, not properties, so code that
            // reflects over properties only will not see them.
            mOffsetVec = new TDbVector3(0, 0, 0, 0);
            mBasePoint = new TDbPoint(0, 0, 0, 0);
            mAngle = 0.0;
            // This stores a boxed Int32, not null, so check the type of mXData before casting it.
            mXData = 0;
            oSuccess = false;
        }

        /// <summary>
        /// 工具名称
        /// </summary>
        public string mPluginToolName { get; set; }
        /// <summary>
        /// 路径1
        /// </summary>
        public string mStrPath1 { get; set; }
        /// <summary>
        /// 路径2
        /// </summary>
        public string mStrPath2 { get; set; }
        /// <summary>
        /// 路径3
        /// </summary>
        public string mStrPath3 { get; set; }
        /// <summary>
        /// 偏移向量
        /// </summary>
        public TDbVector3 mOffsetVec;
        /// <summary>
        /// 基准点
        /// </summary>
        public TDbPoint mBasePoint;
        /// <summary>
        /// 角度
        /// </summary>
        public double mAngle;
        /// <summary>
        /// 扩展数据
        /// </summary>
        public Object mXData { get; set; }
        /// <summary>
        /// 成功
        /// </summary>
        public bool oSuccess { get; set; }
    }
}

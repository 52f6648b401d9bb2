using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
	/// <summary>
	/// DCP导入完成后返回的数据结构
	/// </summary>
	public class DataReturnDCPImportDoFilished
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public DataReturnDCPImportDoFilished()
		{
			Init();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			// Every field is reset, so one instance can be reused between imports. The strings
			// become empty rather than null.
			mPluginToolName = "";
			mProudctMark = "";
			mImportType = 0;
			mOffsetVec = new TDbVector3 (0, 0, 0,0);
			mBasePoint = new TDbPoint (0, 0, 0, 0);
			mAngle = 0.0;
			// Assigning 0 to an Object property boxes an Int32, so mXData is never null after
			// Init. Readers must test its type before casting.
			mXData = 0;
			oSuccess = false;
		}

        /// <summary>
        /// 工具名称
        /// </summary>
        public string mPluginToolName;
        /// <summary>
        /// 产品标记
        /// </summary>
        public string mProudctMark;
        /// <summary>
        /// 导入方式
        /// </summary>
        public Int64 mImportType;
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

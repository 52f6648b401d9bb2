/*
 * Returns a 3D view trace result as an int-to-int handle map and a success flag.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.Observer
{
	/// <summary>
	/// 三维视图追踪返回的数据结构
	/// </summary>
	public class DataReturnTraceView3D
	{
		public Dictionary<int, int> mDataHand;
		public bool oSuccess;

		/// <summary>
		/// 初始化
		/// </summary>
		public DataReturnTraceView3D()
		{
			Init();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			// A repeated Init empties the existing map in place rather than allocating a new one.
			if (null != mDataHand)
			{
				mDataHand.Clear();
			}
			else
			{
				mDataHand = new Dictionary<int, int>();
			}
			oSuccess = false;
		}
	}
}

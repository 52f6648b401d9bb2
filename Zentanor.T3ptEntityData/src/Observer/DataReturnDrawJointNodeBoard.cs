/*
 * Returns the result of drawing a joint node board: a source event id, notes, an int-to-int map of
 * figure handles and a success flag.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.Observer
{
	/// <summary>
	/// DCP绘制节点板完成后返回的数据结构
	/// </summary>
	public class DataReturnDrawJointNodeBoard
	{
		public int mEnventIDSrc;
		public string mStrNotes;
		public Dictionary<int, int> mFigureHand;
		public bool oSuccess;

		#region 初始化
		/// <summary>
		/// 初始化
		/// </summary>
		public DataReturnDrawJointNodeBoard()
		{
			Init();
		}

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			mEnventIDSrc = 0;
			mStrNotes = "";
			// A repeated Init empties the existing dictionary in place, keeping the same object.
			if (null != mFigureHand)
			{
				mFigureHand.Clear();
			}
			else
			{
				mFigureHand = new Dictionary<int, int>();
			}
			oSuccess = false;
		}

		#endregion

	}
}

/*
 * Eleven curtain grid line operations, with Waiting as zero and explicit codes up to 10.
 */
namespace ZENTANOR.RAWall.Service
{
	/// <summary>
	/// 幕墙网格线的操作类型
	/// </summary>
	public enum LineOperationType : int
	{
		Waiting = 0,
		AddULine = 1,
		AddVLine = 2,
		LockOrUnlockLine = 3,
		MoveLine = 4,
		AddSegment = 5,
		RemoveSegment = 6,
		AddAllSegments = 7,
		AddAllMullions = 8,
		DeleteAllMullions = 9,
		SelectCell = 10,
	}
}

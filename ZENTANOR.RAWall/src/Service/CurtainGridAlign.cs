/*
 * Three curtain grid alignment choices, numbered 0 to 2.
 */
namespace ZENTANOR.RAWall.Service
{
	/// <summary>
	/// 幕墙网格对齐方式
	/// </summary>
	public enum CurtainGridAlign : int
	{
		Beginning = 0,
		Center = 1,
		End = 2,
	}
}

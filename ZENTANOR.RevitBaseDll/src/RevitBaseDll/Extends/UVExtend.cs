/*
 * Adds a midpoint extension for Revit UV points.
 */
using Autodesk.Revit.DB;
namespace ZENTANOR.RevitBaseDll.Extends
{
	/// <summary>
	///  Revit UV 部分API的扩展
	/// </summary>
	public static class UVExtend
	{
		///<summary>
		/// 两点之间的中点
		///</summary> 
		public static Autodesk.Revit.DB.UV MiddlePoint(this Autodesk.Revit.DB.UV first, Autodesk.Revit.DB.UV second)
		{			
			// Averages each coordinate, so (0,0) and (4,2) give (2,1).
			double dMidU = (first.U + second.U) / 2;
			double dMidV = (first.V + second.V) / 2;

			return new UV(dMidU, dMidV);
		}
    }
}

/*
 * Settings contract for grid line offsetting: adds a create style and owning form to
 * IGridLineConfig.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.RAWall.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RAWall.Creation
{
	/// <summary>
	/// 参考线的平行偏移
	/// </summary>
	public interface IGridLineSetup : IGridLineConfig
	{
		CreateStyles CreateType { get; }
		Form OwnerForm { get; }
	}
}

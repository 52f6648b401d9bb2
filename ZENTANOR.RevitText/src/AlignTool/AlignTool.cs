/*
 * Declares the option sets for alignment commands: AlignType chooses edge or centre alignment, and
 * CommandType names which element kind is moved to line up with which other kind.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitText.AlignTool
{
    /// <summary>
    ///指标的类型
    /// </summary>
    public enum AlignType
    {
        /// <summary>
        /// 边对齐
        /// </summary>
        BorderAlign, 
        /// <summary>
        /// 中心对齐
        /// </summary>
        CenterAlign
    }
    /// <summary>
    /// 命令的类型
    /// </summary>
    public enum CommandType
    {
         BeamAlignToColumn,
        BeamAlignToWall,
        ColumnAlignToWall,
         ColumnAlignToBeam,
        WallAlignToBeam,
        WallAlignToColumn,
        WallColumnBeamAlign
    }
}

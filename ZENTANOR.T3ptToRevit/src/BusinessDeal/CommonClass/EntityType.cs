/*
 * Gives each element kind a fixed integer code from 0 to 23, and most kinds a CnText string naming
 * a data kind. The strings are shared rather than unique: BEAM and six others carry "BeamData",
 * COLUMN and QJCOL carry "ColumnData", and QJCOLZC and BRACE carry "BraceData". NONE, JOINT,
 * DIMENSION, WALLCOLUMN, CURVE, NOTE, OPENING and MODELCURVE carry no string.
 */
namespace ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass
{
    /// <summary>
    /// 构件类型
    /// </summary>
    public enum EntityType
    {
        NONE = 0,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        BEAM = 1,
        [ZENTANOR.RevitBaseDll.CnText("ColumnData")]
        COLUMN = 2,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        LINTIAO = 3,
        [ZENTANOR.RevitBaseDll.CnText("BraceData")]
        QJCOLZC = 4,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        QJBEAM = 5,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        WMLATIAO = 6,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        WMSC = 7,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        WMXG = 8,
        [ZENTANOR.RevitBaseDll.CnText("BeamData")]
        YUCHENG = 9,
        [ZENTANOR.RevitBaseDll.CnText("BraceData")]
        BRACE = 10,
        [ZENTANOR.RevitBaseDll.CnText("ColumnData")]
        QJCOL = 11,
        [ZENTANOR.RevitBaseDll.CnText("GridData")]
        GRID = 12,
        [ZENTANOR.RevitBaseDll.CnText("LevelData")]
        LEVEL = 13,
        JOINT = 14,
        /// <summary>
        /// MODELCURVEDATA at 15 carries "ModelCurveData", while MODELCURVE at 23 carries no string,
        /// so the two remain separate codes.
        /// </summary>
        [ZENTANOR.RevitBaseDll.CnText("ModelCurveData")]
        MODELCURVEDATA = 15,
        [ZENTANOR.RevitBaseDll.CnText("WallData")]
        WALL = 16,
        [ZENTANOR.RevitBaseDll.CnText("SlabData")]
        SLAB = 17,
        DIMENSION = 18,
        WALLCOLUMN = 19,
        CURVE = 20,
        NOTE = 21,
        OPENING = 22,
        MODELCURVE = 23,
    }
}

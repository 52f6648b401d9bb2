/*
 * Declares three enums: twelve graphics parameter slots numbered 0 to 11, and three index tag
 * kinds from zero.
 */
namespace ZENTANOR.RevitSign.Signs
{
    public enum GraphicsParamIndex
    {
        GraphicsName = 0,
        MapLength,
        Remark,
        FontType,
        FontHeightT,
        FontHeightM,
        FontHeightB,
        HeightWidth,
        CheckedMap,
        CheckedRemark,
        CheckedSingleUnderLine,
        CheckedDoubleUnderLine
    }

    public enum IndexTagType
    {
        NoneLineIndex = 0,
        LineIndex,
        CutIndex
    }

    public enum SignCreateTypes
    {
        /// <summary>
        /// Starts at 1, so no member of SignCreateTypes has the default value 0.
        /// </summary>
        PlanSignMove = 1,
        GraphicsName,
        DrawLevel
    }
}

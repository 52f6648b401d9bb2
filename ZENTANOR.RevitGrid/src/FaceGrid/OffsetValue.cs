namespace ZENTANOR.RevitGrid.FaceGrid
{
    /// <summary>
    /// Description of OffsetValue.
    /// </summary>
    public class OffsetValue
    {
        /// <summary>
        /// All three are used unconverted in the section box, so they must be in Revit internal
        /// length units.
        /// </summary>
        public double Front { get; set; }//平面前偏移
        public double Behind { get; set; }//平面后偏移
        public double Around { get; set; }//平面轮廓偏移
    }
}

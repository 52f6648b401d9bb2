/*
 * Plain property bag of graphics label settings: four checkbox flags, a font type, three optional
 * font heights, an optional HeightWidth value, name, map length and remark strings, and an
 * IsBehind flag.
 */
namespace ZENTANOR.RevitSign.Signs
{
    public class GraphicsParamEntity
    {
        public bool CheckedDoubleUnderLine { get; set; }

        public bool CheckedMap { get; set; }

        public bool CheckedRemark { get; set; }

        public bool CheckedSingleUnderLine { get; set; }

        public string FontType { get; set; }

        public double? FontHeightT { get; set; }

        public double? FontHeightM { get; set; }

        public double? FontHeightB { get; set; }

        public double? HeightWidth { get; set; }

        public string GraphicsName { get; set; }

        public string MapLength { get; set; }

        public string Remark { get; set; }

        public bool IsBehind { get; set; }
    }
}

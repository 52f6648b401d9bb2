/*
 * Holds one text entity's content, placement and style as plain settable values over the entity
 * data, and nothing is computed from them.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddText : TddEntity
    {
        public double WidthFactor { get; set; }

        public double Thickness { get; set; }

        /// <summary>
        /// TextStyleName and TextStyleId are separate properties and are not kept in step.
        /// </summary>
        public string TextStyleName { get; set; }

        public int TextStyleId { get; set; }

        public double Rotation { get; set; }

        public ZentanorXYZ Position { get; set; }

        public double Oblique { get; set; }

        public ZentanorVector Normal { get; set; }

        public bool IsMirroredInY { get; set; }

        public bool IsMirroredInX { get; set; }

        /// <summary>
        /// Stored apart from AlignmentPoint and Position, so setting this flag moves neither point.
        /// </summary>
        public bool IsDefaultAlignment { get; set; }

        public ZentanorXYZ AlignmentPoint { get; set; }

        public double Height { get; set; }

        public string TextString { get; set; }

        public TddText()
        {
        }
    }
}

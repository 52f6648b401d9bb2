// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a line of text. Angles are radians. Position is where
// the text starts; AlignmentPoint is the point it is justified to, given only when the text is
// not left-aligned on its baseline (IsDefaultAlignment), else the origin.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class DBText : Entity
    {
        internal DBText()
        {
            TextString = "";
            TextStyleName = "STANDARD";
            WidthFactor = 1;
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbText"; } }

        public string TextString { get; internal set; }

        public Point3d Position { get; internal set; }

        public Point3d AlignmentPoint { get; internal set; }

        public bool IsDefaultAlignment { get; internal set; }

        public double Height { get; internal set; }

        public double Rotation { get; internal set; }

        public bool IsMirroredInX { get; internal set; }

        public bool IsMirroredInY { get; internal set; }

        public double Oblique { get; internal set; }

        public string TextStyleName { get; internal set; }

        public double WidthFactor { get; internal set; }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }
    }
}

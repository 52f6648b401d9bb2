// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: an entity's colour, which the callers only turn into text.
// It holds the colour index of the drawing file (0 by block, 256 by layer, 1..255 the palette).
namespace Teigha.Colors
{
    public class Color
    {
        public Color(short colorIndex)
        {
            ColorIndex = colorIndex;
        }

        public short ColorIndex { get; private set; }

        public override string ToString()
        {
            if (ColorIndex == 256) return "BYLAYER";
            if (ColorIndex == 0) return "BYBLOCK";
            return ColorIndex.ToString();
        }
    }
}

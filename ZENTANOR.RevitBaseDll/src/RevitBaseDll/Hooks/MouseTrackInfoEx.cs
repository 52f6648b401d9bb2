using System.Drawing;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    /// <summary>
    /// MouseTrackInfo with two more points, C and D, and each point's client coordinates as a
    /// PointF.
    /// </summary>
    public class MouseTrackInfoEx : MouseTrackInfo
    {
        public int CX;
        public int CY;
        public int DX;
        public int DY;
        public object PC;

        public PointF APoint { get { return new PointF(AX, AY); } }
        public PointF BPoint { get { return new PointF(BX, BY); } }
        public PointF CPoint { get { return new PointF(CX, CY); } }
        public PointF DPoint { get { return new PointF(DX, DY); } }
    }
}

using System;

namespace ZENTANOR.RevitBaseDll.Hooks
{
    /// <summary>
    /// State of a two-point mouse track in a view window: the window, the tracking stage, the
    /// client coordinates of points A and B, and the picked model points PA and PB (null until
    /// picked).
    /// </summary>
    public class MouseTrackInfo
    {
        public IntPtr CurrentHwnd;
        public int Status;
        public int AX;
        public int AY;
        public int BX;
        public int BY;
        public object PA;
        public object PB;

        public string GetAPointMsg()
        {
            return "起点( " + AX + "," + AY + " )";
        }

        public string GetBPointMsg()
        {
            return "终点( " + BX + "," + BY + " )";
        }
    }
}
